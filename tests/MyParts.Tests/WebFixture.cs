using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MCore.Utils;
using Xunit;

namespace MyParts.Tests
{
    /// <summary>
    /// Answers the requests of the shared DownloadUtil client with pages the test wrote: the first
    /// route whose text the URL contains answers; any other URL, and any URL that is not http(s),
    /// gets 404. Records every request.
    /// </summary>
    public sealed class FakeWeb : HttpMessageHandler
    {
        private readonly List<KeyValuePair<string, Func<HttpRequestMessage, HttpResponseMessage>>> _routes =
            new List<KeyValuePair<string, Func<HttpRequestMessage, HttpResponseMessage>>>();

        public List<string> Requests { get; } = new List<string>();

        /// <summary>Installs a new fake as the handler of DownloadUtil's client.</summary>
        public static FakeWeb Install()
        {
            var web = new FakeWeb();
            DownloadUtil.SetMessageHandler(web);
            return web;
        }

        public FakeWeb Answer(string urlPart, string body, string mediaType = "text/html")
        {
            return Answer(urlPart, _ => new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(body, Encoding.UTF8, mediaType) });
        }

        public FakeWeb Answer(string urlPart, Func<HttpRequestMessage, HttpResponseMessage> answer)
        {
            _routes.Add(new KeyValuePair<string, Func<HttpRequestMessage, HttpResponseMessage>>(urlPart, answer));
            return this;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            string url = request.RequestUri.ToString();
            lock (Requests)
            {
                Requests.Add(request.Method + " " + url);
            }
            foreach (var route in _routes)
            {
                if (request.RequestUri.Scheme.StartsWith("http") && url.Contains(route.Key))
                {
                    return Task.FromResult(route.Value(request));
                }
            }
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("") });
        }
    }

    /// <summary>Tests that replace DownloadUtil's handler run one at a time.</summary>
    [CollectionDefinition("Web", DisableParallelization = true)]
    public class WebCollection
    {
    }
}
