/*
 * Finds parts on datasheetarchive.com by scraping its HTML results. SearchPartAsync downloads the
 * result page, reads the total count from the heading with id 'datasheets', and passes each row of
 * the table after that heading to ParseTableRow. Adjacent duplicate rows are collapsed through
 * MergeToPrevious and the _prevDescriptor field, and the final list is then filtered by datasheet
 * type. GetPartDetailsAsync fetches a details page, and ParseDatasheetFromdetailsPage either adds
 * a download link or flags the part when the site reports too much traffic.
 */
using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using MyParts.DistributorSearch;
using MyParts.WebScraping;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;

namespace MyParts.MetaSearch
{
  internal class SearchMetaDatasheetArchive : IMetaPartSearch
  {
    static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    static readonly string CONST_BASE_URL = "https://www.datasheetarchive.com";
    /// <summary>
    /// The base has no trailing slash, so BaseUrl appends one and the query starts with "/?q=".
    /// </summary>
    static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "/?q={0}";

    MetaPartDescriptor _prevDescriptor;

    public DistributorSource DistributorSourceId { get; }

    public MetaPartSource MetaSourceId { get; } = MetaPartSource.DATASHEETARCHIVE;
    public string BaseUrl { get; } = CONST_BASE_URL + "/";


    public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString, SearchMode searchMode, WebProgress progress)
    {
      Log.Debug("DatasheetArchive: meta part search for: " + searchString);
      List<MetaPartDescriptor> resultList = new List<MetaPartDescriptor>();

      string url = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString));
      if (progress.OpenLink == null)
      {
        // The "#datasheets" fragment goes only into the link the user opens, pointing at the
        // datasheet heading; the download uses the plain URL.
        progress.OpenLink = url + "#datasheets";
      }

      HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WinInet, url, progress, progress.Cts);

      // Cancel?
      if (progress.Cts.IsCancellationRequested) return resultList;

      if (htmlDoc == null)
      {
        Log.Warn("DatasheetArchive: htmlDoc is null.");
        progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
        return null;
      }

      // Check when search return no data
      if (htmlDoc.DocumentNode?.InnerText?.Contains("Sorry, no results found") == true)
      {
        return resultList;
      }

      // new selection
      HtmlNode h2 = htmlDoc.DocumentNode.SelectSingleNode("//h2[@id='datasheets']");
      // A missing datasheet heading yields an empty list with no failure reported, unlike a
      // missing table below it.
      if (h2 == null) return resultList;

      {
        HtmlNode spanResultCount = h2.SelectSingleNode(".//span[@class='result-count']");
        string strResultCount = StringUtil.GetTrimmedUTF8(spanResultCount?.InnerText);
        // A count such as "(42)" becomes 42; text that doesn't parse as a plain integer leaves
        // TotalRecords unchanged.
        strResultCount = strResultCount?.TrimStart('(').TrimEnd(')');
        if (int.TryParse(strResultCount, out int totalRecords))
          progress.TotalRecords = totalRecords;
      }

      // new select
      string xPath = "./following-sibling::table[1]/tbody/tr";
      var trNodes = h2?.SelectNodes(xPath);

      if (trNodes == null)
      {
        Log.Warn("DatasheetArchive: parsing of Table failed.");
        progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
        return null;
      }

      _prevDescriptor = null;
      foreach (HtmlNode tr in trNodes)
      {
        ParseTableRow(tr, resultList, searchString, searchMode);
      }

      // Filtering order: "Historical" rows are removed; then, if any "Original" remains, only
      // originals are kept; otherwise, if any "Scan" remains, only scans are kept; otherwise the
      // rest stays. For example [Original, Scan, Historical] becomes [Original]. The comparisons
      // are case-sensitive.
      resultList.RemoveAll(desc => "Historical".Equals(desc.DatasheetType));

      bool originalTypeFound = resultList.Any(desc => "Original".Equals(desc.DatasheetType));
      bool scanTypeFound = resultList.Any(desc => "Scan".Equals(desc.DatasheetType));

      if (originalTypeFound)
      {
        resultList.RemoveAll(desc => !"Original".Equals(desc.DatasheetType));
      }
      else if (scanTypeFound)
      {
        resultList.RemoveAll(desc => !"Scan".Equals(desc.DatasheetType));
      }

      return resultList;
    }

    void ParseTableRow(HtmlNode tr, List<MetaPartDescriptor> resultList, string searchString, SearchMode searchMode)
    {
      HtmlNodeCollection tds = tr.SelectNodes(".//td");
      // Rows with fewer than seven td cells, including rows made only of th cells, are skipped;
      // index 5 is the highest cell read.
      if (tds == null || tds.Count < 7) return;

      MetaPartDescriptor part = new MetaPartDescriptor();
      part.MetaSource = MetaSourceId;

      // Part Number
      HtmlNode anchor = tds[0].SelectSingleNode(".//a");
      if (anchor == null) return;

      {
        string name = StringUtil.GetTrimmedUTF8(anchor?.InnerText);

        // SearchMode: check part name
        name = MetaSearchUtil.CheckPartNameMatch(name, searchString, searchMode);
        if (string.IsNullOrEmpty(name)) return;

        part.Name = name;
      }

      // Datasheet link
      part.DetailsUrl = StringUtil.HtmlDecode(anchor.GetAttributeValue("href", null));
      if (part.DetailsUrl?.StartsWith("//") == true)
      {
        part.DetailsUrl = "https:" + part.DetailsUrl;
      }

      // Datasheet type
      part.DatasheetType = StringUtil.GetTrimmedUTF8(tds[5].InnerText);

      // Manufacturer
      string mfg = StringUtil.GetTrimmedUTF8(tds[2].InnerText);
      part.AddManufacturer(mfg);

      // Description
      part.Description = StringUtil.GetTrimmedUTF8(tds[3].InnerText);

      // Category
      part.Category = MetaSearchUtil.GetCategoryFromDescription(part.Description, part.Name);

      // Package name
      part.Package = MetaSearchUtil.GetPackageNameFromDescription(part.Description, part.Category);

      // Parameters
      MetaSearchUtil.GetParametersFromDescription(part.Parameters, part.Category, part.Description, part.Name);

      Log.Debug("Add part: " + part);

      // As with the other source, only the previously kept part is compared, and a merged row is
      // discarded.
      if (!MergeToPrevious(_prevDescriptor, part))
      {
        resultList.Add(part);
        _prevDescriptor = part;
      }
    }

    /// <summary>
    /// Same rule as the other source: exact name, manufacturer and URL, with descriptions at most 6
    /// edits apart.
    /// </summary>
    bool MergeToPrevious(MetaPartDescriptor prev, MetaPartDescriptor current)
    {
      if (prev == null) return false;

      if (!string.Equals(prev.Name, current.Name)) return false;
      if (!string.Equals(prev.Manufacturer, current.Manufacturer)) return false;
      if (!string.Equals(prev.DetailsUrl, current.DetailsUrl)) return false;

      if (DamerauLevenshtein.DamerauLevenshteinDistance(prev.Description, current.Description) > 6) return false;

      return true;
    }


    public async Task<MetaPartDescriptor> GetPartDetailsAsync(MetaPartDescriptor part, WebProgress progress)
    {
      HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WinInet, part.DetailsUrl, null);
      if (htmlDoc == null)
      {
        Log.Warn("DatasheetArchive: Cannot load details html.");
        return part;
      }
      // Both the traffic-limit case and a missing download link leave the part without a new
      // datasheet; only the former sets TooMuchTraffic.
      ParseDatasheetFromdetailsPage(part, htmlDoc);
      return part;
    }

    void ParseDatasheetFromdetailsPage(MetaPartDescriptor part, HtmlDocument htmlDoc)
    {
      // The site's traffic-limit page is detected by its message, so callers can tell rate
      // limiting apart from a page that has no datasheet.
      string xPath = "//div[text()[contains(., 'Too much traffic from your network')]]";
      if (htmlDoc.DocumentNode.SelectSingleNode(xPath) != null)
      {
        Log.Warn("DatasheetArchive: Too much traffic from your network detected.");
        part.TooMuchTraffic = true;
        return;
      }
      xPath = "//a[text()[contains(., 'Download Datasheet')]]";
      var href = htmlDoc.DocumentNode.SelectSingleNode(xPath)?.GetAttributeValue("href", null);
      if (href != null)
      {
        string dataType = "";
        // The type value follows a "Type" label; if the direct sibling isn't a span (for example,
        // a whitespace text node), the next sibling is used instead. Only one node is skipped.
        xPath = "//label[text()='Type']";
        var nextSibling = htmlDoc.DocumentNode.SelectSingleNode(xPath)?.NextSibling;
        if (!"span".Equals(nextSibling?.Name)) nextSibling = nextSibling?.NextSibling;
        // dataType becomes null when the label or its sibling is missing.
        dataType = nextSibling?.InnerText;

        MetaPartDatasheet datasheet = new MetaPartDatasheet
        {
          MetaSource = MetaSourceId,
          Name = part.Manufacturer,
          FileName = part.Manufacturer + StringUtil.CH_UNDERLINE + part.Name + ".pdf",
          Link = href,
          DatasheetType = dataType,
          Manufacturer = part.Manufacturer,
        };
        // A non-original type is appended to the display name, so a name "X" with type "Scan"
        // becomes "X (Scan)"; an empty type or "Original" in any letter case keeps the plain name.
        if (!string.IsNullOrEmpty(dataType) && !StringUtil.EqualsWithIgnoreCase(dataType, "Original"))
        {
          datasheet.Name = datasheet.Name + " ("+dataType+")";
        }
        part.DatasheetLinks.Add(datasheet);
      }
    }

    /// <summary>
    /// Reports success after a minimal delay without reading linkInfo or progress.
    /// </summary>
    public async Task<bool> LoadDatasheetLink(MetaPartDatasheet linkInfo, WebProgress progress)
    {
      await Task.Delay(1);
      return true;
    }
  }
}
