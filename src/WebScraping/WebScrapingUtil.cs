/*
 * Fetches a page through DownloadUtil, either with a plain request or by posting form data, and
 * parses the text into an HtmlAgilityPack document. Both methods share the same cleanup and parser
 * settings. When the download returns null, no document is built and null is returned, so callers
 * must check the result before querying it.
 */
using HtmlAgilityPack;
using log4net;
using MCore.Utils;
using System;
using System.Collections.Specialized;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using static MCore.Utils.DownloadUtil;

namespace MyParts.WebScraping {

    public class WebScrapingUtil {

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static async Task<HtmlDocument> GetHtmlDocument(DownloadMethod method, string url, IProgress<int> progress = null, System.Threading.CancellationTokenSource cts = null, CookieContainer cookies = null, string referer = null) {
        	HtmlDocument htmlDoc = null;
        	string pageContent = await DownloadUtil.GetStringAsync(method, url, progress, cts, cookies, referer);
        	if (pageContent != null) {
        		// Only tab characters and CRLF pairs are removed. A lone LF or CR stays in the
        		// text.
        		pageContent = pageContent.Replace("\t", "");
                pageContent = pageContent.Replace("\r\n", "");
                htmlDoc = new HtmlDocument();
                // Asks the parser to repair tags that are nested where they cannot be, such as an
                // li opened inside another li.
                htmlDoc.OptionFixNestedTags = true;
                htmlDoc.LoadHtml(pageContent);
        	}
        	return htmlDoc;
        }

        public static async Task<HtmlDocument> PostDataAndGetHtmlDocument(DownloadMethod method, string url, NameValueCollection postData, IProgress<int> progress, CancellationTokenSource cts, CookieContainer cookies = null, string referer = null) {
        	HtmlDocument htmlDoc = null;
        	string pageContent = await DownloadUtil.PostDataAndDownloadStringAsync(method, url, postData, progress, cts, cookies, referer);
        	if (pageContent != null) {
        		pageContent = pageContent.Replace("\t", "");
                pageContent = pageContent.Replace("\r\n", "");
                htmlDoc = new HtmlDocument();
                htmlDoc.OptionFixNestedTags = true;
                htmlDoc.LoadHtml(pageContent);
        	}
        	return htmlDoc;
        }
    }
}
