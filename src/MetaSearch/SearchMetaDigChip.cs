using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using MyParts.DistributorSearch;
using MyParts.WebScraping;

namespace MyParts.MetaSearch {
  /// <summary>
  /// Searches the site with one request, no paging, and reads each result row as a part. The
  /// details page links a download page; the PDF address on it is resolved by LoadDatasheetLink.
  /// </summary>
  internal class SearchMetaDigChip : IMetaPartSearch {
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private static readonly string CONST_BASE_URL = @"https://www.digchip.com/";
    private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + @"datasheets/search.php?pn={0}";

    private MetaPartDescriptor _prevDescriptor;

    public DistributorSource DistributorSourceId { get; } = DistributorSource.NONE;

    public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString,
      SearchMode searchMode, WebProgress progress) {
      Log.Debug("DigChip: meta part search for: " + searchString);

      var resultList = new List<MetaPartDescriptor>();

      var link = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString));
      if (progress.OpenLink == null)
        progress.OpenLink = link;

      var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.LoadUrl_Get,
        link, progress: progress, cts: progress.Cts);
      if (progress.Cts.IsCancellationRequested)
        return resultList;

      if (htmlDoc == null) {
        Log.Warn("DigChip: htmlDoc is null.");
        progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
        return null;
      }

      var rootNode = htmlDoc.DocumentNode;
      // Not found means an empty list, unlike null for failures.
      if (rootNode?.InnerText?.ContainsIgnoreCase("No datasheets found") == true)
        return resultList;

      // parse body: rows with td cells, so the th header row is left out
      var tableRows = rootNode.SelectNodes(".//table[@class='results']//tr[td]");
      if (tableRows == null) {
        Log.Warn("DigChip: parsing of List failed.");
        progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
        return null;
      }

      // Resets merging so duplicates are only folded within this search.
      _prevDescriptor = null;
      foreach (var row in tableRows) {
        ParseTableRow(row, resultList, searchString, searchMode, progress);
      }

      return resultList;
    }

    private void ParseTableRow(HtmlNode row, List<MetaPartDescriptor> resultList, string searchString,
      SearchMode searchMode, WebProgress progress) {
      // <tr>
      //   <td><a href="/datasheets/parts/datasheet/456/LM358.php">LM358</a></td>
      //   <td>National Semiconductor</td>
      //   <td>Low Power Dual Operational Amplifier</td>
      // </tr>

      progress.TotalRecords++;

      var part = new MetaPartDescriptor();
      part.MetaSource = MetaSourceId;

      // Part and Details Link
      var xpath = @"./td[1]//a";
      var anchor = row.SelectSingleNode(xpath);
      if (anchor == null)
        return;

      var pnString = anchor.InnerText.GetTrimmedUTF8();
      pnString = MetaSearchUtil.CheckPartNameMatch(pnString, searchString, searchMode);
      // An empty result means the row failed the match filter and is dropped.
      if (string.IsNullOrEmpty(pnString))
        return;

      part.Name = pnString;
      part.DetailsUrl = GetAbsoluteUrl(anchor.GetAttributeValue("href", null));

      // Manufacturer (mapped by AddManufacturer)
      xpath = @"./td[2]";
      part.AddManufacturer(row.SelectSingleNode(xpath)?.InnerText);

      // Description
      xpath = @"./td[3]";
      part.Description = row.SelectSingleNode(xpath)?.InnerText.GetTrimmedUTF8();

      part.Category = MetaSearchUtil.GetCategoryFromDescription(part.Description, part.Name);
      part.Package = MetaSearchUtil.GetPackageNameFromDescription(part.Description, part.Category);
      MetaSearchUtil.GetParametersFromDescription(part.Parameters, part.Category, part.Description, part.Name);

      Log.Debug("Add part: " + part);
      if (!MergeToPrevious(_prevDescriptor, part)) {
        resultList.Add(part);
        _prevDescriptor = part;
      }
    }

    /// <summary>
    /// Same rule as the other sources: equal name, manufacturer and URL, descriptions at most 6
    /// edits apart.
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

      return DamerauLevenshtein.DamerauLevenshteinDistance(prev.Description, current.Description) <= 6;
    }

    public async Task<MetaPartDescriptor> GetPartDetailsAsync(MetaPartDescriptor part, WebProgress progress) {
      var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.LoadUrl_Get, part.DetailsUrl);
      if (htmlDoc == null) {
        Log.Warn("DigChip: Cannot load details html.");
        return part;
      }

      // <div class="datasheet"><a href="/datasheets/download_datasheet.php?id=456&amp;part-number=LM358">
      //   <img src="/datasheets/preview/456.gif"></a></div>
      var xpath = @".//div[@class='datasheet']/a";
      var anchor = htmlDoc.DocumentNode.SelectSingleNode(xpath);
      if (anchor == null) {
        Log.Warn("DigChip: Pdf download anchor not found.");
        return part;
      }

      var downloadPage = GetAbsoluteUrl(StringUtil.HtmlDecode(anchor.GetAttributeValue("href", null)));
      if (downloadPage != null) {
        var previewImage = GetAbsoluteUrl(anchor.SelectSingleNode(@".//img")?.GetAttributeValue("src", null));

        // Link stays null until LoadDatasheetLink reads it from the download page.
        var link = new MetaPartDatasheet {
          MetaSource = MetaSourceId,
          Name = part.Manufacturer,
          FileName = $"{part.Manufacturer}{StringUtil.CH_UNDERLINE}{part.Name}.pdf",
          Link = null,
          DetailsLink = downloadPage,
          Referer = part.DetailsUrl,
          PreviewImageUrl = previewImage,
          Manufacturer = part.Manufacturer
        };

        part.DatasheetLinks.Add(link);
      }

      return part;
    }

    /// <summary>
    /// Reads the PDF address from the download page. True at once when Link is already set, false
    /// when there is no DetailsLink or no PDF anchor; on success the download page becomes the
    /// Referer of the PDF request.
    /// </summary>
    public async Task<bool> LoadDatasheetLink(MetaPartDatasheet linkInfo, WebProgress progress) {
      if (linkInfo.Link != null)
        return true;
      if (linkInfo.DetailsLink == null)
        return false;

      var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.LoadUrl_Get, linkInfo.DetailsLink,
        progress: progress, cts: progress.Cts, cookies: linkInfo.Cookies, referer: linkInfo.Referer);
      if (progress.Cts.IsCancellationRequested)
        return false;

      if (htmlDoc == null) {
        Log.Warn("DigChip: Cannot load download page html.");
        return false;
      }

      // e.g. <a href="/datasheets/pdf/456/LM358.pdf">Download LM358 datasheet</a>
      var xpath = @".//a[contains(@href, '.pdf')]";
      var pdfFileLink = GetAbsoluteUrl(StringUtil.HtmlDecode(
        htmlDoc.DocumentNode.SelectSingleNode(xpath)?.GetAttributeValue("href", null)));
      if (string.IsNullOrEmpty(pdfFileLink)) {
        Log.Warn("DigChip: Cannot parse pdf link.");
        return false;
      }

      linkInfo.Link = pdfFileLink;
      linkInfo.Referer = linkInfo.DetailsLink;
      return true;
    }

    /// <summary>
    /// Protocol-relative links get https, root-relative links get the site prepended, absolute
    /// links are kept.
    /// </summary>
    private static string GetAbsoluteUrl(string link) {
      if (link?.StartsWith(@"//") == true)
        return "https:" + link;
      if (link?.StartsWith(@"/") == true)
        return CONST_BASE_URL + link.Substring(1);
      return link;
    }

    public MetaPartSource MetaSourceId { get; } = MetaPartSource.DIGCHIP;

    public string BaseUrl { get; } = CONST_BASE_URL;
  }
}
