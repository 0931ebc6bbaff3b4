/*
 * Searches the Alldatasheet site for parts and resolves their datasheet links. SearchPartAsync
 * pages through the result listing. It creates one cookie container per search, reads the total
 * count and page count from the first page, and hands each part table to ParseTableItem.
 * ParseTableItem turns rows into MetaPartDescriptor objects and drops near-duplicates through
 * MergeToPrevious. GetPartDetailsAsync then loads a part's details page with the same cookies,
 * corrects the manufacturer and builds datasheet entries, calling GetRealPdfLinkAsync to follow
 * the intermediate viewer page. The cookie container, the previous descriptor and the per-page row
 * count are instance fields, so details lookups rely on an earlier search on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using MyParts.DistributorSearch;
using MyParts.WebScraping;

namespace MyParts.MetaSearch {
  internal class SearchMetaAlldatasheet : IMetaPartSearch {
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private static readonly string CONST_BASE_URL = @"https://www.alldatasheet.com/";
    private static readonly string CONST_VIEW_URL = CONST_BASE_URL + @"view.jsp";
    private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + @"view.jsp?Searchword={0}&sPage={1}&sField=0";

    /// <summary>
    /// A page holding this many counted rows is the sign that another page may follow.
    /// </summary>
    private static readonly int RECORDS_PER_PAGES = 20;
    /// <summary>
    /// Upper bound on pages fetched per search; a larger page count read from the site is clipped
    /// to this.
    /// </summary>
    private static readonly int MAX_PAGES = 10;

    /// <summary>
    /// Last part added, compared with each new row so that near-identical consecutive rows collapse
    /// into one; reset at the start of each search.
    /// </summary>
    private MetaPartDescriptor _prevDescriptor;
    /// <summary>
    /// Session cookies, created fresh by each SearchPartAsync and reused by the details and
    /// PDF-link requests, so this is null until a search has run.
    /// </summary>
    private CookieContainer cookies;
    /// <summary>
    /// Pages to request in the current search; set from the first page's summary, and left at 1
    /// when that summary cannot be parsed.
    /// </summary>
    private int maxPages = MAX_PAGES;
    /// <summary>
    /// Number of three- or four-cell rows in the table last parsed, whether or not they matched;
    /// written by ParseTableItem and read right after it to decide paging.
    /// </summary>
    private int pageRecords;

    public DistributorSource DistributorSourceId { get; }

    public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString,
      SearchMode searchMode, WebProgress progress) {
      Log.Debug("Alldatasheet: meta part search for: " + searchString);

      // A new container per search keeps cookies from an earlier search out of this one.
      cookies = new CookieContainer();
      _prevDescriptor = null;

      var pageNumber = 0;
      var resultList = new List<MetaPartDescriptor>();
      var hasMorePage = false;
      
      do {
        // In tab Datasheets the next step is to query again for target part within the first 10 pages
        // (site specific restriction)
        pageNumber++;

        var link = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString), pageNumber);
        // An OpenLink that is already set is kept, so later pages do not replace it.
        if (progress.OpenLink == null)
          progress.OpenLink = link;

        var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.LoadUrl_Get, 
          link, progress: progress, cts: progress.Cts, cookies: cookies);
        // On cancellation the parts gathered from earlier pages are returned rather than null.
        if (progress.Cts.IsCancellationRequested)
          return resultList;

        // A failed download ends the whole search with null, even when earlier pages succeeded.
        if (htmlDoc == null) {
          Log.Warn("Alldatasheet: htmlDoc is null.");
          progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
          return null;
        }

        var rootNode = htmlDoc.DocumentNode;
        // A no-results page gives an empty list, not a failure.
        if (rootNode != null && rootNode.InnerText?.Contains("No Search Result") == true)
          return resultList;

        if (pageNumber == 1) {
          // parse total count
          maxPages = 1;
          var resultString = htmlDoc.DocumentNode.SelectSingleNode(@"/html/body/table[3]/tr/td")?.InnerText?.GetTrimmedUTF8();
          if (resultString != null) {
            var pos = resultString.IndexOf(@"Total :  ");
            if (pos >= 0) {
              // Skips the nine characters of the marker so the text starts at the total count.
              resultString = resultString.Substring(pos + 9);
              var pos2 = resultString.IndexOf(StringUtil.CH_SPACE);
              if (pos2 >= 0) {
                if (int.TryParse(resultString.Substring(0, pos2), out var totalCount))
                  progress.TotalRecords = totalCount;

                // calc pages
                var pos3 = resultString.IndexOf(StringUtil.CH_SLASH);
                if (pos3 >= 0) {
                  pos2 = resultString.IndexOf(StringUtil.CH_SPACE, pos3);
                  if (pos2 < 0) pos2 = resultString.Length; // the page count may end the text
                  if (int.TryParse(resultString.Substring(pos3 + 1, pos2 - pos3 - 1), out var pageCount)) {
                    maxPages = pageCount;
                    if (maxPages > MAX_PAGES)
                      maxPages = MAX_PAGES;
                  }
                }
              }
            }
          }
        }

        // parse table
        var coreNode = htmlDoc.DocumentNode.SelectSingleNode(@"//table[.//tr/td[contains(normalize-space(.), 'Match&Start with')]]");
        if (coreNode != null) {
          // If that table's text does not contain the search string, this page adds no parts.
          if (coreNode?.InnerText?.Contains(searchString) == true) {
            // The part table is the nested table inside the div that follows the header table.
            var pnTable = coreNode.SelectSingleNode(@"following-sibling::div//table/tr/td/table");
            if (pnTable != null) {
              var list = ParseTableItem(pnTable, searchString, searchMode, progress);
              // A null list means an unexpected row layout. On the first page that fails the
              // search; on later pages it ends paging and keeps what was already found.
              if (list == null) {
                if (pageNumber == 1) {
                  Log.Warn("Alldatasheet: List is null.");
                  progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
                  return null;
                }
                break;
              } else {
                resultList.AddRange(list);

                // Example: 20 rows on page 2 of 3 continues, while 14 rows stops. This must be
                // computed before the old-version table below is parsed, because that call resets
                // pageRecords.
                hasMorePage = pageRecords == RECORDS_PER_PAGES && pageNumber < maxPages;
              }
            }
            else {
              Log.Warn("Alldatasheet: parsing of result table failed.");
              progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
              return null;
            }
          }
        }
        else {
          return null;
        }

        // The old-version table is read only from the first page, and a null result from it is
        // ignored.
        if (pageNumber == 1) {
          // parse OldVersion table
          var oldVersionNode = htmlDoc.DocumentNode.SelectSingleNode(@"//table[.//tr/td[contains(normalize-space(.), 'Old version')]]");
          if (oldVersionNode != null) {
            var ovTable = oldVersionNode.SelectSingleNode(@"following-sibling::div//table/tr/td/table");
            var list = ParseTableItem(ovTable, searchString, searchMode, progress);
            if (list != null)
              resultList.AddRange(list);
          }
        }

      } while (hasMorePage && !progress.Cts.IsCancellationRequested);

      progress.Report(100);
      return resultList;
    }

    /// <summary>
    /// Turns the rows of one result table into descriptors, skipping the header row and stopping at
    /// a one-cell row. Returns null after reporting a parser failure when a row has another cell
    /// count, and an empty list for a null table.
    /// </summary>
    private IList<MetaPartDescriptor> ParseTableItem(HtmlNode table, string searchString, SearchMode searchMode, WebProgress progress) {
      var list = new List<MetaPartDescriptor>();

      // Any mode other than exact match or start-with is treated as start-with.
      if (searchMode != SearchMode.EXACT_MATCH && searchMode != SearchMode.START_WITH)
        searchMode = SearchMode.START_WITH;

      var first = true;
      pageRecords = 0;
      // A missing table, or one without rows, gives no parts.
      var rows = table?.SelectNodes("./tr");
      if (rows == null)
        return list;
      HtmlNode tdManufacturer = null;
      foreach (var row in rows) {
        if (first) {
          first = false;
          continue;
        }

        var part = new MetaPartDescriptor();
        part.MetaSource = MetaSourceId;

        var tds = row?.SelectNodes("td");
        if (tds?.Count == 1)
          break;  // Alert core

        if (tds?.Count == 3 || tds?.Count == 4) {
          // Counted before the name filter, so pageRecords measures how full the page is rather
          // than how many parts matched.
          pageRecords++;

          HtmlNode tdPn;
          HtmlNode tdLink;
          HtmlNode tdDesc;
          // A four-cell row starts a group and sets the first cell, which later rows of three
          // cells inherit; tdManufacturer lives outside the loop for that reason.
          if (tds?.Count == 4) {
            tdManufacturer = tds[0];
            tdPn = tds[1];
            tdLink = tds[2];
            tdDesc = tds[3];
          }
          else {
            tdPn = tds[0];
            tdLink = tds[1];
            tdDesc = tds[2];
          }

          // The manufacturer comes from that inherited first cell, not from tdLink.
          var manName = tdManufacturer?.InnerText?.GetTrimmedUTF8();
          part.AddManufacturer(manName);

          var pnString = tdPn?.InnerText?.GetTrimmedUTF8();
          pnString = MetaSearchUtil.CheckPartNameMatch(pnString, searchString, searchMode);
          // Rows whose part name does not pass the search-mode check are dropped.
          if (string.IsNullOrEmpty(pnString))
            continue;

          part.Name = pnString;

          var xpath = @".//a";
          var anchor = tdLink?.SelectSingleNode(xpath);
          // Rows without an anchor in the link cell are skipped.
          if (anchor != null) {
            part.DetailsUrl = anchor.GetAttributeValue("href", null);
            // Protocol-relative links get an https scheme so they can be loaded directly.
            if (part.DetailsUrl?.StartsWith(@"//") == true)
              part.DetailsUrl = "https:" + part.DetailsUrl;

            var desc = tdDesc?.InnerText;
            var pos = desc?.IndexOf("\n") ?? -1;
            // Only the first line of the description is kept; a newline at index 0 leaves the text
            // whole.
            if (pos > 0)
              desc = desc.Substring(0, pos);
            part.Description = desc.GetTrimmedUTF8();

            // Category is derived first because package and parameter parsing take it as input.
            part.Category = MetaSearchUtil.GetCategoryFromDescription(part.Description, part.Name);
            part.Package = MetaSearchUtil.GetPackageNameFromDescription(part.Description, part.Category);
            MetaSearchUtil.GetParametersFromDescription(part.Parameters, part.Category, part.Description, part.Name);

            Log.Debug("Add part: " + part);
            // _prevDescriptor survives across the pages of one search, so a duplicate at a page
            // boundary or from the old-version table is also merged.
            if (!MergeToPrevious(_prevDescriptor, part)) {
              list.Add(part);
              _prevDescriptor = part;
            }
          }
        }
        else {
          Log.Warn("Alldatasheet: table format changed. Skip parsing.");
          progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
          return null;
        }
      } // for

      return list;
    }

    /// <summary>
    /// Reports whether current duplicates prev. The name, manufacturer and details URL must be
    /// equal, and the descriptions may differ by an edit distance of at most 6. For example,
    /// descriptions differing in two characters merge, and the caller then drops current. A null
    /// prev never merges.
    /// </summary>
    private bool MergeToPrevious(MetaPartDescriptor prev, MetaPartDescriptor current) {
      // merge parts
      if (prev == null)
        return false;

      if (!string.Equals(prev.Name, current.Name))
        return false;

      if (!string.Equals(prev.Manufacturer, current.Manufacturer))
        return false;

      if (!string.Equals(prev.DetailsUrl, current.DetailsUrl))
        return false;

      var haveMerged = false;
      if (DamerauLevenshtein.DamerauLevenshteinDistance(prev.Description, current.Description) <= 6) {
        haveMerged = true;
      }

      return haveMerged;
    }

    /// <summary>
    /// Loads the details page with the search cookies and adds the manufacturer and datasheet
    /// entries to the given part. The part is returned in every case, unchanged when the page
    /// cannot be loaded.
    /// </summary>
    public async Task<MetaPartDescriptor> GetPartDetailsAsync(MetaPartDescriptor part, WebProgress progress) {
      var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.LoadUrl_Get, part.DetailsUrl,
        cookies: cookies);
      if (htmlDoc == null) {
        Log.Warn("Alldatasheet: Cannot load details html.");
        return part;
      }

      // parse manufacturer
      var xpath = @"//td[text()[contains(., 'Manufacturer')]]";
      // The value is taken from the second sibling node after the cell that holds the label.
      var strManufacturer = htmlDoc.DocumentNode.SelectSingleNode(xpath)?.NextSibling?.NextSibling?.InnerText?.GetTrimmedUTF8();
      if (!string.IsNullOrEmpty(strManufacturer)) {
        var pos1 = strManufacturer?.IndexOf("[") ?? -1;
        var pos2 = strManufacturer?.IndexOf("]") ?? -1;
        // Only a bracketed name after the first character replaces the list: "Example Corp [EXC]"
        // becomes "EXC". Without brackets the manufacturer from the search row stays.
        if (pos1 > 0 && pos2 > pos1) {
          strManufacturer = strManufacturer.Substring(pos1 + 1, pos2 - pos1 - 1);
          part.ManufacturerList = new List<string>();
          part.Manufacturer = null;
          part.AddManufacturer(strManufacturer);
        }
      }

      // parse datasheet link
      xpath = @".//td[@id='main_img']/a";
      var anchor = htmlDoc.DocumentNode.SelectSingleNode(xpath);
      if (anchor == null)
        Log.Warn("Alldatasheet: Pdf download anchor not found.");

      var pdfLink = anchor?.GetAttributeValue("href", null);
      if (pdfLink != null) {
        xpath = @".//img";
        var imgNode = anchor.SelectSingleNode(xpath);
        var previewImage = imgNode?.GetAttributeValue("src", null);
        if (previewImage?.StartsWith(@"//") == true)
          previewImage = "https:" + previewImage;

        if (pdfLink.StartsWith(@"//"))
          pdfLink = "https:" + pdfLink;

        // The viewer page is requested with the details page as referer; its iframe source is the
        // file URL.
        var pdfFileLink = await GetRealPdfLinkAsync(pdfLink, progress, referer: part.DetailsUrl);
        if (pdfFileLink != null) {
          if (pdfFileLink?.StartsWith(@"//") == true)
            pdfFileLink = "https:" + pdfFileLink;

          var link = pdfFileLink;
          // When the file URL carries a file= parameter, everything after it becomes the download
          // link.
          var pos = link?.IndexOf("file=") ?? -1;
          if (pos > 0)
            link = link.Substring(pos + 5);

          if (link?.StartsWith(@"//") == true)
            link = "https:" + link;


          // Specify cookies of alldatasheet site, otherwise redirect url would fail (because other domain than in response link)
          var parts = link.Split('/');
          // This local container shadows the field, hence this.cookies for the session cookies
          // below; it travels with the datasheet entry.
          var cookies = new CookieContainer();
          if (parts.Count() > 8) {
            CookieUtil.AddCookie(cookies, link, "chk", parts[5]);
            CookieUtil.AddCookie(cookies, link, "chk1", "1");
            CookieUtil.AddCookie(cookies, link, "chk2", parts[6]);
            CookieUtil.AddCookie(cookies, link, "chk3", parts[7]);
          }

          CookieUtil.CopyCookiesToNewUrl(cookies, this.cookies, link, part.DetailsUrl);
          CookieUtil.CopyCookiesToNewUrl(cookies, this.cookies, link, pdfFileLink);
          CookieUtil.CopyCookiesToNewUrl(cookies, this.cookies, link, pdfLink);
          CookieUtil.CopyCookiesToNewUrl(cookies, this.cookies, link, CONST_VIEW_URL);  // needed

          var c = CookieUtil.GetCookiesGroupedByUri(this.cookies);

          var uri = new Uri(link);
          var cc = cookies?.GetCookies(uri).Cast<Cookie>();

          // The entry carries its own cookies and the file URL as referer for the later download.
          var datasheet = new MetaPartDatasheet {
            MetaSource = MetaSourceId,
            Name = part.Manufacturer,
            FileName = $"{part.Manufacturer}{StringUtil.CH_UNDERLINE}{part.Name}.pdf",
            Link = link,
            Referer = pdfFileLink,
            Cookies = cookies,
            PreviewImageUrl = previewImage,
            Manufacturer = part.Manufacturer
          };

          part.DatasheetLinks.Add(datasheet);
        }
      }

      // parse latest datasheet link
      xpath = @"//a[text() = 'Click here']";
      var latestLink = htmlDoc.DocumentNode.SelectSingleNode(xpath)?.GetAttributeValue("href", null);
      if (latestLink != null) {
        var latestDatasheet = new MetaPartDatasheet {
          MetaSource = MetaSourceId,
          Name = $"{part.Manufacturer} Latest",
          FileName = $"{part.Manufacturer}{StringUtil.CH_UNDERLINE}latest{StringUtil.CH_UNDERLINE}{part.Name}.pdf",
          Link = latestLink,
          Manufacturer = part.Manufacturer
        };

        // The latest-datasheet entry goes to index 0, ahead of the regular datasheet.
        part.DatasheetLinks.Insert(0, latestDatasheet);
      }

      return part;
    }

    /// <summary>
    /// Loads the intermediate viewer page and returns the src of the first iframe nested in a table
    /// cell, or null when the page or iframe is missing.
    /// </summary>
    private async Task<string> GetRealPdfLinkAsync(string pdfdoclink, WebProgress progress, string referer) {
      var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.LoadUrl_Get, pdfdoclink,
        cookies: cookies, referer: referer);
      if (htmlDoc == null) {
        Log.Warn("Alldatasheet: Cannot load real pdf link.");
        return null;
      }

      // e.g. https://static.diotec.com/pdf/ddd/82/SB5100.pdf'
      string pdfFileLink = null;
      var xpath = @".//table/tr/td/iframe";
      var iframe = htmlDoc.DocumentNode.SelectSingleNode(xpath);
      if (iframe != null)
        pdfFileLink = iframe.GetAttributeValue("src", null);

      return pdfFileLink;
    }

    /// <summary>
    /// Completes after a minimal delay and returns true for every input without using its
    /// arguments.
    /// </summary>
    public async Task<bool> LoadDatasheetLink(MetaPartDatasheet linkInfo, WebProgress progress) {
      // fake load method
      await Task.Delay(1);
      return true;
    }

    public MetaPartSource MetaSourceId { get; } = MetaPartSource.ALLDATASHEET;

    public string BaseUrl { get; } = CONST_BASE_URL;
  }
}
