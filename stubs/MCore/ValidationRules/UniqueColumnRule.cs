// Part of the stand-in for the unavailable MCore framework.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using MCore.Utils;

namespace MCore.ValidationRules
{
    /// <summary>
    /// Fails when the value is already used: by one of the strings in the items (no property name)
    /// or by the named property of one of the items. Case and surrounding blanks are ignored.
    /// </summary>
    public class UniqueColumnRule : ValidationRule
    {
        private readonly IEnumerable _items;
        private readonly string _propertyName;
        private readonly string _originalValue;

        /// <param name="items">Read at each validation, so later changes to the collection count.</param>
        /// <param name="originalValue">Value of the edited item itself, allowed unless CheckOriginalValue.</param>
        public UniqueColumnRule(IEnumerable items, string propertyName, string originalValue)
        {
            _items = items;
            _propertyName = propertyName;
            _originalValue = originalValue;
        }

        /// <summary>When true, the original value is checked like any other (e.g. after the parent changed).</summary>
        public bool CheckOriginalValue { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string text = value?.ToString()?.Trim();
            if (string.IsNullOrEmpty(text) || (!CheckOriginalValue && Same(text, _originalValue)))
            {
                return ValidationResult.ValidResult;
            }

            bool used = _items?.Cast<object>().Any(item => Same(text, ValueOf(item))) ?? false;
            return used ? new ValidationResult(false, StringUtil.GetResourceText("MessageValueNotUnique", text)) : ValidationResult.ValidResult;
        }

        private string ValueOf(object item)
        {
            if (item == null || _propertyName == null)
            {
                return item?.ToString();
            }
            return item.GetType().GetProperty(_propertyName)?.GetValue(item)?.ToString();
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b?.Trim(), StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
