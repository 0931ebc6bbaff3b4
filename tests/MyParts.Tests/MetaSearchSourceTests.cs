/*
 * Tests each meta-search source against canned pages and JSON answers, with no real network. Each
 * test installs a FakeWeb, and each Answer pairs a fragment of a requested URL with the body to
 * return. The source under test is never handed that fake; it must reach the installed one on its
 * own. A test then runs SearchPartAsync and passes the part it returns to GetPartDetailsAsync, and
 * sometimes passes a datasheet link to LoadDatasheetLink. Parameters are compared through Format,
 * brought in by the static using, and the Web collection keeps these tests from running in
 * parallel with one another.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using MyParts.MetaSearch;
using MyParts.Model;
using MyParts.WebScraping;
using Xunit;
using static MyParts.Tests.MetaSearchUtilTests;

namespace MyParts.Tests
{
    /// <summary>
    /// Each meta-search source of the Meta Search tab against pages written here in the shape its
    /// XPath/JSON code reads: the descriptors it makes (name, manufacturer, package, category,
    /// parameters, datasheet links) and how a failed answer is reported.
    /// </summary>
    [Collection("Web")]
    public class MetaSearchSourceTests
    {
        /// <summary>
        /// In the list row, the marking comes from the span in parentheses, the package text SOT23
        /// is expected back as SOT-23, and the package image comes from the inline background-image
        /// style. Only the first of the four leaders lists has a row, so the three empty lists must
        /// add no parts.
        /// </summary>
        [Fact]
        public async Task AlltransistorsListThenDetailsThenPdfLink()
        {
            FakeWeb.Install()
                .Answer("search.php?search=BC847B", "<ul class='leaders'><li><span><a href='https://alltransistors.com/transistor.php?transistor=9'>BC847B</a><span>(Marking 1F)</span></span><span><b>P</b><span>SOT23</span><span><b></b><i style=\"background-image: url('https://alltransistors.com/packs/sot23.gif')\"></i></span></span></li></ul>"
                    + "<ul class='leaders'></ul><ul class='leaders'></ul><ul class='leaders'></ul>")
                .Answer("transistor.php", "<div id='colLeft'><div class='z'>Material of Transistor: Si\nPolarity: NPN\nAbsolute Maximum Ratings\nMaximum Collector Power Dissipation (Pc): 0.25 W\nMaximum Collector-Emitter Voltage |Vce|: 45 V\n"
                    + "Maximum Collector Current |Ic max|: 0.1 A\nMax. Operating Junction Temperature (Tj): 150 °C\nTransition Frequency (ft): 100 MHz\nForward Current Transfer Ratio (hFE), MIN: 200\n"
                    + "<div class='zpdf'><p><a href='//www.alltransistors.com/pdfviewer.php?url=-1-http://nxp.com/bc847.pdf&title=nxp'><img src='/bc847.png'></a></p></div></div></div>")
                .Answer("pdfviewer.php", "<span data-link='//www.alltransistors.com/pdf/bc847.pdf'>Open as PDF</span>");
            var source = new SearchMetaAlltransistors();
            var progress = new WebProgress();

            // Assert.Single fails unless exactly one part comes back, and then returns that part
            // for the later checks.
            var part = Assert.Single(await source.SearchPartAsync("BC847B", SearchMode.EXACT_MATCH, progress));
            Assert.Equal(("BC847B", "1F", "SOT-23", MetaSearchCategory.TRANSISTOR_BJT), (part.Name, part.Marking, part.Package, part.Category));
            Assert.Equal(new[] { "https://alltransistors.com/packs/sot23.gif" }, part.PackageImageUrlList);

            // The details page is a block of colon-separated lines. Section headers such as the
            // Absolute Maximum Ratings line give no parameter. The transition frequency is
            // expected with a MIN suffix even though the page shows none, and the hFE line carries
            // MIN in its label, which moves after the value (200 MIN).
            await source.GetPartDetailsAsync(part, progress);
            Assert.Equal(new[] { "TRANSISTOR_BJT_MATERIAL=Si", "TRANSISTOR_BJT_POLARITY=NPN", "TRANSISTOR_BJT_PD_MAX=0.25 W", "TRANSISTOR_BJT_UCE=45 V", "TRANSISTOR_BJT_IC_MAX=0.1 A",
                "TRANSISTOR_BJT_TJ_MAX=150 °C", "TRANSISTOR_BJT_FT=100 MHz MIN", "TRANSISTOR_BJT_HFE=200 MIN" }, part.Parameters.Select(Format));
            var sheet = Assert.Single(part.DatasheetLinks);
            // The manufacturer and the sheet name both come from the title parameter of the PDF
            // viewer link. That short form is expanded to a full name, so the part and the sheet
            // must agree.
            Assert.Equal(("NXP Semiconductors", "NXP Semiconductors"), (part.Manufacturer, sheet.Name));
            // LoadDatasheetLink fetches the viewer page and takes the data-link attribute of its
            // span. The link and the Referer are both protocol-relative on the page and are
            // expected back with an https scheme.
            Assert.True(await source.LoadDatasheetLink(sheet, progress));
            Assert.Equal(("https://www.alltransistors.com/pdf/bc847.pdf", "https://www.alltransistors.com/pdfviewer.php?url=-1-http://nxp.com/bc847.pdf&title=nxp"), (sheet.Link, sheet.Referer));
        }

        /// <summary>
        /// This page holds several sibling tables before the result table, and the result table is
        /// nested inside a div. The Total line sets the record count, and the package, category and
        /// parameters all come from the description cell.
        /// </summary>
        [Fact]
        public async Task AlldatasheetTableThenDetailsWithPdfCookies()
        {
            FakeWeb.Install()
                .Answer("view.jsp?Searchword=2N7000&sPage=1", "<html><body><table></table><table></table><table><tr><td>Total :  1 Page : 1/1</td></tr></table><table><tr><td>Match&Start with '2N7000'</td></tr></table>"
                    + "<div><table><tr><td><table><tr><th>Manufacturer</th></tr><tr><td>Fairchild Semiconductor</td><td>2N7000</td><td><a href='//www.alldatasheet.com/datasheet-pdf/pdf/50838/FAIRCHILD/2N7000.html'>PDF</a></td>"
                    + "<td>N-Channel Enhancement Mode Field Effect Transistor 60V 0.2A TO-92</td></tr></table></td></tr></table></div><table><tr><td>Old version</td></tr></table></body></html>")
                .Answer("/pdf/50838/", "<table><tr><td>Manufacturer</td> <td>Fairchild Semiconductor [FAIRCHILD]</td></tr><tr><td id='main_img'><a href='//www.alldatasheet.com/datasheet-pdf/view/50838/FAIRCHILD/2N7000.html'><img src='//www.alldatasheet.com/2N7000.jpg'></a></td></tr></table>"
                    + "<a href='https://www.onsemi.com/pdf/2n7000.pdf'>Click here</a>")
                .Answer("/view/50838/", "<table><tr><td><iframe src='//www.alldatasheet.com/viewer.html?file=//pdf1.alldatasheet.com/datasheet-pdf/view/50838/FAIRCHILD/2N7000/x/datasheet.pdf'></iframe></td></tr></table>");
            var source = new SearchMetaAlldatasheet();
            var progress = new WebProgress();

            // The search runs twice, the first time with a throwaway progress. The second run must
            // still give one part and a record count of one, so nothing left by the first run may
            // add rows or skip them.
            Assert.Single(await source.SearchPartAsync("2N7000", SearchMode.EXACT_MATCH, new WebProgress()));
            var part = Assert.Single(await source.SearchPartAsync("2N7000", SearchMode.EXACT_MATCH, progress));
            Assert.Equal(1, progress.TotalRecords);
            Assert.Equal(("2N7000", "Fairchild Semiconductor", "TO-92", MetaSearchCategory.TRANSISTOR_MOSFET, "https://www.alldatasheet.com/datasheet-pdf/pdf/50838/FAIRCHILD/2N7000.html"), (part.Name, part.Manufacturer, part.Package, part.Category, part.DetailsUrl));
            // From the description, N-Channel gives the channel, 60V gives UDS and 0.2A gives ID.
            // The package (TO-92) is taken from the same text and does not appear as a parameter.
            Assert.Equal(new[] { "TRANSISTOR_MOSFET_CHANNEL=N-Channel", "TRANSISTOR_MOSFET_UDS=60 V", "TRANSISTOR_MOSFET_ID_MAX=0.2 A" }, part.Parameters.Select(Format));

            // The details page gives two sheets, in this order. The first is the plain Click here
            // link, named with the bracketed short maker name plus Latest. The second is the file
            // parameter of the viewer iframe, reached through the main_img link. That takes three
            // fetches: search, pdf page and view page.
            await source.GetPartDetailsAsync(part, progress);
            Assert.Equal(new[] { ("FAIRCHILD Latest", "https://www.onsemi.com/pdf/2n7000.pdf"), ("FAIRCHILD", "https://pdf1.alldatasheet.com/datasheet-pdf/view/50838/FAIRCHILD/2N7000/x/datasheet.pdf") },
                part.DatasheetLinks.Select(d => (d.Name, d.Link)));
            var pdf = part.DatasheetLinks[1];
            // The cookies are read back for the PDF host itself. Their three values are the three
            // path segments that follow view/ in the link: the number, the short maker name and
            // the part.
            var chk = pdf.Cookies.GetCookies(new Uri(pdf.Link));
            Assert.Equal(("50838", "FAIRCHILD", "2N7000"), (chk["chk"]?.Value, chk["chk2"]?.Value, chk["chk3"]?.Value));
            // The Referer is the iframe src with https added. Only the file parameter becomes the
            // link.
            Assert.Equal("https://www.alldatasheet.com/viewer.html?file=//pdf1.alldatasheet.com/datasheet-pdf/view/50838/FAIRCHILD/2N7000/x/datasheet.pdf", pdf.Referer);
        }

        /// <summary>
        /// The manufacturer is the logo alt text with its trailing Logo word removed. The
        /// description drops the category prefix before the dash, DIP8 is expected back as DIP-8,
        /// Dual gives two channels, and 3V to 32V becomes a range.
        /// </summary>
        [Fact]
        public async Task Datasheet4URowThenDetails()
        {
            var web = FakeWeb.Install()
                .Answer("share_search.php?sWord=LM358", "<table class='search-results'><tr><td><img alt='Texas Instruments Logo'></td><td><a href='/LM358/TexasInstruments/datasheet-1234'>LM358</a></td><td>Op Amp - Dual Operational Amplifier 3V to 32V DIP8</td></tr></table>")
                .Answer("datasheet-1234", "<a href='/pdf/1234/LM358.pdf'>PDF</a><img alt='LM358 datasheet preview' src='https://datasheet4u.com/prvw/1234.jpg'>");
            var source = new SearchMetaDatasheet4U();
            var progress = new WebProgress();

            var part = Assert.Single(await source.SearchPartAsync("LM358", SearchMode.EXACT_MATCH, progress));
            Assert.Equal(("LM358", "Texas Instruments", "Dual Operational Amplifier 3V to 32V DIP8", "DIP-8", MetaSearchCategory.ANALOG_OPAMP), (part.Name, part.Manufacturer, part.Description, part.Package, part.Category));
            Assert.Equal(new[] { "ANALOG_OPAMP_CHANNELS=2", "ANALOG_OPAMP_SINGLE_VCC=3..32 V RANGE" }, part.Parameters.Select(Format));

            await source.GetPartDetailsAsync(part, progress);
            var sheet = Assert.Single(part.DatasheetLinks);
            Assert.Equal(("Texas Instruments", "https://datasheet4u.com/pdf/1234/LM358.pdf", "https://datasheet4u.com/prvw/1234.jpg"), (sheet.Name, sheet.Link, sheet.PreviewImageUrl));
            // Requests records method and full URL. Exactly two GETs means the details step makes
            // a single fetch, and that no PDF or preview image is downloaded. Relative hrefs
            // resolve against the site root.
            Assert.Equal(new[] { "GET https://datasheet4u.com/share_search.php?sWord=LM358", "GET https://datasheet4u.com/LM358/TexasInstruments/datasheet-1234" }, web.Requests);
        }

        /// <summary>
        /// The heading count (2) sets TotalRecords, but only the row whose sixth cell reads
        /// Original becomes a part, so the Scan row is counted and then dropped.
        /// </summary>
        [Fact]
        public async Task DatasheetArchiveKeepsOriginalRowsThenDetails()
        {
            FakeWeb.Install()
                .Answer("?q=1N4148", "<h2 id='datasheets'>Datasheets <span class='result-count'>(2)</span></h2><table><tbody>"
                    + "<tr><td><a href='//www.datasheetarchive.com/1N4148-a.html'>1N4148</a></td><td></td><td>Vishay</td><td>Small Signal Fast Switching Diode 100V 300mA DO-35</td><td></td><td>Original</td><td></td></tr>"
                    + "<tr><td><a href='//www.datasheetarchive.com/1N4148-b.html'>1N4148</a></td><td></td><td>Philips</td><td>Switching diode</td><td></td><td>Scan</td><td></td></tr></tbody></table>")
                .Answer("1N4148-a.html", "<a href='https://www.datasheetarchive.com/pdf/1N4148.pdf'>Download Datasheet</a><label>Type</label> <span>Original</span>");
            var source = new SearchMetaDatasheetArchive();
            var progress = new WebProgress();

            var part = Assert.Single(await source.SearchPartAsync("1N4148", SearchMode.EXACT_MATCH, progress));
            Assert.Equal(2, progress.TotalRecords);
            Assert.Equal(("1N4148", "Vishay Semiconductor", "Original", "DO-35", MetaSearchCategory.DIODE_SWITCH, "https://www.datasheetarchive.com/1N4148-a.html"), (part.Name, part.Manufacturer, part.DatasheetType, part.Package, part.Category, part.DetailsUrl));
            // The current is scaled to amperes: 300mA becomes 0.3 A. Of the row's description,
            // 100V gives URRM.
            Assert.Equal(new[] { "DIODE_SWITCH_URRM=100 V", "DIODE_SWITCH_IF=0.3 A" }, part.Parameters.Select(Format));

            // The details page supplies the Download Datasheet link, and its Type label supplies
            // the sheet's DatasheetType. The sheet name repeats the expanded manufacturer from the
            // search row.
            await source.GetPartDetailsAsync(part, progress);
            var sheet = Assert.Single(part.DatasheetLinks);
            Assert.Equal(("Vishay Semiconductor", "https://www.datasheetarchive.com/pdf/1N4148.pdf", "Original"), (sheet.Name, sheet.Link, sheet.DatasheetType));
        }

        /// <summary>
        /// The header row (th) must be skipped. Positive, 5V and 1.5A in the description map to
        /// polarity, VOUT and IOUT, and TO-220 is taken as the package.
        /// </summary>
        [Fact]
        public async Task DatasheetHKRowThenDetails()
        {
            FakeWeb.Install()
                .Answer("search.php?q=LM7805", "<table class='search-result'><tr><th>Part</th></tr><tr><td><a href='/datasheet/7805/LM7805.html'>LM7805</a></td><td>Fairchild</td><td>Positive Voltage Regulator 5V 1.5A TO-220</td></tr></table>")
                .Answer("LM7805.html", "<a class='download' href='/pdf/7805/LM7805.pdf'>Download</a><img class='preview' src='/preview/7805.png'>");
            var source = new SearchMetaDatasheetHK();
            var progress = new WebProgress();

            var part = Assert.Single(await source.SearchPartAsync("LM7805", SearchMode.EXACT_MATCH, progress));
            Assert.Equal(("LM7805", "Fairchild", "TO-220", MetaSearchCategory.ANALOG_LINEAR_REGULATOR, "https://www.datasheet.hk/datasheet/7805/LM7805.html"), (part.Name, part.Manufacturer, part.Package, part.Category, part.DetailsUrl));
            Assert.Equal(new[] { "ANALOG_LINEAR_REGULATOR_POLARITY=Positive", "ANALOG_LINEAR_REGULATOR_VOUT=5 V", "ANALOG_LINEAR_REGULATOR_IOUT=1.5 A" }, part.Parameters.Select(Format));

            await source.GetPartDetailsAsync(part, progress);
            var sheet = Assert.Single(part.DatasheetLinks);
            // Both the download link and the preview image are relative on the page, and both are
            // expected resolved against the site host.
            Assert.Equal(("https://www.datasheet.hk/pdf/7805/LM7805.pdf", "https://www.datasheet.hk/preview/7805.png"), (sheet.Link, sheet.PreviewImageUrl));
        }

        /// <summary>
        /// The Datasheets found cell sets the record count. The cells hold an index, the link, the
        /// description and the maker.
        /// </summary>
        [Fact]
        public async Task DatasheetCatalogRowThenDetailsSortsAndNumbersSheets()
        {
            FakeWeb.Install()
                .Answer("key/BC547", "<table><tr><td><b>Datasheets found :: </b></td><td>1</td></tr></table><table id='TabelMare'><tr><th>Part</th></tr>"
                    + "<tr><td>1</td><td><a href='https://www.datasheetcatalog.com/datasheets_pdf/B/C/5/4/BC547.shtml'>BC547</a></td><td>NPN general purpose transistor 45V 100mA TO-92</td><td>Philips</td></tr></table>")
                .Answer("BC547.shtml", "<table class='TabelMare'><tr><td>1</td><td>BC547</td><td><a href=\"javascript:openreq('http://pdf.datasheetcatalog.com/datasheet/philips/BC547_3.pdf')\"><picture><img src='/datasheets_pictures/BC547_3.jpg'></picture></a>datasheet from Philips</td><td></td></tr>"
                    + "<tr><td>2</td><td>BC547</td><td><a href=\"javascript:openreq('https://www.onsemi.com/pdf/BC547.pdf')\"></a>datasheet from MOT</td><td></td></tr>"
                    + "<tr><td>3</td><td>BC547</td><td><a href=\"javascript:openreq('http://pdf.datasheetcatalog.com/datasheet/philips/BC547_1.pdf')\"></a>datasheet from Philips</td><td></td></tr></table>");
            var source = new SearchMetaDatasheetCatalog();
            var progress = new WebProgress();

            var part = Assert.Single(await source.SearchPartAsync("BC547", SearchMode.EXACT_MATCH, progress));
            Assert.Equal(1, progress.TotalRecords);
            Assert.Equal(("BC547", "Philips", "TO-92", MetaSearchCategory.TRANSISTOR_BJT, MetaPartSource.DATASHEETCATALOG, "https://www.datasheetcatalog.com/datasheets_pdf/B/C/5/4/BC547.shtml"), (part.Name, part.Manufacturer, part.Package, part.Category, part.MetaSource, part.DetailsUrl));
            // The expected order puts IC_MAX before UCE, though the description gives 45V before
            // 100mA. The list follows the source's own extraction order, not text order, and 100mA
            // is scaled to 0.1 A.
            Assert.Equal(new[] { "TRANSISTOR_BJT_POLARITY=NPN", "TRANSISTOR_BJT_IC_MAX=0.1 A", "TRANSISTOR_BJT_UCE=45 V" }, part.Parameters.Select(Format));

            // Each row's link is the argument of the javascript openreq call, and its maker is the
            // text after datasheet from. The short maker tag in the second row is expanded to a
            // full name.
            await source.GetPartDetailsAsync(part, progress);
            // The sheets are ordered by maker name, not by page order, so the second row's sheet
            // comes first. Sheets of the same maker keep page order, and the later one gets 2
            // appended to its name. FileName is the maker, an underscore and the PDF's own file
            // name. Only the row with a picture has a preview, and it is resolved against the
            // site.
            Assert.Equal(new[] { ("Motorola Datasheet", "Motorola_BC547.pdf", "https://www.onsemi.com/pdf/BC547.pdf", null),
                ("Philips Datasheet", "Philips_BC547_3.pdf", "http://pdf.datasheetcatalog.com/datasheet/philips/BC547_3.pdf", "https://www.datasheetcatalog.com/datasheets_pictures/BC547_3.jpg"),
                ("Philips Datasheet 2", "Philips_BC547_1.pdf", "http://pdf.datasheetcatalog.com/datasheet/philips/BC547_1.pdf", null) },
                part.DatasheetLinks.Select(d => (d.Name, d.FileName, d.Link, d.PreviewImageUrl)));
            Assert.All(part.DatasheetLinks, d => Assert.Equal(MetaPartSource.DATASHEETCATALOG, d.MetaSource));
        }

        /// <summary>
        /// 1.2V to 37V becomes the VOUT_RANGE range, Adjustable yields VOUT=ADJ, and 1.5A gives
        /// IOUT.
        /// </summary>
        [Fact]
        public async Task DigChipRowThenDetailsThenDownloadPage()
        {
            FakeWeb.Install()
                .Answer("search.php?pn=LM317", "<table class='results'><tr><th>Part</th></tr><tr><td><a href='/datasheets/parts/datasheet/456/LM317.php'>LM317</a></td><td>National Semiconductor</td><td>3-Terminal Adjustable Regulator 1.2V to 37V 1.5A TO-220</td></tr></table>")
                .Answer("456/LM317.php", "<div class='datasheet'><a href='/datasheets/download_datasheet.php?id=456&amp;part-number=LM317'><img src='/datasheets/preview/456.gif'></a></div>")
                .Answer("download_datasheet.php", "<a href='/datasheets/pdf/456/LM317.pdf'>Download LM317</a>");
            var source = new SearchMetaDigChip();
            var progress = new WebProgress();

            var part = Assert.Single(await source.SearchPartAsync("LM317", SearchMode.EXACT_MATCH, progress));
            Assert.Equal(("LM317", "National Semiconductor", "TO-220", MetaSearchCategory.ANALOG_LINEAR_REGULATOR, "https://www.digchip.com/datasheets/parts/datasheet/456/LM317.php"), (part.Name, part.Manufacturer, part.Package, part.Category, part.DetailsUrl));
            Assert.Equal(new[] { "ANALOG_LINEAR_REGULATOR_VOUT_RANGE=1.2..37 V RANGE", "ANALOG_LINEAR_REGULATOR_VOUT=ADJ", "ANALOG_LINEAR_REGULATOR_IOUT=1.5 A" }, part.Parameters.Select(Format));

            // The details step only records the download page link, which has its &amp; entity
            // decoded. LoadDatasheetLink fetches that page and takes its Download link.
            await source.GetPartDetailsAsync(part, progress);
            var sheet = Assert.Single(part.DatasheetLinks);
            Assert.True(await source.LoadDatasheetLink(sheet, progress));
            // The Referer is the decoded download page URL, so it has to match the page that was
            // actually fetched.
            Assert.Equal(("https://www.digchip.com/datasheets/pdf/456/LM317.pdf", "https://www.digchip.com/datasheets/download_datasheet.php?id=456&part-number=LM317"), (sheet.Link, sheet.Referer));
        }

        /// <summary>
        /// The source first loads the HTML search page, then the version JSON, and then posts the
        /// global search. All three answers are needed before the product list is reached.
        /// </summary>
        [Fact]
        public async Task LcscJsonSearchFillsFromNameAndIntro()
        {
            var web = FakeWeb.Install()
                .Answer("lcsc.com/search?q=ATMEGA328P", "<html></html>")
                .Answer("country/data/version", "{\"code\":200}", "application/json")
                .Answer("search/v2/global", "{\"code\":200,\"result\":{\"productSearchResultVO\":{\"totalCount\":1,\"productList\":[{\"productModel\":\"ATMEGA328P-AU\",\"brandNameEn\":\"Microchip Tech\","
                    + "\"productNameEn\":\"8-BIT AVR Microcontroller 20MHz 32KB Flash ROHS\",\"productIntroEn\":\"2KB SRAM 1KB EEPROM 1.8-5.5V\",\"encapStandard\":\"TQFP-32(7x7)\",\"pdfUrl\":\"https://datasheet.lcsc.com/ATMEGA328P-AU.pdf\"}]}}}", "application/json");
            var progress = new WebProgress();

            // START_WITH accepts the longer model that extends the query (the -AU suffix).
            var part = Assert.Single(await new SearchMetaLCSC().SearchPartAsync("ATMEGA328P", SearchMode.START_WITH, progress));
            // The description is productNameEn with its trailing ROHS removed. The package is
            // encapStandard without the size in parentheses.
            Assert.Equal(("ATMEGA328P-AU", "Microchip Tech", "8-BIT AVR Microcontroller 20MHz 32KB Flash", "TQFP-32", MetaSearchCategory.MCU_AVR), (part.Name, part.Manufacturer, part.Description, part.Package, part.Category));
            // 20MHz and 32KB come from the name. The voltage range, SRAM and EEPROM come from the
            // intro text. KB counts as 1024 bytes for the memories, so 2KB is 2048 B, yet the
            // flash stays at 32 kB.
            Assert.Equal(new[] { "MCU_AVR_CLOCK=20 MHz", "MCU_AVR_FLASH=32 kB", "MCU_AVR_VCC=1.8..5.5 V RANGE", "MCU_AVR_SRAM=2048 B", "MCU_AVR_EEPROM=1024 B" }, part.Parameters.Select(Format));
            // The sheet is filled straight from pdfUrl during the search. No details call is made
            // here.
            Assert.Equal(("Microchip Tech", "https://datasheet.lcsc.com/ATMEGA328P-AU.pdf"), (part.DatasheetLinks.Single().Name, part.DatasheetLinks.Single().Link));
            Assert.Contains("POST https://wmsc.lcsc.com/ftps/wm/search/v2/global", web.Requests);
        }

        /// <summary>
        /// The row is made of divs: the first holds the maker, the second the link, the third the
        /// description. 1A and 1000V give IF and URRM, and DO-41 gives the package.
        /// </summary>
        [Fact]
        public async Task QDatasheetRowThenDetailsThenPdfPage()
        {
            FakeWeb.Install()
                .Answer("search-pdf/1N4007", "<div class='dTBRow TBList'><div>Diodes Incorporated</div><div><a href='/1N4007/Diodes/pdf/' title='1N4007'>1N4007</a></div><div>1A 1000V General Purpose Rectifier DO-41</div></div>")
                .Answer("/Diodes/pdf/", "<div id='preimg'><a href='//www.qdatasheet.com/1N4007/Diodes/pdfview/'><img src='//www.qdatasheet.com/1N4007.png'></a></div>")
                .Answer("/pdfview/", "<iframe id='contentpdf' src='//www.qdatasheet.com/qds_url/pdfjs/1N4007.pdf'></iframe>");
            var source = new SearchMetaQDatasheet();
            var progress = new WebProgress();

            var part = Assert.Single(await source.SearchPartAsync("1N4007", SearchMode.EXACT_MATCH, progress));
            Assert.Equal(("1N4007", "Diodes Incorporated", "DO-41", MetaSearchCategory.DIODE_RECTIFIER, "https://www.qdatasheet.com/1N4007/Diodes/pdf/"), (part.Name, part.Manufacturer, part.Package, part.Category, part.DetailsUrl));
            Assert.Equal(new[] { "DIODE_RECTIFIER_URRM=1000 V", "DIODE_RECTIFIER_IF=1 A" }, part.Parameters.Select(Format));

            // GetPartDetailsAsync alone follows the preimg link to the pdfview page and reads the
            // contentpdf iframe. That is why no LoadDatasheetLink call follows.
            await source.GetPartDetailsAsync(part, progress);
            var sheet = Assert.Single(part.DatasheetLinks);
            Assert.Equal(("https://www.qdatasheet.com/qds_url/pdfjs/1N4007.pdf", "https://www.qdatasheet.com/1N4007.png"), (sheet.Link, sheet.PreviewImageUrl));
        }

        /// <summary>
        /// The search page lists the same link twice, first without a description. The two rows
        /// must collapse into one record whose parameters come from the bold description.
        /// </summary>
        [Fact]
        public async Task SemiconductorsEsRowThenHeaderThenDatasheetPage()
        {
            FakeWeb.Install()
                .Answer("search.php?sWord=1N5819", "<html><body><table><tr><td><a href='/1N5819'>1N5819</a></td><td>Vishay</td></tr>"
                    + "<tr><td><a href='/1N5819'>1N5819</a></td><td>Vishay</td><td><b>Schottky Barrier Rectifier 40V</b></td></tr></table></body></html>")
                .Answer("datasheet/1N5819", "<div class='parent'><table><tr><td>Part Number</td><td>1N5819</td></tr><tr><td>Manufacturer</td><td>Vishay (General Semiconductor)</td></tr></table>"
                    + "<img title='Freeview Datasheet' src='https://semiconductors.es/img/1N5819.png'><a href='/pdf/1N5819-vishay.pdf'>1N5819 datasheet pdf</a></div>"
                    + "<div class='parent'><table><tr><td>Part Number</td><td>1N5819</td></tr><tr><td>Manufacturer</td><td>VISHAY</td></tr></table><a href='https://semiconductors.es/pdf/1N5819-gs.pdf'>1N5819 datasheet pdf</a></div>")
                .Answer("es/1N5819", "<header><h2>1N5819 Schottky Diode 1A DO-41</h2></header>");
            var source = new SearchMetaSemiconductorsEs();
            var progress = new WebProgress();

            var part = Assert.Single(await source.SearchPartAsync("1N5819", SearchMode.EXACT_MATCH, progress));
            Assert.Equal(1, progress.TotalRecords);
            // The package stays null after the search, because the description holds only 40V and
            // no package.
            Assert.Equal(("1N5819", "Vishay Semiconductor", null, MetaSearchCategory.DIODE_SCHOTTKY, MetaPartSource.SEMICONDUCTORSES, "https://semiconductors.es/1N5819"), (part.Name, part.Manufacturer, part.Package, part.Category, part.MetaSource, part.DetailsUrl));
            Assert.Equal(new[] { "DIODE_SCHOTTKY_URRM=40 V" }, part.Parameters.Select(Format));

            // The details step reads the header h2 of the part page, which fills the package
            // (DO-41) and adds IF from 1A after the URRM already present. It also reads each
            // parent block on the datasheet page.
            await source.GetPartDetailsAsync(part, progress);
            Assert.Equal("DO-41", part.Package);
            Assert.Equal(new[] { "DIODE_SCHOTTKY_URRM=40 V", "DIODE_SCHOTTKY_IF=1 A" }, part.Parameters.Select(Format));
            // The preview comes only from the img titled Freeview Datasheet. The second sheet gets
            // 2 in its name and _2 in its file name, and relative PDF hrefs are resolved.
            Assert.Equal(new[] { ("Vishay Semiconductor Datasheet", "Vishay Semiconductor_1N5819.pdf", "https://semiconductors.es/pdf/1N5819-vishay.pdf", "https://semiconductors.es/img/1N5819.png"),
                ("Vishay Semiconductor Datasheet 2", "Vishay Semiconductor_1N5819_2.pdf", "https://semiconductors.es/pdf/1N5819-gs.pdf", null) },
                part.DatasheetLinks.Select(d => (d.Name, d.FileName, d.Link, d.PreviewImageUrl)));
            // The two blocks spell their maker differently, yet both sheets must carry the one
            // expanded manufacturer the search produced.
            Assert.All(part.DatasheetLinks, d => Assert.Equal((MetaPartSource.SEMICONDUCTORSES, "Vishay Semiconductor"), (d.MetaSource, d.Manufacturer)));
        }

        /// <summary>
        /// One listing page holds every tube, deep inside nested tables. Its three data rows set
        /// the record count, and EXACT_MATCH keeps only the EL34 rows.
        /// </summary>
        [Fact]
        public async Task TubeDataMergesRowsOfOneTubeAndNumbersTheirSheets()
        {
            FakeWeb.Install().Answer("sheetsE.html", "<html><body><font><table></table><table><tr><td><table></table><table></table><table></table><table><tr><td>tube Type</td></tr>"
                + "<tr><td>EL34 (= 6CA7)</td><td>Philips (NL)</td><td>P</td><td><a href='sheets/e/el34.pdf'>el34.pdf</a></td></tr>"
                + "<tr><td>EL34 (= 6CA7)</td><td>Philips (NL)</td><td>P</td><td><a href='sheets/e/el34b.pdf'>el34b.pdf</a></td></tr>"
                + "<tr><td>EL84</td><td>Mullard</td><td>P</td><td></td></tr></table></td></tr></table></font></body></html>");
            var progress = new WebProgress();

            var part = Assert.Single(await new SearchMetaTubeData().SearchPartAsync("EL34", SearchMode.EXACT_MATCH, progress));
            Assert.Equal(3, progress.TotalRecords);
            // The parenthesized equivalent moves from the name to the end of the description. The
            // description text itself comes from the P code cell, and the country in parentheses
            // is dropped from the manufacturer.
            Assert.Equal(("EL34", "Philips", "Power pentode or beam tetrode (= 6CA7)"), (part.Name, part.Manufacturer, part.Description));
            // Both rows of the tube merge into one part with two sheets. Here the second sheet's
            // name and file name get _1, not 2, and relative links are resolved against the
            // listing's base.
            Assert.Equal(new[] { ("Philips", "Philips_el34.pdf", "https://tubesheets.example/sheets/e/el34.pdf"), ("Philips_1", "Philips_el34b_1.pdf", "https://tubesheets.example/sheets/e/el34b.pdf") },
                part.DatasheetLinks.Select(d => (d.Name, d.FileName, d.Link)));
        }

        /// <summary>
        /// The answer is built by a function, so a 500 status is returned for the search page.
        /// </summary>
        [Fact]
        public async Task HtmlSourceReportsFailedDownload()
        {
            FakeWeb.Install().Answer("share_search.php", _ => new HttpResponseMessage(HttpStatusCode.InternalServerError));
            var progress = new WebProgress();

            // A failed download gives null rather than an empty list, and the progress records
            // both the failure and its cause.
            Assert.Null(await new SearchMetaDatasheet4U().SearchPartAsync("LM358", SearchMode.EXACT_MATCH, progress));
            Assert.Equal((true, WebProgress.FailureCauses.DOWNLOAD_FAILED), (progress.IsFailed, progress.Cause));
        }

        /// <summary>
        /// The HTTP answer itself succeeds, but the JSON body carries code 500. The test expects
        /// that to be reported the same way as a failed download, with null and DOWNLOAD_FAILED.
        /// </summary>
        [Fact]
        public async Task JsonSourceReportsFailedSearchStep()
        {
            FakeWeb.Install()
                .Answer("lcsc.com/search?q=LM358", "<html></html>")
                .Answer("country/data/version", "{\"code\":200}", "application/json")
                .Answer("search/v2/global", "{\"code\":500,\"msg\":\"busy\"}", "application/json");
            var progress = new WebProgress();

            Assert.Null(await new SearchMetaLCSC().SearchPartAsync("LM358", SearchMode.EXACT_MATCH, progress));
            Assert.Equal((true, WebProgress.FailureCauses.DOWNLOAD_FAILED), (progress.IsFailed, progress.Cause));
        }
    }
}
