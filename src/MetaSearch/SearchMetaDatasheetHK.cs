using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using MyParts.DistributorSearch;
using MyParts.WebScraping;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;

namespace MyParts.MetaSearch
{
  /// <summary>
  /// Meta search over datasheet.hk: one search request, no paging, one result table. Rows are
  /// merged against the previously added row, so calls must not overlap on one instance.
  /// </summary>
  internal class SearchMetaDatasheetHK : IMetaPartSearch
  {
    static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    static readonly string CONST_BASE_URL = "https://www.datasheet.hk";
    static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "/search.php?q={0}";

    MetaPartDescriptor _prevDescriptor;

    public DistributorSource DistributorSourceId { get; } = DistributorSource.NONE;

    public MetaPartSource MetaSourceId { get; } = MetaPartSource.DATASHEETHK;
    public string BaseUrl { get; } = CONST_BASE_URL + "/";


    public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString, SearchMode searchMode, WebProgress progress)
    {
      Log.Debug("DatasheetHK: meta part search for: " + searchString);
      List<MetaPartDescriptor> resultList = new List<MetaPartDescriptor>();

      string url = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString));
      if (progress.OpenLink == null) progress.OpenLink = url;

      HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WinInet, url, progress, progress.Cts);

      // Cancel?
      if (progress.Cts.IsCancellationRequested) return resultList;

      if (htmlDoc == null)
      {
        Log.Warn("DatasheetHK: htmlDoc is null.");
        progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
        return null;
      }

      // Check when search return no data (an empty list, unlike null for failures)
      if (htmlDoc.DocumentNode?.InnerText?.Contains("No datasheet found") == true)
      {
        return resultList;
      }

      // The rows may sit under a tbody or directly under the table, so both paths are tried.
      HtmlNodeCollection trNodes = htmlDoc.DocumentNode.SelectNodes(".//table[@class='search-result']/tbody/tr");
      if (trNodes == null)
      {
        trNodes = htmlDoc.DocumentNode.SelectNodes(".//table[@class='search-result']/tr");
      }

      if (trNodes == null)
      {
        Log.Warn("DatasheetHK: parsing of table failed.");
        progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
        return null;
      }

      _prevDescriptor = null;
      foreach (HtmlNode tr in trNodes)
      {
        ParseTableRow(tr, resultList, searchString, searchMode, progress);
      }

      return resultList;
    }

    void ParseTableRow(HtmlNode tr, List<MetaPartDescriptor> resultList, string searchString, SearchMode searchMode, WebProgress progress)
    {
      //<tr>
      //  <td class="part"><a href="/datasheet/123456/LM358.html" title="LM358 datasheet">LM358</a></td>
      //  <td class="mfg">Texas Instruments</td>
      //  <td class="desc">Dual Operational Amplifier</td>
      //</tr>
      // The header row has th cells only, so rows with fewer than 3 td cells are skipped.
      HtmlNodeCollection tds = tr.SelectNodes("./td");
      if (tds == null || tds.Count < 3) return;

      progress.TotalRecords++;

      MetaPartDescriptor part = new MetaPartDescriptor();
      part.MetaSource = MetaSourceId;

      // Part Name
      HtmlNode anchor = tds[0].SelectSingleNode(".//a");
      if (anchor == null) return;

      {
        string name = StringUtil.GetTrimmedUTF8(anchor.InnerText);

        // SearchMode: check part name
        name = MetaSearchUtil.CheckPartNameMatch(name, searchString, searchMode);
        if (string.IsNullOrEmpty(name)) return;

        part.Name = name;
      }

      // Details link
      part.DetailsUrl = GetAbsoluteUrl(StringUtil.HtmlDecode(anchor.GetAttributeValue("href", null)));

      // Manufacturer (mapped by AddManufacturer)
      part.AddManufacturer(tds[1].InnerText);

      // Description
      part.Description = StringUtil.GetTrimmedUTF8(tds[2].InnerText);

      // Category
      part.Category = MetaSearchUtil.GetCategoryFromDescription(part.Description, part.Name);

      // Package name
      part.Package = MetaSearchUtil.GetPackageNameFromDescription(part.Description, part.Category);

      // Parameters
      MetaSearchUtil.GetParametersFromDescription(part.Parameters, part.Category, part.Description, part.Name);

      Log.Debug("Add part: " + part);

      if (!MergeToPrevious(_prevDescriptor, part))
      {
        resultList.Add(part);
        _prevDescriptor = part;
      }
    }

    /// <summary>
    /// Rows are duplicates when name, manufacturer and details URL match exactly and the
    /// descriptions differ by at most 6 edits.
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
        Log.Warn("DatasheetHK: Cannot load details html.");
        return part;
      }

      //<a class="download" href="/pdf/123456/LM358.pdf">Download LM358 PDF</a>
      string xPath = ".//a[contains(@href, '.pdf')]";
      HtmlNode h = htmlDoc.DocumentNode.SelectSingleNode(xPath);
      if (h == null)
      {
        Log.Warn("DatasheetHK: Pdf download anchor not found.");
        return part;
      }

      string downloadLink = GetAbsoluteUrl(StringUtil.HtmlDecode(h.GetAttributeValue("href", null)));

      //<img class="preview" src="/preview/123456.png" alt="LM358 datasheet preview">
      xPath = ".//img[@class='preview']";
      string imageLink = GetAbsoluteUrl(htmlDoc.DocumentNode.SelectSingleNode(xPath)?.GetAttributeValue("src", null));

      if (downloadLink != null)
      {
        MetaPartDatasheet datasheet = new MetaPartDatasheet
        {
          MetaSource = MetaSourceId,
          Name = part.Manufacturer,
          FileName = part.Manufacturer + StringUtil.CH_UNDERLINE + part.Name + ".pdf",
          Link = downloadLink,
          PreviewImageUrl = imageLink,
          Manufacturer = part.Manufacturer,
        };
        part.DatasheetLinks.Add(datasheet);
      }

      return part;
    }

    /// <summary>
    /// Protocol-relative links get https, root-relative links get the site prepended, absolute
    /// links are kept.
    /// </summary>
    static string GetAbsoluteUrl(string link)
    {
      if (link?.StartsWith("//") == true) return "https:" + link;
      if (link?.StartsWith("/") == true) return CONST_BASE_URL + link;
      return link;
    }

    public async Task<bool> LoadDatasheetLink(MetaPartDatasheet linkInfo, WebProgress progress)
    {
      // Details already hold the final link, so nothing is loaded and the result is always true.
      await Task.Delay(1);
      return true;
    }
  }
}
