/*
 * Maps the exact match, starts with, ends with and contains search modes to display parameters
 * built from resource text keys. The entries are collected by a builder and exposed as a read-only
 * static dictionary for showing the enum.
 */
using MCore.Utils;
using System.Windows;
using static MCore.Utils.EnumDisplayParams;
using static MCore.Utils.EnumValueToDisplayParamsDictionary;

namespace MyParts.WebScraping {
    public static class SearchModeUtil {

        public static readonly EnumValueToDisplayParamsDictionary SearchModeDisplayParams = new Builder
        {
            { SearchMode.EXACT_MATCH, FromResourceText("EnumSearchModeExactMatch") },
            { SearchMode.START_WITH, FromResourceText("EnumSearchModeStartsWith") },
            { SearchMode.END_WITH, FromResourceText("EnumSearchModeEndsWith") },
            { SearchMode.CONTAIN, FromResourceText("EnumSearchModeContains") }
        }.ToReadOnly();
    }
}
