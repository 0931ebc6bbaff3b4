/*
 * Describes one datasheet found by a meta search: the source that produced it, its display and
 * file names, the PDF and details links, an optional preview image, and request context such as
 * the referer and cookies.
 */
using log4net;

namespace MyParts.MetaSearch
{
    public class MetaPartDatasheet
    {
        public MetaPartSource MetaSource { get; set; }

        public DistributorSearch.DistributorSource DistributorSource { get; set; }

        public string Name { get; set; }

        public string FileName { get; set; }

        public string DownloadFullPath { get; set; }

        public string Link { get; set; }

        public string DetailsLink { get; set; }

        public string Referer { get; set; }

        public System.Net.CookieContainer Cookies { get; set; }

        public string PreviewImageUrl { get; set; }

        public string DatasheetType { get; set; }

        public string Manufacturer { get; set; }

        public override string ToString()
        {
            // Only Name, FileName and Link are included, so log lines built from this omit the
            // source, manufacturer and preview URL.
            return "MetaPartDatasheet{ Name: " + Name + ", Filename: " + FileName + ", Link: " + Link + "}";
        }
    }   // class MetaPartDatasheet
}
