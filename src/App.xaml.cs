using System.Windows;

namespace MyParts
{
    /// <summary>
    /// The WPF application. The tab ids are stored in the database (setting General.StartupPage),
    /// so their values must stay stable; they are const so that code reading them never loads WPF.
    /// </summary>
    public partial class App : Application
    {
        public const string TAB_ID_DASHBOARD = "Dashboard";
        public const string OPT_TAB_ID_PARTS = "Parts";
        public const string OPT_TAB_ID_STORAGE_LOCATIONS = "StorageLocations";
        public const string OPT_TAB_ID_PACKAGES = "Packages";
        public const string OPT_TAB_ID_MANUFACTURERS = "Manufacturers";
        public const string OPT_TAB_ID_PROJECTS = "Projects";
        public const string OPT_TAB_ID_PARTMETASEARCH = "PartMetaSearch";
        public const string OPT_TAB_ID_MARKINGCODES = "MarkingCodes";
        public const string OPT_TAB_ID_DISTRIBUTORSEARCH = "DistributorSearch";
    }
}
