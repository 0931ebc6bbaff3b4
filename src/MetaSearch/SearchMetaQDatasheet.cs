/*
 * Searches the QDatasheet site for parts and resolves their datasheet links. SearchPartAsync loads
 * a single results page, without cookies or paging, and passes each listing row to ParseTableRow.
 * ParseTableRow appends descriptors to the shared result list and drops near-duplicates through
 * MergeToPrevious and the _prevDescriptor field. GetPartDetailsAsync loads a part's details page,
 * takes the preview anchor, and asks GetRealPdfLinkAsync for the PDF address found in the viewer
 * page's iframe.
 */
using System;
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
  internal class SearchMetaQDatasheet : IMetaPartSearch {
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private static readonly string CONST_BASE_URL = @"https://www.qdatasheet.com/";
    private static readonly string CONST_SEARCH_URL = CONST_BASE_URL + @"search-pdf/{0}";

    /// <summary>
    /// Last part added in the current search, reset before the rows are parsed.
    /// </summary>
    private MetaPartDescriptor _prevDescriptor;

    public DistributorSource DistributorSourceId { get; }

    public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString,
      SearchMode searchMode, WebProgress progress) {
      Log.Debug("QDatasheet: meta part search for: " + searchString);

      var resultList = new List<MetaPartDescriptor>();

      // In tab Datasheets the first step is to query the search page
      var link = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString));
      if (progress.OpenLink == null)
        progress.OpenLink = link;

      var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.LoadUrl_Get, 
        link, progress: progress, cts: progress.Cts);
      // Cancellation returns an empty list rather than null.
      if (progress.Cts.IsCancellationRequested)
        return resultList;

      if (htmlDoc == null) {
        Log.Warn("QDatasheet: htmlDoc is null.");
        progress.ReportFailed(WebProgress.FailureCauses.DOWNLOAD_FAILED);
        return null;
      }

      var rootNode = htmlDoc.DocumentNode;
      // The not-found message is matched without regard to case and gives an empty list, not a
      // failure.
      if (rootNode?.InnerText?.ContainsIgnoreCase("Datasheet Not Found") == true)
        return resultList;

      // parse body
      var tableRows = htmlDoc.DocumentNode.SelectNodes(".//div[@class='dTBRow TBList']");
      // A page that has no listing rows and is not a not-found page counts as a parser error.
      if (tableRows == null) {
        Log.Warn("QDatasheet: parsing of List failed.");
        progress.ReportFailed(WebProgress.FailureCauses.PARSER_ERROR);
        return null;
      }

      _prevDescriptor = null;
      foreach (var row in tableRows) {
        ParseTableRow(row, resultList, searchString, searchMode, progress);
      }

      return resultList;
    }

    private void ParseTableRow(HtmlNode row, List<MetaPartDescriptor> resultList, string searchString,
      SearchMode searchMode, WebProgress progress) {
      // Manufacturer
      // <div class="dTBCell TBHide" style="width: 225px;">Texas Instruments</div>
      // <div class="dTBCell TBHide" style="width: 225px;">Bel Fuse -&gt; Bel Fuse Inc.</div>
      // group 1: <div class="dTBCell TBHide" style="width: 298px; "> Littelfuse </div>
      // group 2: <div class="dTBCell TBHide" style="width: 298px; "> Bel Fuse - > Bel Fuse Inc. </div>
      // group 3: <div class="dTBCell TBHide" style="width: 300px;">BOURNS</div>

      progress.TotalRecords++;

      // TotalRecords was raised above for every row, including rows dropped later for a missing
      // anchor or a name mismatch.
      var part = new MetaPartDescriptor();
      part.MetaSource = MetaSourceId;

      var xpath = @".//div[1]";
      var manufacturerNode = row.SelectSingleNode(xpath);
      if (manufacturerNode != null) {
        // A renamed maker written as "Old Co - > New Co" becomes "Old Co - New Co".
        var manName = manufacturerNode.InnerText?.Replace("- >", "-");

        part.AddManufacturer(manName);
      }

      // Part and Details Link
      //<div class="dTBCell TBHide" style="width: 298px;"><a href="/MAIN_FUSE_A/Littelfuse/pdf/" title="MAIN_FUSE_A" class="DataList_First_Field hoverover_Cyan"> MAIN_FUSE_A </a></div>
      xpath = @".//div[2]/a";
      var partAnchor = row.SelectSingleNode(xpath);
      // Rows without a part anchor are dropped, and the manufacturer set above is discarded with
      // the part.
      if (partAnchor == null)
        return;

      // The part name comes from the anchor's title attribute; a missing title becomes an empty
      // string.
      var pnString = partAnchor.GetAttributeValue("title", "").GetTrimmedUTF8();
      pnString = MetaSearchUtil.CheckPartNameMatch(pnString, searchString, searchMode);
      if (string.IsNullOrEmpty(pnString))
        return;

      part.Name = pnString;

      part.DetailsUrl = partAnchor.GetAttributeValue("href", null);
      if (part.DetailsUrl?.StartsWith(@"//") == true)
        part.DetailsUrl = "https:" + part.DetailsUrl;
      else if (part.DetailsUrl?.StartsWith(@"/") == true)
        part.DetailsUrl = CONST_BASE_URL + part.DetailsUrl.Substring(1);

      // Description
      xpath = @".//div[3]";
      var descriptionNode = row.SelectSingleNode(xpath);
      part.Description = descriptionNode.InnerText.GetTrimmedUTF8();

      part.Category = MetaSearchUtil.GetCategoryFromDescription(part.Description, part.Name);
      part.Package = MetaSearchUtil.GetPackageNameFromDescription(part.Description, part.Category);
      MetaSearchUtil.GetParametersFromDescription(part.Parameters, part.Category, part.Description, part.Name);

      Log.Debug("Add part: " + part);
      // A row matching the previous one in name, manufacturer and URL, with descriptions within
      // edit distance 6, is dropped.
      if (!MergeToPrevious(_prevDescriptor, part)) {
        resultList.Add(part);
        _prevDescriptor = part;
      }
    }

    /// <summary>
    /// A null prev never merges. Otherwise, exact matches of name, manufacturer and details URL
    /// plus a description edit distance of at most 6 mark current as a duplicate.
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
    /// Loads the details page without cookies and adds one datasheet entry built from the preview
    /// anchor. The part is returned unchanged when the page or anchor is missing.
    /// </summary>
    public async Task<MetaPartDescriptor> GetPartDetailsAsync(MetaPartDescriptor part, WebProgress progress) {
      var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.LoadUrl_Get, part.DetailsUrl);
      if (htmlDoc == null) {
        Log.Warn("QDatasheet: Cannot load details html.");
        return part;
      }

      var xpath = @".//div[@id='preimg']/a";
      var anchor = htmlDoc.DocumentNode.SelectSingleNode(xpath);
      if (anchor == null) {
        Log.Warn("QDatasheet: Pdf download anchor not found.");
        return part;
      }

      var pdfLink = anchor.GetAttributeValue("href", null);
      if (pdfLink != null) {
        xpath = @".//img";
        var imgNode = anchor.SelectSingleNode(xpath);
        var previewImage = imgNode?.GetAttributeValue("src", null);
        if (previewImage?.StartsWith(@"//") == true)
          previewImage = "https:" + previewImage;

        if (pdfLink.StartsWith(@"//"))
          pdfLink = "https:" + pdfLink;

        // The actual file URL comes from a second request, to the viewer page.
        var pdfFileLink = await GetRealPdfLinkAsync(pdfLink, progress);

        var link = new MetaPartDatasheet {
          MetaSource = MetaSourceId,
          Name = part.Manufacturer,
          FileName = $"{part.Manufacturer}{StringUtil.CH_UNDERLINE}{part.Name}.pdf",
          Link = pdfFileLink,
          PreviewImageUrl = previewImage,
          Manufacturer = part.Manufacturer
        };

        part.DatasheetLinks.Add(link);
      }

      return part;
    }

    /// <summary>
    /// Returns the src of the contentpdf iframe, with an https scheme added to protocol-relative
    /// values, or null when the page or iframe is missing.
    /// </summary>
    private async Task<string> GetRealPdfLinkAsync(string pdfdoclink, WebProgress progress) {
      var htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.LoadUrl_Get, pdfdoclink);
      if (htmlDoc == null) {
        Log.Warn("QDatasheet: Cannot load real pdf link.");
        return null;
      }

      // e.g. https://www.qdatasheet.com/qds_url/pdfgo/3PDF1PJIXJGAXPYK.pdf
      string pdfFileLink = null;
      var xpath = @".//iframe[@id='contentpdf']";
      var iframe = htmlDoc.DocumentNode.SelectSingleNode(xpath);
      if (iframe != null) {
        // e.g. //www.qdatasheet.com/qds_url/pdfjs/As7341-3.pdf
        pdfFileLink = iframe.GetAttributeValue("src", null);
        if (pdfFileLink?.StartsWith(@"//") == true)
          pdfFileLink = "https:" + pdfFileLink;
      }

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

    public MetaPartSource MetaSourceId { get; } = MetaPartSource.QDATASHEET;

    public string BaseUrl { get; } = CONST_BASE_URL;
  }
}
