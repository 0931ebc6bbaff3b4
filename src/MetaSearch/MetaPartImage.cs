/*
 * Holds one image's name, file name, link, referer, download path and cookie container, with no
 * behaviour beyond ToString.
 */
namespace MyParts.MetaSearch
{
    public class MetaPartImage
    {
        public string Name { get; set; }
        public override string ToString()
        {

            // Only Name, FileName and Link are printed.
            return "MetaPartImage{ Name: " + Name +", Filename: "+FileName+", Link: " + Link + "}";
        }
        public string FileName { get; set; }
        public string DownloadFullPath { get; set; }
        public string Link { get; set; }
        public string Referer { get; set; }
        public System.Net.CookieContainer Cookies { get; set; }
    }
}
