// Part of the stand-in for the unavailable MCore framework: culture-invariant numbers.
using System.Globalization;

namespace MCore.Utils
{
    /// <summary>
    /// Parses and formats doubles independently of the UI culture, so stored values round-trip.
    /// </summary>
    public static class DoubleUtil
    {
        /// <summary>Formats <paramref name="value"/> with the invariant culture (round-trip form).</summary>
        public static string ToStringInvariant(this double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>Parses <paramref name="text"/> with the invariant culture; false for null, empty or invalid text.</summary>
        public static bool TryParseInvariant(this string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
