/*
 * Searches the Hotenda marking-code listing page by page and converts each table row into a
 * MarkingCodeDescriptor. SearchMarkingCodeOnlineAsync builds a path-style URL per page, downloads
 * it, locates the table by a fixed absolute XPath and passes it to ParseTableItem. That method
 * sets the pageRecords field to the number of well-formed rows, and the loop reads it right after
 * the call to decide whether to fetch more. In get-them-all mode a fixed number of pages is walked
 * and each page is saved to CSV instead of being returned. The site's total count is not read, so
 * TotalRecords is set to 0; download or parse failures return null.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using MyParts.WebScraping;
using static MCore.Utils.StringUtil;
using static MyParts.MarkingCodeSearch.MarkingCodeUtil;

namespace MyParts.MarkingCodeSearch
{
  internal class SearchMarkingHotenda : SearchMarkingBase
  {
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    

    private static readonly string CONST_BASE_URL = "https://www.hotenda.com/";
    /// <summary>
    /// {0} is the URL-encoded search string and {1} the 1-based page number, both placed in the
    /// path.
    /// </summary>
    private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "marking-code/search/list/{0}/page-{1}.html";
    /// <summary>
    /// A page with exactly 50 data rows is taken as full, so another page is requested.
    /// </summary>
    private static readonly int RECORDS_PER_PAGES = 50;
    private static readonly int MAX_PAGES = 5;
    /// <summary>
    /// Page cap for the loop and divisor for progress; get-them-all mode replaces it with a fixed
    /// count.
    /// </summary>
    private int                 maxPages = MAX_PAGES;

    /// <summary>
    /// Set by ParseTableItem for the page just parsed and read by the loop condition.
    /// </summary>
    private int    pageRecords;
    

    public override string           BaseUrl { get; } = CONST_BASE_URL;
    public override MarkingCodeSource SourceId { get; } = MarkingCodeSource.HOTENDA;


    public override async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string     searchString,
                                                                                          SearchMode searchMode,
                                                                                          WebProgress     progress,
                                                                                          bool            getThemAll)
    {
      Log.Debug("Hotenda: marking search for: " + searchString);
      
      
      if (getThemAll)
      {
        LogAboutGetThemAll(SourceId, getThemAll, "START get them all");
        // In get-them-all mode the loop stops at this page count even while pages keep coming back
        // full.
        maxPages = 2545; // Not change this value it is know
        searchString = "%";
        searchMode = SearchMode.START_WITH;
      }

      var pageNumber = 0;
      var totalRecords = 0;

      List<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();

      bool
        loopAgain;

      do
      {
        // The mode is not part of this URL; it is applied only when rows are matched in
        // ParseTableItem.
        var linkStr = string.Format(CONST_SEARCH_URL,
                                    WebUtility.UrlEncode(searchString),
                                    ++pageNumber);

        if (progress.OpenLink == null) progress.OpenLink = linkStr;

        // Progress within the current page scaled to the whole run, e.g. maxPages 5, page 2 at 40%
        // gives (100+40)/5 = 28; with 2545 pages, page 1000 at 0% gives 99900/2545 = 39.
        var progressReporter = new Progress<int>(i => { progress.Report((((pageNumber - 1) * 100) + i) / maxPages); });

        var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEB_CLIENT,
                                                            linkStr,
                                                            progressReporter,
                                                            progress.Cts);

        // Cancellation returns the pages gathered so far, which is empty in get-them-all mode.
        if (progress.Cts.IsCancellationRequested) return resultList; // Maybe  some records are downloaded

        progress.Report((pageNumber * 100) / maxPages);

        if (htmlDoc == null)
        {
          LogAboutGetThemAll(SourceId, getThemAll, "htmlDoc is null for pageNumber: " + pageNumber);
          Log.Warn("Hotenda: htmlDoc is null.");
          progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
          return null;
        }

        if (pageNumber == 1)
        {
          // No total count is read from this site, so 0 is reported.
          progress.TotalRecords = 0; // do not know
        }

        // A fixed absolute path: any change in the page's outer layout yields null and a parser
        // error.
        var tableNode = htmlDoc.DocumentNode.SelectSingleNode("/html/body/div[2]/div/div/table");

        if (tableNode == null)
        {
          LogAboutGetThemAll(SourceId, getThemAll, "Parsing of result table failed for pageNumber: " + pageNumber);
          Log.Warn("Hotenda: parsing of result table failed.");
          progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
          return null;
        }

        var list = ParseTableItem(tableNode, searchString, searchMode, getThemAll);

        if (list == null)
        {
          LogAboutGetThemAll(SourceId, getThemAll, "List is null for pageNumber: " + pageNumber);
          Log.Warn("Hotenda: List is null.");
          progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
          return null;
        }

        totalRecords += list.Count;

        if (getThemAll)
        {
          Log.Debug($"Page downladed: {pageNumber} of {maxPages}");
          SaveToCsvWithLog(SourceId, list, pageNumber, maxPages);
        }
        else
        {
          resultList.AddRange(list);
        }

        // pageRecords includes rows dropped by the match filter, so only the row count of the page
        // decides paging.
        loopAgain = pageRecords == RECORDS_PER_PAGES && pageNumber < maxPages;
      } while (loopAgain && !progress.Cts.IsCancellationRequested);

      LogAboutGetThemAll(SourceId, getThemAll, "ALL DONE. totalRecords=" + totalRecords);
      progress.Report(100);

      return resultList;
    }


    /// <summary>
    /// Turns one result table into descriptors, skipping the first tr as the header. Every later tr
    /// must have exactly 4 td cells, otherwise the whole page returns null; rows whose marking does
    /// not match are counted in pageRecords but not returned.
    /// </summary>
    private IList<MarkingCodeDescriptor> ParseTableItem(
      HtmlNode     table,
      string       searchString,
      SearchMode   searchMode,
      bool getThemAll)
    {
      List<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();
      
      // Marks the first tr, which is treated as the header whether or not it holds th cells.
      var isFirst = true;
      pageRecords = 0;

      foreach (var node in table.ChildNodes)
      {
        if (node.Name != "tr") continue;

        if (isFirst)
        {
          // first is the table header
          /* <table summary="Search Results" class="responsive">
          <caption>Search Results</caption>
          <tbody><tr>
              <th scope="col">Marking Code</th>
              <th scope="col">Packages</th>
              <th scope="col">Manufacture</th>
              <th scope="col">Pins</th>
              <th scope="col">Alternatives</th>
          </tr>  */
          isFirst = false;
        }
        else
        {
          // Read data from the row
          /*
    <tr>
      <td>
          al_h_100
      </td>
      <td>
        <a title="0805 Surface Footprint, Non-Polarized Aluminum Electrolytic Chip Capacitor" href="https://www.hotenda.com/marking-code/smd-kennzeichnung/option-smd/veb_0805.html">
          VEB-0805
        </a><br>
        <a title="Chip inductor" href="https://www.hotenda.com/marking-code/smd-kennzeichnung/option-smd/tlf_518t.html">
          TLF-518T
        </a>
      </td>
      <td>
        <a href="https://www.hotenda.com/marking-code/marking-code/cgsemi.html">
          CGSEMI
        </a>
      </td>
      <td>
        8<br>
        6
      </td>

      <td>&nbsp;  </td>
    </tr> */

          MarkingCodeDescriptor descriptor = new MarkingCodeDescriptor();
          descriptor.AddSource(SourceId);

          var tds = node?.SelectNodes("td");

          // Any other cell count rejects the whole page, not only this row.
          if (tds?.Count == 4)
          {
            // Counted before matching so the caller's full-page test sees every data row.
            pageRecords++;
            var markingNode      = tds[0];
            var typeNode         = tds[1];
            var manufacturerNode = tds[2];
            var packageNode      = tds[3];
           
            
            // check if the description contains the search string (if necessary)
            var mark = markingNode?.FirstChild?.InnerHtml?.GetTrimmedUTF8();

            // mark can contain multiple codes. you have to split them all and check if any sub item matches the condition. 
            var markList = mark.SplitAndCheckMarkingCodeMatch(searchString, searchMode, CH_SEMICOLON, getThemAll);
            // Null means none of the semicolon-separated codes matched, so the row is skipped.
            if (markList != null)
            {
              descriptor.MergeMarkings(markList);

              // Type
              descriptor.PartType = typeNode?.FirstChild?.InnerHtml?.GetTrimmedUTF8();

              // Manufacturers
              var man = manufacturerNode?.InnerText?.GetTrimmedUTF8();
              if (!string.IsNullOrEmpty(man))
              {
                descriptor.MergeManufacturers(MapManufacturer(man));
              }

              // Pins & package
              var packageList  = new List<string>();
              var pinCountList = new List<int>();

              var packageText = packageNode?.InnerHtml?.GetTrimmedUTF8();

              if (!string.IsNullOrEmpty(packageText))
              {
                // Each comma-separated entry in the fourth cell gives one package and one pin
                // count, added in the same order so the two lists stay parallel.
                foreach (var ss in packageText.SplitAndTrim(CH_COMMA))
                {
                  var pinCount     = GetNumberOfPins(ss);
                  var packageSheet = MyParts.MarkingCodeSearch.MarkingCodeUtil.PackageInsertDash(ss);
                  
                  pinCountList.Add(pinCount);
                  packageList.Add(packageSheet);
                }
                
                descriptor.MergePackages(packageList);
                descriptor.MergePinCounts(pinCountList);
              }
              resultList.Add(descriptor);
            }
          }
          else
          {
            Log.Warn("Hotenda: table format changed. Skip parsing.");
            return null;
          }
        }
      }
      return resultList;
    }
  }
}
