/*
 * Holds a read-only table that maps the three TabStripLocation values to display parameters whose
 * labels come from resource keys.
 */
using MCore.Utils;

namespace MyParts.Pages
{
	public static class TabStripLocationUtil
	{
		public static readonly EnumValueToDisplayParamsDictionary TabStripLocationParams = new EnumValueToDisplayParamsDictionary.Builder()
		{
			{ TabStripLocation.Top, EnumDisplayParams.FromResourceText("TabStripLocationTop") },
			{ TabStripLocation.Left, EnumDisplayParams.FromResourceText("TabStripLocationLeft") },
			{ TabStripLocation.Right, EnumDisplayParams.FromResourceText("TabStripLocationRight") }
		}.ToReadOnly();
	}
}
