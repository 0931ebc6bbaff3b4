// Part of the stand-in for the unavailable MCore framework: one editable value of a form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using MCore.Model.DtoAnnotations;
using MCore.Utils;

namespace MCore.Model.FormElements
{
    /// <summary>
    /// One editable value of a form (text, number, bool, date, enum, list or combo selection)
    /// with its initial value, combo source, constraints and validation rules. Editors bind to
    /// <see cref="Value"/>; its validation errors are reported for that property.
    /// </summary>
    public class FormField : FormElement
    {
        private object _value;
        private object _initialValue;
        private bool _isEditable = true;
        private bool _isRequired;
        private int _maxLength;
        private IEnumerable _comboItemsSource;
        private string _comboDisplayMemberPath;
        private string _comboSelectedValuePath;
        // A Collection<ValidationRule>, typed object so that code without WPF never loads WPF.
        private object _validationRules;

        internal FormField(Type valueType, object value, object defaultValue)
        {
            ValueType = valueType;
            DefaultValue = defaultValue;
            _value = _initialValue = Coerce(value);
        }

        /// <summary>Raised after <see cref="Value"/> changed; the sender is the field.</summary>
        public event PropertyChangedEventHandler FieldValueChanged;

        /// <summary>The type of the value (the DTO property type).</summary>
        public Type ValueType { get; }

        /// <summary>The current value, converted to <see cref="ValueType"/>; null or "" becomes the default value.</summary>
        public object Value
        {
            get => _value;
            set
            {
                value = Coerce(value);
                if (Equals(_value, value))
                {
                    return;
                }
                _value = value;
                OnPropertyChanged();
                OnPropertyChanged("FieldValue");
                OnPropertyChanged(nameof(IsEdited));
                FieldValueChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }

        /// <summary>Whether the user may change the value.</summary>
        public bool IsEditable
        {
            get => _isEditable;
            set => SetProperty(ref _isEditable, value);
        }

        /// <summary>Whether the value must not be empty.</summary>
        public bool IsRequired
        {
            get => _isRequired;
            set => SetProperty(ref _isRequired, value);
        }

        /// <summary>Maximum length of the text (of each text of a list); 0 for no limit.</summary>
        public int MaxLength
        {
            get => _maxLength;
            set => SetProperty(ref _maxLength, value);
        }

        /// <summary>Minimum number of items of a list value.</summary>
        public int MinItems { get; internal set; }

        /// <summary>The items of a combo editor (entities, display tables, a collection view ...).</summary>
        public IEnumerable ComboItemsSource
        {
            get => _comboItemsSource;
            set => SetProperty(ref _comboItemsSource, value);
        }

        /// <summary>Property path of an item's display text, e.g. "ComboName" or "Value.Text".</summary>
        public string ComboDisplayMemberPath
        {
            get => _comboDisplayMemberPath;
            set => SetProperty(ref _comboDisplayMemberPath, value);
        }

        /// <summary>Property path of an item's value, e.g. "PackageID" or "Key"; empty or "." for the item itself.</summary>
        public string ComboSelectedValuePath
        {
            get => _comboSelectedValuePath;
            set => SetProperty(ref _comboSelectedValuePath, value);
        }

        /// <summary>Extra rules the value must pass (checked by the editor and by Validate).</summary>
        public Collection<ValidationRule> ValidationRules => (Collection<ValidationRule>)(_validationRules ??= new Collection<ValidationRule>());

        /// <summary>True when the value differs from the initial value (lists are compared item by item).</summary>
        public override bool IsEdited => !(Equals(_value, _initialValue)
            || (_value is IEnumerable a && _initialValue is IEnumerable b && !(_value is string) && a.Cast<object>().SequenceEqual(b.Cast<object>())));

        internal object DefaultValue { get; set; }

        internal bool IsRequiredKey { get; set; }

        internal System.ComponentModel.DataAnnotations.RangeAttribute Range { get; set; }

        internal FilenameAttribute Filename { get; set; }

        /// <summary>The current value, typed at run time.</summary>
        public dynamic GetValue()
        {
            return Value;
        }

        /// <summary>Sets the current value.</summary>
        public void SetValue(object value)
        {
            Value = value;
        }

        /// <summary>Sets the initial value (the one <see cref="IsEdited"/> compares with and a restore returns to).</summary>
        public void SetInitialValue(object value)
        {
            _initialValue = Coerce(value);
            OnPropertyChanged(nameof(IsEdited));
        }

        /// <summary>The item of <see cref="ComboItemsSource"/> whose <see cref="ComboSelectedValuePath"/> value is the current value, or null.</summary>
        public object GetCurrentComboItem()
        {
            return ComboItemsSource?.Cast<object>().FirstOrDefault(item => Equals(GetPathValue(item, ComboSelectedValuePath), Value));
        }

        /// <summary>The value of the dotted property <paramref name="path"/> of <paramref name="item"/>; the item itself for empty or ".".</summary>
        internal static object GetPathValue(object item, string path)
        {
            if (!string.IsNullOrEmpty(path) && path != ".")
            {
                foreach (string name in path.Split('.'))
                {
                    item = item?.GetType().GetProperty(name)?.GetValue(item);
                }
            }
            return item;
        }

        internal object Coerce(object value)
        {
            Type type = Nullable.GetUnderlyingType(ValueType) ?? ValueType;
            if (value is string text && text.Length == 0 && type != typeof(string))
            {
                value = null;
            }
            value ??= DefaultValue;
            if (value == null)
            {
                return ValueType.IsValueType && type == ValueType ? Activator.CreateInstance(ValueType) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsEnum)
            {
                return value is string name ? Enum.Parse(type, name) : Enum.ToObject(type, value);
            }
            return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }

        internal override int ValidateElement()
        {
            ClearErrors(nameof(Value));
            string error = IsVisible ? GetError() : null;
            if (error != null)
            {
                AddError(nameof(Value), error);
            }
            return error == null ? 0 : 1;
        }

        internal override void ClearElementErrors()
        {
            ClearErrors(nameof(Value));
        }

        internal override void ApplyElement()
        {
            SetInitialValue(Value);
        }

        internal override void RestoreElement()
        {
            Value = _initialValue;
        }

        private string GetError()
        {
            object value = Value;
            IEnumerable<string> texts = value is string text ? new[] { text } : value as IEnumerable<string> ?? Enumerable.Empty<string>();
            if ((IsRequired && (value == null || (value is string s && s.Trim().Length == 0))) || (IsRequiredKey && 0.Equals(value)))
            {
                return StringUtil.GetResourceText("ValidationErrorRequired");
            }
            if (MaxLength > 0 && texts.Any(t => t?.Length > MaxLength))
            {
                return StringUtil.GetResourceText("ValidationErrorMaxLength", MaxLength);
            }
            if (value is ICollection items && items.Count < MinItems)
            {
                return StringUtil.GetResourceText("ValidationErrorMinItems", MinItems);
            }
            string invalid = Filename?.AllowSlash == true ? FileUtil.INVALID_FILENAME_CHARS.Replace("/", "") : FileUtil.INVALID_FILENAME_CHARS;
            if (Filename != null && texts.Any(t => t?.IndexOfAny(invalid.ToCharArray()) >= 0))
            {
                return StringUtil.GetResourceText("ValidationErrorFilename", invalid);
            }
            if (Range != null && !Range.IsValid(value))
            {
                return StringUtil.GetResourceText("ValidationErrorRange", Range.Minimum, Range.Maximum);
            }
            return _validationRules == null ? null : ValidateRules(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ValidateRules(object value)
        {
            foreach (ValidationRule rule in ValidationRules)
            {
                ValidationResult result = rule.Validate(value, CultureInfo.CurrentCulture);
                if (!result.IsValid)
                {
                    return result.ErrorContent?.ToString() ?? string.Empty;
                }
            }
            return null;
        }
    }

    /// <summary>A form field whose value is of type <typeparamref name="T"/>.</summary>
    public class FormField<T> : FormField
    {
        /// <summary>A field holding <paramref name="value"/>.</summary>
        public FormField(T value) : base(typeof(T), value, null)
        {
        }

        /// <summary>A field holding <paramref name="value"/>, or <paramref name="defaultValue"/> when the value is (or becomes) empty.</summary>
        public FormField(T value, T defaultValue) : base(typeof(T), value, defaultValue)
        {
        }

        /// <summary>The current value, typed.</summary>
        public T FieldValue
        {
            get => (T)Value;
            set => Value = value;
        }
    }
}
