/*
 * Cleans text scraped from marking-code search results and drives bulk downloads of whole
 * marking-code sources. Description, package and manufacturer strings go through standalone
 * helpers. GetNumberOfPins derives a pin count from a package name in a fixed order: three mapping
 * dictionaries, the same three again after PackageInsertDash, then two prefix lists, then a
 * trailing-number pattern. SplitAndCheckMarkingCodeMatch splits a marking field and keeps the
 * entries that pass the search mode's wildcard rules. GetThemAll walks a per-source set of start
 * characters and asks that source's handler for each one in START_WITH mode. A handler such as
 * SearchMarkingRepairCompanion then appends each page through SaveToCsvWithLog and
 * LogAboutGetThemAll to "<source>.csv" and "<source>.log" in the current working directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using log4net;
using MCore.Utils;
using MyParts.MetaSearch;
using MyParts.WebScraping;

namespace MyParts.MarkingCodeSearch
{
    /// <summary>
    /// String utils used for cleaning up strings in parsed SMD marking code search results from legacy websites.
    /// </summary>
    public static class MarkingCodeUtil
    {
        /// <summary>
        /// Logger for this class, used by the bulk-download methods to report progress and
        /// unsupported sources.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Add whitespace to description parts, e.g. AntiParallel -> Anti Parallel
        /// </summary>
        /// <returns>The description.</returns>
        /// <param name="text">Text.</param>
        public static string BeautifyDescription(string text)
        {
            // Null input gives an empty string rather than null.
            if (text == null)
            {
                return string.Empty;
            }

            // Some parsed sites does not allow us to strip out the following
            // characters inside a description, so let's fix it here.
            if ("___".Equals(text))
            {
                return string.Empty;
            }
            // Separators are padded and underscores become spaces before the case scan, so
            // "Diode/Zener_Array" becomes "Diode / Zener Array".
            text = text.Replace("/", " / ").Replace("&", " & ").
                Replace("_", " ");

            var sb = new StringBuilder();
            // lchar starts as an uppercase letter, so the first character never gets a space in
            // front of it.
            char lchar = 'A';
            foreach (char c in text)
            {
                if (Char.IsUpper(c))
                {
                    // A space goes in only at a lower-to-upper boundary. "AntiParallel" gets one
                    // before 'P', while runs such as "NPN" stay together because the previous
                    // character is not lowercase. Digits are not lowercase, so "2N" is untouched.
                    if (Char.IsLower(lchar))
                    {
                        sb.Append(StringUtil.CH_SPACE);
                    }
                }
                sb.Append(c);
                lchar = c;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Cleanups the name of the package.
        /// </summary>
        /// <returns>The package name.</returns>
        /// <param name="package">Package.</param>
        public static string CleanupPackageName(string package)
        {
            package = package?.Replace("(Tape and Reel)", "")?.Trim();

            // Rewrites the form "<n>-Pin <name>" to "<name>-<n>", e.g. "8-Pin SOIC" becomes
            // "SOIC-8". A null package stays null.
            Match m1 = Regex.Match(package ?? string.Empty, "([0-9]+)-Pin (.+)");
            int numberOfPins = 0;
            // The pattern is unanchored, so any text before the number is dropped: "Plastic 8-Pin
            // SOIC" also becomes "SOIC-8". The number is reparsed, so "08-Pin X" gives "X-8". A
            // number too large for int fails TryParse and leaves the name as it was.
            if (m1.Success && m1.Groups.Count == 3 &&
                int.TryParse(m1.Groups[1].Value, out numberOfPins))
            {
                package = m1.Groups[2].Value.Trim() + "-" + numberOfPins;
            }

            return package;
        }

        /// <summary>
        /// Gets the number of pins by package name
        /// </summary>
        /// <returns>Number of pins</returns>
        /// <param name="packageName">Package name.</param>
        public static int GetNumberOfPins(string packageName, int pinCountInput = 0)
        {
            // A positive pin count from the caller wins over every lookup; zero or negative means
            // unknown.
            if (pinCountInput > 0)
            {
                return pinCountInput;
            }

            int pinCount;

            // TryGetValue leaves pinCount at 0 on a miss, so "> 0" doubles as the found test. The
            // dictionaries are tried in the fixed order Other, Alltransistor, Turata, and the
            // first positive value wins.
            MappingPackageToPinCount.PackageToPinCountMappingOtherDictionary.TryGetValue(packageName, out pinCount);
            if (pinCount > 0)
            {
                return pinCount;
            }
            MappingPackageToPinCount.PackageToPinCountMappingAlltransistorDictionary.TryGetValue(packageName, out pinCount);
            if (pinCount > 0)
            {
                return pinCount;
            }
            MappingPackageToPinCount.PackageToPinCountMappingTurataDictionary.TryGetValue(packageName, out pinCount);
            if (pinCount > 0)
            {
                return pinCount;
            }

            // The second pass repeats the same three lookups on the dashed form, e.g. "SOT23"
            // becomes "SOT-23". This lets either spelling hit a dictionary key.
            packageName = PackageInsertDash(packageName);

            MappingPackageToPinCount.PackageToPinCountMappingOtherDictionary.TryGetValue(packageName, out pinCount);
            if (pinCount > 0)
            {
                return pinCount;
            }
            MappingPackageToPinCount.PackageToPinCountMappingAlltransistorDictionary.TryGetValue(packageName, out pinCount);
            if (pinCount > 0)
            {
                return pinCount;
            }
            MappingPackageToPinCount.PackageToPinCountMappingTurataDictionary.TryGetValue(packageName, out pinCount);
            if (pinCount > 0)
            {
                return pinCount;
            }

            // A name led by any entry of twoPinPackages counts as two pins. "SMA" has no dash, so
            // a name such as "SMAJ" also returns 2.
            if (StringUtil.StartsWithIgnoreCaseAny(packageName, twoPinPackages))
            {
                return 2;
            }
            foreach (var prefix in multiPinPackages)
            {
                // This test is case-sensitive and needs text after the prefix, and that text must
                // parse whole as an integer. "SOIC-8" gives 8, while "SOIC-8N" fails TryParse and
                // falls through to the pattern below.
                if (packageName.StartsWith(prefix) && packageName.Length > prefix.Length)
                {
                    int pinCnt;
                    int.TryParse(packageName.Substring(prefix.Length), out pinCnt);
                    if (pinCnt > 0)
                    {
                        return pinCnt;
                    }
                }
            }
            // Ex. SOP65P640X120-32N, NIXIE-SMD_SN74P1644-1, and X2QFN_DIP-1657X1528-8N
            // https://www.smdmarkingcode.com/package/DIP/2790
            Match m1 = Regex.Match(packageName, ".*(?:[-/])([0-9]+)[LN]?(?: .*)?$");
            // The pattern takes the last run of digits after a dash or slash. It allows one
            // trailing L or N and anything after a space, so "TO-92 Ammo" gives 92 and "QFN-16L"
            // gives 16.
            if (m1.Success && m1.Groups.Count == 2 &&
                int.TryParse(m1.Groups[1].Value, out pinCount)
                && pinCount > 0)
            {
                return pinCount;
            }
            // 0 means no dictionary, prefix rule or pattern produced a count.
            return 0;
        }

        /// <summary>
        /// Gets the link to package (if existing) on Alltransistor
        /// </summary>
        /// <returns>Link, or null.</returns>
        /// <param name="packageName">Package name.</param>
        public static string GetAlltransistorPackageLink(string packageName)
        {
            // A link is built only when the name exactly matches a key of that dictionary, with no
            // dash insertion and no case change. The file part of the link is lowercased.
            if (!string.IsNullOrEmpty(packageName) &&
                MappingPackageToPinCount.PackageToPinCountMappingAlltransistorDictionary
                .ContainsKey(packageName))
            {
                return "https://alltransistors.com/packs/" + packageName.ToLower() + ".gif";
            }
            return null;
        }

        /// <summary>
        /// Inserts a dash at the right place in the package name.
        /// </summary>
        /// <returns>The package name.</returns>
        /// <param name="packageName">Package name.</param>
        public static string PackageInsertDash(string packageName)
        {
            var sb = new StringBuilder();
            if (packageName != null)
            {
                // lc starts as the pipe character, which is treated like a dash, so a name that
                // begins with a digit gets no leading dash.
                char lc = StringUtil.CH_PIPE;
                var firstDigit = false;
                foreach (char c in packageName)
                {
                    // Only the first digit is considered: "SOT23" gives "SOT-23", "QFN16X3" gives
                    // "QFN-16X3", and "SOT-23" is unchanged because a dash already precedes the
                    // digit.
                    if (!firstDigit && Char.IsDigit(c))
                    {
                        // Insert a dash before first digit
                        if (lc != StringUtil.CH_DASH &&
                            lc != StringUtil.CH_PIPE)
                        {
                            sb.Append(StringUtil.CH_DASH);
                        }
                        firstDigit = true;
                    }

                    sb.Append(c);
                    lc = c;
                }
            }
            // Null gives an empty string, not null.
            return sb.ToString();
        }

        /// <summary>
        /// Split the markingCode that is separated by separator and finds a match if the search string matches some search criteria.
        /// The method returns a list of those split substrings, where the split substrings must matches the search string by using the search modes. 
        /// In case that none of the split substring matches to the search string, then the null is returned.
        /// </summary>
        /// <returns>Split substrings in list which match search criteria, otherwise null.</returns>
        /// <param name="markingCode">Marking code.</param>
        /// <param name="searchString">Search string.</param>
        /// <param name="searchMode">Search mode.</param>
        /// <param name="separator">Separator.</param>
        /// <param name="getThemAll">If want to retrieve all records or only the serached ones</param>
        public static List<string> SplitAndCheckMarkingCodeMatch(this string markingCode, string searchString, SearchMode searchMode, char separator, bool getThemAll)
        {
            // Null or empty input returns null, the same result as "nothing matched".
            if (string.IsNullOrEmpty(markingCode) || string.IsNullOrEmpty(searchString))
            {
                return null;
            }

            var markingList = new List<string>();

            string[] lineArray = StringUtil.SplitAndTrim(markingCode, separator);

            // Check for match using SearchMode
            searchString = searchString.ToUpper();

            // If fetch all, return as is
            if (getThemAll)
            {
                // In getThemAll mode the split entries come back unfiltered and in their original
                // case; the search mode is not used.
                if (lineArray == null)
                {
                    return null;
                }
                return lineArray.ToList();
            }

            // A search for a single backslash seeds the result with "%", so the list is non-null
            // even when no marking matches.
            if (searchString == "\\")
            {
                markingList.Add("%");
            }

            foreach (string marking in lineArray)
            {
                // Empty entries are skipped in every mode.
                if (!string.IsNullOrEmpty(marking))
                {
                    string markingUp = marking.ToUpper();
                    bool isMatch = false;

                    // Check for exact match, even for wildcard
                    if ("*".Equals(markingUp))
                    {
                        // Exact match check
                        if (markingUp.Equals(searchString))
                        {
                            // A marking that is just "*" lands here and is kept only when the
                            // search is "*" too. It never acts as match-everything, and the search
                            // mode is ignored.
                            markingList.Add(marking);
                        }
                    }
                    else
                    {
                        switch (searchMode)
                        {
                            case SearchMode.EXACT_MATCH:
                                // The marking, not the search string, is the pattern: after
                                // escaping, its '?' matches any one character and its '*' matches
                                // any run. The whole search string must match, so marking "A?3"
                                // matches search "AB3".
                                var regexExact = "^" + Regex.Escape(markingUp)
                                    .Replace("\\?", ".")
                                    .Replace("\\*", ".*") + "$";
                                if (Regex.IsMatch(searchString, regexExact))
                                {
                                    isMatch = true;
                                }
                                break;

                            case SearchMode.START_WITH:
                                // The marking is first cut to the search length: "ABC123" searched
                                // with "ABC" compares "ABC" against "ABC" and matches. A marking
                                // shorter than the search is used whole and must then match the
                                // entire search. The cut counts wildcard characters before they
                                // are expanded.
                                string markingUpSubstring = markingUp.Length > searchString.Length ? markingUp.Substring(0, searchString.Length) : markingUp;
                                var regexStartWith = "^" + Regex.Escape(markingUpSubstring)
                                    .Replace("\\?", ".")
                                    .Replace("\\*", ".*") + "$";
                                if (Regex.IsMatch(searchString, regexStartWith))
                                {
                                    isMatch = true;
                                }
                                break;

                            case SearchMode.END_WITH:
                                // Only the marking's last search-length characters are kept. The
                                // leading ".*" lets a shorter marking match the tail of a longer
                                // search, e.g. marking "23" matches search "X23".
                                markingUpSubstring = markingUp.Length > searchString.Length ? markingUp.Substring(markingUp.Length - searchString.Length, searchString.Length) : markingUp;
                                var regexEndWith = "^.*" + Regex.Escape(markingUpSubstring)
                                    .Replace("\\?", ".")
                                    .Replace("\\*", ".*") + "$";
                                if (Regex.IsMatch(searchString, regexEndWith))
                                {
                                    isMatch = true;
                                }
                                break;

                            case SearchMode.CONTAIN:
                            // CONTAIN and any other mode accept every non-empty marking without
                            // comparing it.
                            default:
                                isMatch = true;
                                break;
                        }
                        if (isMatch)
                        {
                            markingList.Add(marking);
                        }
                    }
                }
            }

            // An empty result becomes null, matching the early returns.
            return (markingList.Count() > 0) ? markingList : null;
        }

        /// <summary>
        /// Maps the manufacturer to a normalized manufacturer name by using a static mapping mapping.
        /// </summary>
        /// <returns>The manufacturer.</returns>
        /// <param name="manufacturer">Manufacturer.</param>
        /// <param name="separator">Separator.</param>
        public static List<string> MapManufacturer(string manufacturer, string separator = null)
        {
            // Null or empty input gives an empty list, never null.
            var manufacturerList = new List<string>();

            if (!string.IsNullOrEmpty(manufacturer))
            {
                string[] manufactorList;
                // Without a separator the whole string is one name; with one, it is split and each
                // part is trimmed.
                if (separator == null)
                {
                    manufactorList = new string[] { manufacturer };
                }
                else
                {
                    manufactorList = StringUtil.SplitAndTrim(manufacturer, separator);
                }

                foreach (string m in manufactorList)
                {
                    // First, lookup with original spacing, etch
                    string mappedManufacturer = null;
                    // Each part is looked up as given, then upper-cased. The mapped value, or the
                    // original part if both lookups miss, goes through CleanupManufacturerName.
                    // Every part yields exactly one entry, and duplicates are not removed.
                    MappingManufacturer.ManufacturerMappingDictionary.TryGetValue(m, out mappedManufacturer);
                    if (mappedManufacturer != null)
                    {
                        mappedManufacturer = MetaSearchUtil.CleanupManufacturerName(mappedManufacturer);
                        manufacturerList.Add(mappedManufacturer);
                    }
                    else
                    {
                        // Lookup with uppercase name: ex. etch has many variation of uppercase/lowercase
                        MappingManufacturer.ManufacturerMappingDictionary.TryGetValue(m?.ToUpper(), out mappedManufacturer);
                        if (mappedManufacturer != null)
                        {
                            mappedManufacturer = MetaSearchUtil.CleanupManufacturerName(mappedManufacturer);
                            manufacturerList.Add(mappedManufacturer);
                        }
                        else
                        {
                            // Add original cleaned up
                            mappedManufacturer = MetaSearchUtil.CleanupManufacturerName(m);
                            manufacturerList.Add(mappedManufacturer);
                        }
                    }
                }
            }

            return manufacturerList;
        }

        /// <summary>
        /// Get all marking/manufacturer definitions
        /// </summary>
        public static async void GetThemAll(MarkingCodeSource source, Dictionary<MarkingCodeSource, IMarkingCodeSearch> searchHandlers)
        {
            IMarkingCodeSearch handler;
            // A source with no registered handler is logged as an error and nothing is downloaded.
            if (!searchHandlers.TryGetValue(source, out handler))
            {
                Log.Error(string.Format("No handler for source: {0}", source));
                return;
            }

            String letters = null;
            // letters holds the start characters to query. Most sources use the single "%", while
            // KYTELABS is queried once for each of its 39 characters.
            switch (source)
            {
                case MarkingCodeSource.ALLDATASHEET:
                    Log.Warn(string.Format("GetThemAll not implemented for source: {0}", source));
                    return;

                case MarkingCodeSource.ELECTRONICA_PT:
                    letters = "%";
                    break;

                case MarkingCodeSource.HOTENDA:
                    letters = "%";
                    break;

                case MarkingCodeSource.KYTELABS:
                    letters = "-+#0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                    break;

                case MarkingCodeSource.REPAIRCOMPANION:
                    letters = "%";
                    break;

                case MarkingCodeSource.SMANUALS:
                    letters = "%";
                    break;

                case MarkingCodeSource.YOONEEDONE:
                    letters = "%";
                    break;

                default:
                    Log.Warn(string.Format("GetThemAll not implemented for source: {0}", source));
                    return;
            }

            // Characters run strictly one after another: each download is awaited before the next
            // starts.
            foreach (char letter in letters)
            {
                Log.Info("SMD Marking Save: " + letter);
                await SaveOneLetter(source, letter, handler);
            }

            Log.Info("SMD Marking download all DONE");
        }

        private static async Task<bool> SaveOneLetter(MarkingCodeSource source, char letter, IMarkingCodeSearch handler)
        {
            Log.Info(string.Format("SMD Marking download all from {0} letter: {1}", source, letter));

            // A null handler downloads nothing.
            if (handler != null)
            {
                // WebProgress object has informatiom and parameter about the web search
                var progress = new WebProgress
                {
                    Source = source,
                    SourceText = MarkingCodeSourceUtil.MarkingCodesSourceDisplayParams.GetDisplayText(source)
                };

                // Start downloading marking codes from website
                await handler.SearchMarkingCodeAsync(letter.ToString(), SearchMode.START_WITH, progress, true);
            }
            return false;
        }

        public static void LogAboutGetThemAll(MarkingCodeSource source, bool getThemAll, string logMessage)
        {
            // Only bulk downloads write here; ordinary searches leave no file.
            if (!getThemAll)
            {
                return;
            }
            // Appends one line to "<source>.log" in the working directory, opening and closing the
            // file on each call.
            using (StreamWriter sw2 = new StreamWriter(source.ToString() + ".log", true))
            {
                sw2.WriteLine(string.Format("{0}: {1}", source, logMessage));
            }
        }

        public static void SaveToCsvWithLog(MarkingCodeSource source, IList<MarkingCodeDescriptor> markingCodes, int currentPage, int totalPage)
        {
            if (markingCodes != null)
            {
                string fileName = source.ToString() + ".csv";
                string fileNameLog = source.ToString() + ".log";
                // Existence is checked before the writer opens and creates the file, so the header
                // row is written only into a new file.
                bool fileNotExists = !File.Exists(fileName);
                using (StreamWriter sw1 = new StreamWriter(fileName, true))
                {
                    using (StreamWriter sw2 = new StreamWriter(fileNameLog, true))
                    {
                        // Write header?
                        if (fileNotExists)
                        {
                            // Columns are separated by semicolons, and multi-valued columns join
                            // their values with the pipe string. CleanupSeparators therefore turns
                            // '|' into '#' and ';' into ':' inside values; PartType is written
                            // without that cleaning.
                            sw1.WriteLine("Source;Marking;Part number;Manufacturer;Package;Pins;Description");
                        }
                        // Write records
                        foreach (var mc in markingCodes)
                        {
                            var sourceS = source.ToString();
                            var markingListS = CleanupSeparatorsAndJoin(mc.MarkingList);
                            var partTypeS = mc.PartType;
                            var manufacturerListS = CleanupSeparatorsAndJoin(mc.ManufacturerList);
                            var packageListS = CleanupSeparatorsAndJoin(mc.PackageList);
                            // Pin counts are integers, so they need no separator cleaning.
                            var pinCountListS = string.Join(StringUtil.STR_PIPE, mc.PinCountList);
                            var descriptionListS = CleanupSeparatorsAndJoin(mc.DescriptionList);
                            sw1.WriteLine(sourceS + ";"
                                + markingListS + ";"
                                + partTypeS + ";"
                                + manufacturerListS + ";"
                                + packageListS + ";"
                                + pinCountListS + ";"
                                + descriptionListS);
                        }
                        // One log line per call records how many records this page contributed.
                        sw2.WriteLine(string.Format("{0}: {1} records written from page {2} of {3}.", source, markingCodes.Count, currentPage, totalPage));
                    }
                }
            }
        }

        /// <summary>
        /// A null list gives an empty string. A null entry stays null after CleanupSeparators and
        /// joins as an empty value.
        /// </summary>
        private static string CleanupSeparatorsAndJoin(IEnumerable<string> inputList)
        {
            var result = new List<string>();
            if (inputList != null)
            {
                foreach (var s in inputList)
                {
                    result.Add(CleanupSeparators(s));
                }
            }
            return string.Join(StringUtil.STR_PIPE, result);
        }

        private static string CleanupSeparators(string input)
        {
            return input?.Replace(StringUtil.CH_PIPE, StringUtil.CH_HASHMARK)?.Replace(StringUtil.CH_SEMICOLON, StringUtil.CH_COLON);
        }

        // Cleanup rule lists
        private static readonly string[] twoPinPackages = new string[] {
            "DO-", "SOD-", "SMA", "SMB", "SMC" };

        /// <summary>
        /// Every entry ends in a dash, so the pin count must follow it directly for GetNumberOfPins
        /// to parse it.
        /// </summary>
        private static readonly string[] multiPinPackages = new string[] {
            "SO-", "SOP-", "SSOP-", "SOIC-", "ESOP-", "FLP-", "MCPH-", "MSOP-", "QFN-", "TDFN-",
            "TDSON-", "TQFN-", "TSOP-", "TSSOP-", "WLCSP-" };
    }
}
