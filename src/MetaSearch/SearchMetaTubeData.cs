/*
 * Looks up vacuum tube types on a static website whose listings are split into pages by the first
 * character of the type name. SearchPartAsync turns the search's first character into a page name.
 * It fetches that page, and numbered follow-up pages while each returns exactly 501 table rows,
 * and passes every row to ParseTableRow. Each row yields a descriptor with type name,
 * manufacturer, a description expanded through SystemToDescriptionMappingDictionary, and an
 * optional datasheet link. When MergeToPrevious finds a row equal to the last kept descriptor,
 * tracked in _prevDescriptor, the row's datasheet links are moved onto that descriptor under
 * unique names.
 */
using log4net;
using MCore.Utils;
using MyParts.WebScraping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using HtmlAgilityPack;
using MyParts.DistributorSearch;

namespace MyParts.MetaSearch
{
    class SearchMetaTubeData : IMetaPartSearch
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly string CONST_BASE_URL = "https://tubesheets.example/";
        /// <summary>
        /// {0} is the upper-cased first character and {1} the page suffix, which is empty for the
        /// first page and then 1, 2 and so on. This gives e.g. sheetsE.html, sheetsE1.html,
        /// sheetsE2.html.
        /// </summary>
        private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "sheets{0}{1}.html";

        public MetaPartSource MetaSourceId { get; } = MetaPartSource.TUBEDATA;
        public string BaseUrl { get; } = CONST_BASE_URL;
        /// <summary>
        /// Never assigned in this class, so it keeps the enum's default value.
        /// </summary>
        public DistributorSource DistributorSourceId { get; }

        /// <summary>
        /// Last descriptor added during the current search. It is reset once before paging starts,
        /// so merging also spans page boundaries.
        /// </summary>
        MetaPartDescriptor _prevDescriptor = null;

        public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString, SearchMode searchMode, WebProgress progress)
        {
            Log.Debug("TubeData: meta part search for: " + searchString);

            List<MetaPartDescriptor> resultList = new List<MetaPartDescriptor>();
            // Listings are grouped only by first character, so end-with and contain searches are
            // narrowed to start-with, and the name check in ParseTableRow uses that mode.
            if (searchMode == SearchMode.END_WITH || searchMode == SearchMode.CONTAIN)
            {
                searchMode = SearchMode.START_WITH;
            }

            // searchString needs at least one character, or Substring(0, 1) throws. Only that
            // character picks the page, e.g. "el34" gives "E".
            var searchLetter = (searchString.Substring(0, 1)).ToUpper();


            // Digits and A to Z have pages. Any other first character ends the search with an
            // empty list, with no request and no ReportFailed.
            switch (searchLetter[0])
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    break;
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                case 'G':
                case 'H':
                case 'I':
                case 'J':
                case 'K':
                case 'L':
                case 'M':
                case 'N':
                case 'O':
                case 'P':
                case 'Q':
                case 'R':
                case 'S':
                case 'T':
                case 'U':
                case 'V':
                case 'W':
                case 'X':
                case 'Y':
                case 'Z':
                    break;
                default:
                    Log.Warn("TubeData: Not matching start character.");
                    return resultList;
            }
            // page counts fetched pages, and pageSuffix stays empty for page 0, so the first URL
            // has no number.
            var page = 0;
            var pageSuffix = "";
            _prevDescriptor = null;
            bool checkNextPage;
            do
            {
                var searchUrl = String.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchLetter), pageSuffix);
                // Only the first page's URL can become OpenLink, and only if the caller has not
                // set one.
                if (progress.OpenLink == null)
                {
                    progress.OpenLink = searchUrl;
                }

                HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.DownloadLibrary, searchUrl, progress, progress.Cts);

                if (progress.Cts.IsCancellationRequested)
                {
                    return resultList;
                }

                if (htmlDoc == null)
                {
                    Log.Warn("TubeData: htmlDoc is null.");
                    progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                    return null;
                }

                // Selects the rows of the fourth table nested in the second top-level table; a
                // page with another layout yields no rows.
                var parentNodePath = "/html/body/font/table[2]/tr/td/table[4]/tr";

                var rows = htmlDoc.DocumentNode.SelectNodes(parentNodePath);

                // No rows on the first page is a parser error that returns null. No rows on a
                // later page just ends paging with the rows collected so far.
                if (rows == null && page == 0)
                {
                    Log.Warn("TubeData: parsing of List failed.");
                    progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                    return null;
                }
                if (rows == null)
                {
                    break;
                }

                foreach (var row in rows)
                {
                    ParseTableRow(row, resultList, searchString, searchMode, progress, searchUrl);
                }
                // Only a page with exactly 501 rows leads to a fetch of the next numbered page;
                // any other count, larger or smaller, ends the loop.
                checkNextPage = rows.Count == 501;
                page++;
                pageSuffix = "" + page;
            } while (checkNextPage);

            return resultList;
        }

        /// <summary>
        /// Reads the first four cells of one table row into a descriptor. It skips rows without a
        /// first cell, the header row and rows failing the name check; progress is used only to
        /// count records, and referer is not read.
        /// </summary>
        private void ParseTableRow(HtmlNode rowNode, List<MetaPartDescriptor> resultList, string searchString, SearchMode searchMode, WebProgress progress, string referer)
        {
            MetaPartDescriptor descriptor = new MetaPartDescriptor();
            descriptor.MetaSource = MetaSourceId;
            var xpathExpr = ".//td[1]";
            var node = rowNode.SelectSingleNode(xpathExpr);
            if (node == null)
            {
                return;
            }

            // The header row is recognised by the case-sensitive text "tube Type" and skipped
            // before it is counted.
            if (node.InnerText.Contains("tube Type"))
            {
                return; // headline
            }

            // Counts every data row on the fetched pages, including rows later dropped by the name
            // check or merged.
            ++progress.TotalRecords;
            var type = StringUtil.GetTrimmedUTF8(node?.InnerText);
            var extra = "";

            // Splits off a trailing alias of the form " (= ...)". "EL34 (= 6CA7)" gives type
            // "EL34" and extra " (= 6CA7)", which is appended to the description later.
            var match = Regex.Match(type, @"(.*)( \(= ?.*\))");
            if (match.Success && match.Groups.Count >= 2)
            {
                type = match.Groups[1].Value;
                extra = match.Groups[2].Value;
            }

            // The first group is greedy, so the type keeps everything before the last space. "6L6
            // GC" becomes "6L6" and "A B C" becomes "A B", while a name without spaces is
            // unchanged.
            match = Regex.Match(type, @"(.*) (.*)");
            if (match.Success && match.Groups.Count >= 2)
            {
                type = match.Groups[1].Value;
            }

            // A null or empty result means the row does not fit the search and is skipped.
            type = MetaSearchUtil.CheckPartNameMatch(type, searchString, searchMode);
            if (String.IsNullOrEmpty(type))
            {
                return;
            }
            descriptor.Name = type;

            xpathExpr = ".//td[2]";
            var nodeManufacturer = rowNode.SelectSingleNode(xpathExpr);
            if (nodeManufacturer != null)
            {
                // Text from the first '(' on is removed only when '(' is not the first character,
                // e.g. "Maker (GB)" becomes "Maker"; the result goes to AddManufacturer as it is.
                var manuf = StringUtil.GetTrimmedUTF8(nodeManufacturer?.InnerText);
                var end = manuf?.IndexOf("(") ?? -1;
                if (end > 0)
                {
                    manuf = manuf.Substring(0, end)?.Trim();
                }
                descriptor.AddManufacturer(manuf);
            }

            xpathExpr = ".//td[3]";
            var nodeDesc = rowNode.SelectSingleNode(xpathExpr);
            // U+FFFD replacement characters become '°', so codes such as "t°" or "r°" can match
            // the dictionary keys below.
            descriptor.Description = StringUtil.GetTrimmedUTF8(nodeDesc?.InnerText?.Replace("\uFFFD", "°"));
            // A known code is replaced by its long text, e.g. "dt" becomes "Diode and triode". The
            // lookup is case-sensitive, so "t" and "T" give different texts, and unknown text
            // stays as read.
            if (SystemToDescriptionMappingDictionary.TryGetValue(descriptor.Description, out var term))
            {
                descriptor.Description = term;
            }
            // The alias split off the type name is appended after mapping, e.g. "Triode" plus " (=
            // X)" gives "Triode (= X)".
            descriptor.Description += extra;

            xpathExpr = ".//td[4]/a";
            var nodeLink = rowNode.SelectSingleNode(xpathExpr);
            if (nodeLink != null)
            {
                // The href is taken as relative to the site root, and leading slashes are trimmed,
                // so "/s/x.pdf" becomes CONST_BASE_URL + "s/x.pdf" with no doubled slash. A link
                // with an empty href or empty text adds no datasheet.
                var url = nodeLink?.GetAttributeValue("href", null);
                var name = StringUtil.GetTrimmedUTF8(nodeLink?.InnerText);

                if (!string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(name))
                {
                    // The file name is the manufacturer with spaces turned into underscores, then
                    // StringUtil.CH_UNDERLINE and the link text. No ".pdf" is added here.
                    var dslink = new MetaPartDatasheet()
                    {
                        MetaSource = MetaSourceId,
                        Name = descriptor.Manufacturer,
                        FileName = descriptor.Manufacturer?.Replace(" ", "_") + StringUtil.CH_UNDERLINE + name,
                        Link = CONST_BASE_URL + url.TrimStart('/'),
                        PreviewImageUrl = null,
                        Manufacturer = descriptor.Manufacturer
                    };
                    descriptor.DatasheetLinks.Add(dslink);
                }
            }

            Log.Debug("Add part: " + descriptor);
            // A new part is appended and becomes the merge target. A part matching the previous
            // one contributes only its datasheet links, which move onto the earlier descriptor.
            if (!MergeToPrevious(_prevDescriptor, descriptor))
            {
                resultList.Add(descriptor);
                _prevDescriptor = descriptor;
            }
            else
            {
                foreach (var datasheet in descriptor.DatasheetLinks)
                {
                    var no = 0;
                    var sheetname = datasheet.Name;
                    var filename = datasheet.FileName;

                    // A datasheet's Name is its manufacturer, so links from merged rows of one
                    // maker collide. The number counts up from the original name until it is
                    // unique: if "Maker" is taken, Name becomes "Maker" + CH_UNDERLINE + "1", and
                    // if that is taken too, "2".
                    while (_prevDescriptor.DatasheetLinks.FirstOrDefault(dl => string.Equals(datasheet.Name, dl.Name)) != null)
                    {
                        no++;
                        datasheet.Name = sheetname + StringUtil.CH_UNDERLINE + no;
                        // FileName gets the same number before ".pdf". A file name without ".pdf"
                        // keeps its text, so only Name becomes unique.
                        datasheet.FileName = filename.Replace(".pdf", "_" + no + ".pdf");
                    }
                    // The previous descriptor is already in resultList, so the merged links appear
                    // in the returned result.
                    _prevDescriptor.DatasheetLinks.Add(datasheet);
                }
            }
        }

        /// <summary>
        /// Merge/Add Datasheet links from current to previous descriptor 
        /// </summary>
        /// <returns>true if merged to previous, false if not</returns>
        private bool MergeToPrevious(MetaPartDescriptor prev, MetaPartDescriptor current)
        {
            // Only the directly preceding kept descriptor is compared, so equal parts separated by
            // another row stay separate. Name, manufacturer and DetailsUrl must be equal (ordinal,
            // null equal to null), and descriptions may differ by at most 6 edits. "Triode" and
            // "Triode, gas filled" differ by 12 and are kept apart.
            if (prev == null)
            {
                return false;
            }
            if (!String.Equals(prev.Name, current.Name))
            {
                return false;
            }
            if (!String.Equals(prev.Manufacturer, current.Manufacturer))
            {
                return false;
            }
            if (!String.Equals(prev.DetailsUrl, current.DetailsUrl))
            {
                return false;
            }
            if (DamerauLevenshtein.DamerauLevenshteinDistance(prev.Description, current.Description) > 6)
            {
                return false;
            }
            return true;
        }

        public async Task<MetaPartDescriptor> GetPartDetailsAsync(MetaPartDescriptor part, WebProgress progress)
        {
            // Returns the part as passed, with no request; the await only makes the method
            // asynchronous.
            await Task.Delay(1);
            return part;
        }

        public async Task<bool> LoadDatasheetLink(MetaPartDatasheet linkInfo, WebProgress progress)
        {
            // Reports success without fetching anything, since the link built during parsing is
            // already absolute.
            await Task.Delay(1);
            return true;
        }

        /// <summary>
        /// Maps type codes from the description cell to readable text. Keys are case-sensitive, and
        /// suffix marks such as ~, ° and ` make separate entries, so "t", "T", "t~" and "t°" are
        /// four distinct codes. The initializer calls Add for each pair, so a duplicate key would
        /// throw while the class is initialised.
        /// </summary>
        public static Dictionary<string, string> SystemToDescriptionMappingDictionary = new Dictionary<string, string>()
        {
            {"ADT","ARC Discharge Tube"},
            {"AMT","Accelerometer Tube"},
            {"ATR","Anti TR tube"},
            {"BAR","Barretter"},
            {"BDM","Beam Deflection Mixer"},
            {"BDT","Beam Deflection Tube"},
            {"BOL","Bolo Meter Device"},
            {"BST","Beam Switching Tube (Trochotron)"},
            {"BWA","Backward Wave Amplifier"},
            {"BWC","Backward Wave Converter"},
            {"BWO","Backward Wave Oscillator (Voltage Tuned Oscillator) (Carnitron)"},
            {"c", "Current regulator"},
            {"CDC","CRT Deflection Coil"},
            {"CDT`°","character display tube (nixie)"},
            {"CFT","Crossed Field Tube (Carpitron)"},
            {"CHR","Chronotron"},
            {"CNT","Counter tube"},
            {"CPR","Crystal Protector"},
            {"CRB","Cathode ray tube black-white"},
            {"CRC","Cathode ray tube color"},
            {"CRM","Cathode ray tube monochrome monitor"},
            {"CRO","Cathode ray tube oscillograph"},
            {"CRP","Cathode ray tube projecting"},
            {"CRR","Cathode ray tube radar"},
            {"CRS","Cathode ray tube storage"},
            {"CRT","Cathode Ray Tube"},
            {"CRX","Cathode Ray Tube special purpose"},
            {"CRY","Crystal"},
            {"CTD","Control Diode"},
            {"CVT°","Convectron"},
            {"d","Diode"},
            {"DCT","Decade counter tube"},
            {"DCT`°","Cold cathode, gas filled, decade counter tube"},
            {"dd", "Double diode"},
            {"ddd", "Tripple diode"},
            {"dddt", "Tripple diode and triode"},
            {"ddp", "Double diode and pentode"},
            {"ddP", "Double diode and power-pentode"},
            {"ddq", "Double diode and tetrode"},
            {"ddt", "Double diode and triode"},
            {"dH", "Diode and heptode"},
            {"DLL", "Dummy Load Lamp"},
            {"dp", "Diode and pentode"},
            {"dP", "Diode and power-pentode"},
            {"dq", "Diode and tetrode"},
            {"DRT`°","Cold cathode, gas filled, decade register tube"},
            {"DST", "Display Storage Tube"},
            {"dt", "Diode and triode"},
            {"dti", "Diode and indicator with amplifying triode"},
            {"dtp", "Diode, triode and pentode"},
            {"dtP", "Diode, triode and power-pentode"},
            {"DXT", "Duplexer Tube"},
            {"e", "Enneode"},
            {"EDU", "Educational Tubes"},
            {"EIP", "Evaporation Ion Pump"},
            {"EXC", "Excitron"},
            {"FET", "Field Effect Tube (= Neotron, field effect tube, magnetically beamed triode)"},
            {"FLT", "Flash tube"},
            {"FSS", "Flying spot scanner"},
            {"FTO", "Fixed-tuned oscillator tube"},
            {"FUS", "Fuse"},
            {"FWA", "Forward wave amplifier (TWT)"},
            {"GCR", "Grid Controlled Rectifier"},
            {"GDT", "Gas Discharge Tube"},
            {"GFI`°", "Gas Filled Indicator"},
            {"GLT", "Gas Laser Tube"},
            {"GMT", "Glow Modulator Tube"},
            {"GRD", "Guard ring diode"},
            {"GST", "Gas Switching Tube"},
            {"H", "Heptode"},
            {"h", "Hexode"},
            {"i°", "Indicator, gas filled"},
            {"ICT", "Image Converter Tube"},
            {"IGN", "Ignitron"},
            {"ii", "Double indicator"},
            {"IIT", "Image Intensifier"},
            {"IMG", "Camera tubes"},
            {"IMT", "Image Tube"},
            {"INJ", "Injectron"},
            {"KLY", "Klystron"},
            {"LDR", "Light Dependent Resistor"},
            {"MAG", "Magnetron"},
            {"MCM", "Mercury coulometer"},
            {"MET", "Mechano-Electronic Transducer"},
            {"MFS", "Microwave Frequency Standard"},
            {"MOD", "Monitor Diode"},
            {"NCT", "Noise Generating Crystal Tube"},
            {"NEL", "Neon Lamp"},
            {"NET", "Neon Tube"},
            {"NOD", "Noise diode"},
            {"NOG", "Noise generator"},
            {"NOS", "Noise source"},
            {"o", "Octode"},
            {"OBH", "Orbital Beam Hexode"},
            {"ORT", "Image Orthicon"},
            {"OSC", "Oscillator"},
            {"p", "Pentode"},
            {"P", "Power pentode or beam tetrode"},
            {"p~", "Transmitting pentode"},
            {"P~", "Transmitting power-pentode >=10W"},
            {"PDT", "Protective Discharge Tube"},
            {"PEC", "PhotoElectric Cell"},
            {"PHA", "Phasitron"},
            {"PHD", "Photodiode"},
            {"PHM", "Photomultiplier"},
            {"PHT","Phototube"},
            {"PHT°","Phototube, gas filled"},
            {"pi", "Pentode and indicator"},
            {"PLC", "Plumbicon color"},
            {"PLU", "Plumbicon"},
            {"PML", "Power Measurement Lamp"},
            {"pp", "Double pentode"},
            {"PP", "Dual power-pentode"},
            {"pP", "Pentode and power-pentode"},
            {"PP~", "Dual transmitting power-pentode >=10W"},
            {"PPC", "Passive Protection Cell"},
            {"PPT", "Passive protection tube"},
            {"PS", "Power Supply"},
            {"PSO", "Pulsed-type Stabilotron Oscillator"},
            {"PTR", "Pre-TR tube"},
            {"Q", "Power-tetrode"},
            {"q", "Tetrode"},
            {"q`°", "Cold cathode, gas filled, tetrode"},
            {"Q~", "Transmitting power-tetrode >=10W"},
            {"q~", "Transmitting tetrode"},
            {"q°", "Tetrode, gas filled"},
            {"qq", "Double tetrode"},
            {"qq~", "Double transmitting tetrode"},
            {"QQ~", "Dual transmitting power-tetrode >=10W"},
            {"r", "Rectifier diode"},
            {"R","Rectifier diode >=1kV"},
            {"r`°", "Cold cathode, gas filled rectifier"},
            {"r°", "Rectifier <1kV, gas filled"},
            {"R°", "Rectifier >=1kV, gas filled"},
            {"RCT", "Radiation counter tube"},
            {"RCY", "Reference Cavity"},
            {"REL", "Relay"},
            {"RGC", "Rare gas cartridge"},
            {"rP", "Rectifier and power-pentode"},
            {"rr", "Double rectifier"},
            {"rr`°", "Double, cold cathode, gas filled, rectifier"},
            {"rr°", "Double gas filled rectifier"},
            {"rrr°", "Tripple gas filled, rectifier"},
            {"RST", "Recording Storage Tube"},
            {"RYV", "Relay valve"},
            {"SAD", "Saturated diode"},
            {"SAR", "Surge Arrester"},
            {"SBT", "Sheet Beam Tube"},
            {"sem", "Semiconductor"},
            {"SEN", "Sendytron"},
            {"SET", "Secondary emission tube"},
            {"SGM", "Spark gap modulator tube"},
            {"SGT", "Spark Gap Tube"},
            {"SKT", "Socket"},
            {"SLS", "Special Light Source"},
            {"SMT", "Spectrometer Tube"},
            {"STR", "Strobotron"},
            {"SWD", "Switching diode"},
            {"T", "Power-triode"},
            {"t", "Triode"},
            {"t`°", "Cold cathode, gas filled, triode"},
            {"T~", "Transmitting power-triode >=10W"},
            {"t~", "Transmitting triode"},
            {"t°", "Triode, gas filled"},
            {"T°", "Triode, gas filled (switching)"},
            {"TAC", "Tacitron"},
            {"TBC", "TB-Cell"},
            {"TBD", "To Be Defined"},
            {"TBT", "Touch Button Tube"},
            {"TGT", "Trigatron"},
            {"tH", "Triode hepode"},
            {"th", "Triode hexode"},
            {"THC", "Thermocouple"},
            {"THY", "Thyratron"},
            {"ti", "Indicator with amlifier triode"},
            {"tii", "Double sensitivity indicator with amplifier triode"},
            {"titi", "Double indicator with amlifier triodes"},
            {"tp", "Triode and pentode"},
            {"tP", "Triode and power-penthode"},
            {"tPP", "Triode and double power-pentode"},
            {"tq", "Triode and tetrode"},
            {"TRC", "Tunable Reference Cavity"},
            {"TRI`°", "Cold cathode, gas filled, trigger tube (small thyratron)"},
            {"TRI°", "Gas filled, trigger tube (small thyratron)"},
            {"TRT", "Transmit-Receive Tube (TR cell)"},
            {"TT","Double power triode"},
            {"tt", "Double triode"},
            {"tT", "Triode and power-triode"},
            {"TT~","Double transmitting power tetrode >=10W"},
            {"tt~", "Double transmitting triode"},
            {"ttp", "Double triode and pentode"},
            {"ttt", "Tripple triode"},
            {"TVG", "Triggered Vacuum Gap"},
            {"TWT", "Travelling wave tube"},
            {"v`°", "Cold cathode, gas filled voltage regulator"},
            {"VAC", "Vacuum Capacitor"},
            {"VGH", "Vacuum Gauge Head"},
            {"VGR", "Vacuum Gauge, Resistance"},
            {"VGT", "Vacuum Gauge Tube"},
            {"VIC", "Vidicon"},
            {"VMC", "Vibrating Capacitor"},
            {"VMO", "Velocity Modulated Oscillator (Klystron)"},
            {"VMT", "V. M. Tube"},
            {"VSW", "Vacuum Switch"},
            {"XRT", "X-ray Tube"},
        };
    }
}
