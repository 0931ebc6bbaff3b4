// Part of the stand-in for the unavailable MCore framework: a group of named form elements.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MCore.Model.FormElements
{
    /// <summary>
    /// Named form elements in display order (one per DTO property when built by Dto2Model), with
    /// conditional visibility and editability, validation and change tracking.
    /// </summary>
    public class FormGroup : FormElement
    {
        /// <summary>The elements by name, in display order.</summary>
        public OrderedDictionary<string, FormElement> Properties { get; } = new OrderedDictionary<string, FormElement>();

        internal override IEnumerable<FormElement> Children => Properties.Values;

        /// <summary>
        /// Shows <paramref name="targetProperty"/> only while the value of the field
        /// <paramref name="sourceProperty"/> (as invariant text, "" for null) meets <paramref name="op"/>
        /// against <paramref name="values"/>. Names the group lacks make the condition void.
        /// </summary>
        public void AddVisibilityCondition(string targetProperty, string sourceProperty, FormConditionOperator op, params string[] values)
        {
            AddCondition(targetProperty, sourceProperty, op, values, (target, met) => target.IsVisible = met);
        }

        /// <summary>As <see cref="AddVisibilityCondition"/>, but switches whether the target field is editable.</summary>
        public void AddEditableCondition(string targetProperty, string sourceProperty, FormConditionOperator op, params string[] values)
        {
            AddCondition(targetProperty, sourceProperty, op, values, (target, met) => ((FormField)target).IsEditable = met);
        }

        /// <summary>Validates the visible fields, shows their errors and returns the number of invalid fields.</summary>
        public int Validate()
        {
            return ValidateElement();
        }

        /// <summary>Removes all validation errors.</summary>
        public void ClearValidationErrors()
        {
            ClearElementErrors();
        }

        /// <summary>Takes the current values as the initial ones (nothing is edited afterwards).</summary>
        public void ApplyChanges()
        {
            ApplyElement();
        }

        /// <summary>Sets every field back to its initial value.</summary>
        public void RestoreValue()
        {
            RestoreElement();
        }

        /// <summary>The value of the field <paramref name="name"/>.</summary>
        public dynamic GetFieldValue(string name)
        {
            return ((FormField)Properties[name]).Value;
        }

        /// <summary>Sets the value of the field <paramref name="name"/>.</summary>
        public void SetFieldValue(string name, object value)
        {
            ((FormField)Properties[name]).Value = value;
        }

        private void AddCondition(string targetProperty, string sourceProperty, FormConditionOperator op, string[] values, Action<FormElement, bool> apply)
        {
            if (!Properties.TryGetValue(targetProperty, out FormElement target) || !Properties.TryGetValue(sourceProperty, out FormElement element)
                || !(element is FormField source))
            {
                return;
            }
            void Evaluate() => apply(target, values.Contains(Convert.ToString(source.Value, CultureInfo.InvariantCulture)) == (op == FormConditionOperator.Equal));
            source.FieldValueChanged += (sender, e) => Evaluate();
            Evaluate();
        }
    }

    /// <summary>Form elements under free keys (e.g. the dashboard counters).</summary>
    public class FormDictionary : FormElement
    {
        /// <summary>The elements by key.</summary>
        public Dictionary<string, FormElement> Items { get; } = new Dictionary<string, FormElement>();

        internal override IEnumerable<FormElement> Children => Items.Values;
    }
}
