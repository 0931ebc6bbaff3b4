/*
 * Scrapes semiconductors.es for parts matching a search text and for a chosen part's datasheet
 * links. SearchPartAsync passes every table row of the search page to ParseTableRow, which counts
 * it, builds a descriptor and drops it when MergeToPrevious finds a repeat of the last kept one in
 * _prevDescriptor. GetPartDetailsAsync fills gaps from the details page header, then collects
 * links from a separate datasheets page. Only when that yields none does it fall back to the
 * single link on the details page.
 */
using log4net;
using MCore.Utils;
using MyParts.WebScraping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;

namespace MyParts.MetaSearch
{
    internal class SearchMetaSemiconductorsEs : IMetaPartSearch
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public MetaPartSource MetaSourceId { get; } = MetaPartSource.SEMICONDUCTORSES;
        public DistributorSearch.DistributorSource DistributorSourceId { get; }

        public string BaseUrl { get; } = CONST_BASE_URL;

        private static readonly string CONST_BASE_URL = @"https://semiconductors.es";
        /// <summary>
        /// {0} receives the URL-encoded search text, e.g. search.php?sWord=BC547; the doubled
        /// braces keep it literal through the interpolation.
        /// </summary>
        private static readonly string CONST_SEARCH_URL = $@"{CONST_BASE_URL}/search.php?sWord={{0}}";
        /// <summary>
        /// {0} receives the last path segment of a details URL, filled in by GetPartDetailsAsync.
        /// </summary>
        private static readonly string CONST_DATASHEETS_URL = $@"{CONST_BASE_URL}/datasheet/{{0}}";

        public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString, SearchMode searchMode, WebProgress progress)
        {
            Log.Debug("SemiconductorEs: meta part search for: " + searchString);

            List<MetaPartDescriptor> resultList = new List<MetaPartDescriptor>();

            string url = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString));
            if (progress.OpenLink == null)
                progress.OpenLink = url;

            HtmlAgilityPack.HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.To_String, url, progress, progress.Cts);
            // Cancellation yields the empty list; load and parse failures below report
            // PROGRESS_FAILED and return null instead.
            if (progress.Cts.IsCancellationRequested)
                return resultList;
            if (htmlDoc == null)
            {
                Log.Warn("SemiconductorEs: htmlDoc is null.");
                progress.Report(WebProgress.PROGRESS_FAILED);
                return null;
            }

            // When the site reports no exact match, the search ends with the empty list and no
            // failure report.
            if (htmlDoc.DocumentNode?.InnerText?.Contains("No data that matches perfectly") == true)
                return resultList;

            // Takes the rows of every table in the body, headings included; rows without a part
            // link are filtered out in ParseTableRow.
            HtmlAgilityPack.HtmlNodeCollection tableRowList = htmlDoc.DocumentNode.SelectNodes("/html/body//table/tr");
            if (tableRowList == null)
            {
                Log.Warn("SemiconductorEs: parsing of Table failed.");
                progress.Report(WebProgress.PROGRESS_FAILED);
                return null;
            }

            _prevDescriptor = null;
            foreach (HtmlAgilityPack.HtmlNode tr in tableRowList)
                ParseTableRow(tr, resultList, searchString, searchMode, progress);

            return resultList;
        }

        private void ParseTableRow(HtmlAgilityPack.HtmlNode tr, List<MetaPartDescriptor> resultList, string searchString, SearchMode searchMode, WebProgress progress)
        {
            // The third cell (description) is read below.
            if (tr.ChildNodes?.Count < 3)
                return;

            // Counted before any filtering, so rows later dropped for a missing link, a name
            // mismatch or a merge still raise TotalRecords.
            progress.TotalRecords++;
            MetaPartDescriptor descriptor = new MetaPartDescriptor();
            descriptor.MetaSource = this.MetaSourceId;

            // The part link may sit at any depth in the first cell; a row without one stops here.
            HtmlAgilityPack.HtmlNode aNode = tr.ChildNodes[0].SelectSingleNode(".//a");
            if (aNode == null)
                return;
            string partName = StringUtil.GetTrimmedUTF8(aNode?.InnerText);
            // An empty or null result means the name fails the search mode, and the row is
            // dropped.
            partName = MetaSearchUtil.CheckPartNameMatch(partName, searchString, searchMode);
            if (String.IsNullOrEmpty(partName))
                return;
            descriptor.Name = partName;
            // The href is site-relative and gets the base URL in front; a missing href leaves just
            // the base URL, since C# concatenates null as empty.
            descriptor.DetailsUrl = CONST_BASE_URL + aNode.GetAttributeValue("href", null);

            string manufacturer = tr.ChildNodes[1].InnerText;
            descriptor.AddManufacturer(manufacturer);

            HtmlAgilityPack.HtmlNode descNode = tr.ChildNodes[2].SelectSingleNode(".//b");
            descriptor.Description = StringUtil.GetTrimmedUTF8(descNode?.InnerText);
            descriptor.Category = MetaSearchUtil.GetCategoryFromDescription(descriptor.Description, descriptor.Name);
            descriptor.Package = MetaSearchUtil.GetPackageNameFromDescription(descriptor.Description, descriptor.Category);
            MetaSearchUtil.GetParametersFromDescription(descriptor.Parameters, descriptor.Category, descriptor.Description, descriptor.Name);

            Log.Debug("Add part: " + descriptor);
            if (!MergeToPrevious(_prevDescriptor, descriptor))
            {
                resultList.Add(descriptor);
                _prevDescriptor = descriptor;
            }
        }

        /// <summary>
        /// A repeat needs equal name, manufacturer and details URL (case-sensitive) and
        /// descriptions at most 6 edits apart; only the last kept row is compared.
        /// </summary>
        private bool MergeToPrevious(MetaPartDescriptor prev, MetaPartDescriptor current)
        {
            if (prev == null)
                return false;
            if (!String.Equals(prev.Name, current.Name))
                return false;
            if (!String.Equals(prev.Manufacturer, current.Manufacturer))
                return false;
            if (!String.Equals(prev.DetailsUrl, current.DetailsUrl))
                return false;
            if (MCore.Utils.DamerauLevenshtein.DamerauLevenshteinDistance(prev.Description, current.Description) > 6)
                return false;
            return true;
        }

        private MetaPartDescriptor _prevDescriptor;

        public async Task<MetaPartDescriptor> GetPartDetailsAsync(MetaPartDescriptor part, WebProgress progress)
        {
            HtmlAgilityPack.HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.To_String, part.DetailsUrl);
            // An unreadable details page returns the part unchanged, with no datasheet links
            // added.
            if (htmlDoc == null)
            {
                Log.Warn("SemiconductorEs: Cannot load details html.");
                return part;
            }

            // Text of the h2 in the page header, used like a search description to fill the gaps
            // below.
            string headerText = StringUtil.GetTrimmedUTF8(htmlDoc.DocumentNode.SelectSingleNode("//header/h2")?.InnerText);
            // Values from the search row win: Package is filled only when empty and Category only
            // when NONE, and Package uses the category as it was before that fill. Parameters are
            // always added from the header.
            if (String.IsNullOrEmpty(part.Package))
                part.Package = MetaSearchUtil.GetPackageNameFromDescription(headerText, part.Category);
            if (part.Category == Model.MetaSearchCategory.NONE)
                part.Category = MetaSearchUtil.GetCategoryFromDescription(headerText, part.Name);
            MetaSearchUtil.GetParametersFromDescription(part.Parameters, part.Category, headerText, part.Name);

            string subUrl = part.DetailsUrl;
            if (subUrl != null)
            {
                // The datasheets page reuses the last segment of the details URL: a details URL
                // ending in /bc547.html gives datasheet/bc547.html on the same host. Without a
                // slash, no second page is fetched.
                int pos = subUrl.LastIndexOf(StringUtil.CH_SLASH);
                if (pos >= 0)
                {
                    subUrl = String.Format(CONST_DATASHEETS_URL, subUrl.Substring(pos + 1));
                    HtmlAgilityPack.HtmlDocument htmlDatasheets = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.To_String, subUrl);
                    // If the datasheets page fails to load, the list stays as it was and the
                    // fallback below can run.
                    if (htmlDatasheets != null)
                        ParseDatasheetFromDatasheetsPage(part, htmlDatasheets);
                }
            }
            // The single link on the details page is used only when the datasheets page produced
            // no link.
            if (part.DatasheetLinks.Count == 0)
            {
                Log.Warn("SemiconductorEs: parse from datasheet page provided no result, try parse details page.");
                ParseDatasheetFromdetailsPage(part, htmlDoc);
            }

            return part;
        }

        /// <summary>
        /// Each div with class parent is one datasheet entry, used only if it has a 'datasheet pdf'
        /// link and its Part Number value matches the part's name exactly.
        /// </summary>
        private void ParseDatasheetFromDatasheetsPage(MetaPartDescriptor part, HtmlAgilityPack.HtmlDocument htmlDoc)
        {
            string xpath;

            xpath = "//div[@class='parent']";
            var nodeList = htmlDoc.DocumentNode.SelectNodes(xpath);

            if (nodeList?.Count > 0)
            {
                foreach(var node in nodeList)
                {
                    xpath = ".//a[text()[contains(., 'datasheet pdf')]]";
                    var aDownload = node.SelectSingleNode(xpath);
                    if (aDownload != null)
                    {
                        string url = aDownload?.GetAttributeValue("href", null);
                        if (url != null)
                        {
                            // Relative links get the base URL in front; links already starting
                            // with it are kept as they are.
                            if (url.StartsWith(CONST_BASE_URL) == false)
                                url = CONST_BASE_URL + url;

                            xpath = ".//td[text()[contains(., 'Part Number')]]";
                            var tdNode = node.SelectSingleNode(xpath)?.NextSibling;
                            string partName = tdNode?.InnerText;

                            // Entries for other part numbers on the page fail the exact match and
                            // are skipped.
                            partName = MetaSearchUtil.CheckPartNameMatch(StringUtil.GetTrimmedUTF8(partName), part.Name, SearchMode.EXACT_MATCH);
                            if (!String.IsNullOrEmpty(partName))
                            {
                                xpath = ".//td[text()[contains(., 'Manufacturer')]]";
                                tdNode = node.SelectSingleNode(xpath)?.NextSibling;
                                string manufacturer = StringUtil.GetTrimmedUTF8(tdNode?.InnerText);

                                // A trailing parenthetical is cut off, e.g. 'X (Y)' becomes 'X'; a
                                // '(' at position 0 leaves the text whole, because only pos > 0
                                // cuts.
                                int pos = manufacturer?.IndexOf("(") ?? -1;
                                if (pos > 0)
                                    manufacturer = manufacturer.Substring(0, pos).Trim();

                                manufacturer = MetaSearchUtil.MapManufacturerName(manufacturer);

                                xpath = ".//img[@title='Freeview Datasheet']";
                                var imgNode = node.SelectSingleNode(xpath);
                                // The preview source is stored as given, with no base URL added,
                                // and may be null.
                                string imageUrl = imgNode?.GetAttributeValue("src", null);

                                var datasheet = new MetaPartDatasheet
                                {
                                    MetaSource = MetaSourceId,
                                    Name = manufacturer + " Datasheet",
                                    FileName = manufacturer + StringUtil.CH_UNDERLINE + part.Name + ".pdf",
                                    Link = url,
                                    PreviewImageUrl = imageUrl,
                                    Manufacturer = manufacturer,
                                };

                                // Make sure the name is unique, append a number if needed
                                var i = 1;
                                var template = datasheet.Name;
                                // Unlike the other scraper, this also numbers FileName: the second
                                // entry of a manufacturer becomes 'M Datasheet 2', and the counter
                                // is added as an extra underline-separated segment before .pdf.
                                while (part.DatasheetLinks.FirstOrDefault(dl => string.Equals(datasheet.Name, dl.Name)) != null)
                                {
                                    i++;
                                    datasheet.Name = template + StringUtil.CH_SPACE + i;
                                    datasheet.FileName =
                                        manufacturer + StringUtil.CH_UNDERLINE + part.Name + StringUtil.CH_UNDERLINE + i + ".pdf";
                                }
                                part.DatasheetLinks.Add(datasheet);
                            }
                        }
                    }
                }
            }
        }   // ParseDatasheetFromDatasheetsPage()
        /// <summary>
        /// Takes the link from the element two siblings after the image with alt 'Datasheet' and
        /// always prefixes the base URL. Names use part.Manufacturer unmapped, and the datasheet's
        /// Manufacturer stays unset.
        /// </summary>
        private void ParseDatasheetFromdetailsPage(MetaPartDescriptor part, HtmlAgilityPack.HtmlDocument htmlDoc)
        {
            string xpath;

            xpath = "//img[@alt='Datasheet']";
            string url = htmlDoc.DocumentNode.SelectSingleNode(xpath)?.NextSibling?.NextSibling?.GetAttributeValue("href", null);
            if (url != null)
            {
                xpath = "//img[@title='Freeview Datasheet']";
                string imageUrl = htmlDoc.DocumentNode.SelectSingleNode(xpath)?.GetAttributeValue("src", null);

                var datasheet = new MetaPartDatasheet
                {
                    MetaSource = MetaSourceId,
                    Name = part.Manufacturer + " Datasheet",
                    FileName = part.Manufacturer + StringUtil.CH_UNDERLINE + part.Name + ".pdf",
                    Link = CONST_BASE_URL + url,
                    PreviewImageUrl = imageUrl,
                };
                part.DatasheetLinks.Add(datasheet);
            }
        }   // ParseDatasheetFromdetailsPage()

        /// <summary>
        /// Does no work: yields once and returns true without touching linkInfo or progress.
        /// </summary>
        public async Task<bool> LoadDatasheetLink(MetaPartDatasheet linkInfo, WebProgress progress)
        {
            await Task.Delay(1);
            return true;
        }
    }   // class SearchMetaSemiconductorsEs
}   // namespace MyParts.MetaSearch
