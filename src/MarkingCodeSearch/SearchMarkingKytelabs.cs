/*
 * Searches an online SMD marking-code chart. The first character of the search string picks which
 * chart page to open. Before paging, the method downloads a package-outline page and a hints page
 * once and keeps both for anchor lookups. It then walks the chart's result pages and hands each
 * result table to ParseTableItem. ParseTableItem turns matching rows into descriptors with
 * markings, pin count, package, package image, part type, manufacturers and descriptions. In
 * get-them-all mode each page's descriptors are written to CSV instead of being returned. The
 * maxPages field carries the page count from the pager into the progress arithmetic.
 */
using HtmlAgilityPack;
using MCore.Utils;
using MyParts.WebScraping;
using static MCore.Utils.StringUtil;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Reflection;

namespace MyParts.MarkingCodeSearch {
    class SearchMarkingKytelabs : SearchMarkingBase {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The '../semi/' segment stays literally in the two derived URLs; package image links are
        /// later resolved against CONST_PACKAGE_URL with System.Uri, which normalises it.
        /// </summary>
        private static readonly string CONST_BASE_URL = "https://www.kytelabs.de/charts/smdcode/";
        private static readonly string CONST_PACKAGE_URL = CONST_BASE_URL + "../semi/outlines.html";
        private static readonly string CONST_HINT_URL = CONST_BASE_URL + "../semi/hinweise.html";
        /// <summary>
        /// Default divisor for page progress until a pager has been read.
        /// </summary>
        private static readonly int MAX_PAGES = 1;

        public override string BaseUrl { get; } = CONST_BASE_URL;

        /// <summary>
        /// Set from the pager count on a search's first page and never reset, so a later call on
        /// the same instance starts with the previous call's count until its own pager replaces it;
        /// a page without pager links leaves it unchanged.
        /// </summary>
        private int maxPages = MAX_PAGES;

        public override MarkingCodeSource SourceId { get; } = MarkingCodeSource.KYTELABS;

        /// <summary>
        /// Returns the collected descriptors, or an empty list when the start character is
        /// unsupported or the search is cancelled. Returns null after reporting a failure when a
        /// download or a parse fails. With getThemAll the returned list stays empty because pages
        /// go to CSV.
        /// </summary>
        public override async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string searchString, SearchMode searchMode,
                                                                WebProgress progress, bool getThemAll) {
            Log.Debug("Kytelabs: marking search for: " + searchString);
            if (getThemAll) {
                MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "START get them all with letter: " + searchString);
                //Always search with 'start with' mode when ideally getting all
                searchMode = SearchMode.START_WITH;
            }

            List<MarkingCodeDescriptor> mList = new List<MarkingCodeDescriptor>();

            // Only the lowercased first character chooses the chart page, so searchString must
            // hold at least one character; e.g. "AB1" gives 'a' and opens the page "ca.html".
            string startCharStr = (searchString?.ToLower());
            if (startCharStr?.Length > 1) {
                startCharStr = startCharStr.Substring(0, 1);
            }
            char startChar = startCharStr[0];
            var openUrl = CONST_BASE_URL;
            // Letters, digits, '+' and '-' map to "c<char>.html" and '#' maps to "c_hm.html". Any
            // other character ends the search with progress 100 and an empty list, not null.
            if ((startChar >= 'a' && startChar <= 'z') || (startChar >= '0' && startChar <= '9') || startChar == '+' || startChar == '-') {
                openUrl = CONST_BASE_URL + "c" + startChar + ".html";
            } else if (startChar == '#') {
                openUrl += "c_hm.html";
            } else {
                MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "Start char does not match: " + startChar);
                Log.Debug("Kytelabs: Start char does not match: " + startChar);
                progress.Report(100);
                return mList!;
            }

            // The outline download fills progress 0–10: x * 10 / 100, so 50 reports 5.
            var pkgProgress = new Progress<int>(x => progress.Report(x * 10 / 100));
            // Both auxiliary documents are fetched once per call and passed to every
            // ParseTableItem call, so a failure of either aborts before any chart page is read.
            HtmlDocument packageDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.INTERNAL_WEBVIEW2, CONST_PACKAGE_URL, pkgProgress, progress.Cts);
            // Cancellation returns the list gathered so far and reports no failure.
            if (progress.Cts.IsCancellationRequested) {
                return mList!;
            }
            if (packageDoc == null) {
                MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "package doc is null.");
                Log.Warn("Kytelabs: package doc is null.");
                progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                return null!;
            }

            // The hint download fills progress 10–20, so 50 reports 15.
            var hintProgress = new Progress<int>(x => progress.Report(10 + x * 10 / 100));
            HtmlDocument hintDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.INTERNAL_WEBVIEW2, CONST_HINT_URL, hintProgress, progress.Cts);
            if (progress.Cts.IsCancellationRequested) {
                return mList!;
            }
            if (hintDoc == null) {
                MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "hint doc is null.");
                Log.Warn("Kytelabs: hint doc is null.");
                progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                return null!;
            }

            bool hasNextPage = false;
            int pageNumber = 1;
            int nrecordsSum = 0;
            // Filled only from the first page's pager. The loop treats index k-1 as page k's href:
            // after page n it opens pagenumList[n].
            List<string> pagenumList = new List<string>();
            do {
                // Set only when still null, so the link keeps the first page opened.
                if (progress.OpenLink == null) {
                    progress.OpenLink = openUrl;
                }

                // Page progress is spread over maxPages slices; with maxPages 4, page 2 at 50
                // percent reports (100 + 50) / 4 = 37. The lambda reads pageNumber when it runs,
                // not when it is created.
                var dlProgress = new Progress<int>(x => progress.Report(((pageNumber - 1) * 100 + x) / maxPages));
                HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.INTERNAL_WEBVIEW2, openUrl, dlProgress, progress.Cts);
                if (progress.Cts.IsCancellationRequested) {
                    return mList!;
                }
                // After a download, progress jumps to the end of that page's slice, e.g. page 2 of
                // 4 reports 50.
                progress.Report(pageNumber * 100 / maxPages);
                if (htmlDoc == null) {
                    MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "htmlDoc is null.");
                    Log.Warn("Kytelabs: htmlDoc is null.");
                    progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                    return null!;
                }

                // Pager anchors count only when their trimmed text is longer than one character.
                // Their '#TOC' fragment is removed so each href can be appended to the base URL.
                if (pagenumList.Count == 0) {
                    var pagerNode = htmlDoc.DocumentNode.SelectSingleNode("/html/body/div/table[4]/tr[3]/th")?.SelectNodes("./a");
                    if (pagerNode != null) {
                        foreach (var item in pagerNode) {
                            var txt = GetTrimmedUTF8(item?.InnerText);
                            if (txt?.Length > 1) {
                                var href = item.GetAttributeValue("href", null);
                                href = href?.Replace("#TOC", "");
                                if (href != null) {
                                    pagenumList.Add(href);
                                }
                            }
                        } //foreach
                        if (pagenumList.Count > 0) {
                            maxPages = pagenumList.Count;
                        }
                    }
                } //if

                // Parse Result Table         
                var resultTable = htmlDoc.DocumentNode.SelectSingleNode("/html/body/div/div/table");
                // Two page layouts are tried for the result table; a page matching neither fails
                // the whole search with PARSER_ERROR.
                if (resultTable == null) {
                    resultTable = htmlDoc.DocumentNode.SelectSingleNode("/html/body/font/div/div/table");
                }
                if (resultTable == null) {
                    MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "parsing of result table failed.");
                    Log.Warn("Kytelabs: parsing of result table failed.");
                    progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                    return null!;
                }
                // A null list means a row layout mismatch, which also fails the whole search
                // rather than skipping the page.
                IList<MarkingCodeDescriptor> list = ParseTableItem(resultTable, packageDoc, hintDoc, searchString, searchMode, getThemAll);
                if (list == null) {
                    MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "List is null.");
                    Log.Warn("Kytelabs: List is null.");
                    progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                    return null!;
                }
                // Counts records across all pages for the closing log line, in both modes.
                nrecordsSum += list.Count;
                if (getThemAll) {
                    Log.Debug($"Letter: {searchString} Page downladed: {pageNumber}");
                    // The page number and maxPages are passed along with each page's descriptors;
                    // those descriptors are not added to mList.
                    MarkingCodeUtil.SaveToCsvWithLog(SourceId, list, pageNumber, maxPages);
                } else {
                    mList.AddRange(list);
                }
                // With three pager entries: after page 1, index 1 opens as page 2; after page 3, 3
                // < 3 is false and the loop ends. An empty pager stops after one page.
                hasNextPage = (pageNumber < pagenumList.Count);
                if (hasNextPage) {
                    openUrl = CONST_BASE_URL + pagenumList[pageNumber++];
                }
            } while (hasNextPage && !progress.Cts.IsCancellationRequested);

            MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, $"Letter {searchString} DONE. records=" + nrecordsSum);
            progress.Report(100);
            return mList!;
        }

        /// <summary>
        /// Builds one descriptor per matching row, reading cells in a fixed column order. Rows
        /// without td cells, such as header rows, are skipped. Returns null as soon as a row with
        /// td cells has fewer than seven, which discards rows already parsed.
        /// </summary>
        private IList<MarkingCodeDescriptor> ParseTableItem(HtmlNode table, HtmlDocument packageDoc, HtmlDocument hintDoc, string searchString,
                                                                    SearchMode searchMode, bool getThemAll) {
            List<MarkingCodeDescriptor> mList = new List<MarkingCodeDescriptor>();

            // Any mode other than exact match is treated as start-with.
            if (searchMode != SearchMode.EXACT_MATCH && searchMode != SearchMode.START_WITH) {
                searchMode = SearchMode.START_WITH;
            }
            // The caller passes a non-null table; only direct tr children are read.
            var foundList = table?.SelectNodes("./tr");
            // Declared outside the loop so a row without its own th reuses the previous row's
            // marking, which spreads one marking over several rows.
            HtmlNode markingNode = null;
            foreach (var item in foundList) {
                // A fresh descriptor is built per row but kept only when its marking matches.
                MarkingCodeDescriptor mDesc = new MarkingCodeDescriptor();
                mDesc.AddSource(SourceId);
                var markingHeaderNode = item?.SelectSingleNode("th");    //this is markingHeaderNode
                var tableCellList = item?.SelectNodes("td");
                if (tableCellList != null) {
                    if (tableCellList?.Count >= 7) {
                        if (markingHeaderNode != null) {
                            markingNode = markingHeaderNode;    //:handle multi marking                        
                        }
                        // The en dash is turned into a plain hyphen so markings compare with typed
                        // hyphens.
                        var marking_str = GetTrimmedUTF8(markingNode?.InnerText)?.Replace("–", "-"); //there could be up to once sub marking
                        var marking_anchor = markingNode?.SelectSingleNode("./a");
                        var marking_anchor_str = GetTrimmedUTF8(marking_anchor?.InnerText);
                        var marking_href = marking_anchor?.GetAttributeValue("href", null);
                        // When the marking holds a linked part whose anchor exists in the hint
                        // page, the hint text comes from the node after the anchor's grandparent.
                        // The linked characters are masked with '?' in both the marking and the
                        // hint, e.g. anchor "AB" in "AB1" gives "??1". The hint is then added as a
                        // description; without hint text, nothing is masked.
                        if (!string.IsNullOrEmpty(marking_anchor_str) && marking_href != null) {
                            var markingAnchorQMark = new string('?', marking_anchor_str.Length);
                            var anchorPos = marking_href.IndexOf(STR_HASHMARK);
                            if (anchorPos >= 0) {
                                var anchorStr = marking_href.Substring(anchorPos + 1);
                                var xpath = "//a[@name='" + anchorStr + "']";
                                var hintAnchorNode = hintDoc.DocumentNode.SelectSingleNode(xpath);
                                var hintText = GetTrimmedUTF8(hintAnchorNode?.ParentNode?.ParentNode?.NextSibling?.InnerText);
                                if (!string.IsNullOrEmpty(hintText)) {
                                    marking_str = marking_str?.Replace(marking_anchor_str, markingAnchorQMark);
                                    hintText = hintText.Replace(marking_anchor_str, markingAnchorQMark);
                                    mDesc.MergeDescriptions(new List<string> { hintText });
                                }
                            }
                        }

                        // The marking is split on semicolons and checked against the search
                        // string; null means no match and the row is dropped.
                        var foundMarkingList = MarkingCodeUtil.SplitAndCheckMarkingCodeMatch(marking_str, searchString, searchMode, CH_SEMICOLON, getThemAll);
                        if (foundMarkingList != null) {
                            mDesc.MergeMarkings(foundMarkingList);
                            // Cells 0–4 are pins, outline, type, manufacturer and description;
                            // cells 5 and 6 are required but not read.
                            var pinCountNode = tableCellList[0];
                            var outlineNode = tableCellList[1];
                            var typeNode = tableCellList[2];
                            var mfrNode = tableCellList[3];
                            var descNode = tableCellList[4];
                            var pinCountStr = GetTrimmedUTF8(pinCountNode?.InnerHtml);
                            // A non-numeric pin cell leaves the pin list as it was.
                            if (int.TryParse(pinCountStr, out int pinCount)) {
                                mDesc.MergePinCounts(new List<int> { pinCount });
                            }
                            string outline = GetTrimmedUTF8(outlineNode?.InnerText);    //Package code in pdf
                            if (!string.IsNullOrEmpty(outline)) {
                                // Only when the pin list is exactly one 0 is the count derived
                                // from the outline name instead.
                                if (mDesc.PinCountList.Count == 1 && mDesc.PinCountList[0] == 0) {
                                    pinCount = MarkingCodeUtil.GetNumberOfPins(outline);
                                    mDesc.MergePinCounts(new List<int> { pinCount });
                                }
                                // The package is stored with a dash inserted into the outline
                                // code.
                                var package = MarkingCodeUtil.PackageInsertDash(outline);
                                mDesc.MergePackages(new List<string> { package });
                            }
                            // The outline link's fragment is looked up in the package page. First
                            // it is tried as an a[@name] anchor, taking the first td under the
                            // anchor's great-grandparent or else its grandparent. Otherwise it is
                            // tried as an element id, taking that element's td child or its
                            // parent's td.
                            var outlinePdfHref = outlineNode?.FirstChild?.GetAttributeValue("href", null);
                            if (outlinePdfHref != null) {
                                var anchorPos = outlinePdfHref.IndexOf(STR_HASHMARK);
                                if (anchorPos >= 0) {
                                    var seekKey = outlinePdfHref.Substring(anchorPos + 1);
                                    HtmlNode pkgNode = null;
                                    var xpath = "//a[@name='" + seekKey + "']";
                                    var pkgAnchorNode = packageDoc.DocumentNode.SelectSingleNode(xpath);
                                    if (pkgAnchorNode != null) {
                                        pkgNode = pkgAnchorNode?.ParentNode?.ParentNode?.ParentNode?.SelectSingleNode("./td");
                                        if (pkgNode == null) {
                                            pkgNode = pkgAnchorNode?.ParentNode?.ParentNode?.SelectSingleNode("./td");
                                        }
                                    } else {
                                        xpath = "//*[@id=\"" + seekKey + "\"]";
                                        HtmlNode tr = packageDoc.DocumentNode.SelectSingleNode(xpath);  //with anchor="tr-xxx"
                                        pkgNode = tr?.SelectSingleNode("./td");
                                        if (pkgNode == null) {
                                            pkgNode = tr?.ParentNode?.SelectSingleNode("./td");
                                        }
                                    }
                                    if (pkgNode != null) {
                                        // Only the first link in the package cell is used as the
                                        // image.
                                        var imageNode = pkgNode.SelectNodes("./a");
                                        if (imageNode != null && imageNode.Count > 0) {
                                            var imgHref = imageNode[0].GetAttributeValue("href", null);
                                            if (imgHref != null) {
                                                // The image href is relative to the outline page, so
                                                // it is resolved against that page's address.
                                                mDesc.PackageImageUrlList.Add(new Uri(new Uri(CONST_PACKAGE_URL), imgHref).AbsoluteUri);
                                            }
                                        }
                                    }
                                }
                            }
                            var type = GetTrimmedUTF8(typeNode?.InnerText);
                            // A "-REEL" suffix is removed so reel variants share the plain part
                            // type.
                            mDesc.PartType = type?.Replace("-REEL", "");
                            var mfrNode_str = GetTrimmedUTF8(mfrNode?.InnerText);
                            if (!string.IsNullOrEmpty(mfrNode_str)) {
                                // The manufacturer text is mapped with a space separator before
                                // merging.
                                mDesc.MergeManufacturers(MarkingCodeUtil.MapManufacturer(mfrNode_str, STR_SPACE));
                            }
                            var desc = GetTrimmedUTF8(descNode?.InnerText);
                            if (!string.IsNullOrEmpty(desc)) {
                                mDesc.MergeDescriptions(new List<string> { desc });
                            }
                            mList.Add(mDesc);
                        }
                    } else {
                        // The check is per row, so one short row makes the caller fail the whole
                        // search with PARSER_ERROR.
                        Log.Warn("Kytelabs: table format changed. Skip parsing.");
                        return null;
                    }
                } //if
            }
            // Holds only matching rows; a table with no matches yields an empty list, not null.
            return mList;
        }
    }
}
