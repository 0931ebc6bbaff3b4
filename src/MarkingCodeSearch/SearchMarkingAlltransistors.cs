/*
 * Searches one marking-code website for a marking string and turns its result table into
 * MarkingCodeDescriptor items. SearchMarkingCodeOnlineAsync builds the query URL, downloads the
 * page through WebScrapingUtil and hands the table rows to ParseTableItem. ParseTableItem reads
 * the marking, part type, packages, pin counts, description and package images from each four-cell
 * row. The shared WebProgress carries the cancellation token and the link to open, and it receives
 * failure reports. Cancellation yields an empty list, while a download or parse failure is
 * reported on progress and yields null, so callers must tell the two apart.
 */
using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using MyParts.WebScraping;
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;

namespace MyParts.MarkingCodeSearch
{
    /// <summary>Search on AllTransistors.com.</summary>
    internal class SearchMarkingAlltransistors : SearchMarkingBase
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        private static readonly string CONST_BASE_URL = "https://alltransistors.com/";
        /// <summary>
        /// {0} receives the URL-encoded search string; a search for "A 1" becomes
        /// smd-search.php?search=A+1.
        /// </summary>
        private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "smd-search.php?search={0}";


        public override string BaseUrl { get; } = CONST_BASE_URL;

        public override MarkingCodeSource SourceId { get; } = MarkingCodeSource.ALLTRANSISTORS;

        public override async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string searchString,
            SearchMode searchMode, WebProgress progress, bool getThemAll)
        {
            Log.Debug($"Alltransistor: marking search for: {searchString}");

            IList<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();

            string url = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString));
            // Set only when no link is present, so a link set earlier on the same progress object
            // is not overwritten.
            if (progress.OpenLink == null)
            {
                progress.OpenLink = url;
            }
            var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEBCLIENT, url, progress, progress.Cts);
            // Checked before the null test, so a cancelled download returns an empty list instead
            // of a download failure.
            if (progress.Cts.IsCancellationRequested)
            {
                // parent wants to cancel - so don't evaluate result;
                return resultList;
            }

            if (htmlDoc == null)
            {
                Log.Warn("Alltransistor: htmlDoc is null.");
                progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                return null;
            }

            // Selects every row of a table directly under any div in the page. SelectNodes returns
            // null rather than an empty collection when nothing matches, and that case is treated
            // as a parser error.
            var tableRows = htmlDoc.DocumentNode.SelectNodes(".//div/table/tbody/tr");
            if (tableRows == null)
            {
                Log.Warn("Alltransistor: parsing of result table failed.");
                progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                return null;
            }

            // A null from ParseTableItem, which means the layout changed, is passed straight
            // through as the result, yet progress is still reported as 100.
            resultList = ParseTableItem(tableRows, searchString, searchMode, progress, getThemAll);

            progress.Report(100);

            return resultList;
        }

        /// <summary>
        /// Parses the table rows and returns a list of candidates.
        /// </summary>
        private IList<MarkingCodeDescriptor> ParseTableItem(HtmlNodeCollection tableRows, string searchString, 
            SearchMode searchMode, WebProgress progress, bool getThemAll)
        {
            var result = new List<MarkingCodeDescriptor>();
            foreach (var tableRow in tableRows)
            {
                // A descriptor is created for every row but added only when its marking matches.
                MarkingCodeDescriptor resultItem = new MarkingCodeDescriptor();
                resultItem.AddSource(SourceId);

                var tdCollection = tableRow?.SelectNodes("td");
                // Cells are expected in this order: marking, type, detail, info. Any other count
                // aborts the whole parse with null and a parser error, discarding rows already
                // parsed. A row with no td cells counts too, because SelectNodes then gives null.
                if (tdCollection?.Count == 4)
                {
                    var tdMarking = tdCollection[0];
                    var tdType = tdCollection[1];
                    var tdDetail = tdCollection[2];
                    var tdInfo= tdCollection[3];

                    // The marking cell is split on semicolons and checked against the search
                    // string and mode; a null result drops the row.
                    var markingCodes = MarkingCodeUtil.SplitAndCheckMarkingCodeMatch(tdMarking?.InnerHtml?.GetTrimmedUTF8(), 
                        searchString, searchMode, StringUtil.CH_SEMICOLON, getThemAll);
                    if (markingCodes != null)
                    {
                        resultItem.MergeMarkings(markingCodes);

                        // Only the first child of the type cell is read for the part type.
                        var aNode = tdType?.FirstChild;
                        resultItem.PartType = aNode?.InnerHtml?.GetTrimmedUTF8();
                        
                        var description = tdInfo?.InnerHtml?.GetTrimmedUTF8();
                        if (!string.IsNullOrEmpty(description))
                        {
                            description = MarkingCodeUtil.BeautifyDescription(description);
                            resultItem.MergeDescriptions(new List<string>{description});
                        }

                        // Walks the detail cell's children. Text nodes give package names, and
                        // links to "#img…" give a package name plus its image URL; anchor and
                        // lightbox elements are skipped.
                        var detailNodeCollection = tdDetail?.ChildNodes;
                        var packages = new List<string>();
                        var pinCounts = new List<int>();
                        var images = new List<string>();
                        foreach (var detailNode in detailNodeCollection)
                        {
                            if (detailNode?.HasClass("anchor") == true)
                            {
                                continue;
                            }

                            if (detailNode?.HasClass("lightbox") == true)
                            {
                                continue;
                            }

                            if (detailNode?.Name?.Equals("#text") == true)
                            {
                                var packageName = detailNode?.InnerHtml?.GetTrimmedUTF8();
                                if (packageName == null)
                                {
                                    continue;
                                }

                                // Each space-separated package gets its own pin count and
                                // dash-inserted name, so packages and pinCounts stay
                                // index-aligned.
                                foreach (var package in packageName.SplitAndTrim(StringUtil.CH_SPACE)) //multiple packages: 2SC4370U3T106/S
                                {
                                    var pinCount = MarkingCodeUtil.GetNumberOfPins(package);
                                    var pkgName = MarkingCodeUtil.PackageInsertDash(package);
                                    pinCounts.Add(pinCount);
                                    packages.Add(pkgName);
                                }
                            }
                            else if (detailNode?.Name?.Equals("a") == true)
                            {
                                var href = detailNode?.GetAttributeValue("href", null);
                                if (href?.StartsWith("#img") == true) //only look at image links
                                {
                                    var packageName = detailNode?.InnerHtml?.GetTrimmedUTF8();
                                    href = href.Substring(1); //skip '#'
                                    // The "#" is dropped to form an element id. The XPath starts
                                    // with //, so it searches the whole document for that id, not
                                    // only this cell.
                                    var imgLineage = tdDetail?.SelectSingleNode($"//*[@id=\"{href}\"]");
                                    // The package is counted only if the target element has at
                                    // least two children, because the second child carries the
                                    // background-image style.
                                    if (imgLineage != null && imgLineage.ChildNodes?.Count > 1)
                                    {
                                        var pinCount = MarkingCodeUtil.GetNumberOfPins(packageName);
                                        packageName = MarkingCodeUtil.PackageInsertDash(packageName);
                                        pinCounts.Add(pinCount);
                                        packages.Add(packageName);

                                        // An image is added only when a URL was found, so images
                                        // can hold fewer entries than packages and is not
                                        // index-aligned with them.
                                        var imageUrl = ParseStyleBackgroundImageUrl(imgLineage?.ChildNodes[1]);
                                        if (!string.IsNullOrEmpty(imageUrl))
                                        {
                                            images.Add(imageUrl);
                                        }
                                    }
                                }
                            }
                        }

                        // These lists may be empty when the detail cell held no packages or
                        // images.
                        resultItem.MergePackages(packages);
                        resultItem.MergePinCounts(pinCounts);
                        resultItem.MergePackageImageUrls(images);

                        result.Add(resultItem);
                    }
                }
                else
                {
                    Log.Warn("Alltransistor: table format changed. Skip parsing.");
                    progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                    return null;
                }
            }

            return result;
        }
 
        /// <summary>
        /// Pulls the URL out of an inline style by stripping the prefix and the closing
        /// quote-paren: "background-image: url('img/a.png')" gives "img/a.png". Other style text
        /// comes back with only those substrings removed, and a missing style or null node gives an
        /// empty string.
        /// </summary>
        private string ParseStyleBackgroundImageUrl(HtmlNode node)
        {
            if (node == null)
            {
                return string.Empty;
            }

            return node.GetAttributeValue("style", "")?.Replace("background-image: url('", "")
                .Replace("')", "");
        }

    }
}
