/*
 * Converters for the manufacturer choice in the meta search list. The first three treat a
 * List<string> with at most one match as a fixed choice (smaller top margin, disabled, read-only);
 * any other value, null included, is treated as a real choice. The last converter picks a status
 * brush from a bool.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MCore.ValueConverters;
using System.Windows.Media;
using System.Windows;
using System.Windows.Media.Animation;

namespace MyParts.Pages
{
	public class MetaSearchManufacturerMarginConverter : BaseValueConverter<MetaSearchManufacturerMarginConverter>
	{

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only the top margin changes, 4 versus 8.
			if (value is List<string> listMatched && listMatched.Count <= 1)
			{
				return new Thickness(22.0, 4.0, 8.0, 16.0);
			}
			else
			{
				return new Thickness(22.0, 8.0, 8.0, 16.0);
			}
		}
	}


	public class MetaSearchManufacturerEnabledConverter : BaseValueConverter<MetaSearchManufacturerEnabledConverter>
	{

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is List<string> listMatched && listMatched.Count <= 1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
	}

	public class MetaSearchManufacturerReadOnlyConverter : BaseValueConverter<MetaSearchManufacturerReadOnlyConverter>
	{

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is List<string> listMatched && listMatched.Count <= 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}

	public class MappableToIconForegroundConverter : BaseValueConverter<MappableToIconForegroundConverter>
	{

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string resource = "MBrushStatusIndicatorNotAvailable";
			if (value is bool boolValue && boolValue)
			{
				resource = "MBrushStatusIndicatorAvailable";
			}
			// Returns null if the resource is missing or is not a SolidColorBrush.
			return Application.Current.TryFindResource(resource) as SolidColorBrush;
		}
	}
}
