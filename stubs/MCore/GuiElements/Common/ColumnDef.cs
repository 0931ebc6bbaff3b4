// Part of the stand-in for the unavailable MCore framework: the definition of one MDataGrid column.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MCore.Model;
using MCore.Utils;
using FontIconType = MCore.Icons.FontIcon.FontIconType;

namespace MCore.GuiElements.Common
{
    /// <summary>
    /// One MDataGrid column: its name (FieldName, also the header text unless Header is set), the property path read
    /// from each row, the special rendering, the display tables that turn values into texts and filter choices, and
    /// the column filter.
    /// </summary>
    public class ColumnDef
    {
        public enum SpecialColumnTypes
        {
            /// <summary>Text.</summary>
            None,
            /// <summary>Button with ActionButtonIcon raising ActionButtonClicked.</summary>
            ActionButton,
            /// <summary>Flat (text-style) button with ActionButtonIcon, otherwise like ActionButton.</summary>
            FONTICON_TEXT_BUTTON,
            /// <summary>Link raising HyperlinkClicked, with a GoToLinkMenuFormat context menu entry.</summary>
            Hyperlink,
            /// <summary>Image from the file path or URL in the field, raising ImageClicked.</summary>
            Image,
            /// <summary>URL opened in the browser.</summary>
            LinkButton,
            /// <summary>The item keyed FieldName of the dictionary the path yields.</summary>
            DictionaryItemType
        }

        private bool isVisible = true;

        /// <summary>
        /// Creates a column. For action columns a field value enables the button (false, null, "" or an empty
        /// collection disable it) or, with canBeHidden, hides it.
        /// </summary>
        /// <param name="columnName">Header text and name of the column (FieldName).</param>
        /// <param name="dtoType">Row type; unused, paths are resolved on each row's own type.</param>
        /// <param name="fieldName">Property path: dotted ("Package.Name"), ".Count", or a dictionary.</param>
        /// <param name="isFilterable">Searched by the text filter and offered in the filter dialog.</param>
        /// <param name="sortPropertyName">Path sorted by instead of fieldName.</param>
        /// <param name="wrapText">Wraps long texts.</param>
        public static ColumnDef Create(string columnName, Type dtoType, string fieldName = null, bool isFilterable = true,
            string sortPropertyName = null, bool wrapText = false, DataGridLength width = default,
            SpecialColumnTypes specialColumnType = SpecialColumnTypes.None, FontIconType actionButtonIcon = FontIconType.None,
            bool invisible = false, bool canBeHidden = false, bool allowSorting = true)
        {
            return new ColumnDef
            {
                FieldName = columnName,
                Path = fieldName,
                IsFilterable = isFilterable,
                SortPropertyName = sortPropertyName,
                WrapText = wrapText,
                Width = width,
                SpecialColumnType = specialColumnType,
                ActionButtonIcon = actionButtonIcon,
                isVisible = !invisible,
                CanBeHidden = canBeHidden,
                AllowSorting = allowSorting
            };
        }

        /// <summary>Creates a special (action) column.</summary>
        public static ColumnDef Create(string columnName, Type dtoType, string fieldName, SpecialColumnTypes specialColumnType,
            FontIconType actionButtonIcon)
        {
            return Create(columnName, dtoType, fieldName, true, null, false, default, specialColumnType, actionButtonIcon);
        }

        /// <summary>Raised (sender: this column) after the column filter was applied.</summary>
        public event EventHandler OnFilterApplied;

        public string FieldName { get; private set; }

        public FontIconType ActionButtonIcon { get; private set; }

        public string Header { get; set; }

        public string HeaderToolTip { get; set; }

        public string SortPropertyName { get; set; }

        /// <summary>Shows or hides the column (also after SetColumns).</summary>
        public bool IsVisible
        {
            get => isVisible;
            set
            {
                isVisible = value;
                if (Column != null)
                {
                    Column.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        /// <summary>Texts and filter choices of enum values.</summary>
        public EnumValueToDisplayParamsDictionary EnumDisplayParams { get; set; }

        /// <summary>Texts and filter choices of string values.</summary>
        public EnumStringToDisplayParamsDictionary GenericEnumDisplayParams { get; set; }

        /// <summary>Texts and filter choices of int values.</summary>
        public IntegerToDisplayParamsDictionary IntegerDisplayParams { get; set; }

        /// <summary>Texts of bool values, keyed "True" and "False".</summary>
        public EnumStringToDisplayParamsDictionary BoolDisplayParams { get; set; }

        /// <summary>Kept for the callers; the stand-in always shows the display text.</summary>
        public EnumDisplayMode EnumDisplayMode { get; set; }

        /// <summary>Format of DateTime values (default "g").</summary>
        public string DateTimeMask { get; set; }

        /// <summary>Unit appended to values that are not shown through a display table.</summary>
        public string UnitText { get; set; }

        /// <summary>Labels of MinTypMax.Min/Typ/Max (e.g. length, width, height).</summary>
        public string MinFieldName { get; set; }

        public string TypFieldName { get; set; }

        public string MaxFieldName { get; set; }

        /// <summary>Kept for the callers; values are shown by their runtime type.</summary>
        public Type ColumnDictionayItemType { get; set; }

        /// <summary>Format ({0} = link text) of the hyperlink cell's context menu entry.</summary>
        public string GoToLinkMenuFormat { get; set; }

        public Cursor ImageCursor { get; set; }

        public double ImageHeight { get; set; } = 24;

        public string ImageTooltip { get; set; }

        /// <summary>The filter in effect.</summary>
        public FilterElement CurrentFilterElement { get; } = new FilterElement();

        /// <summary>The filter that ApplyFilter puts into effect.</summary>
        public FilterElement NextFilterElement { get; } = new FilterElement();

        internal string Path { get; private set; }

        internal bool IsFilterable { get; private set; }

        internal bool WrapText { get; private set; }

        internal DataGridLength Width { get; private set; }

        internal SpecialColumnTypes SpecialColumnType { get; private set; }

        internal bool CanBeHidden { get; private set; }

        internal bool AllowSorting { get; private set; }

        internal MDataGrid Grid { get; set; }

        internal DataGridColumn Column { get; set; }

        /// <summary>Text columns that are visible and filterable take part in text and dialog filters.</summary>
        internal bool IsSearchable => IsFilterable && IsVisible && SpecialColumnType is SpecialColumnTypes.None
            or SpecialColumnTypes.Hyperlink or SpecialColumnTypes.LinkButton or SpecialColumnTypes.DictionaryItemType;

        /// <summary>Puts NextFilterElement into effect and filters the rows again.</summary>
        public void ApplyFilter()
        {
            CurrentFilterElement.Value = NextFilterElement.Value;
            Grid?.RefreshRows();
            OnFilterApplied?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Turns the value of the path into the cell value (dictionary item for DictionaryItemType).</summary>
        internal object FromBound(object value)
        {
            return SpecialColumnType == SpecialColumnTypes.DictionaryItemType && FieldName != null
                ? (value as IDictionary)?[FieldName]
                : value;
        }

        internal object GetValue(object row)
        {
            return FromBound(GuiCommonUtils.GetPathValue(row, Path));
        }

        internal object GetSortValue(object row)
        {
            return SortPropertyName != null ? GuiCommonUtils.GetPathValue(row, SortPropertyName) : GetValue(row);
        }

        internal string GetText(object row)
        {
            return Format(GetValue(row));
        }

        /// <summary>Display text of a cell value; list items are joined with commas.</summary>
        internal string Format(object value)
        {
            if (value is IEnumerable items && value is not string)
            {
                return string.Join(", ", items.Cast<object>().Select(Format));
            }
            string text = TableText(value);
            if (text != null)
            {
                return text;
            }
            text = value switch
            {
                null => "",
                DateTime date => date.ToString(DateTimeMask ?? "g"),
                MinTypMax mtm when MinFieldName != null => string.Join(" x ",
                    new[] { (MinFieldName, mtm.Min), (TypFieldName, mtm.Typ), (MaxFieldName, mtm.Max) }
                        .Where(p => p.Item2 != null).Select(p => p.Item1 + " " + p.Item2)),
                IFormattable formattable => formattable.ToString(null, CultureInfo.CurrentCulture),
                _ => value.ToString()
            };
            return string.IsNullOrEmpty(UnitText) || text.Length == 0 ? text : text + " " + UnitText;
        }

        /// <summary>Filter choices (value, text) from the display table, or null without one.</summary>
        internal List<KeyValuePair<object, string>> GetChoices()
        {
            IEnumerable<object> keys = EnumDisplayParams?.Select(e => (object)e.Key)
                ?? GenericEnumDisplayParams?.Select(e => (object)e.Key)
                ?? IntegerDisplayParams?.Select(e => (object)e.Key)
                ?? (BoolDisplayParams != null ? new object[] { true, false } : null);
            return keys?.Select(k => new KeyValuePair<object, string>(k, Format(k))).ToList();
        }

        /// <summary>Whether a row passes the column filter (any list item of the cell may match).</summary>
        internal bool MatchesFilter(object row)
        {
            switch (CurrentFilterElement.Value)
            {
                case string text:
                    return GetText(row).Contains(text, StringComparison.CurrentCultureIgnoreCase);
                case IEnumerable accepted:
                    List<string> keys = accepted.Cast<object>().Select(Key).ToList();
                    object value = GetValue(row);
                    IEnumerable<object> values = value is IEnumerable many && value is not string
                        ? many.Cast<object>()
                        : new[] { value };
                    return keys.Count == 0 || values.Any(v => keys.Contains(Key(v)));
                default:
                    return true;
            }
        }

        /// <summary>Comparable form of a filter value (1 and "1", enum and its name are equal).</summary>
        internal static string Key(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }

        /// <summary>Compares cell values: numbers numerically, lists by their first item, else as text.</summary>
        internal static int CompareValues(object a, object b)
        {
            a = a is IEnumerable aItems && a is not string ? aItems.Cast<object>().FirstOrDefault() : a;
            b = b is IEnumerable bItems && b is not string ? bItems.Cast<object>().FirstOrDefault() : b;
            if (a == null || b == null)
            {
                return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            }
            if (TryNumber(a, out double x) && TryNumber(b, out double y))
            {
                return x.CompareTo(y);
            }
            if (a is not string && a.GetType() == b.GetType() && a is IComparable comparable)
            {
                return comparable.CompareTo(b);
            }
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        private static bool TryNumber(object value, out double number)
        {
            number = 0;
            if (value is string text)
            {
                return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number)
                    || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            }
            if (value is sbyte or byte or short or ushort or int or uint or long or ulong or float or double or decimal)
            {
                number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return true;
            }
            return false;
        }

        /// <summary>Text of a value from the matching display table, or null.</summary>
        private string TableText(object value)
        {
            switch (value)
            {
                case bool flag when BoolDisplayParams != null:
                    return BoolDisplayParams.TryGetValue(flag.ToString(), out var flagParams) ? flagParams.Text : null;
                case Enum enumValue when EnumDisplayParams != null:
                    return EnumDisplayParams.TryGetValue(enumValue, out var enumParams) ? enumParams.Text : null;
                case string text when GenericEnumDisplayParams != null:
                    return GenericEnumDisplayParams.TryGetValue(text, out var textParams) ? textParams.Text : null;
                case int number when IntegerDisplayParams != null:
                    return IntegerDisplayParams.TryGetValue(number, out var numberParams) ? numberParams.Text : null;
                default:
                    return null;
            }
        }
    }
}
