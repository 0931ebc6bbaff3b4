/*
 * Queries smdmarkingcodes.com page by page and converts each matching table row into a
 * MarkingCodeDescriptor. SearchMarkingCodeOnlineAsync puts the page number, category, search
 * string, numeric mode and package option into the query string. It reads the total hit count from
 * page one and finds the table by a fixed absolute XPath. ParseTableItem skips the header row,
 * parses the data rows and sets the pageRecords field, which the loop reads right after the call
 * to decide whether to go on. Every matched row is returned in one list, capped at 10 pages;
 * getThemAll is only passed on to the marking match.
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
  internal class SearchMarkingSMDMarkingCodes : SearchMarkingBase
  {
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    
    private static readonly string CONST_BASE_URL   = "http://www.smdmarkingcodes.com/";

    /// <summary>
    /// {0} page number, {1} category, {2} URL-encoded search string, {3} mode number, {4} package
    /// option.
    /// </summary>
    private static readonly string CONST_SEARCH_URL =
      CONST_BASE_URL + "Index/search?p={0}&xuanze={1}&markingcode={2}&baohan={3}&fenzuan={4}";

    /// <summary>
    /// A page with exactly 10 data rows counts as full and triggers the next request.
    /// </summary>
    private static readonly int RECORDS_PER_PAGES = 10;
    /// <summary>
    /// Hard cap on pages and the divisor for progress.
    /// </summary>
    private static readonly int MAX_PAGES = 10;
    
    /// <summary>
    /// Set by ParseTableItem for the last parsed page and read by the loop condition.
    /// </summary>
    private int    pageRecords;
    

    public override string           BaseUrl { get; } = CONST_BASE_URL;
    public override MarkingCodeSource SourceId { get; } = MarkingCodeSource.SMDMARKINGCODES;


    public override async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string     searchString,
                                                                                          SearchMode searchMode,
                                                                                          WebProgress     progress,
                                                                                          bool getThemAll)
    {
      Log.Debug("SMDMarkingCodes: marking search for: " + searchString);

      var pageNumber = 0;
      var what       = 1; // Electronic components
      // EXACT_MATCH, START_WITH and END_WITH map to 0, 1 and 2; every other mode becomes 3.
      var mode = searchMode switch
      {
        SearchMode.EXACT_MATCH => 0,
        SearchMode.START_WITH => 1,
        SearchMode.END_WITH => 2,
        _ => 3
      };

      var packageOption = 0; // All packages

      List<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();

      bool
        loopAgain;

      do
      {
        var linkStr = string.Format(CONST_SEARCH_URL,
                                    ++pageNumber,
                                    what,
                                    WebUtility.UrlEncode(searchString),
                                    mode,
                                    packageOption);

        if (progress.OpenLink == null) progress.OpenLink = linkStr;

        // E.g. page 4 at 50% reports ((4-1)*100+50)/10 = 35.
        var progressReporter = new Progress<int>(i => { progress.Report((((pageNumber - 1) * 100) + i) / MAX_PAGES); });

        var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEB_CLIENT,
                                                            linkStr,
                                                            progressReporter,
                                                            progress.Cts);

        // On cancellation the pages collected so far are returned instead of null.
        if (progress.Cts.IsCancellationRequested) return resultList; // Maybe  some records are downloaded

        progress.Report((pageNumber * 100) / MAX_PAGES);

        if (htmlDoc == null)
        {
          Log.Warn("SMDMarkingCodes: htmlDoc is null.");
          progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
          return null;
        }

        if (pageNumber == 1)
        {
          // Get total result count
          var strDescription = htmlDoc.DocumentNode.SelectSingleNode("/html/body/div[5]")?.InnerText;

          if (!string.IsNullOrEmpty(strDescription))
          {
            // Reads the number between "found " and " records", e.g. "found 42 records" gives
            // strStart "42 records" and strCount "42".
            var strStart = strDescription.Substring(strDescription.IndexOf("found ") + 6);
            var strCount = strStart.Substring(0, strStart.IndexOf(" records"));
            progress.TotalRecords = int.Parse(strCount);
          }
        }

        // Fixed absolute path; a layout change gives null and a parser error for the whole search.
        var tableNode = htmlDoc.DocumentNode.SelectSingleNode("/html/body/div[8]/div/div/table");

        if (tableNode == null)
        {
          Log.Warn("SMDMarkingCodes: parsing of result table failed.");
          progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
          return null;
        }

        var list = ParseTableItem(tableNode, searchString, searchMode, getThemAll);

        if (list == null)
        {
          Log.Warn("SMDMarkingCodes: List is null.");
          progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
          return null;
        }

        // No CSV branch here: every page goes into the returned list.
        resultList.AddRange(list);

        // pageRecords counts rows before the match filter, so a page of 10 rows continues paging
        // even if none matched.
        loopAgain = pageRecords == RECORDS_PER_PAGES && pageNumber < MAX_PAGES;
      } while (loopAgain && !progress.Cts.IsCancellationRequested);

      progress.Report(100);

      return resultList;
    }


    /// <summary>
    /// Parses one result table after skipping its first tr as the header. Each data row must have
    /// exactly 5 td cells, or the method returns null for the page; rows whose marking does not
    /// match are counted in pageRecords and then skipped.
    /// </summary>
    private IList<MarkingCodeDescriptor> ParseTableItem(
      HtmlNode     table,
      string       searchString,
      SearchMode   searchMode,
      bool getThemAll)
    {
      List<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();

      // Reset for each page so the caller sees only this table's rows.
      pageRecords = 0;
      var isFirst = true;

      foreach (var node in table.ChildNodes)
      {
        if (node.Name != "tr") continue;

        if (isFirst)
        {
          // first is the table header
          /* <table width="100%" border="1" cellpadding="1" cellspacing="1">
                <tbody><tr>
                  <th scope="col" width="16%">MarkingCode</th>
                  <th scope="col" width="20%">MainCategory</th>
                  <th scope="col" width="18%">Manufacturer</th>
                  <th scope="col" width="12%">Package</th>
                  <th scope="col" width="*">AlternativePart</th>
                </tr> */

          isFirst = false;
        }
        else
        {
          // Read data from the row

          /* <tr>
              <td>DH1I</td>
             <td title="Basic Electronic Component->Transistor/Bipolar Transistor Bipolar (BJT) SMD">
                Transistors/Transistor/Bipolar Transistor<br>
                Bipolar (BJT) SMD
              </td>
              <td title="NXP Semiconductors / Philips">
                NXP Semiconductors / Philips
              </td>
              <td>
                SOT23
              </td>
              <td>
                  <a href="javascript:openpage('http://www.smdmarkingcodes.com/Search/alternativebody/sn/5342/fi/NQ%3D%3D');">
                      BC847W  View here
                  </a>
              </td>
            </tr> */

          MarkingCodeDescriptor descriptor = new MarkingCodeDescriptor();
          descriptor.AddSource(SourceId);

          var tds = node?.SelectNodes("td");

          // Rows have the sample's 5 cells. Any other count drops the whole page.
          if (tds?.Count == 5)
          {
            // Incremented before the match check, so rows skipped by continue below still count
            // toward a full page.
            pageRecords++;
            var markingNode = tds[0];
            var mainCatNode = tds[1];
            var manNode = tds[2];
            var packageNode = tds[3];
            var notesNode = tds[4];


            // check if the description contains the search string (if necessary)
            string markingText = markingNode?.InnerHtml?.GetTrimmedUTF8();

            // Marking.
            // mark can contain multiple codes. you have to split them all and check if any sub item matches the condition. 
            var markList = markingText.SplitAndCheckMarkingCodeMatch(searchString, searchMode, CH_SEMICOLON, getThemAll);
            if (markList != null)
            {
              descriptor.MergeMarkings(markList);
            }
            else
            {
              // Skips adding this row; the descriptor built for it is discarded.
              continue;
            }

            // Type
            descriptor.PartType = mainCatNode?.FirstChild?.InnerHtml?.GetTrimmedUTF8();

            // Manufacturers
            var man = manNode?.FirstChild?.InnerHtml?.GetTrimmedUTF8();
            if (!string.IsNullOrEmpty(man)) descriptor.MergeManufacturers(MapManufacturer(man));

            // Packages
            var packageText = packageNode?.InnerHtml?.GetTrimmedUTF8();
            if (!string.IsNullOrEmpty(packageText))
            {
              var pinCount = GetNumberOfPins(packageText);
              var packageSheet = MyParts.MarkingCodeSearch.MarkingCodeUtil.PackageInsertDash(packageText);
              descriptor.MergePackages(new List<string> { packageSheet });
              descriptor.MergePinCounts(new List<int> { pinCount });
            }
            
            // Notes / Package
            var notesText = notesNode?.InnerHtml?.GetTrimmedUTF8();
            if (!string.IsNullOrEmpty(notesText))
            {
                    notesText = MarkingCodeUtil.BeautifyDescription(notesText);
                    
                    descriptor.MergeDescriptions(new List<string> {notesText});
            }

            resultList.Add(descriptor);
          }
          else
          {
            Log.Warn("SMDMarkingCodes: table format changed. Skip parsing.");
            return null;
          }
        }
      }

      return resultList;
    }
  }
}
