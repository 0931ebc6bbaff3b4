/*
 * Searches a second marking-code web site using the same two-phase scheme. An index page is
 * scanned for links whose text matches the first two characters of the query. Each linked result
 * page is then downloaded and parsed by ParseTableItem into MarkingCodeDescriptor objects. The
 * result rows here are nested div blocks, not table rows, and manufacturer, package and
 * description are split out of HTML fragments separated by br tags. Progress, cancellation,
 * failure reporting and get-them-all CSV output all go through the shared WebProgress and
 * MarkingCodeUtil.
 */
using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MyParts.WebScraping;

namespace MyParts.MarkingCodeSearch
{
    internal class SearchMarkingYouNeedOne : SearchMarkingBase
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly string CONST_BASE_URL = "https://smd.yooneed.one/";
        private static readonly string CONST_SEARCH_URL = CONST_BASE_URL;

        public override string BaseUrl => CONST_BASE_URL;

        public override MarkingCodeSource SourceId => MarkingCodeSource.YOONEEDONE;

        public SearchMarkingYouNeedOne() : base()
        {

        }

        /// <summary>
        /// Returns null after ReportFailed when a page cannot be downloaded or parsed, and returns
        /// the partial list on cancellation. Get-them-all mode writes each page to CSV and returns
        /// an empty list.
        /// </summary>
        public async override Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string searchString,
            SearchMode searchMode, WebProgress progress, bool getThemAll)
        {
            Log.Debug($"YouNeedOne: marking search for: {searchString}");
            // Get-them-all accepts every index link and every row, and forces START_WITH for the
            // row parser.
            if (getThemAll)
            {
                MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, $"START get them all");
                searchMode = SearchMode.START_WITH;
            };
            var resultList = new List<MarkingCodeDescriptor>();

            // Only the upper-cased first two characters are compared with the index links: "bc8"
            // becomes "BC".
            var startString = searchString?.ToUpper();
            if (startString?.Length > 2)
            {
                startString = startString.Substring(0, 2);
            }

            // first phase
            var subpages = new List<String>();
            string url = CONST_BASE_URL;
            // The index download fills 0–10 of the overall progress; 40 percent reports 4.
            var progress1 = new Progress<int>(percent =>
            {
                progress.Report(percent * 10 / 100);
            });
            HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEBBROWSER, // can be parsed with HttpClient too
                url, progress1, progress.Cts);
            if (progress.Cts.IsCancellationRequested)
            {
                return resultList;
            }
            if (htmlDoc == null)
            {
                MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "htmlDoc is null");
                Log.Warn("YouNeedOne: htmlDoc is null.");
                progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                return null;
            }

            // The index links are anchors nested two divs deep. Only those whose href starts with
            // "code" are kept as subpages.
            var nodeList = htmlDoc.DocumentNode.SelectNodes("//div/div/a");
            if (nodeList != null)
            {
                foreach (var node in nodeList)
                {
                    var href = node.GetAttributeValue("href", null);
                    if (href?.StartsWith("code") == false)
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
                        // Exact mode requires the link text to equal the two-character key
                        // exactly.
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
                Log.Warn("YouNeedOne: parsing of main page failed.");
                progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                return null;
            }

            // second phase
            var pageNumber = 0;
            var totalRecords = 0;
            foreach (var subpage in subpages)
            {
                pageNumber++;
                // The hrefs are relative, so each one is appended to the site address with a
                // separating slash.
                url = CONST_SEARCH_URL + "/" + subpage;
                if (progress.OpenLink == null)
                {
                    progress.OpenLink = url;
                }

                // Uses the same 10–100 band as the other search. With 3 subpages, pageNumber 1 and
                // percent 100, the result is 10 + 90/3 = 40.
                var progress2 = new Progress<int>(percent =>
                {
                    progress.Report(10 + (90 * percent * pageNumber / 100) / subpages.Count);
                });
                htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEBBROWSER, // can be parsed with HttpClient too
                    url, progress2, progress.Cts);
                // Pages finished before cancellation stay in the returned list.
                if (progress.Cts.IsCancellationRequested)
                {
                    return resultList;
                }
                if (htmlDoc == null)
                {
                    MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "Subpage is null.");
                    Log.Warn("YouNeedOne: subpage is null.");
                    progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                    return null;
                }

                // parse it
                var tableNode = htmlDoc.DocumentNode.SelectSingleNode("//*[@class=\"results-contents\"]");
                // The result rows live inside the element with class results-contents. If that
                // element is missing, the search stops with a parser error.
                if (tableNode == null)
                {
                    MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "Parsing of result table failed.");
                    Log.Warn("YouNeedOne: parsing of result table failed.");
                    progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                    return null;
                }

                // Rows are filtered against the full search string, not the two-character key.
                IList<MarkingCodeDescriptor> thisPageList =
                    ParseTableItem(tableNode, searchString, searchMode, getThemAll);
                if (thisPageList == null)
                {
                    MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "List is null.");
                    Log.Warn("YouNeedOne: List is null.");
                    progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                    return null;
                }

                totalRecords += thisPageList.Count;
                // In get-them-all mode the page is saved with its number and the total page count,
                // rather than being added to resultList.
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

            // Reaching 100 means every subpage has been parsed without failure.
            progress.Report(100);

            return resultList;
        }

        // returns null when parsing error occurs
        private IList<MarkingCodeDescriptor> ParseTableItem(HtmlNode tableDiv, string searchString,
            SearchMode searchMode, bool getThemAll)
        {
            // Each div child of the results container is one row, made of four inner divs: marking
            // codes, component type, manufacturer with package, and description. Rows that do not
            // match are dropped. A row without exactly four inner divs makes the method return
            // null.
            var list = new List<MarkingCodeDescriptor>();

            if (searchMode != SearchMode.EXACT_MATCH && searchMode != SearchMode.START_WITH)
            {
                // Any mode other than exact or prefix matching is treated as prefix matching.
                searchMode = SearchMode.START_WITH; // nothing else (at least now)
            }

            foreach (var tableChild in tableDiv.ChildNodes)
            {
                // Only div children are rows, so text nodes between them are skipped.
                if (tableChild.Name != "div")
                {
                    continue;
                }

                var descriptor = new MarkingCodeDescriptor();
                descriptor.AddSource(SourceId);

                var divChildren = tableChild?.SelectNodes("div");
                if (divChildren?.Count == 4)
                {
                    var markingCodes = divChildren[0];
                    var componentTypes = divChildren[1];
                    var manufacturers = divChildren[2];
                    var description = divChildren[3];

                    // The codes are separated by semicolons. A null result means no code matched,
                    // and the row is left out.
                    var mcList = MarkingCodeUtil.SplitAndCheckMarkingCodeMatch(markingCodes?.InnerText?.GetTrimmedUTF8(),
                        searchString, searchMode, StringUtil.CH_SEMICOLON, getThemAll);
                    // if markingCode matches searchString
                    if (mcList != null)
                    {
                        descriptor.MergeMarkings(mcList);
                        descriptor.PartType = componentTypes?.InnerHtml?.GetTrimmedUTF8();

                        var manufacturersAndPackage = manufacturers?.InnerHtml?.GetTrimmedUTF8();
                        if (!string.IsNullOrEmpty(manufacturersAndPackage))
                        {
                            // The third block holds the manufacturer, then a br, then the package
                            // text. Replacing br with a pipe and splitting gives the manufacturer
                            // at index 0 and the package at index 1.
                            var h3Array = StringUtil.SplitAndTrim(manufacturersAndPackage.Replace("<br>", StringUtil.STR_PIPE), StringUtil.CH_PIPE);
                            if (h3Array != null && h3Array.Length > 0)
                            {
                                var s = h3Array[0]?.GetTrimmedUTF8();
                                if (!string.IsNullOrEmpty(s))
                                {
                                    descriptor.MergeManufacturers(new List<string>() { s });
                                }
                            }
                            if (h3Array != null && h3Array.Length > 1)
                            {
                                var s = h3Array[1]?.GetTrimmedUTF8();
                                if (!string.IsNullOrEmpty(s))
                                {
                                    // extract image url part
                                    var imgSrcPos = s.IndexOf("<img src=\"");
                                    // An image tag is cut out of the package text. The 10 skipped
                                    // characters are the length of the `<img src="` prefix, and
                                    // `">` is removed from the rest. For `SOT23<img
                                    // src="p/a.png">`, the url becomes "p/a.png" and s becomes
                                    // "SOT23".
                                    if (imgSrcPos >= 0)
                                    {
                                        var url = s.Substring(imgSrcPos + 10)?.Replace("\">", string.Empty);
                                        if (url != null)
                                        {
                                            descriptor.PackageImageUrlList.Add(CONST_BASE_URL + url);
                                        }
                                        // remove from s
                                        s = s.Substring(0, imgSrcPos);
                                    }
                                    // The pin count and the package name come from the text left
                                    // after the image tag has been removed.
                                    var pinCount = MarkingCodeUtil.GetNumberOfPins(s);
                                    var package = MarkingCodeUtil.PackageInsertDash(s);
                                    descriptor.MergePackages(new List<string>() { package });
                                    descriptor.MergePinCounts(new List<int>() { pinCount });
                                }
                            }
                        }

                        var descriptions = description?.InnerHtml?.GetTrimmedUTF8();
                        if (!string.IsNullOrEmpty(descriptions))
                        {
                            // Each br-separated line of the description block is merged as a
                            // separate description.
                            var descriptionArray = StringUtil.SplitAndTrim(descriptions.Replace("<br>", StringUtil.STR_PIPE), StringUtil.CH_PIPE);
                            descriptor.MergeDescriptions(new List<string>(descriptionArray));
                        }

                        list.Add(descriptor);
                    }
                }
                else
                {
                    // One malformed row fails the whole page, and the caller then stops with a
                    // parser error.
                    Log.Warn("YouNeedOne: table format changed. Skip parsing.");
                    return null;
                }
            }

            return list;
        }
    }
}
