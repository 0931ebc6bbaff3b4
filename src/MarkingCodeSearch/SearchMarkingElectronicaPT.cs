/*
 * Searches the electronica-pt SMD marking site page by page and turns each HTML result row into a
 * MarkingCodeDescriptor. SearchMarkingCodeOnlineAsync builds each page URL, downloads the page,
 * reads the total hit count from page one, finds the first table and hands it to ParseTableItem.
 * ParseTableItem sets the pageRecords field to the number of well-formed rows it saw, and the loop
 * reads that field right after the call to decide whether another page may follow. In get-them-all
 * mode each page is written to CSV instead of being kept in the returned list. A download, table
 * or row-shape failure returns null, while cancellation returns the list gathered so far.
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
  internal class SearchMarkingElectronicaPT : SearchMarkingBase
  {
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    private static readonly string CONST_BASE_URL   = "https://en.electronica-pt.com/smd";
    /// <summary>
    /// {0} is the URL-encoded search string, {1} the one-letter mode and {2} the 1-based page
    /// number.
    /// </summary>
    private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "?ref={0}&opt={1}&page={2}";


    /// <summary>
    /// The number of rows in a full page; only a page with exactly this many rows lets the loop
    /// request the next one.
    /// </summary>
    private static readonly int RECORDS_PER_PAGES = 20;
    private static readonly int MAX_PAGES = 10;
    /// <summary>
    /// Page cap for the loop and the divisor in the progress formulas; get-them-all mode raises it
    /// to int.MaxValue, so the loop then ends only on a short page or on cancellation.
    /// </summary>
    private int                 maxPages = MAX_PAGES;
    /// <summary>
    /// Written by ParseTableItem and read by the loop right after that call; it holds the
    /// well-formed row count of the last parsed page.
    /// </summary>
    private int                 pageRecords;

    public override string           BaseUrl { get; } = CONST_BASE_URL;
    public override MarkingCodeSource SourceId { get; } = MarkingCodeSource.ELECTRONICA_PT;

    public override async Task<IList<MarkingCodeDescriptor>> SearchMarkingCodeOnlineAsync(string searchString,
                                                                                          SearchMode searchMode,
                                                                                          WebProgress progress,
                                                                                          bool getThemAll)
    {
      Log.Debug("ElectronicaPT: marking search for: " + searchString);

      // Get-them-all mode ignores the caller's query and asks for every code starting with "%",
      // page after page.
      if (getThemAll)
      {
        LogAboutGetThemAll(SourceId, getThemAll, "START get them all");
        maxPages     = int.MaxValue;
        searchString = "%";
        searchMode   = SearchMode.START_WITH;
      }

      // The site takes a one-letter mode: EXACT_MATCH becomes 'e', START_WITH becomes 's', and
      // every other mode becomes 'a'.
      var mode = searchMode switch
      {
        SearchMode.EXACT_MATCH => 'e',
        SearchMode.START_WITH => 's',
        _ => 'a'
      };

      var                               pageNumber   = 0;
      var                               totalRecords = 0;
      List<MarkingCodeDescriptor>       resultList   = new List<MarkingCodeDescriptor>();
      
      bool
        loopAgain;

      do
      {
        // pageNumber is incremented before use, so the first request is for page 1.
        var linkStr = string.Format(CONST_SEARCH_URL,
                                    WebUtility.UrlEncode(searchString),
                                    mode,
                                    ++pageNumber);

        // Only the first page's URL is kept as the link to open.
        if (progress.OpenLink == null) progress.OpenLink = linkStr;

        // Maps the download percentage of the current page into the overall range, e.g. maxPages
        // 10, page 3 at 50% gives ((3-1)*100+50)/10 = 25.
        var progressReporter = new Progress<int>(i => { progress.Report(((pageNumber - 1) * 100 + i) / maxPages); });

        var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEB_CLIENT,
                                                            linkStr,
                                                            progressReporter,
                                                            progress.Cts);

        // Cancellation is checked before the null check, so a cancelled download returns the
        // earlier pages rather than failing; in get-them-all mode this list is empty because pages
        // go to CSV.
        if (progress.Cts.IsCancellationRequested) return resultList; // Maybe  some records are downloaded

        progress.Report((pageNumber * 100) / maxPages);

        if (htmlDoc == null)
        {
          LogAboutGetThemAll(SourceId, getThemAll, "htmlDoc is null for pageNumber: " + pageNumber);
          Log.Warn("ElectronicaPT: htmlDoc is null.");
          progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
          // Returning null drops any pages already collected in resultList.
          return null;
        }

        // The hit count is read from the first page only, since it describes the whole search.
        if (pageNumber == 1)
        {
          // Get total result count
          var strDescription = htmlDoc.DocumentNode.SelectSingleNode("//*[@id=\"main\"]/section[3]/div/div/div/div[1]")
                                      ?.InnerText;

          if (!string.IsNullOrEmpty(strDescription))
          {
            // Takes the text after "Results " up to the next space, e.g. "Results 137 items" gives
            // strStart "137 items" and strCount "137".
            var strStart = strDescription.Substring(strDescription.IndexOf("Results ") + 8);
            var strCount = strStart.Substring(0, strStart.IndexOf(" "));
            progress.TotalRecords = int.Parse(strCount);
          }
        }

        // The first table anywhere in the page is taken as the result table.
        var tableNode = htmlDoc.DocumentNode.SelectSingleNode("//table");

        if (tableNode == null)
        {
          LogAboutGetThemAll(SourceId, getThemAll, "Parsing of result table failed for pageNumber: " + pageNumber);
          Log.Warn("ElectronicaPT: parsing of result table failed.");
          progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
          return null;
        }

        // This call also resets and refills pageRecords, which the loop condition below depends
        // on.
        var list = ParseTableItem(tableNode, searchString, searchMode, getThemAll);

        if (list == null)
        {
          LogAboutGetThemAll(SourceId, getThemAll, "List is null for pageNumber: " + pageNumber);
          Log.Warn("ElectronicaPT: List is null.");
          progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
          return null;
        }

        // Counts matched descriptors across all pages; it is used only in the final log line.
        totalRecords += list.Count;

        // In get-them-all mode pages are saved one by one instead of piling up in memory.
        if (getThemAll)
        {
          Log.Debug($"Page downladed: {pageNumber}");
          SaveToCsvWithLog(SourceId, list, pageNumber, maxPages);
        }
        else
        {
          resultList.AddRange(list);
        }

        // pageRecords counts rows before the match filter, so a page of 20 rows with only 3
        // matches still leads to the next page; with maxPages 10 the loop stops after page 10.
        loopAgain = pageRecords == RECORDS_PER_PAGES && pageNumber < maxPages;
      } while (loopAgain && !progress.Cts.IsCancellationRequested);

      LogAboutGetThemAll(SourceId, getThemAll, "ALL DONE. totalRecords=" + totalRecords);
      progress.Report(100);

      return resultList;
    }


    /// <summary>
    /// Converts the rows of one result table into descriptors and sets pageRecords. Any tr with
    /// fewer than 5 td cells makes it return null for the whole page; rows whose marking does not
    /// match are counted but not returned.
    /// </summary>
    private IList<MarkingCodeDescriptor> ParseTableItem(
      HtmlNode     table,
      string       searchString,
      SearchMode   searchMode,
      bool         getThemAll)
    {
      List<MarkingCodeDescriptor> resultList = new List<MarkingCodeDescriptor>();

      // Reset per page so the caller's full-page test reflects only this table.
      pageRecords = 0;

      foreach (var node in table.ChildNodes)
      {
        // Only direct tr children are rows; text and other nodes between them are skipped.
        if (node.Name != "tr") continue;

        /*  This is the site layout of the search result row
            <tr onclick="window.location.href='https://en.electronica-pt.com/smd/F14N35:813.853'">
              <td>
                <a title="View Detail" class="j" href="https://en.electronica-pt.com/smd/F14N35:813.853">F14N35</a>
              </td>
              <td>SW-SOD323</td>
              <td>NEXPERIA</td>
              <td/>
              <td>CT-SOD323.290.160R</td>
              <td>
                <div data-type="a" id="B1ec6d2d32270380898c09e25dbd5892a"/>
                <img src="/smd/i/a/F/B/F/B1ec6d2d32270380898c09e25dbd5892a.jpg"
                     alt="1N60AWS S HLTZ mm1"
                     data-type="3"/>
                <div data-type="b" id="Be25fc0f41deaf3010e3c4c8c14589a9e"/>
              </td>
            </tr>
        */

        var descriptor = new MarkingCodeDescriptor();
        // A descriptor is built for every row but kept only if its marking matches below.
        descriptor.AddSource(SourceId);

        var tds = node?.SelectNodes("td");

        // The sixth cell holding the image is optional; five cells are the minimum.
        if (tds?.Count >= 5)
        {
          // Counted before the match check, so the page-size test sees every well-formed row.
          pageRecords++;

          var markingNode     = tds[0];         // Marking
          var typeNode        = tds[1];         // SW-SOD-323
          var man1Node        = tds[2];         // NEXPERIA
          var packageNode     = tds[4];         // CT-SOD323.290.160R
          var imageNode       = tds.Count > 5 ? tds[5] : null;

          // check if the description contains the search string (if necessary)
          var mark = markingNode?.FirstChild?.FirstChild?.InnerHtml?.GetTrimmedUTF8();
          
          // mark can contain multiple codes. you have to split them all and check if any sub item matches the condition. 
          var markList = mark.SplitAndCheckMarkingCodeMatch(searchString, searchMode, CH_SEMICOLON, getThemAll);
          // A null list means no code in the cell matched, and the row is dropped.
          if (markList != null)
          {
            descriptor.MergeMarkings(markList);

            // Type
            descriptor.PartType = typeNode?.FirstChild?.FirstChild?.InnerHtml?.GetTrimmedUTF8();

            // Manufacturers
            var man1 = man1Node?.InnerHtml?.GetTrimmedUTF8();

            if (!string.IsNullOrEmpty(man1))
            {
              // A br inside the cell separates several manufacturers.
              var                         ss    = man1.Replace("<br>", STR_PIPE).SplitAndTrim(CH_PIPE);
              var l = new List<string>(ss);
              descriptor.MergeManufacturers(l);
            }

            // Packages & pin count
            var packageNode2 = packageNode?.SelectSingleNode("./div/div/img");

            // The img alt text is the package name; pin count and the dashed package form are both
            // derived from it.
            var package = packageNode2?.GetAttributeValue("alt", null)?.GetTrimmedUTF8();
            if (!string.IsNullOrEmpty(package))
            {
              var pinCount     = GetNumberOfPins(package);
              var packageSheet = PackageInsertDash(package);
              descriptor.MergePackages(new List<string> {packageSheet});
              descriptor.MergePinCounts(new List<int> {pinCount});

              // Package image
              var url = packageNode2?.GetAttributeValue("src", null)?.GetTrimmedUTF8();
              // The img src is rooted at the site, as in the sample row, so it is resolved against
              // the page's address.
              if (!string.IsNullOrEmpty(url)) descriptor.PackageImageUrlList.Add(new Uri(new Uri(CONST_BASE_URL), url).AbsoluteUri);
            }

            // Image Url
            var imgNode = imageNode?.FirstChild?.FirstChild?.InnerHtml?.GetTrimmedUTF8();
            // The text inside the optional sixth cell goes through MapManufacturer, so it ends up
            // as extra manufacturers, not as an image URL.
            if (!string.IsNullOrEmpty(imgNode))
            {
               descriptor.MergeManufacturers(MapManufacturer(imgNode));
            }
            resultList.Add(descriptor);
          }
        }
        else
        {
          Log.Warn("ElectronicaPT: table format changed. Skip parsing.");
          // One malformed row rejects the whole page; the caller then reports a parser error.
          return null;
        }
      }

      return resultList;
    }
  }
}
