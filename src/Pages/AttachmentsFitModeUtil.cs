/*
 * Holds a read-only table that maps each AttachmentsFitMode value to display parameters whose text
 * is looked up by a resource key.
 */
using MCore.Utils;

namespace MyParts.Pages
{
	public static class AttachmentsFitModeUtil
	{
		public static readonly EnumValueToDisplayParamsDictionary AttachmentsFitModeParams = new EnumValueToDisplayParamsDictionary.Builder()
		{
			{ AttachmentsFitMode.FitHeight, EnumDisplayParams.FromResourceText("AttachmentsFitModeFitHeight") },
			{ AttachmentsFitMode.FitWidth, EnumDisplayParams.FromResourceText("AttachmentsFitModeFitWidth") }
		}.ToReadOnly();
	}
}
