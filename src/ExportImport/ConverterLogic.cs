/*
 * Three WPF value converters turn view-model values into display values: an error count becomes a
 * green or red brush, or a checkmark or cross icon, and the selected item decides whether part
 * details are shown.
 */
using MCore.Icons;
using MCore.ValueConverters;
using System;
using System.Windows;
using System.Windows.Media;

namespace MyParts.ExportImport
{
    public class ErrorCountToBrushConverter : BaseValueConverter<ErrorCountToBrushConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Int32)
            {
                int errorCount = (int)value;
                // Zero and negative counts both count as no errors.
                if (errorCount <= 0)
                    return Brushes.Green;
                else
                    return Brushes.Red;
            }
            else
            {
                // Anything that is not a boxed int, null included, is shown as if there were no
                // errors.
                return Brushes.Green;
            }
        }
    }

    public class ErrorCountToIconConverter : BaseValueConverter<ErrorCountToIconConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Int32)
            {
                int errorCount = (int)value;
                if (errorCount <= 0)
                    return FontIcon.FontIconType.CHECKMARK_CIRCLED;
                else
                    return FontIcon.FontIconType.XMARK_CIRCLED;
            }
            else
            {
                // Same fallback as the brush converter, so brush and icon agree for non-int input.
                return FontIcon.FontIconType.CHECKMARK_CIRCLED;
            }
        }
    }

    public class SelectedItemToPartDetailsVisibilityConverter : BaseValueConverter<SelectedItemToPartDetailsVisibilityConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only an ExportPart selection shows the details; null or any other item collapses
            // them.
            if (value is ExportPart)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }
    }
}
