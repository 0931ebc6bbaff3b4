/*
 * Picks the right margin of the part-details header from a Visibility value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using MCore.ValueConverters;

namespace MyParts.Pages
{
	[ValueConversion(typeof(bool), typeof(Thickness))]
	public class PartDetailsHeaderMarginConverter : BaseValueConverter<PartDetailsHeaderMarginConverter>
	{

		public override object Convert(object value, Type targetType,
		   object parameter, CultureInfo culture)
		{
			// Only Visibility.Visible gives a right margin of 15; Hidden, Collapsed or any
			// non-Visibility value gives 5.
			if (value is Visibility visibilityValue)
			{
				if (visibilityValue == Visibility.Visible)
				{
					return new Thickness(0.0, 0.0, 15.0, 10.0);
				}
			}
			return new Thickness(0.0, 0.0, 5.0, 10.0);
		}
	}
}
