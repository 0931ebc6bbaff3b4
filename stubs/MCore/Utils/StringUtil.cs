// Part of the stand-in for the unavailable MCore framework: string helpers and resource texts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MCore.Startup;

namespace MCore.Utils
{
    /// <summary>
    /// Character and string constants, case-insensitive comparisons, scraped-text clean-up and
    /// the lookup of resource texts in the current language.
    /// </summary>
    public static class StringUtil
    {
#pragma warning disable CS1591
        public const char CH_BACKSLASH = '\\';
        public const char CH_COLON = ':';
        public const char CH_COMMA = ',';
        public const char CH_DASH = '-';
        public const char CH_HASHMARK = '#';
        public const char CH_LINE_FEED = '\n';
        public const char CH_PIPE = '|';
        public const char CH_SEMICOLON = ';';
        public const char CH_SLASH = '/';
        public const char CH_SPACE = ' ';
        public const char CH_UNDERLINE = '_';

        public const string STR_COMMA = ",";
        public const string STR_DASH = "-";
        public const string STR_DOUBLEQUOTE = "\"";
        public const string STR_HASHMARK = "#";
        public const string STR_LINE_FEED = "\n";
        public const string STR_PIPE = "|";
        public const string STR_SLASH = "/";
        public const string STR_SPACE = " ";
        public const string STR_STAR = "*";
        public const string STR_UNDERLINE = "_";
#pragma warning restore CS1591

        /// <summary>Placeholder shown for empty values.</summary>
        public const string STR_DASH2 = "--";

        /// <summary>Text standing for a null value in filter tables.</summary>
        public const string STR_NULL_VALUE = "(null)";

        /// <summary>
        /// The text <paramref name="id"/> in the current language (<see cref="StartupManager.CoreTextCustomization"/>),
        /// or the id itself when there is none; <paramref name="args"/> are filled into its {0}, {1} ... places.
        /// </summary>
        public static string GetResourceText(this string id, params object[] args)
        {
            string text = StartupManager.Instance.CoreTextCustomization?.GetText(id) ?? id;
            return args?.Length > 0 ? string.Format(text, args) : text;
        }

        /// <summary>The text <paramref name="id"/> with <paramref name="args"/> filled in, as <see cref="GetResourceText"/>.</summary>
        public static string GetFormattedResourceText(string id, params object[] args)
        {
            return GetResourceText(id, args);
        }

        /// <summary>Case-insensitive Contains; false when either is null.</summary>
        public static bool ContainsIgnoreCase(this string text, string value)
        {
            return text != null && value != null && text.Contains(value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when <paramref name="text"/> contains any of <paramref name="values"/>, ignoring case.</summary>
        public static bool ContainsIgnoreCaseAny(this string text, params string[] values)
        {
            return values.Any(v => text.ContainsIgnoreCase(v));
        }

        /// <summary>Case-insensitive StartsWith; false when either is null.</summary>
        public static bool StartsWithIgnoreCase(this string text, string value)
        {
            return text != null && value != null && text.StartsWith(value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when <paramref name="text"/> starts with any of <paramref name="values"/>, ignoring case.</summary>
        public static bool StartsWithIgnoreCaseAny(this string text, params string[] values)
        {
            return values.Any(v => text.StartsWithIgnoreCase(v));
        }

        /// <summary>Case-insensitive EndsWith; false when either is null.</summary>
        public static bool EndsWithIgnoreCase(this string text, string value)
        {
            return text != null && value != null && text.EndsWith(value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when <paramref name="text"/> ends with any of <paramref name="values"/>, ignoring case.</summary>
        public static bool EndsWithIgnoreCaseAny(this string text, params string[] values)
        {
            return values.Any(v => text.EndsWithIgnoreCase(v));
        }

        /// <summary>Case-insensitive equality (two nulls are equal).</summary>
        public static bool EqualsWithIgnoreCase(this string text, string value)
        {
            return string.Equals(text, value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when <paramref name="text"/> equals any of <paramref name="values"/>, ignoring case.</summary>
        public static bool EqualsWithIgnoreCaseAny(this string text, params string[] values)
        {
            return values.Any(v => text.EqualsWithIgnoreCase(v));
        }

        /// <summary>The element of <paramref name="values"/> that equals <paramref name="text"/> ignoring case, or null.</summary>
        public static string SelectWithIgnoreCaseAny(this string text, IEnumerable<string> values)
        {
            return values?.FirstOrDefault(v => text.EqualsWithIgnoreCase(v));
        }

        /// <summary>Splits at <paramref name="separator"/>, trims the parts and drops empty ones (empty for null).</summary>
        public static string[] SplitAndTrim(this string text, char separator)
        {
            return text?.Split(separator, StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries) ?? Array.Empty<string>();
        }

        /// <summary>Splits at <paramref name="separator"/>, trims the parts and drops empty ones (empty for null).</summary>
        public static string[] SplitAndTrim(this string text, string separator)
        {
            return text?.Split(separator, StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries) ?? Array.Empty<string>();
        }

        /// <summary>Decodes HTML entities, turns non-breaking spaces into spaces and trims; null stays null.</summary>
        public static string GetTrimmedUTF8(string text)
        {
            return text.GetUTF8()?.Trim();
        }

        /// <summary>Decodes HTML entities and turns non-breaking spaces into spaces; null stays null.</summary>
        public static string GetUTF8(this string text)
        {
            return HtmlDecode(text)?.Replace('\u00A0', ' ');
        }

        /// <summary>Decodes HTML entities.</summary>
        public static string HtmlDecode(string text)
        {
            return WebUtility.HtmlDecode(text);
        }

        /// <summary>A new unique id.</summary>
        public static string GetUUID()
        {
            return Guid.NewGuid().ToString();
        }
    }

    /// <summary>
    /// Extension form of <see cref="StringUtil.GetTrimmedUTF8"/> (a separate class, because
    /// <c>using static StringUtil</c> callers call the plain static form unqualified).
    /// </summary>
    public static class StringUtilExtensions
    {
        /// <summary>See <see cref="StringUtil.GetTrimmedUTF8"/>.</summary>
        public static string GetTrimmedUTF8(this string text)
        {
            return StringUtil.GetTrimmedUTF8(text);
        }
    }
}
