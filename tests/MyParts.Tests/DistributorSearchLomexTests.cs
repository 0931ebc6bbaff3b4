/*
 * Checks that the webshop search turns canned HTTP answers into one fully filled part. The fake
 * web answers the session page with an empty page, and answers every post to the shop with either
 * a search id or a fixed item list. The handler records each post body with its Cookie header, so
 * the test can check the order of requests, the form fields and the cookies. It then checks the
 * part's fields, parameters, order-info rows, image and datasheet.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using MyParts.DistributorSearch;
using MyParts.Model;
using MyParts.WebScraping;
using Xunit;
using static MyParts.Tests.MetaSearchUtilTests;

namespace MyParts.Tests
{
    /// <summary>
    /// The Lomex webshop search: session page, search id, item list; the part, its parameters,
    /// links and the order-info rows (order number, stock, minimum order, price).
    /// </summary>
    [Collection("Web")]
    public class DistributorSearchLomexTests
    {
        /// <summary>
        /// One item as the shop lists it: a category path, an image with a relative src, a
        /// description ending in a bracketed number, a relative pdf link, a stock text and a price.
        /// </summary>
        private const string Items = "<script>if( 1 ) {}</script><div class='item_content'><div class='item_tree'>Tranzisztor » Furatszerelt » Bipoláris</div>"
            + "<div class='item_image'><a><img src='kepek/BC547B (1).jpg'></a></div><div><div class='item_desc'><a href='hu/webshop/%23/item,10547'>BC547B (PHI) TRANZ. NPN 45V 0.1A 0.5W TO92 [ 10547 ]</a></div></div>"
            + "<div class='item_pdf'><a href='pdf/bc547 (nxp).pdf'>pdf</a></div><div class='item_stock'>Csomagolási egység: 100 db Nem bontható! Készlet: 2500 db</div><div class='item_pricestr brutto'>32 Ft</div></div>";

        [Fact]
        public async Task SearchGivesPartWithOrderInfo()
        {
            var posts = new List<string>();
            FakeWeb.Install().Answer("webshop", "<html></html>").Answer("lomex.hu/", request =>
            {
                // The body is read synchronously because the handler must return its response
                // directly.
                string body = request.Content.ReadAsStringAsync().Result;
                posts.Add(body + " | " + string.Join(";", request.Headers.GetValues("Cookie")));
                // A search post gets 4711 as its search id, and any other post gets the item list.
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(body.StartsWith("act=dosearch") ? "4711" : Items, Encoding.UTF8, "text/html") };
            });
            var progress = new WebProgress();

            var part = Assert.Single(await new SearchDistributorLomex().SearchPartAsync("BC547", SearchMode.START_WITH, progress));

            // The id returned by the first post is sent in the second, and both posts carry the
            // same three cookies.
            Assert.Equal(new[] { "act=dosearch&type=5&group=0&search=BC547 | rownum=2; picture=3; instock=1", "act=listitems&id=4711&from=0&search= | rownum=2; picture=3; instock=1" }, posts);
            Assert.Equal((1, "http://www.lomex.hu/hu/webshop/#/page,0/search,BC547/stype,5/sidx,1"), (progress.TotalRecords, progress.OpenLink));
            // The abbreviation in parentheses becomes the full manufacturer name, and the category
            // comes from the item's category path.
            Assert.Equal(("BC547B", "Philips", "TRANZ. NPN 45V 0.1A 0.5W TO92", "TO-92", MetaSearchCategory.TRANSISTOR_BJT, "http://www.lomex.hu/hu/webshop/#/item,10547"),
                (part.Name, part.Manufacturer, part.Description, part.Package, part.Category, part.DetailsUrl));
            Assert.Equal(new[] { "TRANSISTOR_BJT_POLARITY=NPN", "TRANSISTOR_BJT_PD_MAX=0.5 W", "TRANSISTOR_BJT_IC_MAX=0.1 A", "TRANSISTOR_BJT_UCE=45 V" }, part.Parameters.Select(Format));
            Assert.Equal(("10547", "2500"), (part.OrderNumber, part.StockLevel));
            // Names beginning with @ are resource keys. The prices row has no value; one
            // unbulleted row per quantity follows it, here 100 → 32 Ft.
            Assert.Equal(new[] { ("@ColumnDistributorSearchAvailNameOrderNr", "10547", true), ("@ColumnDistributorSearchAvailNameStock", "2500", true), ("@ColumnDistributorSearchAvailNameMOC", "100", true),
                ("@ColumnDistributorSearchAvailNamePrices", null, true), ("100", "32 Ft", false) }, part.OrderInfoParameters.Select(o => (o.Name, o.Value, o.HasBullet)));
            // The relative src is joined to the site address with its spaces and parentheses
            // percent-encoded.
            Assert.Equal("http://www.lomex.hu/kepek/BC547B%20%281%29.jpg", part.ProductImage.Link);
            var sheet = Assert.Single(part.DatasheetLinks);
            // The file name is built as manufacturer_partname.pdf.
            Assert.Equal(("Philips", "Philips_BC547B.pdf", "http://www.lomex.hu/pdf/bc547%20%28nxp%29.pdf"), (sheet.Name, sheet.FileName, sheet.Link));
        }
    }
}
