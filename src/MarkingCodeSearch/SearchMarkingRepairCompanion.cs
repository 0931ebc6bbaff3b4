/*
 * Searches SMD marking codes for the REPAIRCOMPANION source through a paged JSON API.
 * SearchMarkingCodeOnlineAsync downloads pages of up to RECORDS_PER_PAGES items and reports
 * progress and failures through the WebProgress it is given. It hands each page's "items" array to
 * ParseTableItem, which builds one MarkingCodeDescriptor per item using MarkingCodeUtil for
 * manufacturer mapping, marking filtering, package names and pin counts. In getThemAll mode the
 * search widens to "%" with no page cap, and each page is appended to the source's CSV and log
 * files instead of being returned.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using log4net;
using MCore.Utils;
using MyParts.WebScraping;
using Newtonsoft.Json.Linq;

namespace MyParts.MarkingCodeSearch
{
    class SearchMarkingRepairCompanion : SearchMarkingBase
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public override MarkingCodeSource SourceId { get; } = MarkingCodeSource.REPAIRCOMPANION;
        /// <summary>
        /// BaseUrl is the browser search page, not the API endpoint.
        /// </summary>
        public override string BaseUrl { get; } = CONST_BASE_URL_DUMMY;

        private static readonly int RECORDS_PER_PAGES = 100;
        private static readonly int MAX_PAGES = 1;
        private static readonly string CONST_BASE_URL_DUMMY = "https://repaircompanion.com/tools/smd-search";
        private static readonly string CONST_SEARCH_URL_DUMMY = CONST_BASE_URL_DUMMY + "?search={0}";
        /// <summary>
        /// Placeholders are the encoded query, the 1-based page number and the page size.
        /// </summary>
        private static readonly string CONST_SEARCH_URL = "https://repaircompanion.com/api/smd?q={0}&page={1}&limit={2}";

        /// <summary>
        /// maxPages lives on the instance and nothing resets it. After a getThemAll run sets it to
        /// Int32.MaxValue, later searches on the same instance are no longer capped at one page.
        /// </summary>
        private int maxPages = MAX_PAGES;

        public SearchMarkingRepairCompanion() : base()
        {
        }

        public async override Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(
            string searchString, SearchMode searchMode, WebProgress progress, bool getThemAll)
        {
            Log.Debug("RepairCompanion: marking search for: " + searchString);

            // getThemAll overrides the caller's search string and mode.
            if (getThemAll)
            {
                MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "START get them all");
                this.maxPages = Int32.MaxValue;
                searchString = "%";
                searchMode = SearchMode.START_WITH;
            }

            // pageNumber is incremented before each request, so the first page requested is 1.
            int pageNumber = 0;
            int totalRecords = 0;
            int totalPage = 0;
            List<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();

            bool hasMorePage = false;

            do
            {
                pageNumber++;

                // OpenLink is set only once per WebProgress, to the browser URL for the query.
                if (progress.OpenLink == null)
                {
                    progress.OpenLink = string.Format(CONST_SEARCH_URL_DUMMY, WebUtility.UrlEncode(searchString));
                }

                var requestUri = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString), pageNumber, RECORDS_PER_PAGES);
                if (progress.OpenLink == null)
                {
                    progress.OpenLink = requestUri;
                }

                // Per-page download progress (0–100) is scaled onto the whole run. With maxPages
                // 1, page 1 at 40% reports 40.
                var pageProgress = new Progress<int>((value) =>
                {
                    progress.Report(((pageNumber - 1) * 100 + value) / this.maxPages);
                });

                string responseBody = await DownloadUtil.GetStringAsync(DownloadUtil.DownloadMethod.DOWNLOAD, requestUri, pageProgress, progress.Cts);

                // On cancellation the records collected so far are returned without marking a
                // failure.
                if (progress.Cts.IsCancellationRequested)
                {
                    return resultList;
                }
                progress.Report(pageNumber * 100 / this.maxPages);

                // A null body aborts with null and marks the download as failed, dropping results
                // from earlier pages.
                if (responseBody == null)
                {
                    MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "response is null for page: " + pageNumber.ToString());
                    Log.Warn("RepairCompanion: response is null.");
                    progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                    return null;
                }
                // A body containing the database error text also aborts with null, with its own
                // failure cause.
                if (responseBody.ContainsIgnoreCase("Database error occurred"))
                {
                    MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "response is database error for page: " + pageNumber.ToString());

                    Log.Warn("RepairCompanion: response is database error.");
                    progress.ReportFailed(WebProgress.FailureCauses.DATABASE_ERROR);
                    return null;
                }
                else
                {
                    try
                    {
                        var json = JObject.Parse(responseBody);
                        // total_pages is reread on every page. A missing or non-numeric value
                        // throws and is handled as a parser error.
                        totalPage = (int)json["total_pages"];
                        // If "items" is not an array, hasMorePage keeps the value from the
                        // previous page.
                        if (json["items"] is JArray itemsArray)
                        {
                            var markingList = ParseTableItem(itemsArray, searchString, searchMode, getThemAll);
                            totalRecords += markingList.Count;
                            // In getThemAll mode pages go to the CSV file rather than resultList,
                            // so the returned list stays empty while totalRecords still counts
                            // them.
                            if (getThemAll)
                            {
                                Log.Debug(string.Format("Page downladed: {0}", pageNumber));
                                MarkingCodeUtil.SaveToCsvWithLog(SourceId, markingList, pageNumber, this.maxPages);
                            }
                            else
                            {
                                resultList.AddRange(markingList);
                            }
                            // Paging stops at the lower of maxPages and the server's total_pages.
                            // A normal search therefore reads one page.
                            hasMorePage = pageNumber < this.maxPages && pageNumber < totalPage;
                        }
                    }
                    catch (Exception e)
                    {
                        // A parse failure returns the partial results, unlike the download
                        // failures above, which return null.
                        MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "parsing of result failed for page: " + pageNumber.ToString());
                        Log.Warn("RepairCompanion: parsing of result failed: " + e.Message);
                        progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                        return resultList;
                    }
                }
                if (hasMorePage & getThemAll)
                {
                    Log.Debug(string.Format("Page downladed: {0} of {1}", pageNumber, totalPage));
                }
            } while (hasMorePage && !progress.Cts.IsCancellationRequested);

            // Tell caller the estimated total number of records we could load
            if (resultList.Count == RECORDS_PER_PAGES && totalRecords > RECORDS_PER_PAGES)
            {
                // The counted total is reported only when the returned list holds exactly one
                // page-size of records and more were counted; otherwise the returned count is
                // used.
                progress.TotalRecords = totalRecords;
            }
            else
            {
                progress.TotalRecords = resultList.Count;
            }
            MarkingCodeUtil.LogAboutGetThemAll(SourceId, getThemAll, "ALL DONE. totalRecords=" + totalRecords.ToString());
            // Progress is forced to 100 once the loop ends normally.
            progress.Report(100);
            return resultList;
        }

        private IList<MarkingCodeDescriptor> ParseTableItem(JArray itemsArray,
            string searchString, SearchMode searchMode, bool getThemAll)
        {
            var resultList = new List<MarkingCodeDescriptor>();

            foreach (JObject item in itemsArray)
            {
                var r = new MarkingCodeDescriptor();
                r.AddSource(SourceId);

                string manufacturerStr = (string)item["manufacturer"];
                if (!string.IsNullOrEmpty(manufacturerStr))
                {
                    // The manufacturer field can list several names separated by commas.
                    r.MergeManufacturers(MarkingCodeUtil.MapManufacturer(manufacturerStr, StringUtil.STR_COMMA));
                }

                // The code field is split on semicolons and filtered against the search. A null
                // result (empty code or no match) drops the whole item, including its other
                // fields.
                var markingList = MarkingCodeUtil.SplitAndCheckMarkingCodeMatch(((string)item["code"])?.GetTrimmedUTF8(),
                    searchString, searchMode, StringUtil.CH_SEMICOLON, getThemAll);
                if (markingList == null)
                {
                    continue;
                }

                r.MergeMarkings(markingList);

                r.PartType = ((string)item["device"])?.ToUpper();

                // Get pin count
                var pinCountList = new List<int>();
                // pin_count is pipe-separated, and pieces that do not parse as integers are
                // dropped.
                string pinCountStr = (string)item["pin_count"];
                if (!string.IsNullOrEmpty(pinCountStr))
                {
                    var pinCountArray = pinCountStr.SplitAndTrim(StringUtil.CH_PIPE);
                    foreach (string s in pinCountArray)
                    {
                        int pinCount = 0;
                        if (int.TryParse(s, out pinCount))
                        {
                            pinCountList.Add(pinCount);
                        }
                    }
                }

                // Packages supply pin counts only when the item gave none. Then one count per
                // package is added, 0 when unknown, so the counts line up with the packages.
                bool hasPinCount = (pinCountList.Count > 0);
                var packageList = new List<string>();

                // Get package
                string packageStr = (string)item["package"];
                // A package field of "Unknown", in any case, is treated as absent.
                if (!string.IsNullOrEmpty(packageStr) && !"Unknown".EqualsWithIgnoreCase(packageStr))
                {
                    var packageArray = packageStr.SplitAndTrim(StringUtil.CH_PIPE);
                    foreach (string package in packageArray)
                    {
                        if (!hasPinCount)
                        {
                            // We have not found pin count yet -> Try to figure out
                            int pinCount = MarkingCodeUtil.GetNumberOfPins(package);
                            pinCountList.Add(pinCount);
                        }
                        // Stored names get a dash before their first digit, while GetNumberOfPins
                        // above received the raw name and tries both forms itself.
                        var cleanedPackageName = MarkingCodeUtil.PackageInsertDash(package);
                        packageList.Add(cleanedPackageName);
                    }
                }

                r.MergePackages(packageList);
                r.MergePinCounts(pinCountList);

                // Get descriptions
                string descriptionStr = (string)item["leaded_equivalent_data"];
                if (!string.IsNullOrEmpty(descriptionStr))
                {
                    // leaded_equivalent_data is split on line feeds, and each trimmed line becomes
                    // one description.
                    var descriptionArray = descriptionStr?.Split(StringUtil.CH_LINE_FEED);
                    if (descriptionArray != null && descriptionArray.Length > 0)
                    {
                        var descriptionList = new List<string>();
                        foreach (string d in descriptionArray)
                        {
                            descriptionList.Add(d.GetTrimmedUTF8());
                        }
                        r.MergeDescriptions(descriptionList);
                    }
                }

                resultList.Add(r);
            }

            return resultList;
        }
    }
}
