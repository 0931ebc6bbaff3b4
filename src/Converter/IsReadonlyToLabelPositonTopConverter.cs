using MCore.GuiElements.Util;
using MCore.ValueConverters;
using System;
using System.Globalization;
using System.Windows.Data;

namespace MyParts.Converter
{
    /// <summary>
    /// This converter converts a boolean value into a boolean value specifying if readonly to LabelPositions.Top. 
    /// In case of the value is true, LabelPositions.Left gets converted.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(GuiUtil.LabelPositions))]
    public class IsReadonlyToLabelPositonTopConverter : BaseValueConverter<IsReadonlyToLabelPositonTopConverter>
    {
        /// <summary>
        /// The Convert method for converting a boolean value into LabelPositions.Left or Top.
        /// </summary>
        /// <param name="value">A boolean value.</param>
        /// <returns>Returns a LabelPositions value.</returns>
        public override object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Only a boxed true gives Left. False, null or a value of another type gives Top.
            if (value is bool && (bool)value)
            {
                return GuiUtil.LabelPositions.Left;
            }
            else
            {
                // Top is also the result when the input is not a bool, not just when it is false.
                return GuiUtil.LabelPositions.Top; // If some error occurs, return top.
            }
        }
    }
}
