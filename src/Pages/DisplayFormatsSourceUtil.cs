/*
 * Holds a read-only table that maps the three DisplayFormatsSource values to display parameters.
 * Each label comes from a resource key, so selection lists can show localized names for the enum.
 */
using MCore.Utils;

namespace MyParts.Pages
{
    public static class DisplayFormatsSourceUtil
    {
        public static readonly EnumValueToDisplayParamsDictionary DisplayFormatsSourceDisplayParams = new EnumValueToDisplayParamsDictionary.Builder()
        {
            { DisplayFormatsSource.FromSelectedLanguage, EnumDisplayParams.FromResourceText("DisplayFormatsSourceSelectedLanguage") },
            { DisplayFormatsSource.FromWindowsDefault, EnumDisplayParams.FromResourceText("DisplayFormatsSourceWindowsDefault") },
            { DisplayFormatsSource.Invariant, EnumDisplayParams.FromResourceText("DisplayFormatsSourceInvariant") }
        }.ToReadOnly();
    }
}
