/*
 * Queries the SMDMark web site for a marking code and turns its HTML result table into
 * MarkingCodeDescriptor objects. SearchMarkingCodeOnlineAsync builds the search URL, downloads the
 * page through the WebProgress, and checks the page text for throttling, daily-limit and no-data
 * messages. It then reads the reported record count and hands the table rows to ParseTableItem,
 * which maps each eight-cell row to one descriptor. A null result means a failure already reported
 * through progress, while an empty list means cancellation or no matching data.
 */
using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using MyParts.WebScraping;
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace MyParts.MarkingCodeSearch
{
    class SearchMarkingSMDMark : SearchMarkingBase
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly string CONST_BASE_URL = "http://www.smdmark.com/en-US/";
        /// <summary>
        /// The {0} placeholder receives the URL-encoded search string.
        /// </summary>
        private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "search/code?id={0}";

        public override string BaseUrl { get; } = CONST_BASE_URL;

        public override MarkingCodeSource SourceId { get; } = MarkingCodeSource.SMDMARK;

        /// <summary>
        /// Returns null on download, throttling, daily-limit or parse failures after calling
        /// progress.ReportFailed. Returns an empty list on cancellation or "No data found.";
        /// callers must tell these two cases apart.
        /// </summary>
        public override async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string searchString, 
            SearchMode searchMode, WebProgress progress, bool getThemAll)
        {
            Log.Debug("SMDMark: marking search for: " + searchString);

            IList<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();

            // man muss searchString noch ein wenig "code"-en, sonst weden z.B. ";" nicht korrekt durchgelassen...
            string url = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString));
            // Only the first URL is kept, so a link already set by an earlier step is not
            // overwritten.
            if (progress.OpenLink == null)
            {
                progress.OpenLink = url;
            }

            // this is HTML format
            HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(MCore.Utils.DownloadUtil.DownloadMethod.SYSTEM_NET, 
                url, progress, progress.Cts);

            // Cancellation is checked before the null check, so a cancelled download yields an
            // empty list rather than a DOWNLOAD_FAILED report.
            if (progress.Cts.IsCancellationRequested)
            {
                return resultList;
            }
            if (htmlDoc == null)
            {
                Log.Warn("SMDMark: htmlDoc is null.");
                progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                return null;
            }
            string documentText = htmlDoc.DocumentNode?.InnerText;
            // A page without a document node counts as throttled, because there is no text to
            // test.
            if (documentText == null || documentText.Contains("Too Quickly, try again soon."))
            {
                Log.Warn("SMDMark: Too Quickly, try again soon.");
                progress.ReportFailed(WebProgress.FailureCauses.TOO_QUICK);
                return null;
            }
            if (documentText.Contains("We allow query 20 times a day."))
            {
                Log.Warn("SMDMark: Daily limit reached.");
                progress.ReportFailed(WebProgress.FailureCauses.DAILY_LIMIT_REACHED);
                return null;
            }
            // An explicit no-data page is a normal outcome and returns the empty list without a
            // failure report.
            if (documentText.Contains("No data found."))
            {
                return resultList;
            }
            // check for "Found (\d+) records"
            Match match = Regex.Match(documentText, @"Found ([0-9]+) records");
            // Groups.Count is 2 for the whole match plus the one digit group. For the text "Found
            // 12 records", TotalRecords becomes 12; without a match TotalRecords stays unchanged.
            if (match.Success && match.Groups.Count == 2 && int.TryParse(match.Groups[1].Value, out int recordsCount))
            {
                progress.TotalRecords = recordsCount;
            }

            // Only direct tr children of a table whose class contains "dataTable" are taken.
            // Finding none counts as a parser error because "No data found." was already ruled
            // out.
            HtmlNodeCollection tableRows = htmlDoc.DocumentNode.SelectNodes(".//table[contains(@class, 'dataTable')]/tr");
            if (tableRows == null || tableRows.Count == 0)
            {
                Log.Warn("SMDMark: parsing of result table failed.");
                progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                return null;
            }

            resultList = ParseTableItem(tableRows, searchString, searchMode, progress, getThemAll);

            progress.Report(100);
            return resultList;
        }

        /// <summary>
        /// Walks the rows in page order and builds one descriptor per accepted row. A single row
        /// with an unexpected cell count discards everything parsed so far and returns null.
        /// </summary>
        private IList<MarkingCodeDescriptor> ParseTableItem(HtmlNodeCollection tableRows, string searchString,
            SearchMode searchMode, WebProgress progress, bool getThemAll)
        {
            List<MarkingCodeDescriptor> list = new List<MarkingCodeDescriptor>();

            // iteriere ueber alle Ergebnisse und lege sie in die Ergebnisliste
            foreach (var row in tableRows)
            {
                // Rows without td cells, such as header rows built from th, yield null here and
                // are skipped silently.
                HtmlNodeCollection rowItemCollection = row?.SelectNodes(".//td");
                if (rowItemCollection != null)
                {
                    MarkingCodeDescriptor markingCodeDescriptor = new MarkingCodeDescriptor();
                    markingCodeDescriptor.AddSource(SourceId);

                    // default format 
                    if (rowItemCollection?.Count == 8)
                    {
                        HtmlNode col00_code = rowItemCollection[0];
                        HtmlNode col01_modelno = rowItemCollection[1];
                        HtmlNode col02_manu = rowItemCollection[2];
                        HtmlNode col03_pkg = rowItemCollection[3];
                        HtmlNode col04_pins = rowItemCollection[4];
                        HtmlNode col05_dimensions = rowItemCollection[5];
                        HtmlNode col06_component = rowItemCollection[6];

                        // Feld "code"
                        List<string> codes = MarkingCodeUtil.SplitAndCheckMarkingCodeMatch(StringUtil.GetTrimmedUTF8(col00_code?.InnerHtml), 
                            searchString, searchMode, StringUtil.CH_SEMICOLON, getThemAll);
                        // When the code cell is not accepted for this search, null comes back and
                        // the row is dropped.
                        if (codes != null)
                        {
                            markingCodeDescriptor.MergeMarkings(codes);

                            // Feld "type"
                            string partType = StringUtil.GetTrimmedUTF8(col01_modelno?.InnerText);
                            // An empty cell or the "Login to show" placeholder falls back to the
                            // part link in the seventh cell.
                            if (string.IsNullOrEmpty(partType) || "Login to show".Equals(partType))
                            {
                                // manchmal steht die Type im href-Link
                                // http://smdmark.com/en-US/p/3563?time=1538780512
                                HtmlNode anchor = col06_component?.SelectSingleNode(".//a");
                                string hRef = anchor?.GetAttributeValue("href", null);
                                // For an href "x/p/BC847", idx is 1 and the substring after "/p/"
                                // gives the part type "BC847". Without "/p/", idx is -1 and
                                // partType keeps its old value.
                                int idx = hRef?.IndexOf("/p/") ?? -1;
                                if (idx > 0 && idx < hRef.Length)
                                {
                                    partType = hRef.Substring(idx + 3);
                                }
                            }
                            // A row that still has no part type after the fallback is not added to
                            // the list.
                            if (!string.IsNullOrEmpty(partType))
                            {
                                markingCodeDescriptor.PartType = partType;
                                // Manu extrahieren
                                string manuString = StringUtil.GetTrimmedUTF8(col02_manu?.InnerHtml);
                                // Manufacturer cells that are empty or hold only a "\0" character
                                // are ignored.
                                if (!string.IsNullOrEmpty(manuString) && !"\0".Equals(manuString))
                                {
                                    markingCodeDescriptor.MergeManufacturers(MarkingCodeUtil.MapManufacturer(manuString));
                                }

                                // Feld "description" 
                                string desc = StringUtil.GetTrimmedUTF8(col05_dimensions?.InnerText) ;
                                // The "……" filler and empty cells add no description, and neither
                                // does a null result from BeautifyDescription.
                                if (!string.IsNullOrEmpty(desc) && !"……".Equals(desc))
                                {
                                    desc = MarkingCodeUtil.BeautifyDescription(desc);
                                    if (desc != null)
                                    {
                                        markingCodeDescriptor.MergeDescriptions(new List<string>() { desc });
                                    }
                                }

                                // Feld "package"
                                string pkg = MarkingCodeUtil.CleanupPackageName(
                                    StringUtil.GetTrimmedUTF8(col03_pkg?.InnerText));
                                string pins = StringUtil.GetTrimmedUTF8(col04_pins?.InnerText);
                                int numberOfPins;
                                // A failed parse leaves numberOfPins at 0, which triggers the
                                // package-cell fallback below.
                                int.TryParse(pins, out numberOfPins);
                                if (numberOfPins == 0)
                                {
                                    // When the package cell holds only a number, it is taken as
                                    // the pin count. For example, a pins cell "" with a package
                                    // cell "8" gives 8 pins, and the package becomes "—".
                                    if (int.TryParse(pkg, out numberOfPins))
                                    {
                                        pkg = "—";
                                    }
                                }
                                // The package name may still change the pin count found above.
                                numberOfPins = MarkingCodeUtil.GetNumberOfPins(pkg, numberOfPins);
                                string dashedPackage = MarkingCodeUtil.PackageInsertDash(pkg);
                                List<string> packageList = new List<string>(); ;
                                List<int> pinCountList = new List<int>();
                                // Exactly one package and one pin count are merged per row, in
                                // matching order.
                                pinCountList.Add(numberOfPins); packageList.Add(dashedPackage);
                                markingCodeDescriptor.MergePackages(packageList);
                                markingCodeDescriptor.MergePinCounts(pinCountList);

                                list.Add(markingCodeDescriptor);
                            }
                        }
                    }
                    else
                    {
                        // Aborts the whole table, so rows already parsed are lost, and reports a
                        // parser error.
                        Log.Warn("SMDMark: table format changed. Skip parsing.");
                        progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                        return null;
                    }
                }
            }
            // Can be empty when every row was skipped or dropped; the caller then still reports
            // progress 100.
            return list;
        }
    }
}
