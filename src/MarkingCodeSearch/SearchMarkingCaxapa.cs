/*
 * Scrapes the caxapa.ru codebook for marking codes. A GET of the codebook page fills a cookie
 * container, and then the search form is posted page by page, 15 rows at a time, with the start
 * offset moving on each round. The first page's pager sets how many pages to fetch, capped at 10.
 * ParseTableItem turns each table into descriptors and updates the row counters that decide
 * whether another page is requested. A null return signals failure so the base class can use its
 * cache, while cancellation returns what was gathered so far.
 */
using HtmlAgilityPack;
using MCore.Utils;
using MyParts.Model;
using MyParts.MarkingCodeSearch;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using MyParts.WebScraping;

namespace MyParts.MarkingCodeSearch
{
  internal class SearchMarkingCaxapa : SearchMarkingBase
  {
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    private static readonly string CONST_BASE_URL = @"https://caxapa.ru/codebook/";
    private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + @"bakend";
    public override string BaseUrl { get; } = CONST_BASE_URL;
    public override MarkingCodeSource SourceId { get; } = MarkingCodeSource.CAXAPA;

    /// <summary>
    /// maxPages, pageRecords and totalRecords are instance state shared by the search loop and
    /// ParseTableItem, so one instance should run one search at a time. MAX_PAGES is static, so it
    /// is already set when maxPages is initialised even though it is declared later.
    /// </summary>
    private static readonly int RECORDS_PER_PAGES = 15;
    private int maxPages = MAX_PAGES;
    private static readonly int MAX_PAGES = 10; // caxapa sites send max 10 pages (150 records per search)
    private int pageRecords;
    private int totalRecords;

    public override async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string searchString, SearchMode searchMode, WebProgress progress, bool getThemAll)
    {
      Log.Debug("Caxapa: marking search for: " + searchString);
      CookieContainer cookies = new CookieContainer();
      var resultList = new List<MarkingCodeDescriptor>();

      // This page is not parsed; the request only gathers cookies that the later POSTs send along.
      progress.OpenLink = CONST_BASE_URL;  // initial request to get cookies
      var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.HTTPClient, CONST_BASE_URL, progress, progress.Cts, cookies);
      if (progress.Cts.IsCancellationRequested)
        return resultList;

      if (htmlDoc == null)
      {
        Log.Warn("Caxapa: htmlDoc root is null.");
        progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
        return null;
      }

      // Partial-match modes get a trailing StringUtil.STR_STAR unless one is already there. The
      // unmodified searchString is still the one used for matching rows in ParseTableItem.
      string querySearchString = searchString;
      if (((searchMode == SearchMode.START_WITH) ||
           (searchMode == SearchMode.END_WITH) ||
           (searchMode == SearchMode.CONTAIN)) &&
          (!querySearchString.EndsWith(StringUtil.STR_STAR)))
      {
        querySearchString += StringUtil.STR_STAR;
      }
      pageRecords = 0;
      totalRecords = 0;
      int startRecord = 0;
      int pageNumber = 0;
      bool canHaveMoreRecords;
      do
      {
        pageNumber++;
        // Maps one page's 0–100 into the overall bar: with maxPages 4, page 2 at 50% reports (100
        // + 50) / 4 = 37. While the first page loads, maxPages still holds the previous search's
        // value, which is 10 at first.
        var pageProgress = new Progress<int>(e => { progress.Report((((pageNumber - 1) * 100) + e) / maxPages); });

        var data = new NameValueCollection();
        data["search"] = querySearchString;
        data["start"] = startRecord.ToString();
        data["package"] = "";
        data["perpage"] = RECORDS_PER_PAGES.ToString();
        data["lang"] = "en";

        htmlDoc = await WebScrapingUtil.PostDataAndGetHtmlDocument(DownloadUtil.DownloadMethod.HTTPClient, CONST_SEARCH_URL, data, pageProgress, progress.Cts, cookies, CONST_BASE_URL);
        // Cancellation returns the partial list rather than null, so the base class does not
        // switch to the cache.
        if (progress.Cts.IsCancellationRequested)
          return resultList;

        progress.Report((pageNumber * 100) / maxPages);
        if (htmlDoc == null)
        {
          Log.Warn("Caxapa: htmlDoc bakend is null.");
          progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
          return null;
        }

        if (htmlDoc.DocumentNode.InnerText.Contains("No results were found"))
        {
          // Returns an empty list without setting progress.TotalRecords.
          progress.Report(100);
          return resultList;
        }
        if (htmlDoc.DocumentNode.InnerText.Contains("More than 500 results"))
        {
          // Returning null with TOO_MUCH_RESULT lets the base class try its cache when getThemAll
          // is false.
          Log.Warn("Caxapa: More than 500 results.");
          progress.ReportFailed(WebProgress.FailureCauses.TOO_MUCH_RESULT);
          return null;
        }

        if (pageNumber == 1)
        {
          // Reset to 1 and then read from the last pager link. If TryParse fails, maxPages stays 1
          // and the loop ends after this page.
          maxPages = 1;
          var xpathPages = ".//div[contains(@class, 'pages')]//a[contains(@class, 'free')]";
          HtmlNodeCollection pageNodeList = htmlDoc.DocumentNode.SelectNodes(xpathPages);
          // If there is no pager at all, maxPages also stays 1.
          if (pageNodeList?.Count > 0)
          {
            if (int.TryParse(pageNodeList.Last()?.InnerText, out int pageCount))
            { maxPages = pageCount; }
            // For example, pager links ending at 23 give 23, which is capped to 10, so at most 150
            // rows are fetched.
            if (maxPages > MAX_PAGES) // caxapa sites send max 10 pages (150 records per search)
            { maxPages = MAX_PAGES; }
          }
        }

        var tableNode = htmlDoc.DocumentNode.SelectSingleNode(".//table");
        if (tableNode != null)
        {
          var markingList = ParseTableItem(tableNode, searchString, searchMode, progress, getThemAll);
          // A null list on a later page keeps the earlier pages' results, but on the first page it
          // is a failure.
          if (markingList == null)
          {
            if (pageNumber == 1)
            {
              Log.Warn("Caxapa: List is null.");
              progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
              return null;
            }
            else
              break;
          }
          resultList.AddRange(markingList);
          // A short page or reaching maxPages ends the loop. Rows count even when their markings
          // don't match, so paging follows the site's rows and not the matches.
          canHaveMoreRecords = pageRecords == RECORDS_PER_PAGES && pageNumber < maxPages;
        }
        else
        {
          Log.Warn("Caxapa: parsing of result table failed.");
          progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
          return null;
        }
        // Offsets go 0, 15, 30, …, matching the perpage value.
        startRecord += RECORDS_PER_PAGES;
      } while (canHaveMoreRecords && !progress.Cts.IsCancellationRequested);

      progress.TotalRecords = totalRecords;
      progress.Report(100);
      return resultList;
    }

    /// <summary>
    /// Returns null as soon as any row after the first lacks exactly 5 cells, discarding the whole
    /// page. Otherwise it returns a list of the matching rows, which may be empty.
    /// </summary>
    private IList<MarkingCodeDescriptor> ParseTableItem(HtmlNode table, string searchString, SearchMode searchMode, WebProgress progress, bool getThemAll)
    {
      var resultList = new List<MarkingCodeDescriptor>();

      bool isHeader = true;
      pageRecords = 0;
      var nodes = table.SelectNodes("./tbody/tr");
      foreach (var node in nodes)
      {
        if (isHeader)
        {
          isHeader = false;
          continue;
        }

        var marking = new MarkingCodeDescriptor();
        marking.AddSource(SourceId);

        var columnNodeList = node?.SelectNodes("td");
        if ((columnNodeList?.Count ?? 0) == 5)
        {
          // Counted before matching, so every well-formed row feeds the paging decision.
          pageRecords++;
          totalRecords++;

          var markingNode = columnNodeList[0];
          var packageNode = columnNodeList[1];
          var typeNode = columnNodeList[2];
          var manufacturerNode = columnNodeList[3];
          var descriptionNode = columnNodeList[4];

          // Underscores become '?' before matching and are stored that way.
          var workingMarkingStr = StringUtil.GetTrimmedUTF8(markingNode?.InnerText)?.Replace("_", "?");
          // The site's markings are split on ';'.
          var markingList = MarkingCodeUtil.SplitAndCheckMarkingCodeMatch(workingMarkingStr, searchString, searchMode, StringUtil.CH_SEMICOLON, getThemAll);
          if (markingList is not null)
          {
            marking.MergeMarkings(markingList);

            var packageList = new List<string>();
            var pinCountList = new List<int>();
            var workingPackageStr = StringUtil.GetTrimmedUTF8(packageNode?.InnerText);
            if (!string.IsNullOrEmpty(workingPackageStr))
            {
              var workingPackageArray = StringUtil.SplitAndTrim(workingPackageStr, StringUtil.CH_PIPE);
              // Each pipe-separated package yields a pin count (0 when none is found) and a name
              // passed through PackageInsertDash. MergePinCounts drops that 0 if a real count is
              // also present.
              foreach (var workingPackageEntry in workingPackageArray)
              {
                var pinCount = MarkingCodeUtil.GetNumberOfPins(workingPackageEntry, 0);
                var package = MarkingCodeUtil.PackageInsertDash(workingPackageEntry);
                pinCountList.Add(pinCount);
                packageList.Add(package);
              }

              marking.MergePackages(packageList);
              marking.MergePinCounts(pinCountList);
            }

            marking.PartType = StringUtil.GetTrimmedUTF8(typeNode?.InnerText);

            // Rows whose type text comes back null are dropped even though their markings matched.
            if (marking.PartType != null)
            {
              var manufacturerStr = StringUtil.GetTrimmedUTF8(manufacturerNode?.InnerText);
              if (!string.IsNullOrEmpty(manufacturerStr))
              {
                marking.MergeManufacturers(MarkingCodeUtil.MapManufacturer(manufacturerStr, null));
              }
              var descriptionStr = StringUtil.GetTrimmedUTF8(descriptionNode?.InnerText);
              if (!string.IsNullOrEmpty(descriptionStr))
              {
                // If BeautifyDescription returns null, the description placeholder stays.
                descriptionStr = MarkingCodeUtil.BeautifyDescription(descriptionStr);
                if (descriptionStr != null)
                { marking.MergeDescriptions(new List<string> { descriptionStr }); }
              }

              resultList.Add(marking);
            }
          }
        }
        else
        {
          Log.Warn("Caxapa: table format changed. Skip parsing.");
          progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
          return null;
        }
      }

      return resultList;
    }
  }
}
