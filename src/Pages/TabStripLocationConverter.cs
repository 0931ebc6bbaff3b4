/*
 * Converts a TabStripLocation into the Dock side for the tab strip.
 */
using System;
using MCore.ValueConverters;
using System.Windows;
using System.Globalization;
using System.Windows.Controls;
using MCore.Utils;

namespace MyParts.Pages
{
	public class TabStripLocationConverter : BaseValueConverter<TabStripLocationConverter>
	{

		public override object Convert(object value, Type targetType,
		   object parameter, CultureInfo culture)
		{
			if (value is TabStripLocation tabStripLocation)
			{
				switch (tabStripLocation)
				{
					case TabStripLocation.Left:
						return Dock.Left;
					case TabStripLocation.Right:
						return Dock.Right;
					// Top, any other enum value, and any non-TabStripLocation input (null
					// included) all dock to the top.
					default:
						return Dock.Top;
				}
			}
			return Dock.Top;
		}
	}
}
