/*
 * Maps each meta-search source value to the readable label used when that source is shown, kept in
 * one static dictionary built when the class is first used.
 */
using log4net;
using MCore.Utils;

namespace MyParts.MetaSearch
{
    public static class MetaPartSourceUtil
    {
        /// <summary>
        /// Eleven sources get a label here. The Builder's collection initializer collects the
        /// pairs, and ToReadOnly turns them into the dictionary held by this static readonly field.
        /// </summary>
        public static readonly EnumValueToDisplayParamsDictionary MetaPartSourceDisplayParams =
            new EnumValueToDisplayParamsDictionary.Builder()
            {
                { MetaPartSource.ALLTRANSISTORS, new EnumDisplayParams("All Transistors") },
                { MetaPartSource.ALLDATASHEET, new EnumDisplayParams("All Datasheet") },
                { MetaPartSource.DATASHEET4U, new EnumDisplayParams("Datasheet 4U" ) },
                { MetaPartSource.DATASHEETARCHIVE, new EnumDisplayParams("Datasheet Archive") },
                { MetaPartSource.DATASHEETHK, new EnumDisplayParams("Datasheet HK") },
                { MetaPartSource.DIGCHIP, new EnumDisplayParams("DigChip") },
                { MetaPartSource.LCSC, new EnumDisplayParams("LCSC") },                
                { MetaPartSource.QDATASHEET, new EnumDisplayParams("QDatasheet" ) },
                { MetaPartSource.TUBEDATA, new EnumDisplayParams("Tube Data") },
                { MetaPartSource.DATASHEETCATALOG, new EnumDisplayParams("Datasheet Catalog") },
                { MetaPartSource.SEMICONDUCTORSES, new EnumDisplayParams("Semiconductors.es") },
            }.ToReadOnly();
    }
}
