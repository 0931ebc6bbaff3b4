/*
 * Searches a distributor's online catalogue for a part through three requests that share one
 * cookie container: the HTML search page, a version endpoint, then a JSON POST to the global
 * search API. The HTML page only serves to detect a "no results" answer early. The product list
 * from the JSON reply is walked in order, and ParseTableRow turns each item into a
 * MetaPartDescriptor. An item is added unless it fails the name check or MergeToPrevious matches
 * it to the last kept descriptor, which _prevDescriptor tracks. Cancellation returns the list,
 * while download failures return null.
 */
using log4net;
using MCore.Utils;
using MyParts.WebScraping;
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Net;
using System.Collections.Generic;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using MyParts.DistributorSearch;
using static System.Net.WebRequestMethods;
using MCore;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace MyParts.MetaSearch
{
    class SearchMetaLCSC : IMetaPartSearch
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly string CONST_BASE_URL = "https://www.lcsc.com/";
        private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "search?q={0}";
        /// <summary>
        /// Queried between the HTML page and the API search; its reply must contain a code of 200
        /// or the search fails.
        /// </summary>
        private static readonly string CONST_VERSION_URL = "https://wmsc.lcsc.com/wmsc/country/data/version";
        /// <summary>
        /// Receives the JSON request built in SearchPartAsync as a POST body.
        /// </summary>
        private static readonly string CONST_GLOBAL_URL = "https://wmsc.lcsc.com/ftps/wm/search/v2/global";

        public MetaPartSource MetaSourceId { get; } = MetaPartSource.LCSC;
        public string BaseUrl { get; } = CONST_BASE_URL;
        /// <summary>
        /// Never assigned in this class, so it keeps the enum's default value.
        /// </summary>
        public DistributorSource DistributorSourceId { get; }

        /// <summary>
        /// Last descriptor added to the result list in the current search. ParseTableRow compares
        /// each new row against it, and SearchPartAsync clears it before a product list is walked.
        /// </summary>
        MetaPartDescriptor _prevDescriptor = null;

        public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString, SearchMode searchMode, WebProgress progress)
        {
            Log.Debug("LCSC: meta part search for: " + searchString);
            // One container is passed to all three requests, so cookies from the search page and
            // the locale cookie added later go with the API calls.
            CookieContainer cookies = new CookieContainer();

            List<MetaPartDescriptor> resultList = new List<MetaPartDescriptor>();

            var searchUrl = String.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString));
            // Kept unchanged when the caller has already set a link.
            if (progress.OpenLink == null)
            {
                progress.OpenLink = searchUrl;
            }

            HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.DownloadLibrary, searchUrl, progress, progress.Cts, cookies);
            progress.Report(30);
            if (progress.Cts.IsCancellationRequested)
            {
                // Cancellation returns the list, not null; null is returned only after
                // ReportFailed for a download failure.
                return resultList;
            }

            if (htmlDoc == null)
            {
                Log.Warn("LCSC: htmlDoc is null.");
                progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                return null;
            }

            // noresult is a nullable bool, and a missing node or text yields null, which the ==
            // true test treats as a possible hit. Either phrase ends the search with an empty list
            // before any API request.
            var noresult = htmlDoc.DocumentNode?.InnerText?.ContainsIgnoreCaseAny("No results for", "Sorry, no results found for");
            if (noresult == true)
            {
                return resultList;
            }

            // Added before the version and search calls, so both carry LCSC_LOCALE=en.
            CookieUtil.AddCookie(cookies, CONST_BASE_URL, "LCSC_LOCALE", "en");
            var version = await DownloadUtil.GetStringAsync(DownloadUtil.DownloadMethod.DownloadLibrary, CONST_VERSION_URL, progress, progress.Cts, cookies, CONST_BASE_URL);
            if (progress.Cts.IsCancellationRequested)
            {
                return resultList;
            }
            progress.Report(60);
            // This is a plain substring test, so the reply must contain "code":200 written without
            // spaces; "code": 200 would count as an error.
            if (version == null || !version.Contains("\"code\":200"))
            {
                Log.Warn("LCSC: version error.");
                progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                return null;
            }

            // The request body holds the keyword with every filter off and empty brand and
            // catalogue lists. It is serialised without indentation, e.g.
            // {"keyword":"NE555","secondKeyword":"",...}.
            var obj = new JObject();
            obj.Add("keyword", searchString);
            obj.Add("secondKeyword", "");
            obj.Add("brandIdList", new JArray());
            obj.Add("catalogIdList", new JArray());
            obj.Add("isStock", false);
            obj.Add("isAsianBrand", false);
            obj.Add("isDeals", false);
            obj.Add("isEnvironment", false);
            var requJson = obj.ToString(Formatting.None);

            var result = await DownloadUtil.PostStringAndDownloadStringAsync(DownloadUtil.DownloadMethod.DownloadLibrary, CONST_GLOBAL_URL, requJson, progress, progress.Cts, cookies, CONST_BASE_URL);

            if (progress.Cts.IsCancellationRequested)
            {
                return resultList;
            }
            progress.Report(90);
            if (result == null || !result.Contains("\"code\":200"))
            {
                Log.Warn("LCSC: global failed.");
                progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
                return null;
            }

            try
            {
                var json = JObject.Parse(result);
                // Each step casts with as, so a missing "result" object makes the next index
                // throw. The catch below turns that, a missing totalCount or a non-object list
                // entry into PARSER_ERROR.
                json = json["result"] as JObject;
                json = json["productSearchResultVO"] as JObject;
                if (json != null)
                {
                    // TotalRecords takes the server's totalCount, not the number of descriptors
                    // kept after filtering and merging.
                    progress.TotalRecords = (int)json["totalCount"];
                    JArray items = json["productList"] as JArray;
                    if (items != null)
                    {
                        // Reset so a row is never merged into a descriptor from an earlier search.
                        _prevDescriptor = null;
                        foreach (JObject item in items)
                        {
                            ParseTableRow(item, resultList, searchString, searchMode, progress, searchUrl);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows parsed before the failure are still returned along with the PARSER_ERROR
                // report.
                Log.Warn("LCSC: parsing of result failed: " + ex.Message);
                progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                return resultList;
            }

            return resultList;
        }

        /// <summary>
        /// Builds one descriptor from a product item and appends it to resultList, unless the name
        /// check drops it or MergeToPrevious matches it. progress and referer are not read here.
        /// </summary>
        private void ParseTableRow(JObject item, List<MetaPartDescriptor> resultList, string searchString, SearchMode searchMode, WebProgress progress, string referer)
        {
            MetaPartDescriptor descriptor = new MetaPartDescriptor();
            descriptor.MetaSource = MetaSourceId;

            // Lead-free suffixes are stripped before matching, so "LM358/NOPB" and "LM358 PBFREE"
            // both become "LM358". A null or empty result from CheckPartNameMatch drops the row.
            var name = StringUtil.GetTrimmedUTF8((string)item["productModel"]);
            name = name?.Replace("/NOPB", "");
            name = name?.Replace(" PBFREE", "");
            name = MetaSearchUtil.CheckPartNameMatch(name, searchString, searchMode);
            if (String.IsNullOrEmpty(name))
            {
                return;
            }
            descriptor.Name = name;
            descriptor.Description = StringUtil.GetTrimmedUTF8((string)item["productNameEn"]);
            // Removes every "ROHS", then trims, before category and parameters are derived from
            // the text.
            descriptor.Description = descriptor.Description?.Replace("ROHS", "")?.Trim();
            descriptor.Category = MetaSearchUtil.GetCategoryFromDescription(descriptor.Description, descriptor.Name);
            MetaSearchUtil.GetParametersFromDescription(descriptor.Parameters, descriptor.Category, descriptor.Description, descriptor.Name);
            // Whenever present, productIntroEn fills an empty description and an unknown category.
            // It is also scanned for more parameters into the same Parameters collection.
            var extraDescription = StringUtil.GetTrimmedUTF8((string)item["productIntroEn"]);
            if (extraDescription != null)
            {
                if (string.IsNullOrEmpty(descriptor.Description))
                {
                    descriptor.Description = extraDescription;
                }
                if (descriptor.Category == Model.MetaSearchCategory.NONE)
                {
                    descriptor.Category = MetaSearchUtil.GetCategoryFromDescription(extraDescription, descriptor.Name);
                }
                MetaSearchUtil.GetParametersFromDescription(descriptor.Parameters, descriptor.Category, extraDescription, descriptor.Name);
            }

            var manuname = StringUtil.GetTrimmedUTF8((string)item["brandNameEn"]);
            if (!string.IsNullOrEmpty(manuname))
            {
                manuname = MetaSearchUtil.MapManufacturerName(manuname);
                descriptor.AddManufacturer(manuname);
            }

            var package = StringUtil.GetTrimmedUTF8((string)item["encapStandard"]);
            // Text from the first '(' on is cut off, e.g. "SOP-8(150mil)" gives "SOP-8"; without a
            // '(' the value passes unchanged.
            var ende = package?.IndexOf("(") ?? -1;
            if (ende >= 0)
            {
                package = package.Substring(0, ende)?.Trim();
            }
            descriptor.Package = MetaSearchUtil.GetPackageNameFromDescription(package, descriptor.Category);


            // The file name joins manufacturer and part name with StringUtil.CH_UNDERLINE and adds
            // .pdf; a null manufacturer adds nothing to the concatenation.
            var datasheetUrl = StringUtil.GetTrimmedUTF8((string)item["pdfUrl"]);
            if (datasheetUrl != null)
            {
                var dslink = new MetaPartDatasheet()
                {
                    MetaSource = MetaSourceId,
                    Name = descriptor.Manufacturer,
                    FileName = descriptor.Manufacturer + StringUtil.CH_UNDERLINE + descriptor.Name + ".pdf",
                    Link = datasheetUrl,
                    PreviewImageUrl = null,
                    Manufacturer = descriptor.Manufacturer
                };
                descriptor.DatasheetLinks.Add(dslink);
            }

            Log.Debug("Add part: " + descriptor);
            // A row that MergeToPrevious matches is dropped, and _prevDescriptor moves only when a
            // row is added.
            if (!MergeToPrevious(_prevDescriptor, descriptor))
            {
                resultList.Add(descriptor);
                _prevDescriptor = descriptor;
            }
        }

        /// <summary>
        /// Merge/Add Datasheet links from current to previous descriptor 
        /// </summary>
        /// <returns>true if merged to previous, false if not</returns>
        private bool MergeToPrevious(MetaPartDescriptor prev, MetaPartDescriptor current)
        {
            // Rows match only when name, manufacturer and DetailsUrl are equal (ordinal, null
            // equal to null) and the descriptions differ by at most 6 edits. For example, "CAP
            // 10uF" and "CAP 10uF 25V" differ by 4 and match.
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
            // Reports success without loading anything.
            await Task.Delay(1);

            return true;
        }
    }
}
