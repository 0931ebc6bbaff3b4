// Part of the stand-in for the unavailable MCore framework: cookie helpers for the web scrapers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace MCore.Utils
{
    /// <summary>
    /// Helpers around <see cref="CookieContainer"/>.
    /// </summary>
    public static class CookieUtil
    {
        /// <summary>Adds the cookie <paramref name="name"/>=<paramref name="value"/> for the host of <paramref name="url"/>.</summary>
        public static void AddCookie(CookieContainer cookies, string url, string name, string value)
        {
            cookies.Add(new Uri(url), new Cookie(name, value, "/"));
        }

        /// <summary>
        /// Copies the cookies that <paramref name="source"/> sends to <paramref name="oldUrl"/> into
        /// <paramref name="target"/>, registered for the host of <paramref name="newUrl"/>.
        /// </summary>
        public static void CopyCookiesToNewUrl(CookieContainer target, CookieContainer source, string newUrl, string oldUrl)
        {
            if (source == null || string.IsNullOrEmpty(oldUrl))
            {
                return;
            }
            Uri newUri = new Uri(newUrl);
            foreach (Cookie cookie in source.GetCookies(new Uri(oldUrl)))
            {
                target.Add(newUri, new Cookie(cookie.Name, cookie.Value, "/"));
            }
        }

        /// <summary>Returns all cookies of the container, grouped by domain and path.</summary>
        public static Dictionary<string, List<Cookie>> GetCookiesGroupedByUri(CookieContainer cookies)
        {
            return cookies.GetAllCookies().GroupBy(c => c.Domain + c.Path).ToDictionary(g => g.Key, g => g.ToList());
        }
    }
}
