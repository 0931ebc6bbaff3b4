/*
 * Decides whether the web-sourced manufacturer part number is shown next to the database value; it
 * is hidden only when it adds nothing new.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MCore.GuiElements;
using MCore.GuiElements.Util;
using MCore.Model;
using MCore.ValueConverters;
using MCore.Workspace;
using MCore.Model.FormElements;

namespace MyParts.Pages
{
	public class ManufacturerPartNameVisibilityMultiValueConverter : BaseMultiValueConverter<ManufacturerPartNameVisibilityMultiValueConverter>
	{

		public override object Convert(object[] values, Type targetType,
		   object parameter, System.Globalization.CultureInfo culture)
		{
			// When values[0] is true, at least three values are needed. It collapses if the web
			// value is null or empty, or equals the database value as a string. Any other case,
			// including a non-bool flag, stays Visible.
			if (values[0] is bool show && show)
			{
				string manufacturerPartNumberPartDetailsDB = values[1] as string;
				string manufacturerPartNumberPartDetailsWeb = values[2] as string;
				if (string.IsNullOrEmpty(manufacturerPartNumberPartDetailsWeb) ||
					string.Equals(manufacturerPartNumberPartDetailsDB, manufacturerPartNumberPartDetailsWeb))
				{
					return Visibility.Collapsed;
				}
			}
			return Visibility.Visible;
		}
	}
}
