/*
 * Searches an online datasheet site's marking-code pages and turns their result rows into
 * MarkingCodeDescriptor objects, then later resolves a hit's datasheet to a PDF URL.
 * SearchMarkingCodeOnlineAsync fetches result pages one by one through a single cookie container,
 * reads the record total and page count from page one, and hands each page's table to
 * ParseTableItem. ParseTableItem sets the pageRecords field, which the loop then reads to decide
 * whether to fetch another page. Each descriptor gets a MarkingCodeDatasheet with only a details
 * link, referer and cookies, and LoadDatasheetLink must be called afterwards to fill in Link,
 * going through GetRealPdfLinkAsync when no direct link exists. The maxPages and pageRecords
 * fields live on the instance, so concurrent searches on one instance would share them.
 */
using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using MyParts.WebScraping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;

namespace MyParts.MarkingCodeSearch
{
    class SearchMarkingAlldatasheet : SearchMarkingBase
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly string CONST_BASE_URL = "https://www.alldatasheet.com/";
        private static readonly string CONST_VIEW_URL = "https://www.alldatasheet.com/view.jsp";
        private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "view_marking.jsp?sSearchword={0}&sPage={1}&sField=0";

        /// <summary>
        /// A page with exactly this many counted rows may be followed by another; any fewer ends
        /// the search.
        /// </summary>
        private static readonly int RECORDS_PER_PAGES = 20;
        /// <summary>
        /// Upper bound on pages fetched per search, whatever page count the site reports.
        /// </summary>
        private static readonly int MAX_PAGES = 10;
        /// <summary>
        /// Rows with five or six cells seen by the last ParseTableItem call, reset at its start and
        /// read by the paging loop straight after it returns.
        /// </summary>
        private int pageRecords;

        public override string BaseUrl { get; } = CONST_BASE_URL;

        /// <summary>
        /// Set to 1 when page one arrives, then raised to the page count parsed from it. Before
        /// that, progress for page one divides by whatever value the previous search on this
        /// instance left.
        /// </summary>
        private int maxPages = MAX_PAGES;

        public SearchMarkingAlldatasheet()
        {
        }

        public override MarkingCodeSource SourceId { get; } = MarkingCodeSource.ALLDATASHEET;

        public override async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string searchString, SearchMode searchMode,
            WebProgress progress, bool getThemAll)
        {
            Log.Debug($"Alldatasheet: marking search for: {searchString}");

            var cookies = new CookieContainer();
            int pageNumber = 0;
            List<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();
            bool next = false;

            do
            {
                // The pre-increment makes the first request ask for page 1, and pageNumber then
                // equals the page just fetched for the rest of the iteration.
                string searchUrl = string.Format(CONST_SEARCH_URL,
                    WebUtility.UrlEncode(searchString), ++pageNumber);
                // Only the first page's URL is kept as the link to open, unless the caller had
                // already set one.
                if (progress.OpenLink == null)
                {
                    progress.OpenLink = searchUrl;
                }

                // Each page gets an equal slice of the 0 to 100 range. With maxPages 4 and page 2
                // half downloaded (r = 50), the report is (100 + 50) / 4 = 37. The lambda reads
                // the maxPages field when it runs, so a page count parsed later changes the scale.
                var progressIndicator = new Progress<int>(r => progress.Report((((pageNumber - 1) * 100) + r) / maxPages));
                var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.GET, searchUrl, progressIndicator,
                    progress.Cts, cookies: cookies);

                // Cancellation returns the rows gathered so far, unlike download or parse
                // failures, which return null.
                if (progress.Cts.IsCancellationRequested)
                {
                    return resultList;
                }

                progress.Report(pageNumber * 100 / maxPages);

                // A failed download on any page, including a later one, drops the rows already
                // gathered.
                if (htmlDoc == null)
                {
                    Log.Warn("Alldatasheet: htmlDoc is null.");
                    progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                    return null;
                }

                if (pageNumber == 1)
                {
                    // Without a readable header, maxPages stays 1 and only the first page is
                    // fetched.
                    maxPages = 1;
                    var infoTd = htmlDoc.DocumentNode.SelectSingleNode("/html/body/table[3]/tr/td")?.InnerText?.GetTrimmedUTF8();
                    if (infoTd != null)
                    {
                        // The 9 skipped characters are the marker's length. Text up to the next
                        // space is the record total, and the number between the first slash after
                        // it and the following space is the page count, so "57 a 1/3 b" gives 57
                        // records and 3 pages.
                        var start = infoTd.IndexOf("Total :  ");
                        if (start >= 0)
                        {
                            infoTd = infoTd.Substring(start + 9);
                            var end = infoTd.IndexOf(StringUtil.CH_SPACE);
                            if (end >= 0)
                            {
                                if (Int32.TryParse(infoTd.Substring(0, end), out int totalRecords))
                                {
                                    progress.TotalRecords = totalRecords;
                                }

                                var slash = infoTd.IndexOf(StringUtil.CH_SLASH);
                                if (slash >= 0)
                                {
                                    end = infoTd.IndexOf(StringUtil.CH_SPACE, slash);
                                    if (Int32.TryParse(infoTd.Substring(slash + 1, end - slash - 1), out int maxPage))
                                    {
                                        maxPages = maxPage;
                                        // A page count of 25 is cut to MAX_PAGES (10).
                                        if (maxPages > MAX_PAGES)
                                        {
                                            maxPages = MAX_PAGES;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A missing result table on any page counts as a parse error and discards earlier
                // pages' rows.
                var table = htmlDoc.DocumentNode.SelectSingleNode("/html/body/div[4]/table/tr/td/table");
                if (table != null)
                {
                    var res = ParseTableItem(table, searchString, searchMode, progress, getThemAll, searchUrl, cookies);

                    // ParseTableItem has already reported a parser failure before returning null.
                    // On page one the search fails with null; on a later page the loop stops and
                    // the earlier pages' rows are returned.
                    if (res == null)
                    {
                        if (pageNumber == 1)
                        {
                            Log.Warn("Alldatasheet: List is null.");
                            progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                            return null;
                        }

                        break;
                    }
                    else
                    {
                        resultList.AddRange(res);
                    }

                    // Another page is requested only when this one was full and the page cap is
                    // not reached. Rows whose markings did not match still count toward
                    // pageRecords.
                    next = pageRecords == RECORDS_PER_PAGES && pageNumber < maxPages;
                }
                else
                {
                    Log.Warn("Alldatasheet: parsing of result table failed.");
                    progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                    return null;
                }
            }
            while (next && !progress.Cts.IsCancellationRequested);

            progress.Report(100);
            return resultList;
        }

        /// <summary>
        /// Builds one descriptor for each row whose markings match the search. Search modes other
        /// than EXACT_MATCH and START_WITH are treated as START_WITH, the header row is skipped,
        /// and any row whose cell count is not 5 or 6 makes the whole page return null after
        /// reporting a parser failure.
        /// </summary>
        private IList<MarkingCodeDescriptor> ParseTableItem(HtmlNode table, string searchString, SearchMode searchMode, WebProgress progress, bool getThemAll, string referer, CookieContainer cookies)
        {
            List<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();

            if ((searchMode != SearchMode.EXACT_MATCH) && (searchMode != SearchMode.START_WITH))
            {
                searchMode = SearchMode.START_WITH;
            }

            bool firstRow = true;
            // Reset here because the paging loop reads this count as the size of the page just
            // parsed.
            pageRecords = 0;

            HtmlNodeCollection rowNodes = table.SelectNodes("./tr");
            // Declared outside the loop so that a five-cell row reuses the manufacturer cell of
            // the last six-cell row above it on the same page. A five-cell row before any six-cell
            // row gets no manufacturer.
            HtmlNode manufacturerTD = null;

            foreach (HtmlNode rowNode in rowNodes)
            {
                if (firstRow)
                {
                    firstRow = false;
                    continue;
                }

                var descriptor = new MarkingCodeDescriptor();
                descriptor.AddSource(SourceId);

                var tdNodes = rowNode?.SelectNodes("td");
                if ((tdNodes?.Count == 5) || (tdNodes?.Count == 6))
                {
                    // Counted before the marking check, so the count measures page fullness, not
                    // matches.
                    pageRecords++;
                    HtmlNode markingsTD, partTypeTD, packageTD, descriptionTD, datasheetTD;
                    if (tdNodes?.Count == 6)
                    {
                        manufacturerTD = tdNodes[0];
                        markingsTD = tdNodes[1];
                        partTypeTD = tdNodes[2];
                        packageTD = tdNodes[3];
                        datasheetTD = tdNodes[4];
                        descriptionTD = tdNodes[5];
                    }
                    else
                    {
                        markingsTD = tdNodes[0];
                        partTypeTD = tdNodes[1];
                        packageTD = tdNodes[2];
                        datasheetTD = tdNodes[3];
                        descriptionTD = tdNodes[4];
                    }

                    string mfrName = manufacturerTD?.InnerText?.GetTrimmedUTF8();
                    if (!string.IsNullOrEmpty(mfrName))
                    {
                        descriptor.MergeManufacturers(MarkingCodeUtil.MapManufacturer(mfrName));
                    }

                    string markingsText = markingsTD?.InnerText?.GetTrimmedUTF8();
                    // A null list means the row's markings did not match the search, so the row
                    // adds no descriptor.
                    List<string> markingList = MarkingCodeUtil.SplitAndCheckMarkingCodeMatch(markingsText, searchString, searchMode, StringUtil.CH_SEMICOLON, getThemAll);
                    if (markingList != null)
                    {
                        descriptor.MergeMarkings(markingList);
                        descriptor.PartType = partTypeTD?.InnerText?.GetTrimmedUTF8();

                        List<string> packageList = new List<string>();
                        List<int> pinList = new List<int>();

                        string packageText = packageTD?.InnerText?.GetTrimmedUTF8();
                        if (!string.IsNullOrEmpty(packageText))
                        {
                            // The package cell holds pipe-separated entries. Each entry adds one
                            // pin count and one dashed package name, so both lists keep the same
                            // order and length.
                            string[] packArr = packageText.SplitAndTrim(StringUtil.CH_PIPE);
                            foreach (string pStr in packArr)
                            {
                                int numberOfPins = MarkingCodeUtil.GetNumberOfPins(pStr);
                                string package = MarkingCodeUtil.PackageInsertDash(pStr);
                                pinList.Add(numberOfPins);
                                packageList.Add(package);
                            }

                            descriptor.MergePackages(packageList);
                            descriptor.MergePinCounts(pinList);
                        }

                        // Only the first line of the description is kept, with the "[Old version
                        // datasheet]" marker removed.
                        string descriptText = descriptionTD != null ? descriptionTD.InnerText : null;
                        if (!string.IsNullOrEmpty(descriptText))
                        {
                            var lineArray = descriptText?.Split(StringUtil.CH_LINE_FEED);
                            if ((lineArray != null) && (lineArray.Length > 0))
                            {
                                string description = lineArray[0].Replace("[Old version datasheet]", "").GetTrimmedUTF8();
                                descriptor.MergeDescriptions(new List<string> { description });
                            }
                        }

                        resultList.Add(descriptor);

                        const string CONST_ANCHOR = ".//a";
                        var linkNode = datasheetTD?.SelectSingleNode(CONST_ANCHOR);
                        if (linkNode != null)
                        {
                            var detailsUrl = linkNode.GetAttributeValue("href", null);
                            if (detailsUrl != null)
                            {
                                // Protocol-relative hrefs such as "//host/x" are given the https
                                // scheme so the details request has an absolute URL.
                                if (detailsUrl.StartsWith("//"))
                                {
                                    detailsUrl = "https:" + detailsUrl;
                                }

                                // Link stays null until LoadDatasheetLink resolves it. Cookies is
                                // the search's own container, shared by every row on every page.
                                MarkingCodeDatasheet linkInfo = new MarkingCodeDatasheet
                                {
                                    Source = SourceId,
                                    Name = descriptor.PartType,
                                    FileName = descriptor.PartType + ".pdf",
                                    Link = null,
                                    DetailsLink = detailsUrl,
                                    Referer = referer,
                                    Cookies = cookies,
                                };
                                descriptor.MergeDatasheetUrls(new List<MarkingCodeDatasheet> { linkInfo });
                            }
                        }
                    }
                }
                else
                {
                    Log.Warn("Alldatasheet: table format changed. Skip parsing.");
                    progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                    return null;
                }
            }

            return resultList;
        }

        /// <summary>
        /// Resolves the datasheet's PDF URL into linkInfo.Link, returning false if the details
        /// page, its download anchor or the iframe source cannot be found. A "Click here" anchor on
        /// the details page wins outright. Otherwise the image anchor's target is rewritten from
        /// /view-marking/ to /view/ and that page's iframe gives the real link.
        /// </summary>
        public override async Task<bool> LoadDatasheetLink(MarkingCodeDatasheet linkInfo, WebProgress progress)
        {
            HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.GET, linkInfo.DetailsLink, null,
                null, cookies: linkInfo.Cookies, referer: linkInfo.Referer);
            if (htmlDoc == null)
            {
                Log.Warn("Alldatasheet: Cannot load details html.");
                return false;
            }

            // go to see if we find direct pdf link
            var xPath = "//a[text() = 'Click here']";
            var directDownloadLink = htmlDoc.DocumentNode.SelectSingleNode(xPath)?.GetAttributeValue("href", null);
            if (directDownloadLink != null)
            {
                linkInfo.Link = directDownloadLink;
                return true;
            }

            //  use anchor instead
            xPath = ".//td[@id='main_img']/a";
            HtmlNode anchorPdf = htmlDoc.DocumentNode.SelectSingleNode(xPath);
            if (anchorPdf == null)
            {
                Log.Warn("Alldatasheet: Pdf download anchor not found.");
                return false;
            }

            string pdfDownloadLink = anchorPdf?.GetAttributeValue("href", null);

            if (pdfDownloadLink != null)
            {
                // The rewritten URL is fetched with the details link as referer and the cookies
                // gathered during the search.
                pdfDownloadLink = pdfDownloadLink.Replace("/view-marking/", "/view/");
                if (pdfDownloadLink.StartsWith("//"))
                {
                    pdfDownloadLink = "https:" + pdfDownloadLink;
                }
                var realPdfLink = await GetRealPdfLinkAsync(pdfDownloadLink, progress, linkInfo.Cookies, linkInfo.DetailsLink);

                if (realPdfLink != null)
                {
                    if (realPdfLink?.StartsWith("//") == true)
                    {
                        realPdfLink = "https:" + realPdfLink;
                    }
                    var viewPdfLink = realPdfLink;

                    var start = viewPdfLink?.IndexOf("file=") ?? -1;
                    if (start > 0)
                    {
                        viewPdfLink = viewPdfLink.Substring(start + 5);
                    }

                    if (viewPdfLink?.StartsWith("//") == true)
                    {
                        viewPdfLink = "https:" + viewPdfLink;
                    }

                    var codeArr = viewPdfLink.Split('/');
                    // A fresh container that replaces linkInfo.Cookies at the end, so the PDF
                    // request no longer uses the search's container.
                    CookieContainer cookies = new CookieContainer();

                    if (codeArr.Count() > 8)
                    {
                        CookieUtil.AddCookie(cookies, viewPdfLink, "chk", codeArr[5]);
                        CookieUtil.AddCookie(cookies, viewPdfLink, "chk1", "1");
                        CookieUtil.AddCookie(cookies, viewPdfLink, "chk2", codeArr[6]);
                        CookieUtil.AddCookie(cookies, viewPdfLink, "chk3", codeArr[7]);
                    }

                    // Each call passes CookieUtil the new container, the old container, the PDF
                    // URL and one earlier URL of the chain: details page, iframe source, viewer
                    // page and the view.jsp endpoint.
                    CookieUtil.CopyCookiesToNewUrl(cookies, linkInfo.Cookies, viewPdfLink, linkInfo.DetailsLink);
                    CookieUtil.CopyCookiesToNewUrl(cookies, linkInfo.Cookies, viewPdfLink, realPdfLink);
                    CookieUtil.CopyCookiesToNewUrl(cookies, linkInfo.Cookies, viewPdfLink, pdfDownloadLink);
                    CookieUtil.CopyCookiesToNewUrl(cookies, linkInfo.Cookies, viewPdfLink, CONST_VIEW_URL);

                    var allCookies = CookieUtil.GetCookiesGroupedByUri(linkInfo.Cookies);
                    var u = new Uri(viewPdfLink);
                    var allPostCookies = cookies?.GetCookies(u)?.Cast<Cookie>();

                    // On success the caller gets the PDF URL, the iframe source as referer and the
                    // rebuilt cookie container.
                    linkInfo.Link = viewPdfLink;
                    linkInfo.Referer = realPdfLink;
                    linkInfo.Cookies = cookies;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fetches the viewer page and returns the src of the first iframe inside a table cell. It
        /// returns null if the page fails to load or has no such iframe. The value may be
        /// protocol-relative, and LoadDatasheetLink adds the scheme.
        /// </summary>
        private async Task<string> GetRealPdfLinkAsync(string pdfdoclink, WebProgress progress, CookieContainer cookies, string referer)
        {
            var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.GET,
                pdfdoclink, null, null, cookies: cookies, referer: referer);
            if (htmlDoc == null)
            {
                Log.Warn("Alldatasheet: Cannot load real pdf link.");
                return null;
            }

            string pdfDownloadLink = null;
            string xPath = ".//table/tr/td/iframe";
            HtmlNode linkNode = htmlDoc.DocumentNode.SelectSingleNode(xPath);
            if (linkNode != null)
            {
                pdfDownloadLink = linkNode.GetAttributeValue("src", null);
            }

            return pdfDownloadLink;
        }
    }
}
