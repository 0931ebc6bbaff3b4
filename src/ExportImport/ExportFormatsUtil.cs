/*
 * Holds the read-only table that gives each export format its localized display text, looked up by
 * resource id.
 */
using MCore.Utils;

namespace MyParts.ExportImport
{
	public static class ExportFormatsUtil
	{
		public static readonly EnumValueToDisplayParamsDictionary ExportFormatsDisplayParams = new EnumValueToDisplayParamsDictionary.Builder
		{
			{ ExportFormats.XLSX, EnumDisplayParams.FromResourceText( "EnumExportFormatsXLSX" ) },
			{ ExportFormats.JSON, EnumDisplayParams.FromResourceText( "EnumExportFormatsJSON" ) }
		}.ToReadOnly();
	}
}
