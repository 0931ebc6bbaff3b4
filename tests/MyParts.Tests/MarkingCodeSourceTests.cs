/*
 * Drives each marking-code search class against answers set up through FakeWeb before the call,
 * then flattens the returned descriptors into one text line per row, so a whole result is checked
 * with a single array assert. The shared Search helper runs the search, requires that no failure
 * was reported and that every row names only its own source, and returns the rows together with
 * the progress. Each page mixes rows that must be kept with rows that must be dropped (other
 * markings, placeholder text, short rows), so each expected array shows both the filtering and the
 * cleanup. The last tests cover reported failure causes and the offline fallback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using MyParts.MarkingCodeSearch;
using MyParts.Model;
using MyParts.WebScraping;
using Xunit;

namespace MyParts.Tests
{
    /// <summary>
    /// Each marking-code source of the marking tab searches against pages written here and gives
    /// the rows its own parser makes; failed searches are reported and fall back to the absent cache.
    /// Rows read "markings;part type;manufacturers;packages;pin counts;descriptions".
    /// </summary>
    [Collection("Web")]
    public class MarkingCodeSourceTests
    {
        /// <summary>
        /// Stops the test on a reported failure before any row is read. SourceList must be exactly
        /// this source's id, not a merged list.
        /// </summary>
        private static async Task<(List<MarkingCodeDescriptor> Rows, WebProgress Progress)> Search(IMarkingCodeSearch source, string code, SearchMode mode)
        {
            var progress = new WebProgress();
            var rows = await source.SearchMarkingCodeAsync(code, mode, progress, false);
            Assert.False(progress.IsFailed);
            Assert.All(rows, r => Assert.Equal(new[] { source.SourceId }, r.SourceList));
            return (rows.ToList(), progress);
        }

        /// <summary>
        /// Fields are joined with ";" and list items with "|". Several expectations show lists
        /// sorted rather than in page order, and an empty field shows as "--".
        /// </summary>
        private static string[] Text(IEnumerable<MarkingCodeDescriptor> rows)
        {
            return rows.Select(r => string.Join(";", string.Join("|", r.MarkingList), r.PartType, string.Join("|", r.ManufacturerList),
                string.Join("|", r.PackageList), string.Join("|", r.PinCountList), string.Join("|", r.DescriptionList))).ToArray();
        }

        [Fact]
        public async Task Alldatasheet()
        {
            // The first row lists three markings but keeps only A7 under exact match. The second
            // row lacks a manufacturer cell, yet its expected row carries the first row's mapped
            // manufacturer. The A7W row is dropped. The bracketed note and the trailing line are
            // cut from the description, and "Total : 3" becomes TotalRecords.
            FakeWeb.Install().Answer("view_marking.jsp?sSearchword=A7&sPage=1&sField=0", @"<html><body><table></table><table></table>
<table><tr><td>Total :  3 Results  1/1 Page</td></tr></table><div></div><div></div><div></div><div><table><tr><td><table>
<tr><th>Manufacturer</th></tr>
<tr><td>Nxp</td><td>A7;A7p;A7t</td><td>BAV99</td><td>SOT23</td><td><a href='//www.alldatasheet.com/datasheet-pdf/pdf/16226/PHILIPS/BAV99.html'>pdf</a></td><td>High-speed double diode [Old version datasheet]
NXP</td></tr>
<tr><td>A7</td><td>BAV99W</td><td>SOT323</td><td></td><td>High-speed double diode</td></tr>
<tr><td>Di</td><td>A7W</td><td>BAV99W</td><td>SOT-323</td><td></td><td>Switching diode</td></tr>
</table></td></tr></table></div></body></html>");

            var (rows, progress) = await Search(new SearchMarkingAlldatasheet(), "A7", SearchMode.EXACT_MATCH);

            Assert.Equal(new[] {
                "A7;BAV99;NXP Semiconductors;SOT-23;3;High-speed double diode",
                "A7;BAV99W;NXP Semiconductors;SOT-323;3;High-speed double diode" }, Text(rows));
            // The protocol-relative link gets https, the file name is the page name with .pdf, and
            // the referer is the progress's open link.
            var sheet = Assert.Single(rows[0].DatasheetUrlList);
            Assert.Equal(("https://www.alldatasheet.com/datasheet-pdf/pdf/16226/PHILIPS/BAV99.html", "BAV99.pdf", progress.OpenLink),
                (sheet.DetailsLink, sheet.FileName, sheet.Referer));
            // An empty link cell gives no datasheet entry.
            Assert.Empty(rows[1].DatasheetUrlList);
            Assert.Equal(3, progress.TotalRecords);
        }

        [Fact]
        public async Task Alltransistors()
        {
            // "1A;1AM" keeps only 1A, and the blank-separated packages come back as a sorted list.
            // The second row's package link points at #img1, whose div supplies the image URL. The
            // 1K row is dropped, and slashes in the description get spaces around them.
            FakeWeb.Install().Answer("alltransistors.com/smd-search.php?search=1A", @"<div><table><tbody>
<tr><td>1A;1AM</td><td><a href='/transistor.php?transistor=8361'>MMBT3904</a></td><td>SOT-23 SC-59</td><td>NPN/40V/0.2A</td></tr>
<tr><td>1A</td><td><a>BC846A</a></td><td><a class='anchor'></a><a href='#img1'>SOT23</a></td><td>NPN</td></tr>
<tr><td>1K</td><td><a>BC848B</a></td><td>SOT-23</td><td>NPN</td></tr>
</tbody></table><div id='img1'><b>SOT23</b><i style=""background-image: url('https://alltransistors.com/packs/sot23.gif')""></i></div></div>");

            var (rows, _) = await Search(new SearchMarkingAlltransistors(), "1A", SearchMode.EXACT_MATCH);

            Assert.Equal(new[] { "1A;MMBT3904;--;SC-59|SOT-23;3;NPN / 40V / 0.2A", "1A;BC846A;--;SOT-23;3;NPN" }, Text(rows));
            Assert.Equal(new[] { "https://alltransistors.com/packs/sot23.gif" }, rows[1].PackageImageUrlList);
        }

        [Fact]
        public async Task Caxapa()
        {
            // Captures the posted form body, so the query the source builds can be checked.
            string form = null;
            FakeWeb.Install()
                .Answer("codebook/bakend", request =>
                {
                    form = request.Content.ReadAsStringAsync().Result;
                    return Html(@"<table><tbody><tr><th>Marking</th></tr>
<tr><td>1A</td><td>SOT-23</td><td>MMBT3904</td><td>Phi</td><td>NPN switching transistor</td></tr>
<tr><td>1A_</td><td>SOT323</td><td>BC846AW</td><td>Nxp</td><td>NPN/65V</td></tr>
<tr><td>11A</td><td>SOT-23</td><td>BSS138</td><td>ON</td><td>N-MOSFET</td></tr></tbody></table><div class='pages'><a class='free'>next</a></div>");
                })
                .Answer("caxapa.ru/codebook/", "<html></html>");

            var source = new SearchMarkingCaxapa();
            var (rows, _) = await Search(source, "1A", SearchMode.START_WITH);

            // START_WITH appends * to the code, sent URL-encoded as %2A, along with the first
            // offset, page size and language.
            Assert.Equal("search=1A%2A&start=0&package=&perpage=15&lang=en", form);
            // The page's "1A_" comes back as "1A?", while 11A does not start with 1A and is
            // dropped. The last cell in each row becomes the description, and a short manufacturer
            // key becomes its full name.
            Assert.Equal(new[] {
                "1A;MMBT3904;Philips;SOT-23;3;NPN switching transistor",
                "1A?;BC846AW;NXP Semiconductors;SOT-323;3;NPN / 65V" }, Text(rows));
            // The pager text was no number; the same instance searches again.
            Assert.Equal(Text(rows), Text((await Search(source, "1A", SearchMode.START_WITH)).Rows));
        }

        [Fact]
        public async Task ElectronicaPT()
        {
            // The two names split on <br> and the mapped key in the last cell make three sorted
            // manufacturers. The image path from the site root gets the https host, and the A7W
            // row is dropped.
            FakeWeb.Install().Answer("en.electronica-pt.com/smd?ref=A7&opt=e&page=1", @"<table>
<tr><td><a>A7</a></td><td><a>BAV99</a></td><td>NXP<br>Philips</td><td></td><td><div><div><img alt='SOT23' src='/smd/i/a/sot23.jpg'></div></div></td><td><a>Nex</a></td></tr>
<tr><td><a>A7W</a></td><td><a>BAV99W</a></td><td>NXP</td><td></td><td></td></tr></table>");

            var (rows, _) = await Search(new SearchMarkingElectronicaPT(), "A7", SearchMode.EXACT_MATCH);

            Assert.Equal(new[] { "A7;BAV99;Nexperia|NXP|Philips;SOT-23;3;--" }, Text(rows));
            Assert.Equal(new[] { "https://en.electronica-pt.com/smd/i/a/sot23.jpg" }, rows[0].PackageImageUrlList);
        }

        [Fact]
        public async Task Hotenda()
        {
            // The header row is skipped, and comma-separated packages become a list with a dash
            // inserted. The A7W row is dropped, and the manufacturer is read from link text as
            // well as plain text.
            FakeWeb.Install().Answer("hotenda.com/marking-code/search/list/A7/page-1.html", @"<html><body><div></div><div><div><div><table>
<tr><th>Marking Code</th><th>Type</th><th>Manufacture</th><th>Packages</th></tr>
<tr><td>A7</td><td><a href='bav99.html'>BAV99</a></td><td>Nexperia</td><td>SOT23, SOT-23-3</td></tr>
<tr><td>A7W</td><td>BAV99W</td><td>Nxp</td><td>SOT323</td></tr>
<tr><td>A7</td><td>BAV70</td><td><a href='nxp.html'>Nxp</a></td><td>SOT23</td></tr>
</table></div></div></div></body></html>");

            var (rows, _) = await Search(new SearchMarkingHotenda(), "A7", SearchMode.EXACT_MATCH);

            Assert.Equal(new[] { "A7;BAV99;Nexperia;SOT-23|SOT-23-3;3;--", "A7;BAV70;NXP Semiconductors;SOT-23;3;--" }, Text(rows));
        }

        [Fact]
        public async Task Kytelabs()
        {
            // Three pages answer: the code chart, a notes page whose anchor explains the footnote
            // letter, and an outlines page linking the package anchor to an image. The letter
            // after the code turns into "?" in the marking, and its note, with the letter turned
            // into "?", joins the description. The second row has one leading cell fewer and still
            // gets the marking, and the "-REEL" suffix is cut from the part.
            FakeWeb.Install()
                .Answer("charts/semi/outlines.html", "<table><tr><td><a href='../semi/sot23.gif'>SOT23</a></td><td><b><a name='sot23'></a></b></td></tr></table>")
                .Answer("charts/semi/hinweise.html", "<div><p><a name='t'>t</a></p></div><div>t = made in Malaysia</div>")
                .Answer("charts/smdcode/ca.html", @"<html><body><div><div><table>
<tr><th>Code</th><th>Pins</th></tr>
<tr><th>A7<a href='../semi/hinweise.html#t'>t</a></th><td>3</td><td><a href='../semi/outlines.html#sot23'>SOT23</a></td><td>BAV99-REEL</td><td>Phi Nxp</td><td>dual diode</td><td></td><td></td></tr>
<tr><td>0</td><td>SOT323</td><td>BAV99W</td><td>NXP</td><td>dual diode</td><td></td><td></td></tr>
</table></div></div></body></html>");

            var (rows, progress) = await Search(new SearchMarkingKytelabs(), "A7", SearchMode.START_WITH);

            Assert.Equal(new[] {
                "A7?;BAV99;NXP Semiconductors|Philips;SOT-23;3;? = made in Malaysia|dual diode",
                "A7?;BAV99W;NXP Semiconductors;SOT-323;3;? = made in Malaysia|dual diode" }, Text(rows));
            Assert.Equal(new[] { "https://www.kytelabs.de/charts/semi/sot23.gif" }, rows[0].PackageImageUrlList);
            // OpenLink is the chart page that was parsed.
            Assert.Equal("https://www.kytelabs.de/charts/smdcode/ca.html", progress.OpenLink);
        }

        [Fact]
        public async Task RepairCompanion()
        {
            // The answer is JSON with single quotes. Device names are upper-cased, and 1AM is
            // dropped under exact match. "Unknown" as a package gives "--". From "3|x" only the
            // number is kept, and an empty pin count is derived from the package. The equivalent
            // data is split on its newline.
            FakeWeb.Install().Answer("repaircompanion.com/api/smd?q=1A&page=1&limit=100", @"{'total_pages':1,'items':[
{'code':'1A','device':'mmbt3904','manufacturer':'Phi, ON','package':'SOT23|SOT323','pin_count':'','leaded_equivalent_data':'2N3904\nNPN general purpose'},
{'code':'1AM','device':'mmbt3904l'},
{'code':'1A','device':'bc846a','manufacturer':'Nxp','package':'Unknown','pin_count':'3|x'}]}", "application/json");

            var (rows, progress) = await Search(new SearchMarkingRepairCompanion(), "1A", SearchMode.EXACT_MATCH);

            Assert.Equal(new[] {
                "1A;MMBT3904;Onsemi|Philips;SOT-23|SOT-323;3;2N3904|NPN general purpose",
                "1A;BC846A;NXP Semiconductors;--;3;--" }, Text(rows));
            // Counts the two rows kept, not the three items.
            Assert.Equal(2, progress.TotalRecords);
            // OpenLink is the site's search page for people, not the API address that was queried.
            Assert.Equal("https://repaircompanion.com/tools/smd-search?search=1A", progress.OpenLink);
        }

        [Fact]
        public async Task SManuals()
        {
            // The index page is read first, and the detail page is followed through the on-site
            // link whose text is 1A; the /about link with the same text is not taken. Image paths
            // lose "_small" or switch "small" to "big". The datasheet's referer is the detail
            // page.
            var web = FakeWeb.Install()
                .Answer("s-manuals.com/smd/1a", @"<table id='sortTable'><tbody>
<tr><td>1A<img src='img/sot23_small.png'></td><td>SOT-23<img src='pkg/small/sot23.png'></td><td>MMBT3904</td><td>Nxp, Phi</td><td>NPN/40V/0.2A</td><td><a href='//www.s-manuals.com/pdf/datasheet/m/m/mmbt3904_nxp.pdf'>pdf</a></td></tr>
<tr><td>1AM</td><td>SOT-23</td><td>MMBT3904L</td><td>ON</td><td>NPN</td><td></td></tr></tbody></table>")
                .Answer("s-manuals.com/smd", "<table id='smdTable'><tr><td><a href='https://www.s-manuals.com/smd/1a'>1A</a><a href='https://www.s-manuals.com/smd/1b'>1B</a><a href='/about'>1A</a></td></tr></table>");

            var (rows, _) = await Search(new SearchMarkingSManuals(), "1A", SearchMode.EXACT_MATCH);

            Assert.Equal(new[] { "1A;MMBT3904;NXP Semiconductors|Philips;SOT-23;3;NPN / 40V / 0.2A" }, Text(rows));
            Assert.Equal(new[] { "https://www.s-manuals.com/img/sot23.png", "https://www.s-manuals.com/pkg/big/sot23.png" }, rows[0].PackageImageUrlList);
            var sheet = Assert.Single(rows[0].DatasheetUrlList);
            Assert.Equal(("https://www.s-manuals.com/pdf/datasheet/m/m/mmbt3904_nxp.pdf", "mmbt3904_nxp.pdf", "MMBT3904", "https://www.s-manuals.com/smd/1a"),
                (sheet.Link, sheet.FileName, sheet.Name, sheet.Referer));
            // One request for the index and one for the detail page.
            Assert.Equal(2, web.Requests.Count);
        }

        [Fact]
        public async Task SMDMark()
        {
            // "Found 2 records" becomes TotalRecords. The second row shows placeholder text
            // instead of a part, so the part comes from the last segment of the detail link. The
            // first row's numeric link segment is ignored in favour of the part cell, and its
            // package loses the note in brackets.
            FakeWeb.Install().Answer("smdmark.com/en-US/search/code?id=1A", @"<p>Found 2 records</p><table class='dataTable'><tr><th>Code</th></tr>
<tr><td>1A</td><td>MMBT3904</td><td>Phi</td><td>SOT-23 (Tape and Reel)</td><td>3</td><td>NPN/40V</td><td><a href='/en-US/p/3563'>x</a></td><td></td></tr>
<tr><td>1A;1Ap</td><td>Login to show</td><td>Nxp</td><td>3</td><td></td><td>……</td><td><a href='/en-US/p/BC846A'>x</a></td><td></td></tr></table>");

            var (rows, progress) = await Search(new SearchMarkingSMDMark(), "1A", SearchMode.EXACT_MATCH);

            Assert.Equal(new[] { "1A;MMBT3904;Philips;SOT-23;3;NPN / 40V", "1A;BC846A;NXP Semiconductors;—;3;--" }, Text(rows));
            Assert.Equal(2, progress.TotalRecords);
        }

        [Fact]
        public async Task SMDMarkingCodes()
        {
            // The part type is the first line of the category cell, whether it is a link or plain
            // text. The alternative part goes into the description, 11A is dropped, and SOD-123
            // yields two pins. A manufacturer cell holding several names is kept as given.
            FakeWeb.Install().Answer("smdmarkingcodes.com/Index/search?p=1&xuanze=1&markingcode=1A&baohan=0&fenzuan=0", @"<html><body>
<div></div><div></div><div></div><div></div><div>We found 2 records</div><div></div><div></div><div><div><div><table>
<tr><th>MarkingCode</th><th>MainCategory</th><th>Manufacturer</th><th>Package</th><th>AlternativePart</th></tr>
<tr><td>1A</td><td><a>Bipolar Transistor</a><br>NPN</td><td>NXP Semiconductors / Philips</td><td>SOT23</td><td>MMBT3904</td></tr>
<tr><td>11A</td><td><a>Diode</a></td><td>Vishay</td><td>SOD123</td><td>BAS16</td></tr>
<tr><td>1A</td><td>Diode<br>Switching</td><td>Vishay</td><td>SOD123</td><td>BAS16</td></tr>
</table></div></div></div></body></html>");

            var (rows, progress) = await Search(new SearchMarkingSMDMarkingCodes(), "1A", SearchMode.EXACT_MATCH);

            Assert.Equal(new[] { "1A;Bipolar Transistor;NXP Semiconductors / Philips;SOT-23;3;MMBT3904", "1A;Diode;Vishay Semiconductor;SOD-123;2;BAS16" }, Text(rows));
            Assert.Equal(2, progress.TotalRecords);
        }

        [Fact]
        public async Task TexasInstrument()
        {
            // The marking cell may hold several codes split by <br>, and the first cell is the
            // orderable part. "D | 8" yields SOIC-8 and "P | 8" yields DIP-8. With no count the
            // package is "--" and the pin count 0. Under START_WITH, LM324 is dropped and only the
            // matching marking of a multi-code cell is kept.
            FakeWeb.Install().Answer("ti.com/packaging/en/docs/partlookup.tsp?partmarking=LM358", @"<table id='resultstable'><tbody>
<tr><td>LM358DR</td><td>LM358</td><td>D | 8</td><td>ACTIVE</td><td>Dual Operational Amplifier</td></tr>
<tr><td>LM358P</td><td>LM358P</td><td>P | 8</td><td>ACTIVE</td><td>Dual Operational Amplifier</td></tr>
<tr><td>LM358BIDR</td><td>L358B<br>LM358B</td><td>D</td><td>ACTIVE</td><td>Dual op amp</td></tr>
<tr><td>LM324DR</td><td>LM324</td><td>D | 14</td><td>ACTIVE</td><td>Quad op amp</td></tr></tbody></table>");

            var (rows, _) = await Search(new SearchMarkingTexasInstrument(), "LM358", SearchMode.START_WITH);

            Assert.Equal(new[] {
                "LM358;LM358DR;Texas Instruments;SOIC-8;8;Dual Operational Amplifier",
                "LM358P;LM358P;Texas Instruments;DIP-8;8;Dual Operational Amplifier",
                "LM358B;LM358BIDR;Texas Instruments;--;0;Dual op amp" }, Text(rows));
        }

        [Fact]
        public async Task YouNeedOne()
        {
            // The index page lists code links, and the detail request is the base address plus the
            // href of the link whose text is A7. The third cell holds the manufacturer, the
            // package and its image, split by <br>. Description lines are split on <br> and
            // sorted, and A7W is dropped.
            FakeWeb.Install()
                .Answer("smd.yooneed.one//codeA7", @"<div class='results-contents'>
<div><div>A7</div><div>BAV99</div><div>Nexperia<br>SOT23<img src=""img/sot23.png""></div><div>High-speed switching diode<br>Dual series</div></div>
<div><div>A7W</div><div>BAV99W</div><div>Nexperia</div><div></div></div></div>")
                .Answer("smd.yooneed.one/", "<div><div><a href='codeA7'>A7</a><a href='codeA8'>A8</a><a href='/about'>A7</a></div></div>");

            var (rows, _) = await Search(new SearchMarkingYouNeedOne(), "A7", SearchMode.EXACT_MATCH);

            Assert.Equal(new[] { "A7;BAV99;Nexperia;SOT-23;3;Dual series|High-speed switching diode" }, Text(rows));
            Assert.Equal(new[] { "https://smd.yooneed.one/img/sot23.png" }, rows[0].PackageImageUrlList);
        }

        /// <summary>
        /// Each row gives a source, a URL part to answer, a body and the cause it must report. A
        /// part that matches no request gives a download failure. An empty page gives a parser
        /// error, and a row too short to parse gives a parser error too. Known message texts map to
        /// the limit and database causes.
        /// </summary>
        [Theory]
        [InlineData(typeof(SearchMarkingAlltransistors), "nothing", "", WebProgress.FailureCauses.DOWNLOAD_FAILED)]
        [InlineData(typeof(SearchMarkingSMDMark), "smdmark.com", "", WebProgress.FailureCauses.PARSER_ERROR)]
        [InlineData(typeof(SearchMarkingSMDMark), "smdmark.com", "<p>We allow query 20 times a day.</p>", WebProgress.FailureCauses.DAILY_LIMIT_REACHED)]
        [InlineData(typeof(SearchMarkingRepairCompanion), "repaircompanion.com", "Database error occurred", WebProgress.FailureCauses.DATABASE_ERROR)]
        [InlineData(typeof(SearchMarkingCaxapa), "caxapa.ru", "<table><tbody><tr><th>Marking</th></tr><tr><td>1A</td><td>SOT-23</td></tr></tbody></table>", WebProgress.FailureCauses.PARSER_ERROR)]
        public async Task FailedAnswerIsReported(Type sourceType, string urlPart, string body, WebProgress.FailureCauses cause)
        {
            FakeWeb.Install().Answer(urlPart, body);
            var progress = new WebProgress();

            // Created by type through a parameterless constructor. On failure the search returns
            // null instead of an empty list.
            var rows = await ((IMarkingCodeSearch)Activator.CreateInstance(sourceType)).SearchMarkingCodeAsync("1A", SearchMode.EXACT_MATCH, progress, false);

            Assert.Null(rows);
            Assert.Equal((true, cause), (progress.IsFailed, progress.Cause));
        }

        [Fact]
        public async Task OfflineFallbackWithoutCacheFileGivesNoRows()
        {
            // The cache file must be absent, so the fallback after the failed download has nothing
            // to read.
            string cacheFile = AssetManager.GetAssetFullPath(AssetManager.AssetType.MarkingCache, "Marking");
            Assert.EndsWith(Path.Combine("Other", "Marking.dat"), cacheFile);
            Assert.False(File.Exists(cacheFile));
            // No answer is set up, so the request fails.
            var web = FakeWeb.Install();
            var progress = new WebProgress();

            var rows = await new SearchMarkingHotenda().SearchMarkingCodeAsync("A7", SearchMode.EXACT_MATCH, progress, false);

            Assert.Null(rows);
            Assert.True(progress.IsFailed);
            Assert.Equal(0, progress.TotalRecords);
            // Exactly one request is made before falling back; no further pages are tried.
            Assert.Single(web.Requests);
        }

        /// <summary>
        /// A 200 response with UTF-8 HTML, for handlers that build their answer from the request.
        /// </summary>
        private static HttpResponseMessage Html(string body)
        {
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(body, Encoding.UTF8, "text/html") };
        }
    }
}
