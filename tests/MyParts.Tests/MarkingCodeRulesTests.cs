/*
 * Table-driven checks of the static MarkingCodeUtil helpers that clean package names, count pins
 * and map manufacturer names; each InlineData row is one input with its expected result.
 */
using MyParts.MarkingCodeSearch;
using Xunit;

namespace MyParts.Tests
{
    /// <summary>
    /// The package, pin-count and manufacturer rules the marking-code sources apply to every row.
    /// </summary>
    public class MarkingCodeRulesTests
    {
        /// <summary>
        /// A leading "N-Pin" becomes a dash suffix, and parenthesised notes and surrounding blanks
        /// are dropped: "16-Pin TSSOP" gives "TSSOP-16". A null input returns null.
        /// </summary>
        [Theory]
        [InlineData("8-Pin SOIC (Tape and Reel)", "SOIC-8")]
        [InlineData("16-Pin TSSOP", "TSSOP-16")]
        [InlineData(" SOT-23 (Tape and Reel) ", "SOT-23")]
        [InlineData("SOT-23-5", "SOT-23-5")]
        [InlineData(null, null)]
        public void CleanupPackageName(string package, string expected)
        {
            Assert.Equal(expected, MarkingCodeUtil.CleanupPackageName(package));
        }

        /// <summary>
        /// A given count above zero is returned as is; zero means derive the count from the name. A
        /// name that matches no rule gives 0.
        /// </summary>
        [Theory]
        [InlineData("SOT23", 0, 3)]            // mapping table after the dash is inserted
        [InlineData("SOT-223", 0, 4)]
        [InlineData("SOT-363", 0, 6)]
        [InlineData("SOD-523", 0, 2)]          // two-pin prefixes
        [InlineData("SMBJ", 0, 2)]
        [InlineData("TSSOP20", 0, 20)]         // multi-pin prefix after the dash
        [InlineData("SOIC-8", 14, 14)]         // a given count wins
        [InlineData("SOP65P640X120-32N", 0, 32)] // trailing count of a footprint name
        [InlineData("X2QFN_DIP-1657X1528-8N", 0, 8)]
        [InlineData("NIXIE-SMD_SN74P1644-1", 0, 1)]
        [InlineData("DFN-1006-2L", 0, 2)]
        [InlineData("XYZ", 0, 0)]
        public void GetNumberOfPins(string package, int given, int expected)
        {
            Assert.Equal(expected, MarkingCodeUtil.GetNumberOfPins(package, given));
        }

        /// <summary>
        /// A dash is inserted between the leading letters and the first digit when it is missing.
        /// Names starting with a digit stay unchanged, and null gives an empty string, unlike
        /// CleanupPackageName.
        /// </summary>
        [Theory]
        [InlineData("SOT23", "SOT-23")]
        [InlineData("SOT-23", "SOT-23")]
        [InlineData("QFN48X7", "QFN-48X7")]
        [InlineData("0805", "0805")]
        [InlineData(null, "")]
        public void PackageInsertDash(string package, string expected)
        {
            Assert.Equal(expected, MarkingCodeUtil.PackageInsertDash(package));
        }

        /// <summary>
        /// With no separator the whole string is one name, so a comma list comes back unchanged.
        /// With a separator, empty parts are skipped and each part is looked up without regard to
        /// case. HTML entities are decoded, legal suffixes are removed, and an empty input gives an
        /// empty array.
        /// </summary>
        [Theory]
        [InlineData("Nxp", null, new[] { "NXP Semiconductors" })]          // exact key
        [InlineData("nxp", null, new[] { "NXP Semiconductors" })]          // upper-case key
        [InlineData("Di", null, new[] { "Diodes" })]                       // mapped "Diodes Inc." cleaned
        [InlineData("Nexperia", null, new[] { "Nexperia" })]               // unknown name kept
        [InlineData("Alpha &amp; Omega, Ltd.", null, new[] { "Alpha & Omega" })]
        [InlineData("Nxp, Phi", null, new[] { "Nxp, Phi" })]
        [InlineData("Nxp, Phi,,ON", ",", new[] { "NXP Semiconductors", "Philips", "Onsemi" })]
        [InlineData("Tos Zet", " ", new[] { "Toshiba", "Zetex" })]
        [InlineData("", ",", new string[0])]
        public void MapManufacturer(string manufacturer, string separator, string[] expected)
        {
            Assert.Equal(expected, MarkingCodeUtil.MapManufacturer(manufacturer, separator));
        }
    }
}
