/*
 * Looks up electronic component marking codes on a web site in two phases and turns the matching
 * table rows into MarkingCodeDescriptor objects. SearchMarkingCodeOnlineAsync first downloads an
 * index page and keeps the links whose text matches the first two characters of the search string.
 * It then downloads each kept subpage in turn and hands its result table to ParseTableItem, which
 * builds one descriptor per matching row. Progress is shared through a WebProgress object, with
 * the first 10 percent given to the index page and the other 90 spread over the subpages. In
 * get-them-all mode every page is written to CSV as it arrives, and nothing is collected in
 * memory.
 */
using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MyParts.WebScraping;

namespace MyParts.MarkingCodeSearch
{
    internal class SearchMarkingSManuals : SearchMarkingBase
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly string CONST_BASE_URL = "https://www.s-manuals.com/";
        private static readonly string CONST_MAINPAGE_URL = CONST_BASE_URL + "smd";

        public override string BaseUrl => CONST_BASE_URL;

        public override MarkingCodeSource SourceId => MarkingCodeSource.SMANUALS;

        public SearchMarkingSManuals() : base()
        {

        }

        /// <summary>
        /// Returns null after calling progress.ReportFailed when a download or a parse step fails.
        /// On cancellation it returns the descriptors collected so far, which may be an empty list.
        /// On success it returns every matching descriptor, except in get-them-all mode, where the
        /// list stays empty because each page goes to CSV instead.
        /// </summary>
        public async override Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string searchString,
            SearchMode searchMode, WebProgress progress, bool getThemAll)
        {
            Log.Debug($"SManuals: marking search for: {searchString}");
            // Get-them-all takes every index link and every row, so the search mode is forced to
            // START_WITH for the parsing that follows.
            if (getThemAll)
            {
                MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, $"START get them all");
                searchMode = SearchMode.START_WITH;
            };
            var resultList = new List<MarkingCodeDescriptor>();

            // The index is keyed by two characters, so only that much of the search string is
            // kept, in upper case: "abc7" becomes "AB". Shorter input such as "a" is kept whole as
            // "A".
            var startString = searchString?.ToUpper();
            if (startString?.Length > 2)
            {
                startString = startString.Substring(0, 2);
            }

            // first phase
            var subpages = new List<String>();
            var searchUrl = CONST_MAINPAGE_URL;
            // Maps the index download's 0–100 onto 0–10 of the overall progress; 50 percent
            // reports 5.
            var progress1 = new Progress<int>(percent =>
            {
                progress.Report(percent * 10 / 100);
            });
            HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEBBROWSER,
                searchUrl, progress1, progress.Cts);
            // Cancellation is checked before the null check, so a cancelled download is never
            // reported as a failure.
            if (progress.Cts.IsCancellationRequested)
            {
                return resultList;
            }
            if (htmlDoc == null)
            {
                MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "htmlDoc is null");
                Log.Warn("SManuals: htmlDoc is null.");
                progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                return null;
            }

            // A missing table gives a null node list, which is treated as a parser error in the
            // else branch below.
            var nodeList = htmlDoc.DocumentNode.SelectNodes(".//table[@id='smdTable']//a");
            if (nodeList != null)
            {
                foreach (var node in nodeList)
                {
                    var href = node.GetAttributeValue("href", null);
                    // Links whose href lacks "/smd/" are skipped, so the table's other links never
                    // become subpages.
                    if (href?.Contains("/smd/") == false)
                    {
                        continue;
                    }

                    var innerText = node.InnerText;
                    var compareString = innerText?.GetTrimmedUTF8();

                    var rowMatch = false;
                    if (getThemAll)
                    {
                        rowMatch = true;
                    }
                    else if (searchMode == SearchMode.EXACT_MATCH)
                    {
                        // In exact mode the whole link text must equal the two-character key, for
                        // example "AB" but not "ABC".
                        rowMatch = string.Equals(compareString, startString);
                    }
                    else // SearchMode.START_WITH 
                    {
                        rowMatch = compareString != null && compareString.StartsWith(startString);
                    }

                    if (rowMatch)
                    {
                        subpages.Add(href);
                    }
                }
            }
            else
            {
                MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "Parsing of main page failed.");
                Log.Warn("SManuals: parsing of main page failed.");
                progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                return null;
            }

            // second phase
            var pageNumber = 0;
            var totalRecords = 0;
            // Subpages are fetched one after another, in the order they appear in the index table.
            foreach (var subpage in subpages)
            {
                pageNumber++;
                searchUrl = subpage;
                // Only the first subpage address is kept as the link to open, and later pages
                // leave it unchanged.
                if (progress.OpenLink == null)
                {
                    progress.OpenLink = searchUrl;
                }
                
                // Maps a subpage's percent into the 10–100 band using integer math. With 4
                // subpages, pageNumber 2 and percent 50, the result is 10 + (90*50*2/100)/4 = 10 +
                // 90/4 = 32. The last page at 100 percent gives exactly 100.
                var progress2 = new Progress<int>(percent =>
                {
                    progress.Report(10 + (90 * percent * pageNumber / 100) / subpages.Count);
                });
                htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEBBROWSER,
                    searchUrl, progress2, progress.Cts);
                // Returning here keeps the descriptors from pages that already finished.
                if (progress.Cts.IsCancellationRequested)
                {
                    return resultList;
                }
                if (htmlDoc == null)
                {
                    MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "Subpage is null.");
                    Log.Warn("SManuals: subpage is null.");
                    progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                    return null;
                }

                // parse it
                var tableNode = htmlDoc.DocumentNode.SelectSingleNode("//*[@id=\"sortTable\"]/tbody");
                // The rows are read from the tbody of the table with id sortTable. A page without
                // it stops the whole search with a parser error.
                if (tableNode == null)
                {
                    MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "Parsing of result table failed.");
                    Log.Warn("SManuals: parsing of result table failed.");
                    progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                    return null;
                }

                // The full search string is passed here, not the two-character key, so rows are
                // filtered against the complete marking code.
                IList<MarkingCodeDescriptor> thisPageList =
                    ParseTableItem(tableNode, searchString, searchMode, getThemAll, searchUrl);
                if (thisPageList == null)
                {
                    MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "List is null.");
                    Log.Warn("SManuals: List is null.");
                    progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                    return null;
                }

                totalRecords += thisPageList.Count;
                // Pages are numbered from 1 when written to CSV, and subpages.Count is passed as
                // the total.
                if (getThemAll)
                {
                    Log.Debug($"Page downladed: {pageNumber} of {subpages.Count}");
                    MarkingCodeUtil.SaveToCsvWithLog(SourceId, thisPageList, pageNumber, subpages.Count);
                }
                else
                {
                    resultList.AddRange(thisPageList);
                }
            }

            MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "ALL DONE. totalRecords=" + totalRecords);

            // The final 100 percent is reported only after every subpage has been handled.
            progress.Report(100);

            return resultList;
        }

        // returns null when parsing error occurs
        private IList<MarkingCodeDescriptor> ParseTableItem(HtmlNode table, string searchString, 
            SearchMode searchMode, bool getThemAll, string referer)
        {
            // Each tr child of the given tbody becomes one descriptor, provided its marking-code
            // cell matches. Rows that do not match are dropped silently. A single row that does
            // not have exactly six cells makes the whole page return null.
            var list = new List<MarkingCodeDescriptor>();
            // sortTable

            if (searchMode != SearchMode.EXACT_MATCH && searchMode != SearchMode.START_WITH)
            {
                // Any other mode falls back to prefix matching, so SplitAndCheckMarkingCodeMatch
                // only ever receives one of the two supported modes.
                searchMode = SearchMode.START_WITH; // nothing else (at least now)
            }

            foreach (var tableChild in table.ChildNodes)
            {
                // Whitespace text nodes and any other children of the tbody are ignored.
                if (tableChild.Name != "tr")
                {
                    continue;
                }

                var descriptor = new MarkingCodeDescriptor();
                descriptor.AddSource(SourceId);

                // smallImg comp description manu toolTip
                var tdChildren = tableChild?.SelectNodes("td");
                // The six cells are expected in this order: marking code with a small image,
                // package, type, manufacturer, description, and datasheet link.
                if (tdChildren?.Count == 6)
                {
                    var  tdChild1 = tdChildren[0];
                    var  tdChild2 = tdChildren[1];
                    var  tdChild3 = tdChildren[2];
                    var  tdChild4 = tdChildren[3];
                    var  tdChild5 = tdChildren[4];
                    var  tdChild6 = tdChildren[5];

                    // The first cell holds semicolon-separated codes. A null result means none of
                    // them matched the search, and the row is not added to the list.
                    var mcList = MarkingCodeUtil.SplitAndCheckMarkingCodeMatch(tdChild1?.InnerText?.GetTrimmedUTF8(),
                        searchString, searchMode, StringUtil.CH_SEMICOLON, getThemAll);
                    // if markingCode matches searchString
                    if (mcList != null)
                    {
                        descriptor.MergeMarkings(mcList);

                        // image url
                        var imgNode = tdChild1?.SelectSingleNode("./img");
                        if (imgNode != null)
                        {
                            var imageSrc = imgNode.GetAttributeValue("src", null)?.GetTrimmedUTF8();
                            if (!string.IsNullOrEmpty(imageSrc))
                            {
                                // The small-image path is turned into the full-size one by
                                // dropping "_small" before the extension: "img/x_small.png"
                                // becomes base + "img/x.png".
                                var imgUrl = CONST_BASE_URL + imageSrc.Replace("_small.", ".");
                                descriptor.PackageImageUrlList.Add(imgUrl);
                            }
                        }

                        // package+pincount
                        var packageNodeString = tdChild2?.InnerText?.GetTrimmedUTF8();
                        if (!string.IsNullOrEmpty(packageNodeString))
                        {
                            // The pin count and the dashed package name are both derived from the
                            // same trimmed package text.
                            var pinCount = MarkingCodeUtil.GetNumberOfPins(packageNodeString);
                            var package = MarkingCodeUtil.PackageInsertDash(packageNodeString);
                            descriptor.MergePackages(new List<string>() { package });
                            descriptor.MergePinCounts(new List<int>() { pinCount });
                        }
                        var imgNode2 = tdChild2?.SelectSingleNode("./img");
                        if (imgNode2 != null)
                        {
                            var imageSrc = imgNode2.GetAttributeValue("src", null)?.GetTrimmedUTF8();
                            if (!string.IsNullOrEmpty(imageSrc))
                            {
                                // The package picture's large version is reached by swapping the
                                // "/small/" folder for "/big/".
                                var imgUrl = CONST_BASE_URL + imageSrc.Replace("/small/", "/big/");
                                descriptor.PackageImageUrlList.Add(imgUrl);
                            }
                        }

                        // type
                        descriptor.PartType = tdChild3?.InnerHtml?.GetTrimmedUTF8();

                        // manufacturer
                        var manufacturer = tdChild4?.FirstChild?.InnerHtml?.GetTrimmedUTF8();
                        // The manufacturer is read from the fourth cell's first child.
                        // MapManufacturer receives it together with a comma separator and may
                        // return several names.
                        if (!string.IsNullOrEmpty(manufacturer))
                        {
                            descriptor.MergeManufacturers(MarkingCodeUtil.MapManufacturer(manufacturer, StringUtil.STR_COMMA));
                        }

                        // description
                        var description = tdChild5?.InnerHtml?.GetTrimmedUTF8();
                        if (!string.IsNullOrEmpty(description))
                        {
                            // The description is only cleaned up and merged when the cell actually
                            // has text.
                            description = MarkingCodeUtil.BeautifyDescription(description);
                            descriptor.MergeDescriptions(new List<string>() { description });
                        }

                        // datasheet
                        var aNode = tdChild6?.SelectSingleNode(".//a");
                        if (aNode != null)
                        {
                            var hrefString = aNode.GetAttributeValue("href", null);
                            // Only links ending in ".pdf", in any case, are taken as datasheets.
                            // Other links in the sixth cell are ignored.
                            if (hrefString != null && hrefString.EndsWithIgnoreCase(".pdf"))
                            {
                                // A protocol-relative link such as "//host/a.pdf" is given an
                                // https scheme so it can be downloaded directly.
                                if (hrefString.StartsWith("//"))
                                {
                                    hrefString = "https:" + hrefString;
                                }
                                // The datasheet name uses PartType, which must therefore be set
                                // from the third cell before this point. The page address is
                                // passed on as the referer.
                                var datasheet = new MarkingCodeDatasheet()
                                {
                                    Source = SourceId,
                                    Name = descriptor.PartType,
                                    FileName = Path.GetFileName(hrefString),
                                    Link = hrefString,
                                    Referer = referer,
                                    Cookies = null
                                };
                                descriptor.MergeDatasheetUrls(new List<MarkingCodeDatasheet>() { datasheet });
                            }
                        }

                        list.Add(descriptor);
                    }
                }
                else
                {
                    // Returning null instead of skipping the row makes the caller report a parser
                    // error and stop the search.
                    Log.Warn("SManuals: table format changed. Skip parsing.");
                    return null;
                }
            }

            return list;
        }
    }
}
