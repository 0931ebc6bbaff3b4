// Part of the stand-in for the unavailable MCore framework: min..max parameter value.
using System.Linq;
using MCore.Utils;

namespace MCore.Model
{
    /// <summary>
    /// A numeric range; its text form "min;max" (invariant numbers, an empty part for a missing
    /// end, "" when both are missing) is how part parameters are stored.
    /// </summary>
    public class MinMaxRange
    {
        /// <summary>Lower end, or null.</summary>
        public double? Min { get; set; }

        /// <summary>Upper end, or null.</summary>
        public double? Max { get; set; }

        /// <summary>True when both ends are missing.</summary>
        public bool IsEmpty()
        {
            return Min == null && Max == null;
        }

        /// <summary>The text form, "min;max".</summary>
        public override string ToString()
        {
            return Format(";", Min, Max);
        }

        /// <summary>Reads the text form; never throws (unreadable parts stay null).</summary>
        public static MinMaxRange Parse(string text)
        {
            double?[] values = Split(text, ";", 2);
            return new MinMaxRange { Min = values[0], Max = values[1] };
        }

        internal static string Format(string separator, params double?[] values)
        {
            return values.All(v => v == null) ? string.Empty : string.Join(separator, values.Select(v => v?.ToStringInvariant()));
        }

        internal static double?[] Split(string text, string separator, int count)
        {
            string[] parts = text?.Split(separator) ?? new string[0];
            return Enumerable.Range(0, count).Select(i => i < parts.Length && parts[i].Trim().TryParseInvariant(out double v) ? v : (double?)null).ToArray();
        }
    }
}
