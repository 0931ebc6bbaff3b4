/*
 * Finds parts on the datasheet4u site by scraping its HTML search results. SearchPartAsync builds
 * the query URL, downloads the page, finds the result-table rows and hands each one to
 * ParseTableRow. ParseTableRow builds a MetaPartDescriptor from the row's logo, part link and
 * description cell, and derives category, package and parameters through MetaSearchUtil. Adjacent
 * rows for the same part are collapsed by MergeToPrevious, which compares against the
 * _prevDescriptor field; SearchPartAsync resets that field before each row loop.
 * GetPartDetailsAsync later loads a part's details page and attaches a datasheet entry with the
 * PDF link and preview image.
 */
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
  internal class SearchMetaDatasheet4U : IMetaPartSearch
  {
    static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    static readonly string CONST_BASE_URL = "https://datasheet4u.com/";
    /// <summary>
    /// {0} receives the URL-encoded search string, so searching "LM196" produces
    /// ...share_search.php?sWord=LM196.
    /// </summary>
    static readonly string CONST_SEARCH_URL = CONST_BASE_URL + "share_search.php?sWord={0}";
    

    /// <summary>
    /// Last descriptor actually added to the result list, used to drop adjacent duplicate rows;
    /// reset to null before each row loop so a part from an earlier search never absorbs a new row.
    /// </summary>
    MetaPartDescriptor _prevDescriptor;

    /// <summary>
    /// Never assigned in this class, so it keeps the enum's default value.
    /// </summary>
    public DistributorSource DistributorSourceId { get; }

    public MetaPartSource MetaSourceId { get; } = MetaPartSource.DATASHEET4U;
    public string BaseUrl { get; } = CONST_BASE_URL;


    /// <summary>
    /// Returns an empty list on cancellation or when the site reports no match, but null, after
    /// reporting a failure cause on progress, when the download or the table lookup fails; callers
    /// must tell these two outcomes apart.
    /// </summary>
    public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString, SearchMode searchMode, WebProgress progress)
    {
      Log.Debug("Datasheet4U: meta part search for: " + searchString);
      List<MetaPartDescriptor> resultList = new List<MetaPartDescriptor>();

      string url = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString));
      // An OpenLink set earlier is kept, so only the first source to run fills it.
      if (progress.OpenLink == null) progress.OpenLink = url;

      HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WinInet, url, progress, progress.Cts);

      // Cancel?
      if (progress.Cts.IsCancellationRequested) return resultList;

      if (htmlDoc == null)
      {
        Log.Warn("Datasheet4U: htmlDoc is null.");
        progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
        return null;
      }

      // Check when search return no data
      if (htmlDoc.DocumentNode?.InnerText?.Contains("No data that matches perfectly") == true)
      {
        return resultList;
      }

      // The result rows may sit under a tbody or directly under the table, depending on the served
      // markup, so both paths are tried.
      HtmlNodeCollection tbodyTrNodes = htmlDoc.DocumentNode.SelectNodes(".//table[@class='search-results']/tbody/tr");
      if (tbodyTrNodes == null)
      {
        tbodyTrNodes = htmlDoc.DocumentNode.SelectNodes(".//table[@class='search-results']/tr");
      }

      if (tbodyTrNodes == null)
      {
        Log.Warn("Datasheet4U: parsing of table failed.");
        progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
        return null;
      }

      _prevDescriptor = null;
      foreach (HtmlNode row in tbodyTrNodes)
      {
        ParseTableRow(row, resultList, searchString, searchMode, progress);
      }

      return resultList;
    }

    /// <summary>
    /// TotalRecords is incremented for every row, including rows later dropped for a missing link,
    /// a name mismatch or a merge, so it can exceed the number of results.
    /// </summary>
    void ParseTableRow(HtmlNode row, List<MetaPartDescriptor> resultList, string searchString, SearchMode searchMode, WebProgress progress)
    {
      progress.TotalRecords++;
      //<tr onclick="window.location='/LM196M7/STMicroelectronics/datasheet-108518' ">
      //  <td class="imgtd">
      //    <img src="https://datasheet4u.com/static/logo/ST_Microelectronics.gif" align="absmiddle" loading="lazy" alt="STMicroelectronics Logo" class="logo" title="STMicroelectronics Logo">
      //  </td>
      //  <td class="contents_td txtlines2">
      //    <a title="LM196M7 PDF Datasheet" href="/LM196M7/STMicroelectronics/datasheet-108518" target="_blank">LM196M7</a>
      //  </td>
      //  <td class="product_td cnttd txtlines2" style="vertical-align: middle;" align="left">The is a micropower bandgap reference<br>- 2 version<br> - 2 version<br> - 2 version<br></td>
      //  <td class="pdf_td" style="width:60px;height:33px; vertical-align: middle;">
      //    <a href="/LM196M7/fairchild-semiconductor/pdf-down-108518.html" target="_blank">
      //      <img alt="file download PDF" title="file download PDF" src="https://datasheet4u.com/static/image/PDF.png" style="height:33px;width:40px;border:solid 0px #dfdfdf">
      //    </a>
      //  </td>
      //  <td class="img_td a">
      //    <img src="/prvw/1603/108/DST108518.LM196M7.jpg" class="img_item" alt="LM196M7 datasheet preview">
      //  </td>
      //  </tr>
      MetaPartDescriptor part = new MetaPartDescriptor();
      part.MetaSource = MetaSourceId;

      // Manufacturer
      string xPath = ".//td[1]/img[contains(@alt, 'Logo')]";
      // An alt of "STMicroelectronics Logo" gives "STMicroelectronics"; a missing logo image or an
      // empty alt falls back to "Unknown".
      string mfg = row.SelectSingleNode(xPath)?.GetAttributeValue("alt", "")?.Replace(" Logo", "");
      if (!string.IsNullOrEmpty(mfg))
      {
        part.AddManufacturer(mfg);
      }
      else
      {
        part.AddManufacturer("Unknown");
      }

      // Part Name
      xPath = ".//td[2]/a";
      HtmlNode anchor = row.SelectSingleNode(xPath);
      // A row without a part link is counted but produces no descriptor.
      if (anchor == null) return;

      {
        string name = StringUtil.GetTrimmedUTF8(anchor.InnerText);

        // SearchMode: check part name
        name = MetaSearchUtil.CheckPartNameMatch(name, searchString, searchMode);
        if (string.IsNullOrEmpty(name)) return;

        part.Name = name;
      }

      // The href starts with "/" and the base already ends with "/".
      part.DetailsUrl = CONST_BASE_URL + anchor.GetAttributeValue("href", null)?.TrimStart('/');

      // Description
      xPath = ".//td[3]";
      string description = StringUtil.GetTrimmedUTF8(row.SelectSingleNode(xPath)?.InnerText);
      // Everything up to and including the first " - " is dropped, so "Op amp - low noise" becomes
      // "low noise"; the text is kept whole when there is no " - ", when it ends the string, or
      // when the cell is missing (i stays -1).
      int i = description?.IndexOf(" - ") ?? -1;
      if (i >= 0 && description.Length > (i + 3))
      {
        description = description.Substring(i + 3); // remove product/function type
      }
      part.Description = description;

      // Category
      part.Category = MetaSearchUtil.GetCategoryFromDescription(part.Description, part.Name);

      // Package name
      part.Package = MetaSearchUtil.GetPackageNameFromDescription(part.Description, part.Category);

      // Parameters
      MetaSearchUtil.GetParametersFromDescription(part.Parameters, part.Category, part.Description, part.Name);

      
      Log.Debug("Add part: " + part);

      // Only the immediately preceding kept part is compared, so duplicates separated by another
      // row stay; a merged row is discarded and _prevDescriptor keeps pointing at the earlier one.
      if (!MergeToPrevious(_prevDescriptor, part))
      {
        resultList.Add(part);
        _prevDescriptor = part;
      }
    }

    /// <summary>
    /// Treats two rows as one part when name, manufacturer and details URL match exactly (ordinal)
    /// and the descriptions differ by at most 6 Damerau–Levenshtein edits; for example "10V" versus
    /// "12V" is one substitution and merges.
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
      // On a failed download the part comes back unchanged, with no failure reported to progress.
      HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WinInet, part.DetailsUrl, null);
      if (htmlDoc == null)
      {
        Log.Warn("Datasheet4U: Cannot load details html.");
        return part;
      }

      // 1. search pdf download anchor
      string xPath = ".//a[contains(@href, '/pdf/')]";
      HtmlNode h = htmlDoc.DocumentNode.SelectSingleNode(xPath);
      if (h == null)
      {
        xPath = ".//a[contains(@href, '/pdf-down/')]";
        h = htmlDoc.DocumentNode.SelectSingleNode(xPath);
      }
      if (h == null)
      {
        Log.Warn("Datasheet4U: Pdf download anchor not found.");
        return part;
      }

      var downloadLink = h.GetAttributeValue("href", null);
      // Site-relative links are made absolute by dropping the leading slash, since the base URL
      // already ends in one; other hrefs are used as they are.
      if (downloadLink?.StartsWith("/") == true)
      {
        downloadLink = CONST_BASE_URL + downloadLink.Substring(1);
      }

      // 2. search link image
      //<img alt="LG6911D_-_STMICROELECTRONICS datasheet preview" style="float:none;height:auto;width:120px"
      //     src="https://datasheet4u.com/prvw/0801/184/DST731414.LG6911D.jpg">
      xPath = ".//img[contains(@alt, 'datasheet preview')]";
      // The preview image URL may stay null; the datasheet is still added without it.
      string imageLink = htmlDoc.DocumentNode.SelectSingleNode(xPath)?.GetAttributeValue("src", null);

      // The file name joins manufacturer and part name with StringUtil.CH_UNDERLINE and appends
      // ".pdf".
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
    /// Reports success after a minimal delay without reading linkInfo or progress.
    /// </summary>
    public async Task<bool> LoadDatasheetLink(MetaPartDatasheet linkInfo, WebProgress progress)
    {
      await Task.Delay(1);
      return true;
    }
  }
}
