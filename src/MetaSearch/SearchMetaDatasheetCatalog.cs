/*
 * Scrapes the Datasheet Catalog site in two stages. SearchPartAsync loads the results page, reads
 * the hit count, drops the table's heading row and hands every other row to ParseTableRow.
 * ParseTableRow builds a descriptor and keeps it unless MergeToPrevious finds it repeats the last
 * kept one, which is held in _prevDescriptor and reset for each search. GetPartDetailsAsync later
 * turns a part's details page into sorted MetaPartDatasheet links through ParseDatasheets and
 * CreateDatasheetLink. Both requests send the cookie from getCookies.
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
    internal class SearchMetaDatasheetCatalog : IMetaPartSearch
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public MetaPartSource MetaSourceId { get; } = MetaPartSource.DATASHEETCATALOG;
        public DistributorSearch.DistributorSource DistributorSourceId { get; }

        public string BaseUrl { get; } = CONST_BASE_URL;

        private static readonly string CONST_BASE_URL = @"https://search.datasheetcatalog.net/";
        /// <summary>
        /// Doubled braces survive the interpolation as a literal {0}, which the later string.Format
        /// fills with the URL-encoded search text after key/, e.g. BC547 gives key/BC547.
        /// </summary>
        private static readonly string CONST_SEARCH_URL = $@"{CONST_BASE_URL}key/{{0}}";
        private static readonly string CONST_PREVIEW_BASE_URL = @"https://www.datasheetcatalog.com";

        public async Task<IList<MetaPartDescriptor>> SearchPartAsync(string searchString, SearchMode searchMode, WebProgress progress)
        {
            Log.Debug("DatasheetCatalog: meta part search for: " + searchString);

            List<MetaPartDescriptor> resultList = new List<MetaPartDescriptor>();

            string url = string.Format(CONST_SEARCH_URL, WebUtility.UrlEncode(searchString));
            // An OpenLink that is already set is left alone; the #TabelMare fragment points a
            // browser at the results table.
            if (progress.OpenLink == null)
                progress.OpenLink = url + "#TabelMare";

            HtmlAgilityPack.HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.To_String, url, progress, progress.Cts, getCookies());
            // Cancellation returns the empty list, while load and parse failures below report
            // PROGRESS_FAILED and return null, so a cancelled search can be told from a failed
            // one.
            if (progress.Cts.IsCancellationRequested)
                return resultList;
            if (htmlDoc == null)
            {
                Log.Warn("DatasheetCatalog: htmlDoc is null.");
                progress.Report(WebProgress.PROGRESS_FAILED);
                return null;
            }

            // A page of only partial matches counts as no hits and returns the empty list without
            // reporting failure.
            if (htmlDoc.DocumentNode?.InnerText?.Contains("I found datasheets that contain only:") == true)
                return resultList;

            // The count sits in the node after the parent of the bold 'Datasheets found :: '
            // label; if any step is missing or the text is not an integer, TotalRecords stays as
            // it was.
            HtmlAgilityPack.HtmlNode hitCountNode = htmlDoc.DocumentNode.SelectSingleNode("//b[text()[contains(., 'Datasheets found :: ')]]")?.ParentNode?.NextSibling;
            if (int.TryParse(StringUtil.GetTrimmedUTF8(hitCountNode?.InnerText), out int hitCount))
                progress.TotalRecords = hitCount;

            HtmlAgilityPack.HtmlNodeCollection tableRowList = htmlDoc.DocumentNode.SelectNodes("//table[@id='TabelMare']/tr");
            if (tableRowList == null)
            {
                Log.Warn("DatasheetCatalog: parsing of TabelMare failed.");
                progress.Report(WebProgress.PROGRESS_FAILED);
                return null;
            }

            // The first row holds the column headings, not a part.
            if (tableRowList.Count > 0)
                tableRowList.RemoveAt(0);

            _prevDescriptor = null;
            foreach (HtmlAgilityPack.HtmlNode tr in tableRowList)
                ParseTableRow(tr, resultList, searchString, searchMode);
            return resultList;
        }

        private void ParseTableRow(HtmlAgilityPack.HtmlNode tr, List<MetaPartDescriptor> resultList, string searchString, SearchMode searchMode)
        {
            // Name, description and manufacturer come from child nodes 1, 2 and 3, so rows with
            // fewer than four children are skipped.
            if (tr.ChildNodes?.Count < 4)
                return;

            MetaPartDescriptor descriptor = new MetaPartDescriptor();
            descriptor.MetaSource = this.MetaSourceId;

            string partName = StringUtil.GetTrimmedUTF8(tr.ChildNodes[1].InnerText);
            // An empty or null result means the name does not fit the search mode, and the row is
            // dropped.
            partName = MetaSearchUtil.CheckPartNameMatch(partName, searchString, searchMode);
            if (String.IsNullOrEmpty(partName))
                return;
            descriptor.Name = partName;

            descriptor.Description = StringUtil.GetTrimmedUTF8(tr.ChildNodes[2].InnerText);

            string manufacturer = StringUtil.GetTrimmedUTF8(tr.ChildNodes[3].InnerText);
            descriptor.AddManufacturer(manufacturer);

            // Order matters: the package lookup takes the category found here, and the parameter
            // lookup takes both.
            descriptor.Category = MetaSearchUtil.GetCategoryFromDescription(descriptor.Description, descriptor.Name);
            descriptor.Package = MetaSearchUtil.GetPackageNameFromDescription(descriptor.Description, descriptor.Category);
            MetaSearchUtil.GetParametersFromDescription(descriptor.Parameters, descriptor.Category, descriptor.Description, descriptor.Name);

            // A row whose name cell has no link is dropped even though the fields above were
            // already filled.
            HtmlAgilityPack.HtmlNode a = tr.ChildNodes[1].SelectSingleNode("./a");
            if (a == null)
                return;
            descriptor.DetailsUrl = a.GetAttributeValue("href", null);

            Log.Debug("Add part: " + descriptor);
            // Only kept rows become the new previous entry, so a run of repeats is compared
            // against its first row.
            if (!MergeToPrevious(_prevDescriptor, descriptor))
            {
                resultList.Add(descriptor);
                _prevDescriptor = descriptor;
            }
        }

        /// <summary>
        /// Treats current as a repeat when name, manufacturer and details URL are equal
        /// (case-sensitive) and the descriptions are at most 6 Damerau-Levenshtein edits apart,
        /// e.g. 'NPN transistor' against 'NPN transistors' is 1 and merges. Only the last kept row
        /// is compared, so repeats separated by another part stay apart.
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
            if (DamerauLevenshtein.DamerauLevenshteinDistance(prev.Description, current.Description) > 6)
                return false;
            return true;
        }

        private MetaPartDescriptor _prevDescriptor;

        public async Task<MetaPartDescriptor> GetPartDetailsAsync(MetaPartDescriptor part, WebProgress progress)
        {
            // Called without progress or a cancellation token, only with the site cookie.
            HtmlAgilityPack.HtmlDocument htmlDoc = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.To_String, part.DetailsUrl,null, null, getCookies());
            // A page that cannot be loaded leaves the part unchanged, whereas a page without the
            // table yields null.
            if (htmlDoc == null)
            {
                Log.Warn("DatasheetCatalog: Cannot load details html.");
                return part;
            }

            // The details page marks its table by class, not by id as the results page does.
            HtmlAgilityPack.HtmlNodeCollection tableRowList = htmlDoc.DocumentNode.SelectNodes("//table[@class='TabelMare']/tr");
            if (tableRowList == null)
            {
                Log.Warn("DatasheetCatalog: parsing of details TabelMare failed.");
                progress.Report(WebProgress.PROGRESS_FAILED);
                return null;
            }

            foreach (HtmlAgilityPack.HtmlNode tr in tableRowList)
                ParseDatasheets(tr, part);

            // Replaces the list with a new one ordered by Name, so numbered names such as 'X
            // Datasheet 2' follow 'X Datasheet'.
            part.DatasheetLinks = part.DatasheetLinks.OrderBy(link => link.Name).ToList();
            return part;
        }

        private void ParseDatasheets(HtmlAgilityPack.HtmlNode tr, MetaPartDescriptor part)
        {
            try
            {
                var tdList = tr?.SelectNodes("./td");
                if (tdList?.Count < 4)
                    return;

                var tdDatasheet = tdList[2];
                var a = tdDatasheet?.SelectSingleNode("./a");
                if (a == null)
                    return;

                // The href is a javascript:openreq('...') call; removing that prefix and the
                // closing quote and parenthesis leaves the bare URL.
                string pdfLink = a.GetAttributeValue("href", "")?.Replace("javascript:openreq('", "")?.Replace("')", "");
                pdfLink = pdfLink != null ? StringUtil.GetTrimmedUTF8(pdfLink) : null;
                string manufacturer = tdDatasheet?.InnerText;
                // Cell text such as 'BC547 datasheet from X' yields X; without that phrase the
                // whole cell text is used as the manufacturer.
                int pos = manufacturer?.IndexOf("datasheet from ") ?? -1;
                if (pos >= 0)
                    manufacturer = manufacturer?.Substring(pos + "datasheet from ".Length);

                MetaPartDatasheet datasheet = CreateDatasheetLink(part, pdfLink, manufacturer);
                if (datasheet != null)
                {
                    HtmlAgilityPack.HtmlNodeCollection imgNodes = a.SelectNodes("./picture/img");
                    if (imgNodes?.Count > 0)
                    {
                        string src = imgNodes[0].GetAttributeValue("src", null);
                        if (!string.IsNullOrEmpty(src))
                            datasheet.PreviewImageUrl = CONST_PREVIEW_BASE_URL + src;
                    }

                    // Make sure the name is unique, append a number if needed
                    var i = 1;
                    var template = datasheet.Name;
                    // The first clash turns 'X Datasheet' into 'X Datasheet 2' and the next into
                    // 'X Datasheet 3', because i starts at 1 and is raised before use; FileName
                    // gets no counter.
                    while (part.DatasheetLinks.FirstOrDefault(dl => string.Equals(datasheet.Name, dl.Name)) != null)
                    {
                        i++;
                        datasheet.Name = template + StringUtil.CH_SPACE + i;
                    }

                    part.DatasheetLinks.Add(datasheet);
                }
            }
            catch(Exception e)
            {
                // Any exception only skips this row; the caller's loop still parses the remaining
                // rows.
                Log.Warn("Cannot parse datasheet links: " + e.Message);
            }
        }   // ParseDatasheets()

        /// <summary>
        /// Returns null when the link or the manufacturer is null or empty. A link on the catalog's
        /// own domain keeps its last path segment as file name, e.g. one ending in /abc.pdf gives
        /// abc.pdf; other links use the part name plus .pdf. The mapped manufacturer then prefixes
        /// both Name and FileName.
        /// </summary>
        private MetaPartDatasheet CreateDatasheetLink(MetaPartDescriptor part, string pdflink, string manufacturer)
        {
            if (string.IsNullOrEmpty(pdflink))
                return null;
            if (string.IsNullOrEmpty(manufacturer))
                return null;
            string filename;
            if (pdflink.Contains("datasheetcatalog.com"))
                filename = pdflink.Substring(pdflink.LastIndexOf('/') + 1);
            else
                filename = part.Name + ".pdf";
            manufacturer = MetaSearchUtil.MapManufacturerName(manufacturer);

            return new MetaPartDatasheet
            {
                MetaSource = MetaSourceId,
                Name = manufacturer + " Datasheet",
                FileName = manufacturer + StringUtil.CH_UNDERLINE + filename,
                Link = pdflink,
                Manufacturer = manufacturer,
            };
        }   // CreateDatasheetLink()

        // Work around the free view ?fromsite=true set by the search engine.
        // storing a cookie for the domain with the fromsite=true name=value pair
        private CookieContainer getCookies()
        {
            CookieContainer cook = new CookieContainer();
            cook.Add(new Cookie("fromsite", "true") { Domain = "pdf.datasheetcatalog.com" });
            return cook;

        }   // getCookies()

        /// <summary>
        /// Does no work: yields once and returns true without touching linkInfo or progress.
        /// </summary>
        public async Task<bool> LoadDatasheetLink(MetaPartDatasheet linkInfo, WebProgress progress)
        {
            await Task.Delay(1);
            return true;
        }
    }   // class SearchMetaDatasheetCatalog
}   // namespace MyParts.MetaSearch
