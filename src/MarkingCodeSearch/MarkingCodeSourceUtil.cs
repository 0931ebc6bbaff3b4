/*
 * Maps each MarkingCodeSource value to the display name shown for it, built once through the
 * dictionary builder and then made read-only.
 */
using MCore.Utils;

namespace MyParts.MarkingCodeSearch
{
    public static class MarkingCodeSourceUtil
    {
        /// <summary>
        /// Static and read-only, so all callers share one instance. A source value left out of the
        /// builder has no entry here, so a new enum value also needs an entry added here to get a
        /// display name.
        /// </summary>
        public static readonly EnumValueToDisplayParamsDictionary MarkingCodesSourceDisplayParams =
            new EnumValueToDisplayParamsDictionary.Builder
            {
                { MarkingCodeSource.ALLDATASHEET, new EnumDisplayParams("All Datasheet") },
                { MarkingCodeSource.ALLTRANSISTORS, new EnumDisplayParams("All Transistors") },
                { MarkingCodeSource.CAXAPA, new EnumDisplayParams("Caxapa") },
                { MarkingCodeSource.ELECTRONICA_PT, new EnumDisplayParams("Electronica PT") },
                { MarkingCodeSource.HOTENDA, new EnumDisplayParams("Hotenda") },
                { MarkingCodeSource.KYTELABS, new EnumDisplayParams("Kytelab") },
                { MarkingCodeSource.REPAIRCOMPANION, new EnumDisplayParams("Repair Companion") },
                { MarkingCodeSource.SMANUALS, new EnumDisplayParams("S-Manuals") },
                { MarkingCodeSource.SMDMARK, new EnumDisplayParams("SMD Mark") },
                { MarkingCodeSource.SMDMARKINGCODES, new EnumDisplayParams("SMD Marking Codes") },
                { MarkingCodeSource.TEXASINSTRUMENT, new EnumDisplayParams("Texas Instrument") },
                { MarkingCodeSource.YOONEEDONE, new EnumDisplayParams("Yoo Need One") },
            }.ToReadOnly();
    }
}
