// Part of the stand-in for the unavailable MCore framework: min/typ/max parameter value.
using MCore.Model.DtoAnnotations;

namespace MCore.Model
{
    /// <summary>
    /// Minimum, typical and maximum of a value, or the three sizes of a body (with
    /// <see cref="DIMENSION_SEPARATOR"/>); its text form "min;typ;max" (invariant numbers, empty
    /// parts for missing values, "" when all are missing) is how it is stored.
    /// </summary>
    public class MinTypMax
    {
        /// <summary>Separator of the three body sizes, "10x5x2".</summary>
        public const string DIMENSION_SEPARATOR = "x";

        /// <summary>Form sub-type of a body-size group.</summary>
        public const string DIMENSION_SUBTYPE = "Dimension";

        /// <summary>Minimum (length of a body), or null.</summary>
        public double? Min { get; set; }

        /// <summary>Typical value (width of a body), or null.</summary>
        public double? Typ { get; set; }

        /// <summary>Maximum (height of a body), or null.</summary>
        public double? Max { get; set; }

        /// <summary>Separator of the text form.</summary>
        [FormIgnore]
        public string Separator { get; set; } = ";";

        /// <summary>True when all three values are missing.</summary>
        public bool IsEmpty()
        {
            return Min == null && Typ == null && Max == null;
        }

        /// <summary>The text form, the values joined by <see cref="Separator"/>.</summary>
        public override string ToString()
        {
            return MinMaxRange.Format(Separator, Min, Typ, Max);
        }

        /// <summary>Reads the text form "min;typ;max"; never throws.</summary>
        public static MinTypMax Parse(string text)
        {
            return Parse(text, ";");
        }

        /// <summary>Reads the text form with <paramref name="separator"/>; never throws (unreadable parts stay null).</summary>
        public static MinTypMax Parse(string text, string separator)
        {
            double?[] values = MinMaxRange.Split(text, separator, 3);
            return new MinTypMax { Min = values[0], Typ = values[1], Max = values[2], Separator = separator };
        }
    }
}
