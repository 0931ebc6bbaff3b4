/*
 * Holds a read-only table that gives each distributor source its display label and colour, built
 * once when the class is first used.
 */
using MCore.GuiElements.Util;
using MCore.Utils;

namespace MyParts.DistributorSearch
{
    /// <summary>
    /// Utility class for <see cref="DistributorSource"/>.
    /// </summary>
    public static class DistributorSourceUtil
    {
        public static readonly EnumValueToDisplayParamsDictionary DistributorSourceDisplayParams;

        static DistributorSourceUtil()
        {
            // Only LOMEX is registered here, so any other source has no entry.
            var builder = new EnumValueToDisplayParamsDictionary.Builder
            {
                { DistributorSource.LOMEX, new EnumDisplayParams("Lomex", EnumColor.Black) },
            };
            DistributorSourceDisplayParams = builder.ToReadOnly();
        }
    }
}
