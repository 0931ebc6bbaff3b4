/*
 * Builds the statistics shown on a dashboard tab and routes its buttons to other tabs and dialogs.
 * Each time the tab is selected, InitDataContext reads the stored counters and, when startup
 * reports database access, adds live counts queried from the database. It then adds counts of
 * search sources and binds the resulting FormDictionary to the root layout. The click handlers log
 * the action and then open an optional workspace tab, or a settings or about dialog on a named
 * page.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

using MCore.Workspace;
using MCore.Startup;
using MCore.GuiElements.Common;
using MCore.GuiElements.Util;
using MCore.Model.Transform;
using MCore.Model.FormElements;

namespace MyParts.Pages
{
    public partial class DashboardTabItem : MSimpleTabItem, INotifyPropertyChanged
    {
        /// <summary>
        /// One logger for the class, obtained for the type that declares this field through
        /// reflection on the current method.
        /// </summary>
        private static readonly IGuiLog Log = GuiLog.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Model.DatabaseContext db;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name, so a property setter
        /// can call OnPropertyChanged() with no argument; attached handlers run synchronously on
        /// the caller's thread.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public DashboardTabItem()
        {
            InitializeComponent();
            this.db = Model.DatabaseContext.Instance;
        }

        /// <summary>
        /// Runs on every selection of the tab, so the statistics are queried again each time the
        /// user returns to it and reflect changes made elsewhere in the meantime.
        /// </summary>
        protected override void OnSelected(RoutedEventArgs e)
        {
            base.OnSelected(e);
            this.InitDataContext();
        }
        #region Data hook up

        /// <summary>
        /// Initializes the page's DataContext.
        /// This should be called when the page is shown.
        /// </summary>
        private void InitDataContext()
        {
            Log.Debug("Initialize data context.");

            //Create the counters if they don't exist
            Model.StatCounterManager.CreateStatCounterIfNotExist("DistributorSearchCount");
            Model.StatCounterManager.CreateStatCounterIfNotExist("DistributorSearchResults");
            Model.StatCounterManager.CreateStatCounterIfNotExist("DistributorSearchPartCreated");


            var counterDict = Model.StatCounterManager.GetStatCounters();
            // If the counters cannot be read, the method returns before binding, so the layout
            // keeps whatever DataContext it already had.
            if (counterDict == null)
            {
                PageUtil.ShowNotificationToastError(null, "StatusDashboardLoadUnsuccessful");
                return;
            }
            // The as cast yields null when the created element is not a FormDictionary, and the
            // Items accesses inside the try block would then throw.
            FormDictionary formDict = Dto2Model.CreateFormElement(counterDict) as FormDictionary;
            try
            {
                // Without database access, only the stored counters and the source counts below
                // are bound.
                if (StartupManager.Instance.HasDatabaseAccess == true)
                {
                    int CategoriesCount = Model.DatabaseContext.Instance.PartCategories.Count();
                    formDict.Items["PartCategoriesCount"] = Dto2Model.CreateFormElement(CategoriesCount);

                    int PartsCount = Model.DatabaseContext.Instance.Parts.Count();
                    formDict.Items["PartTypesCount"] = Dto2Model.CreateFormElement(PartsCount);

                    int PartsAtchCount = Model.DatabaseContext.Instance.PartAttachments.Count();
                    formDict.Items["PartAttachmentsCount"] = Dto2Model.CreateFormElement(PartsAtchCount);

                    // DefaultIfEmpty(0) gives Sum a single zero when there are no parts, so the
                    // total is 0. Stock levels 3, 0 and 7 give 10, which is a total of all units
                    // rather than of part types.
                    int TotalCount = Model.DatabaseContext.Instance.Parts.Select(x => x.StockLevel).DefaultIfEmpty(0).Sum();
                    formDict.Items["TotalPartsCount"] = Dto2Model.CreateFormElement(TotalCount);

                    // IsGroup splits the storage locations into groups and plain locations, so
                    // this count and the next one together equal the table's row count.
                    int slgCount = Model.DatabaseContext.Instance.StorageLocations.Where(sl => sl.IsGroup).Count();
                    formDict.Items["StorageLocationGroupsCount"] = Dto2Model.CreateFormElement(slgCount);

                    int slCount = Model.DatabaseContext.Instance.StorageLocations.Where(sl => !sl.IsGroup).Count();
                    formDict.Items["StorageLocationsCount"] = Dto2Model.CreateFormElement(slCount);

                    // Counts the distinct locations referenced by at least one part, skipping the
                    // default location ID. Parts at the default location, at 4, at 4 and at 9 give
                    // 2.
                    int slInUseCount = Model.DatabaseContext.Instance.Parts.Where(p => p.StorageLocationID != Model.StorageLocation.DEFAULT_STORAGE_LOCATION_ID).Select(p => p.StorageLocationID).Distinct().Count();
                    formDict.Items["StorageLocationsInUseCount"] = Dto2Model.CreateFormElement(slInUseCount);


                    // One row is left out of this count and of the package and manufacturer counts
                    // below, so 5 package categories show as 4 and an empty table shows -1.
                    int pckCatCount = Model.DatabaseContext.Instance.PackageCategories.Count() - 1;
                    formDict.Items["PackageCategoriesCount"] = Dto2Model.CreateFormElement(pckCatCount);

                    int pckCount = Model.DatabaseContext.Instance.Packages.Count() - 1;
                    formDict.Items["PackagesCount"] = Dto2Model.CreateFormElement(pckCount);

                    // Uses the same distinct-ID scheme as the storage locations in use, here over
                    // package IDs and skipping the default package ID; the manufacturer in-use
                    // count below repeats it.
                    int pkcInUseCount = Model.DatabaseContext.Instance.Parts.Where(p => p.PackageID != Model.Package.DEFAULT_PACKAGE_ID).Select(p => p.PackageID).Distinct().Count();
                    formDict.Items["PackagesInUseCount"] = Dto2Model.CreateFormElement(pkcInUseCount);

                    int mfrCount = Model.DatabaseContext.Instance.Manufacturers.Count() - 1;
                    formDict.Items["ManufacturersCount"] = Dto2Model.CreateFormElement(mfrCount);

                    int mfrInUseCount = Model.DatabaseContext.Instance.Parts.Where(p => p.ManufacturerID != Model.Manufacturer.DEFAULT_MANUFACTURER_ID).Select(p => p.ManufacturerID).Distinct().Count();
                    formDict.Items["ManufacturersInUseCount"] = Dto2Model.CreateFormElement(mfrInUseCount);

                    // Projects are split by IsGroup the same way as storage locations, so the
                    // group and project counts together cover every project row.
                    int projGrpCount = Model.DatabaseContext.Instance.Projects.Where(sl => sl.IsGroup).Count();
                    formDict.Items["ProjectGroupsCount"] = Dto2Model.CreateFormElement(projGrpCount);

                    int projCount = Model.DatabaseContext.Instance.Projects.Where(sl => !sl.IsGroup).Count();
                    formDict.Items["ProjectsCount"] = Dto2Model.CreateFormElement(projCount);
                }

                // The number of sources is the number of names in the enum, so adding a member
                // raises the shown count without other changes. The meta and distributor enums
                // also name a non-source (DISTI_LOMEX, NONE), so their display tables are counted.
                int aboutMetaSourceCount = MetaSearch.MetaPartSourceUtil.MetaPartSourceDisplayParams.Count;
                formDict.Items["PartMetaSourceCount"] = Dto2Model.CreateFormElement(aboutMetaSourceCount);

                int aboutMarkingCodeSourceCount = Enum.GetNames(typeof(MarkingCodeSearch.MarkingCodeSource)).Length;
                formDict.Items["MarkingCodeSourceCount"] = Dto2Model.CreateFormElement(aboutMarkingCodeSourceCount);

                int aboutDistribSourceCount = DistributorSearch.DistributorSourceUtil.DistributorSourceDisplayParams.Count;
                formDict.Items["DistributorSourceCount"] = Dto2Model.CreateFormElement(aboutDistribSourceCount);
            }
            catch (Exception ex)
            {
                // Catching here still lets the binding below run, so any entries added before the
                // failure are shown alongside the error toast.
                PageUtil.ShowNotificationToastError(ex, "StatusDashboardLoadUnsuccessful");
            }

            // Assigning a new object replaces the DataContext of the root layout and of every
            // element under it that inherits it.
            this._rootLayout.DataContext = formDict;
        }
        #endregion

        #region events

        /// <summary>
        /// Each navigation handler logs the click and asks the workspace manager to show the
        /// optional tab with the matching App tab ID.
        /// </summary>
        private void OpenPartsPage_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Parts clicked.");
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTS);
        }

        private void OpenStorageLocationsPage_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Storage locations clicked.");
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_STORAGE_LOCATIONS);
        }

        private void OpenManufacturersPage_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Manufacturers clicked.");
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_MANUFACTURERS);
        }

        private void OpenProjectsPage_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open projects clicked.");
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PROJECTS);
        }

        private void OpenPackagesPage_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Packages clicked.");
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PACKAGES);
        }

        private void OpenPartMetaSearchPage_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Part Meta Search clicked.");
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTMETASEARCH);
        }

        private void OpenSearchMarkingCodePage_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Search Marking code clicked.");
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_MARKINGCODES);
        }

        private void OpenDistributorSearchPage_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Distributor Search code clicked.");
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_DISTRIBUTORSEARCH);
        }

        /// <summary>
        /// Opens the settings dialog without a page name; the handlers below pass "General",
        /// "Tables" or "Regional" to open it on that page.
        /// </summary>
        private void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Settings clicked.");
            PageUtil.ShowSettingsDialog();
        }

        private void SettingsGeneralButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open General settings clicked.");
            PageUtil.ShowSettingsDialog("General");
        }

        private void SettingsTablesButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Table settings clicked.");
            PageUtil.ShowSettingsDialog("Tables");
        }

        private void SettingsRegionalButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Regional settings clicked.");
            PageUtil.ShowSettingsDialog("Regional");
        }

        /// <summary>
        /// Opens the about dialog on the page named by the argument; the licenses and donation
        /// handlers open the same dialog with other names.
        /// </summary>
        private void AboutButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open About clicked.");
            PageUtil.ShowAboutDialog("About");
        }

        private void LicensesButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Licenses clicked.");
            PageUtil.ShowAboutDialog("Licenses");
        }

        private void DonationButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Open Donation clicked.");
            PageUtil.ShowAboutDialog("Donation");
        }

        #endregion
    }
}
