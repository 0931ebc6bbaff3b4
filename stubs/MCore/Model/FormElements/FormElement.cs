// Part of the stand-in for the unavailable MCore framework: base of the form model.
using System.Collections.Generic;
using System.Linq;

namespace MCore.Model.FormElements
{
    /// <summary>Comparison of a form condition: the source field's value (as text) against the given values.</summary>
    public enum FormConditionOperator
    {
        /// <summary>Met when the value equals any of the values.</summary>
        Equal,

        /// <summary>Met when the value equals none of the values.</summary>
        NotEqual
    }

    /// <summary>
    /// One node of an edit form (field, group or dictionary): label, tooltip, unit, visibility,
    /// validation errors (reported through INotifyDataErrorInfo) and change tracking.
    /// </summary>
    public abstract class FormElement : NotifyDataErrorInfoBase
    {
        private bool _isVisible = true;
        private string _labelText;
        private string _toolTip;
        private string _unitText;
        private string _subType;

        /// <summary>Whether the element is shown; hidden elements are not validated.</summary>
        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        /// <summary>The label.</summary>
        public string LabelText
        {
            get => _labelText;
            set => SetProperty(ref _labelText, value);
        }

        /// <summary>The tooltip.</summary>
        public string ToolTip
        {
            get => _toolTip;
            set => SetProperty(ref _toolTip, value);
        }

        /// <summary>The unit shown after the editor.</summary>
        public string UnitText
        {
            get => _unitText;
            set => SetProperty(ref _unitText, value);
        }

        /// <summary>A rendering variant, e.g. <see cref="MinTypMax.DIMENSION_SUBTYPE"/>.</summary>
        public string SubType
        {
            get => _subType;
            set => SetProperty(ref _subType, value);
        }

        /// <summary>True when a value differs from its initial value.</summary>
        public virtual bool IsEdited => Children.Any(c => c.IsEdited);

        /// <summary>The current validation errors of the element.</summary>
        public IReadOnlyCollection<string> ValidationErrors => GetErrors(null).Cast<string>().ToList();

        internal virtual IEnumerable<FormElement> Children => Enumerable.Empty<FormElement>();

        internal virtual int ValidateElement()
        {
            return IsVisible ? Children.Sum(c => c.ValidateElement()) : 0;
        }

        internal virtual void ClearElementErrors()
        {
            foreach (FormElement child in Children)
            {
                child.ClearElementErrors();
            }
        }

        internal virtual void ApplyElement()
        {
            foreach (FormElement child in Children)
            {
                child.ApplyElement();
            }
        }

        internal virtual void RestoreElement()
        {
            foreach (FormElement child in Children)
            {
                child.RestoreElement();
            }
        }
    }
}
