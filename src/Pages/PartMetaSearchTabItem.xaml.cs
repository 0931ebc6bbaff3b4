using MCore;
using MCore.GuiElements;
using MCore.GuiElements.Common;
using MCore.GuiElements.Util;
using MCore.Icons;
using MCore.Model;
using MCore.Model.FormElements;
using MCore.Model.Transform;
using MCore.Startup;
using MCore.Utils;
using MCore.Workspace;
using MyParts.Converter;
using MyParts.MetaSearch;
using MyParts.Model;
using MyParts.Model.Enums;
using MyParts.WebScraping;
using PdfiumViewer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static MCore.Icons.FontIcon;

namespace MyParts.Pages
{
    /// <summary>
    /// Interaction logic for PartMetaSearchTabItem.xaml
    /// </summary>
    public partial class PartMetaSearchTabItem : MSimpleTabItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Logger keyed by the declaring type, so log lines from this tab carry its class name.
        /// </summary>
        private static readonly IGuiLog Log = GuiLog.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Static map shared by every instance of this tab: its keys define which sources exist,
        /// and each source has exactly one handler object. Most lookups use TryGetValue, but the
        /// result labelling in SearchPartMetaAsync and PreloadPdfDetailsPage index it directly, so
        /// every source they see must have an entry here.
        /// </summary>
        private static readonly Dictionary<MetaPartSource, IMetaPartSearch> searchHandlers = 
            new Dictionary<MetaPartSource, IMetaPartSearch>
            {
                { MetaPartSource.ALLTRANSISTORS, new SearchMetaAlltransistors() },
                { MetaPartSource.ALLDATASHEET, new SearchMetaAlldatasheet() },
                { MetaPartSource.DATASHEET4U, new SearchMetaDatasheet4U() },
                { MetaPartSource.DATASHEETARCHIVE, new SearchMetaDatasheetArchive() },
                { MetaPartSource.DATASHEETHK, new SearchMetaDatasheetHK() },
                { MetaPartSource.DIGCHIP, new SearchMetaDigChip() },
                { MetaPartSource.LCSC, new SearchMetaLCSC() },
                { MetaPartSource.QDATASHEET, new SearchMetaQDatasheet() },
                { MetaPartSource.TUBEDATA, new SearchMetaTubeData() },
                { MetaPartSource.DATASHEETCATALOG, new SearchMetaDatasheetCatalog() },
                { MetaPartSource.SEMICONDUCTORSES, new SearchMetaSemiconductorsEs() },
            };

        /// <summary>
        /// Defaults to EXACT_MATCH, but LoadRecentHistory overwrites it with the stored mode each
        /// time the tab loads.
        /// </summary>
        public static readonly DependencyProperty SearchModeProperty =
            DependencyProperty.Register("SearchMode", typeof(SearchMode), typeof(PartMetaSearchTabItem),
                new PropertyMetadata(SearchMode.EXACT_MATCH));

        public SearchMode SearchMode
        {
            get { return (SearchMode)GetValue(SearchModeProperty); }
            set { SetValue(SearchModeProperty, value); }
        }

        /// <summary>
        /// Keyed by MetaPartSource values boxed as Enum. The WebSourceInfo objects are changed in
        /// place after each search to show result counts, failure tooltips and an open link.
        /// </summary>
        public static readonly DependencyProperty SearchSourcesProperty =
            DependencyProperty.Register("SearchSources", typeof(Dictionary<Enum, WebSourceInfo>), typeof(PartMetaSearchTabItem),
                new PropertyMetadata());

        public Dictionary<Enum, WebSourceInfo> SearchSources
        {
            get { return GetValue(SearchSourcesProperty) as Dictionary<Enum, WebSourceInfo>; }
            set { SetValue(SearchSourcesProperty, value); }
        }

        /// <summary>
        /// Bound to the source list selection; the search loop and SaveRecentHistory cast its items
        /// to MetaPartSource, so it must hold only values of that enum.
        /// </summary>
        public static readonly DependencyProperty SelectedSearchSourcesProperty =
            DependencyProperty.Register("SelectedSearchSources", typeof(IEnumerable), typeof(PartMetaSearchTabItem),
                new PropertyMetadata());

        public IEnumerable SelectedSearchSources
        {
            get { return GetValue(SelectedSearchSourcesProperty) as IEnumerable; }
            set { SetValue(SelectedSearchSourcesProperty, value); }
        }

        /// <summary>
        /// Bound to the datasheet list selection; CreateNewPart casts its items to
        /// MetaPartDatasheet and attaches them to the new part.
        /// </summary>
        public static readonly DependencyProperty SelectedDatasheetLinksProperty =
            DependencyProperty.Register("SelectedDatasheetLinks", typeof(IList), typeof(PartMetaSearchTabItem),
                new PropertyMetadata());

        public IList SelectedDatasheetLinks
        {
            get { return GetValue(SelectedDatasheetLinksProperty) as IList; }
            set { SetValue(SelectedDatasheetLinksProperty, value); }
        }

        /// <summary>
        /// Busy flag for the details panel, set while details load and while a datasheet is
        /// downloaded for preview, save or clipboard.
        /// </summary>
        public static readonly DependencyProperty PartDetailsLoadingProperty =
            DependencyProperty.Register("PartDetailsLoading", typeof(bool), typeof(PartMetaSearchTabItem),
                new PropertyMetadata(false));

        public bool PartDetailsLoading
        {
            get { return (bool)GetValue(PartDetailsLoadingProperty); }
            set { SetValue(PartDetailsLoadingProperty, value); }
        }

        /// <summary>
        /// The row shown in the details panel: either the grid item itself once its details are
        /// loaded, a copy while they load, or the freshly loaded details object.
        /// </summary>
        public static readonly DependencyProperty PartDetailsProperty =
            DependencyProperty.Register("PartDetails", typeof(MetaPartDescriptor), typeof(PartMetaSearchTabItem),
                new PropertyMetadata(null));

        public MetaPartDescriptor PartDetails
        {
            get { return GetValue(PartDetailsProperty) as MetaPartDescriptor; }
            set { SetValue(PartDetailsProperty, value); }
        }

        /// <summary>
        /// Full path of the matched local package image; cleared and reset by LoadPackageImage on
        /// every selection.
        /// </summary>
        public static readonly DependencyProperty PackageImagePathProperty =
            DependencyProperty.Register("PackageImagePath", typeof(string), typeof(PartMetaSearchTabItem),
                new PropertyMetadata(null));

        public string PackageImagePath
        {
            get { return GetValue(PackageImagePathProperty) as string; }
            set { SetValue(PackageImagePathProperty, value); }
        }

        /// <summary>
        /// Full path of the matched local manufacturer logo; cleared and reset by
        /// LoadManufacturerImage.
        /// </summary>
        public static readonly DependencyProperty ManufacturerImagePathProperty =
            DependencyProperty.Register("ManufacturerImagePath", typeof(string), typeof(PartMetaSearchTabItem),
                new PropertyMetadata(null));

        public string ManufacturerImagePath
        {
            get { return GetValue(ManufacturerImagePathProperty) as string; }
            set { SetValue(ManufacturerImagePathProperty, value); }
        }
                
        /// <summary>
        /// True when the last search found at least one part in the local database.
        /// </summary>
        public static readonly DependencyProperty HasOwnStockProperty =
            DependencyProperty.Register("HasOwnStock", typeof(bool), typeof(PartMetaSearchTabItem),
                new PropertyMetadata(false));

        public bool HasOwnStock
        {
            get { return (bool)GetValue(HasOwnStockProperty); }
            set { SetValue(HasOwnStockProperty, value); }
        }

        /// <summary>
        /// Tooltip built after a search from a header text plus up to five matching own parts.
        /// </summary>
        public static readonly DependencyProperty OwnPartsButtonTooltipProperty =
            DependencyProperty.Register("OwnPartsButtonTooltip", typeof(string), typeof(PartMetaSearchTabItem),
                new PropertyMetadata(null));

        public string OwnPartsButtonTooltip
        {
            get { return GetValue(OwnPartsButtonTooltipProperty) as string; }
            set { SetValue(OwnPartsButtonTooltipProperty, value); }
        }

        /// <summary>
        /// Same part list as the own-parts tooltip, with a different header text.
        /// </summary>
        public static readonly DependencyProperty OwnStockButtonTooltipProperty =
            DependencyProperty.Register("OwnStockButtonTooltip", typeof(string), typeof(PartMetaSearchTabItem),
                new PropertyMetadata(null));

        public string OwnStockButtonTooltip
        {
            get { return GetValue(OwnStockButtonTooltipProperty) as string; }
            set { SetValue(OwnStockButtonTooltipProperty, value); }
        }

        //-------------------------------------------------------------------------------------------------

        private MyParts.Model.DatabaseContext db;

        /// <summary>
        /// Kept so UpdateFilters can replace the filter value lists of these four columns after
        /// each search and each details load.
        /// </summary>
        private ColumnDef sourceColumnDef;
        private ColumnDef categoryColumnDef;
        private ColumnDef manufacturerColumnDef;
        private ColumnDef packageColumnDef;

        /// <summary>
        /// Column header texts, looked up from resources once per tab instance.
        /// </summary>
        private String COLUMN_SOURCE = StringUtil.GetResourceText("ColumnMetaSearchSource");
        private string COLUMN_CATEGORY = StringUtil.GetResourceText("ColumnMetaSearchCategory");
        private string COLUMN_PART_TYPE = StringUtil.GetResourceText("ColumnMetaSearchPartType");
        private string COLUMN_MARKING = StringUtil.GetResourceText("ColumnMetaSearchMarking");
        private string COLUMN_MANUFACTURER = StringUtil.GetResourceText("ColumnMetaSearchManufacturer");
        private string COLUMN_PACKAGE_ACTION_SHOW = StringUtil.GetResourceText("ColumnMetaSearchPackageShow");
        private string COLUMN_PACKAGE = StringUtil.GetResourceText("ColumnMetaSearchPackage");
        private string COLUMN_DESCRIPTION = StringUtil.GetResourceText("ColumnMetaSearchDescription");

        /// <summary>
        /// Loaded on first use by CreatePartPreview and then reused as the category combo source
        /// and for the category lookup in CreateNewPart.
        /// </summary>
        private List<PartCategory> _comboPartCategories;
        /// <summary>
        /// Local parts found by the last search, or null when that search did not query the
        /// database.
        /// </summary>
        private List<Part> _ownParts;
        /// <summary>
        /// Search text and mode captured when the search started, so the own-stock buttons filter
        /// with the same criteria even if the mode is changed later.
        /// </summary>
        private string _ownPartsFilterText;
        private SearchMode _ownPartsSearchMode;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name when no name is passed.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Progress of the newest details request; each new selection cancels it, and a finished
        /// request compares itself with this field to know whether it is still the current one.
        /// </summary>
        WebProgress _currentDetailsProgress;

        /// <summary>
        /// Guards InitMetaSearchGrid against running again on later Loaded events.
        /// </summary>
        private bool gridInitialized;

        /// <summary>
        /// Recent searches, newest first, capped at this many entries by AddToRecentHistory.
        /// </summary>
        private const int RECENT_HISTORY_MAX_ELEM = 10;
        private List<string> _recentHistory = new List<string>();

        /// <summary>
        /// Shared source of the random pause between bulk datasheet requests in CreateNewPart.
        /// </summary>
        private static readonly Random _random = new Random();

        public PartMetaSearchTabItem()
        {
            InitializeComponent();
            // Binds the XAML layout to this object so its controls read and write the dependency
            // properties below.
            _rootLayout.DataContext = this;
            db = MyParts.Model.DatabaseContext.Instance;

            // Loaded can fire more than once for a tab, so the grid is only initialized the first time.
            Loaded += (s, o) =>
            {
                if (!gridInitialized)
                {
                    gridInitialized = true;
                    InitMetaSearchGrid();
                }
                // Runs on every load, so settings are re-read each time; it needs SearchSources,
                // which the first-load branch has just filled.
                LoadRecentHistory();
            };
        }

        private void InitMetaSearchGrid()
        {
            Log.Debug("Init meta search grid.");

            // One WebSourceInfo per handler: the display text from the source's display parameters
            // and the handler's base URL as tooltip.
            var searchSources = new Dictionary<Enum, WebSourceInfo>();
            foreach (MetaPartSource source in searchHandlers.Keys)
            {
                var info = new WebSourceInfo
                {
                    DisplayText = MetaPartSourceUtil.MetaPartSourceDisplayParams.GetDisplayText(source),
                    ToolTip = searchHandlers[source].BaseUrl
                };
                searchSources.Add(source, info);
            }
            SearchSources = searchSources;
            // Every source starts selected; LoadRecentHistory then replaces this with the stored
            // selection.
            SelectedSearchSources = searchHandlers.Keys;            


            // Each column binds to a MetaPartDescriptor property by name, and the list order is
            // the column order in the grid.
            var columnDefs = new List<ColumnDef>();

            sourceColumnDef = ColumnDef.Create(COLUMN_SOURCE, typeof(MetaPartDescriptor), "MetaSource");
            columnDefs.Add(sourceColumnDef);

            categoryColumnDef = ColumnDef.Create(COLUMN_CATEGORY, typeof(MetaPartDescriptor), "Category");
            columnDefs.Add(categoryColumnDef);

            columnDefs.Add(ColumnDef.Create(COLUMN_PART_TYPE, typeof(MetaPartDescriptor), "Name"));
            columnDefs.Add(ColumnDef.Create(COLUMN_MARKING, typeof(MetaPartDescriptor), "Marking", false));
            
            manufacturerColumnDef = ColumnDef.Create(COLUMN_MANUFACTURER, typeof(MetaPartDescriptor), "ManufacturerList");
            columnDefs.Add(manufacturerColumnDef);

            // Action-button column over PackageImageUrlList with an image icon; clicks are handled
            // by the ActionButtonClicked handler below.
            columnDefs.Add(ColumnDef.Create(COLUMN_PACKAGE_ACTION_SHOW, typeof(MetaPartDescriptor), "PackageImageUrlList",
                true, null, false, default(DataGridLength), ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.IMAGE));

            packageColumnDef = ColumnDef.Create(COLUMN_PACKAGE, typeof(MetaPartDescriptor), "Package");
            columnDefs.Add(packageColumnDef);
            columnDefs.Add(ColumnDef.Create(COLUMN_DESCRIPTION, typeof(MetaPartDescriptor), "Description"));

            MetaSearchGrid.SetColumns(columnDefs);
            // Handles only the image action: exactly one package URL opens a single image dialog
            // titled with the package name, and zero or several URLs open the image list dialog.
            MetaSearchGrid.ActionButtonClicked += (s, e) =>
            {
                var md = e.Dto as MetaPartDescriptor;
                if (e.ColumnDef.ActionButtonIcon == FontIconType.IMAGE)
                {
                    Log.Info("Package image clicked.");
                    if (md.PackageImageUrlList.Count == 1)
                    {
                        ImageUtil.ShowImageDialog(StringUtil.GetResourceText("TitleMetaSearchPackageImage", md.Package),
                            md.PackageImageUrlList[0], 1250, 600);
                    }
                    else 
                    {
                        ImageUtil.ShowImageListDialog(StringUtil.GetResourceText("TitleMetaSearchPackageImages"),
                            md.PackageImageUrlList, 1250, 600);
                    }
                }
            };
            MetaSearchGrid.SelectionChanged += MetaSearchGrid_SelectionChanged;
        }

        /// <summary>
        /// Shows the details of the selected row. Rows whose details were already loaded are shown
        /// directly; otherwise a copy is shown while the source handler loads details, after which
        /// manufacturer and package are matched locally, a preview Part and form group are built
        /// and the panel is replaced. The datasheet selection and images are updated at the end for
        /// every path except a failed load.
        /// </summary>
        private async void MetaSearchGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Cancels the previous row's request first so a slow response for an older row cannot
            // replace the panel after the user has moved on.
            _currentDetailsProgress?.Cts.Cancel();

            MetaPartDescriptor descriptor = MetaSearchGrid.SelectedItem as MetaPartDescriptor;

            if (descriptor != null)
            {
                if (descriptor.DetailsAvailable)
                {
                    PartDetails = descriptor;
                }
                else
                {
                    // Shows the row's basic data right away while details load, and clears both
                    // images from the previous row.
                    PartDetails = new MetaPartDescriptor(descriptor); //copy constructor
                    PackageImagePath = null;
                    ManufacturerImagePath = null;

                    // A source without handler leaves the panel showing only this copy.
                    searchHandlers.TryGetValue(descriptor.MetaSource, out IMetaPartSearch searchHandler);
                    if (searchHandler != null)
                    {
                        // A fresh progress object per request; storing it in
                        // _currentDetailsProgress lets the next selection cancel exactly this
                        // request.
                        PartDetailsLoading = true;
                        WebProgress detailsProgress = new WebProgress();
                        _currentDetailsProgress = detailsProgress;
                        MetaPartDescriptor partDetails = await searchHandler.GetPartDetailsAsync(descriptor, detailsProgress);
                        // Checked after the await: if another selection cancelled this request,
                        // its result is dropped.
                        if (detailsProgress.Cts.IsCancellationRequested)
                        {
                            // A newer selection cancelled this request; the flag is cleared here
                            // unless that selection started a request of its own.
                            if (_currentDetailsProgress == detailsProgress)
                            {
                                PartDetailsLoading = false;
                            }
                            return;
                        }
                        PartDetailsLoading = false;

                        if (partDetails != null)
                        {
                            // Marks the loaded object as complete, which is what the
                            // DetailsAvailable branch above checks on reselection.
                            partDetails.DetailsAvailable = true;

                            //try to automatically map manufacturer, manufacturer name is not available on details page -> smart hunting in descriptio
                            List<Manufacturer> manufacturers = PageUtil.GetComboManufacturers(db);
                            // Hunting runs on the grid row, not on the loaded details, so the
                            // added manufacturer and package images show up in the grid after
                            // RefreshRows.
                            HuntForManufacturer(descriptor, manufacturers);

                            //try to automatically find package image, package name is not available and not mappable -> smart hunting
                            List<Package> packages = PageUtil.GetComboPackages(db);
                            HuntForPackageImage(descriptor, packages);

                            MetaSearchGrid.RefreshRows();

                            //create part preview
                            partDetails.PartPreview = CreatePartPreview(descriptor);

                            //check mapping
                            UpdateMappableMarks(partDetails, partDetails.PartPreview.PartCategoryID);

                            //create form group for this part
                            FormGroup mappedDataFormGroup = Dto2Model.CreateFormGroup(partDetails.PartPreview);
                            // The form group's Properties are keyed by Part property names; both
                            // casts below expect these fields to exist.
                            FormField descript = mappedDataFormGroup.Properties["Description"] as FormField;
                            descript.IsEditable = false;

                            //change the ordinary part-category combo to show only the ones that have match                                                          
                            FormField partCategoryIdFormField = mappedDataFormGroup.Properties["PartCategoryID"] as FormField;
                            // _comboPartCategories was filled by CreatePartPreview just above, so
                            // this combo gets the loaded category list rather than null.
                            partCategoryIdFormField.ComboItemsSource = _comboPartCategories;
                            partCategoryIdFormField.ComboSelectedValuePath = "PartCategoryID";
                            partCategoryIdFormField.ComboDisplayMemberPath = "ComboName";
                            // Choosing another category changes which parameters fit, so the marks
                            // are recomputed for the new category id.
                            partCategoryIdFormField.FieldValueChanged += (s, o) =>
                            {
                                int partCategoryId = partCategoryIdFormField.GetValue();
                                UpdateMappableMarks(partDetails, partCategoryId);
                            };

                            partDetails.PartPreviewFormGroup = mappedDataFormGroup;

                            //show output
                            PartDetails = partDetails;
                            // Hunting may have added manufacturers to the row, so the column
                            // filter values are rebuilt from the current rows.
                            UpdateFilters(MetaSearchGrid.FilterableRows as IList<MetaPartDescriptor>);
                        }
                        else
                        {
                            // On failure the panel is cleared and the method returns early,
                            // skipping the datasheet and image steps below.
                            Log.Warn("Cannot load part details.");
                            PartDetails = null;
                            PartDetailsLoading = false;
                            DatasheetList.ShowSelectAllItem = false;
                            return;
                        }
                    }
                }
            }
            else
            {
                // No row selected: panel cleared.
                PartDetails = null;
                PartDetailsLoading = false;
                DatasheetList.ShowSelectAllItem = false;
            }

            // With no details, null > 1 is false, so select-all is hidden; with exactly one
            // datasheet it is preselected so CreateNewPart attaches it by default.
            DatasheetList.ShowSelectAllItem = PartDetails?.DatasheetLinks.Count > 1;
            if (PartDetails?.DatasheetLinks.Count == 1)
            {
                DatasheetList.SelectedItem = PartDetails?.DatasheetLinks[0];
            }

            // The null-conditional chain passes null when there is no preview, which clears both
            // images.
            LoadPackageImage(PartDetails?.PartPreview?.Package);
            LoadManufacturerImage(PartDetails?.PartPreview?.Manufacturer);
        }

        /// <summary>
        /// Rebuilds the filter value lists of the four filterable columns from the given rows: the
        /// source and category columns get their enum display parameters limited to the values
        /// present, sorted; the manufacturer column flattens every row's ManufacturerList; the
        /// package column takes each row's package. Null rows give null value lists to the
        /// builders.
        /// </summary>
        private void UpdateFilters(IList<MetaPartDescriptor> rows)
        {
            var sources = rows?.Select(desc => desc.MetaSource).Distinct().OrderBy(source => source).Cast<Enum>().ToList();
            sourceColumnDef.EnumDisplayParams = new EnumValueToDisplayParamsDictionary.Builder(
                MetaPartSourceUtil.MetaPartSourceDisplayParams, sources).ToReadOnly();

            var categories = rows?.Select(desc => desc.Category).Distinct().OrderBy(cat => cat).Cast<Enum>().ToList();
            categoryColumnDef.EnumDisplayParams = new EnumValueToDisplayParamsDictionary.Builder(
                MetaSearchCategoryUtil.MetaSearchCategoryDisplayParams, categories).ToReadOnly();

            var manufacturers = rows?.SelectMany(desc => desc.ManufacturerList).Distinct().OrderBy(manufacturer => manufacturer);
            manufacturerColumnDef.GenericEnumDisplayParams = new EnumStringToDisplayParamsDictionary.Builder(manufacturers).ToReadOnly();

            var packages = rows?.Select(desc => desc.Package).Distinct().OrderBy(package => package);
            packageColumnDef.GenericEnumDisplayParams = new EnumStringToDisplayParamsDictionary.Builder(packages).ToReadOnly();
        }


        /// <summary>
        /// Sets the flags the details panel uses to mark which values can be carried over: package
        /// and manufacturer are mappable when the preview matched them locally. Part number and
        /// mounting always count as mappable because CreateNewPart handles them separately; every
        /// other parameter is mappable only when the category has a parameter whose meta id matches
        /// or is similar, which is the same test CreateNewPart uses when copying.
        /// </summary>
        private void UpdateMappableMarks(MetaPartDescriptor descriptor, int partCategoryId)
        {
            if (descriptor == null)
            {
                return;
            }

            descriptor.PackageMappable = descriptor?.PartPreview?.Package != null;
            descriptor.ManufacturerMappable = descriptor?.PartPreview?.Manufacturer != null;

            List<PartCategoryParameter> partCatParameters = 
                PageUtil.GetPartCategoryParameters(db, partCategoryId);

            foreach (MetaPartParameter metaParam in descriptor.Parameters)
            {
                if (metaParam.Id == MetaSearchParam.PART_NUMBER || metaParam.Id == MetaSearchParam.PART_MOUNTING)
                {
                    metaParam.Mappable = true;
                    continue;
                }

                PartCategoryParameter partCatParameter =
                    partCatParameters?.FirstOrDefault(cp => MetaSearchParamUtil.IsMetaParamIdMatchOrSimilar(cp.MetaSearchParamID, metaParam.Id));
                metaParam.Mappable = partCatParameter != null;
            }
        }

        /// <summary>
        /// Uses the first local package whose IsMatch accepts the row's package name and puts its
        /// local image and dimension drawing in front of the remote URLs. Both inserts go to index
        /// 0, so the order ends as dimension, image, then remote URLs, e.g. [r1] becomes [dim, img,
        /// r1]. The Contains checks keep a second run from adding the same paths again, which
        /// matters because rows are hunted both after the search and after details load.
        /// </summary>
        private void HuntForPackageImage(MetaPartDescriptor descriptor, List<Package> myPartsPackages)
        {
            var Package = myPartsPackages?.FirstOrDefault(mp => mp.IsMatch(descriptor.Package));
            if (Package != null)
            {
                if (Package.FullImagePath != null && !descriptor.PackageImageUrlList.Contains(Package.FullImagePath))
                {
                    descriptor.PackageImageUrlList.Insert(0, Package.FullImagePath);
                }
                if (Package.FullDimensionPath != null && !descriptor.PackageImageUrlList.Contains(Package.FullDimensionPath))
                {
                    descriptor.PackageImageUrlList.Insert(0, Package.FullDimensionPath);
                }
            }
        }

        /// <summary>
        /// Only tries when the row has no manufacturer but a details description. Both texts are
        /// padded with spaces so a name matches only as a whole word: "ABC" is found in " made by
        /// ABC Inc " but not in " ABCD ", and a name at the very start or end of the description
        /// still matches. The first manufacturer in list order that matches is added and the loop
        /// stops.
        /// </summary>
        private void HuntForManufacturer(MetaPartDescriptor descriptor, List<Manufacturer> myPartsManufacturers)
        {
            if (string.IsNullOrEmpty(descriptor.Manufacturer) &&
                !string.IsNullOrEmpty(descriptor.DetailsDescription) && 
                myPartsManufacturers != null)
            {
                string desc = StringUtil.STR_SPACE + descriptor.DetailsDescription + StringUtil.STR_SPACE;
                foreach (Manufacturer man in myPartsManufacturers)
                {
                    string mf = StringUtil.STR_SPACE + man.Name + StringUtil.STR_SPACE;
                    if (StringUtil.ContainsIgnoreCase(desc, mf))
                    {
                        descriptor.AddManufacturer(man.Name);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs a web search and, when possible, a local stock search for the entered text. Blank
        /// text or no source selection does nothing; otherwise own-stock state is reset first so
        /// tooltips from the previous search never stay visible.
        /// </summary>
        private async void ButtonSearch_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Search button clicked.");
            string partName = SearchField.Text;
            if (string.IsNullOrWhiteSpace(partName) || SelectedSearchSources == null)
            {
                return;
            }

            StatCounterManager.IncreaseStatCounter("PartMetaSearchCount", 1);
            _ownParts = null;
            // The raw text and mode are kept for the own-stock buttons; the trimmed text is used
            // for searching and history.
            _ownPartsFilterText = partName;
            _ownPartsSearchMode = SearchMode;
            HasOwnStock = false;
            OwnPartsButtonTooltip = null;
            OwnStockButtonTooltip = null;
            partName = partName.Trim();
            AddToRecentHistory(partName);

            // The local database query below starts only after all web sources have finished.
            IList<MetaPartDescriptor> result = await SearchPartMetaAsync(partName);

            // Needs database access and at least three characters after trimming, e.g. "LM" skips
            // the local query and "LM3" runs it. A part matches when its name, manufacturer part
            // name, marking or note matches the lowercased text in the chosen mode.
            if (StartupManager.Instance.HasDatabaseAccess && partName.Length >= 3)
            {
                string lowerPartName = partName.ToLower();

                switch(SearchMode)
                {
                    case SearchMode.START_WITH:
                        _ownParts = db.Parts.Where(
                            p => p.Name.ToLower().StartsWith(lowerPartName) ||
                            p.ManufacturerPartName.ToLower().StartsWith(lowerPartName) ||
                            p.Marking.ToLower().StartsWith(lowerPartName) ||
                            p.Note.ToLower().StartsWith(lowerPartName)).ToList();
                        break;
                    case SearchMode.END_WITH:
                        _ownParts = db.Parts.Where(
                            p => p.Name.ToLower().EndsWith(lowerPartName) ||
                            p.ManufacturerPartName.ToLower().EndsWith(lowerPartName) ||
                            p.Marking.ToLower().EndsWith(lowerPartName) ||
                            p.Note.ToLower().EndsWith(lowerPartName)).ToList();
                        break;
                    case SearchMode.EXACT_MATCH:
                        _ownParts = db.Parts.Where(
                            p => p.Name.ToLower().Equals(lowerPartName) ||
                            p.ManufacturerPartName.ToLower().Equals(lowerPartName) ||
                            p.Marking.ToLower().Equals(lowerPartName) ||
                            p.Note.ToLower().Equals(lowerPartName)).ToList();
                        break;
                    // CONTAIN is also the fallback for any other mode value.
                    case SearchMode.CONTAIN:
                    default:
                        _ownParts = db.Parts.Where(
                            p => p.Name.ToLower().Contains(lowerPartName) ||
                            p.ManufacturerPartName.ToLower().Contains(lowerPartName) ||
                            p.Marking.ToLower().Contains(lowerPartName) ||
                            p.Note.ToLower().Contains(lowerPartName)).ToList();
                        break;
                }            

                HasOwnStock = _ownParts?.Count > 0;
                if (HasOwnStock)
                {
                    // Shows at most five parts as "Name (stock)" lines, with a trailing "..." when
                    // more exist, e.g. seven matches give five lines plus "...".
                    string[] stockLines = _ownParts.Select(p => $"{p.Name} ({p.StockLevel})").Take(5).ToArray();
                    bool hasMore = _ownParts.Count > 5;
                    string stock = string.Join("\n", stockLines);
                    if (hasMore)
                    {
                        stock += "\n...";
                    }

                    OwnPartsButtonTooltip = StringUtil.GetResourceText("LabelMetaSearchButtonShowOwnPartsTooltip") + "\n" + stock;
                    OwnStockButtonTooltip = StringUtil.GetResourceText("LabelMetaSearchButtonShowOwnStockTooltip") + "\n" + stock;
                }
            }

            // Filters are rebuilt for the new rows, then the rows are replaced; selecting the
            // first row fires the selection handler and loads its details.
            UpdateFilters(result);

            MetaSearchGrid.SetFilterableRows(result);
            if (result.Count > 0)
            {
                StatCounterManager.IncreaseStatCounter("PartMetaSearchResults", result.Count);
                MetaSearchGrid.SelectedItem = result[0];
            }
        }

        private void SearchField_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter starts the same search; the null event args are never read by the click
            // handler.
            if (e.Key == Key.Return)
            {
                ButtonSearch_Click(sender, null);
            }
        }

        /// <summary>
        /// Starts one search per selected source without awaiting each one, so all sources run
        /// concurrently, then waits for all of them behind a progress dialog. Afterwards every
        /// source label is reset, and the queried ones get result counts or a failure note; all
        /// rows are merged, sorted and given local package images. Returns an empty list when no
        /// source returned rows.
        /// </summary>
        public async Task<IList<MetaPartDescriptor>> SearchPartMetaAsync(string partName)
        {
            Log.Info("Search meta part async: " + partName);

            ButtonSearch.IsBusy = true;
            List<Task> tasks = new List<Task>();
            List<WebProgress> progresses = new List<WebProgress>();

            foreach (MetaPartSource searchSource in SelectedSearchSources)
            {
                searchHandlers.TryGetValue(searchSource, out IMetaPartSearch searchHandler);
                if (searchHandler != null)
                {
                    // Each progress carries its source and label for the dialog; the task is
                    // stored on it so the cancel handler can skip finished searches.
                    var progress = new WebProgress() { Source = searchSource,  SourceText = MetaPartSourceUtil.MetaPartSourceDisplayParams.GetDisplayText(searchSource) };
                    var currentTask = searchHandler.SearchPartAsync(partName, SearchMode, progress);

                    tasks.Add(currentTask);

                    progress.Task = currentTask;
                    progresses.Add(progress);
                }
            }

            var progressForm = new WebProgressForm
            {
                SearchProgresses = progresses.ToList()
            };

            var dialog = DialogManager.Instance.ShowCustomDialog(StringUtil.GetResourceText("TitleMetaSearch"), null, StringUtil.GetResourceText("ButtonStopSearch"), null, progressForm);
            // Stop and close both cancel only the searches still running; finished results are
            // kept.
            EventHandler cancelClicked = (s, o) =>
            {
                Log.Info("Search cancelled: " + partName);
                foreach (WebProgress progress in progresses)
                {
                    if (!progress.Task.IsCompleted)
                    {
                        progress.Cts.Cancel();
                    }
                }
            };
            dialog.ButtonLeftEvent += cancelClicked;
            dialog.ButtonCloseEvent += cancelClicked;

            await PageUtil.AwaitSearchTasks(tasks);
            Log.Debug("Finished with all sources");

            // Resets every source label and open link first, so sources not queried in this search
            // lose counts from an earlier search.
            foreach (var source in new List<Enum>(SearchSources.Keys))
            {
                SearchSources[source].DisplayText = MetaPartSourceUtil.MetaPartSourceDisplayParams[source].Text;
                SearchSources[source].OpenLink = null;
            }

            List<MetaPartDescriptor> result = new List<MetaPartDescriptor>();
            foreach (WebProgress progress in progresses)
            {
                // Forces each progress to 100 so the dialog shows every source as finished,
                // including failed ones.
                progress.Report(100);
                string text = progress.SourceText;

                // Only searches that ran to completion with a non-null result add rows; faulted,
                // cancelled or null results get the failed label. The count shows "(20 of 135)"
                // when the source reported a different total and just "(20)" when it reported none
                // (0) or the same number.
                if (progress.Task is Task<IList<MetaPartDescriptor>> task && task.Status == TaskStatus.RanToCompletion && task.Result != null)
                {
                    result.AddRange(task.Result);
                    if (progress.TotalRecords != 0 && progress.TotalRecords != task.Result.Count)
                    {
                        text += $" ({task.Result.Count} of {progress.TotalRecords})";
                    }
                    else
                    {
                        text += $" ({task.Result.Count})";
                    }
                }
                else
                {
                    text += $" ({StringUtil.GetResourceText("LabelMetaSearchCountFailed")})";
                }

                // The tooltip is the source's base URL, plus the failure cause on extra lines when
                // one was recorded.
                var toolTip = searchHandlers[(MetaPartSource)progress.Source].BaseUrl;
                if (progress.Cause != WebProgress.FailureCauses.NONE)
                {
                    toolTip += StringUtil.STR_LINE_FEED + StringUtil.STR_LINE_FEED + 
                        StringUtil.GetResourceText("LabelMetaSearchSourceFaildTooltip", progress.Cause);
                }

                SearchSources[progress.Source].ToolTip = toolTip;
                SearchSources[progress.Source].DisplayText = text;
                SearchSources[progress.Source].OpenLink = progress.OpenLink;
            }

            // The selection is read before Items.Refresh redraws the changed labels and is
            // assigned again afterwards, so the checked sources stay the same.
            var selectedSources = SearchSourcesList.BindableSelectedItems;
            SearchSourcesList.Items.Refresh();
            SearchSourcesList.BindableSelectedItems = selectedSources;

            // Sorted by source, then name; OrderBy on Package == null puts rows with a package
            // (false) before rows without (true), then packages sort by name.
            result = result
                .OrderBy(d => d.MetaSource)
                .ThenBy(d => d.Name)
                .ThenBy(d => d.Package == null)
                .ThenBy(d => d.Package)
                .ToList();

            Log.Info("Search result count: " + result.Count);

            //smart search for package images
            List<Package> packages = PageUtil.GetComboPackages(db);
            foreach (MetaPartDescriptor mp in result)
            {
                HuntForPackageImage(mp, packages);
            }

            // A short pause lets the dialog show the finished state before it closes.
            await Task.Delay(200);
            dialog.Close();
            ButtonSearch.IsBusy = false;

            return result;
        }

        private void ButtonShowInfo_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Button show info clicked.");

            DialogWindow dialog = DialogManager.Instance.ShowInfoDialog(StringUtil.GetResourceText("DialogHeaderInfo"), 
                StringUtil.GetResourceText("LabelMetaSearchInfo"));
            // Caps the width so the long info text wraps.
            dialog.MaxWidth = 1000;
        }

        private void OpenSourceLink_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Button open source link clicked.");
            // Each source button's Tag holds its WebSourceInfo, whose OpenLink was set by the last
            // search.
            if (sender is MButton button && 
                button.Tag is WebSourceInfo sourceInfo)
            {
                DispatcherUtil.OpenExternalUrl(sourceInfo.OpenLink);
            }
        }

        private void PackageImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Log.Info("Show package details clicked.");
            // Opens the details of the package matched for the shown part's preview.
            PageUtil.ShowPackageDetailsDialog(PartDetails.PartPreview.Package);
        }

        private void ManufacturerImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Log.Info("Show manufacturer details clicked.");
            // Opens the details of the manufacturer matched for the shown part's preview.
            PageUtil.ShowManufacturerDetailsDialog(PartDetails.PartPreview.Manufacturer);
        }

        private async void CreatePartButton_Click(object sender, RoutedEventArgs e)
        {
            MetaPartDescriptor descriptor = MetaSearchGrid.SelectedItem as MetaPartDescriptor;
            // A form group exists only after the row's details loaded successfully, so rows still
            // loading or failed do nothing.
            if (descriptor != null && descriptor.PartPreviewFormGroup != null)
            {
                await CreateNewPart(descriptor);
            }
        }

        /// <summary>
        /// Opens another tab filtered to the own parts found by the last search. The saved text
        /// gets the mode's pattern: START_WITH gives "abc*", END_WITH "*abc", EXACT_MATCH
        /// "\"abc\"", and CONTAIN keeps "abc". The own-parts button opens the parts tab under the
        /// parts' common parent category; any other sender opens the storage locations tab at the
        /// locations' common ancestor.
        /// </summary>
        private void ShowOwnStockButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Show own stock clicked.");
            if (_ownParts?.Count == 0)
            {
                return;
            }

            string partFilter = _ownPartsFilterText;
            switch (_ownPartsSearchMode)
            {
                case SearchMode.START_WITH:
                    partFilter = partFilter + StringUtil.STR_STAR;
                    break;
                case SearchMode.END_WITH:
                    partFilter = StringUtil.STR_STAR + partFilter;
                    break;
                case SearchMode.EXACT_MATCH:
                    partFilter = StringUtil.STR_DOUBLEQUOTE + partFilter + StringUtil.STR_DOUBLEQUOTE;
                    break;
            }

            var button = sender as MButton;
            if (button != null && "ShowOwnPartsButton".Equals(button.Name))
            {
                var partInput = new TabInputParts()
                {
                    Command = "GenericFilterPartNumber",
                    PartCategoryId = PageUtil.GetDistinctParentCategoryId(_ownParts),
                    PartFilter = partFilter
                };

                WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTS, partInput);
            }
            else
            {
                // Replaces each location by its parent, keeping roots as they are, and removes
                // duplicates until one is left: parts in A/B/1 and A/C/2 give {1, 2}, then {B, C},
                // then {A}.
                List<StorageLocation> storageLocations = _ownParts.Select(p => p.StorageLocation).Distinct().ToList();
                while (storageLocations.Count > 1)
                {
                    storageLocations = storageLocations.Select(
                        loc => loc.ParentLocation != null ? loc.ParentLocation : loc).Distinct().ToList();
                }

                // Falls back to the root location when no single location is left.
                int locationId = StorageLocation.ROOT_STORAGE_LOCATION_ID;
                if (storageLocations?.Count == 1)
                {
                    locationId = storageLocations[0].StorageLocationID;
                }

                var storageLocationInput = new TabInputStorageLocations()
                {
                    Command = "GenericFilterPartNumber",
                    StorageLocationId = locationId,
                    PartFilter = partFilter
                };

                WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_STORAGE_LOCATIONS, storageLocationInput);
            }
        }
        
        /// <summary>
        /// Resolves the real PDF link when only a details-page link is known, by asking the row's
        /// source handler to load it. The loading progress shares the caller's cancellation source,
        /// so cancelling the caller also stops this request. Returns the handler's result, or true
        /// when nothing had to be resolved; callers check linkInfo.Link afterwards rather than this
        /// value.
        /// </summary>
        private async Task<bool> PreloadPdfDetailsPage(MetaPartDatasheet linkInfo, WebProgress progress)
        {
            if (linkInfo.Link == null && linkInfo.DetailsLink != null)
            {
                //may be using PDF link that does not work, we need to find link on the pdf details page in that case
                IMetaPartSearch searchHandler = searchHandlers[linkInfo.MetaSource];
                WebProgress loadingProgress = new WebProgress()
                {
                    SourceText = linkInfo.Name,
                    AssociatedObject = linkInfo,
                    Cts = progress.Cts
                };

                return await searchHandler.LoadDatasheetLink(linkInfo, loadingProgress);
            }
            return true;
        }

        /// <summary>
        /// Downloads the datasheet into memory and shows it only if the bytes pass the PDF check; a
        /// missing link or an invalid file gives an error toast. The busy flag is cleared on every
        /// path after the download starts.
        /// </summary>
        private async void PreviewDatasheetButton_Click(object sender, RoutedEventArgs e)
        {
            MetaPartDatasheet linkInfo = (sender as FrameworkElement).DataContext as MetaPartDatasheet;
            if (linkInfo == null)
            {
                return;
            }
            Log.Info("Preview datasheet button clicked: " + linkInfo.Name);

            WebProgress progress = new WebProgress()
            {
                SourceText = linkInfo.Name,
                AssociatedObject = linkInfo
            };

            PartDetailsLoading = true;           
            await PreloadPdfDetailsPage(linkInfo, progress);
                       
            if (linkInfo.Link != null)
            {
                //download PDF and only then show it
                byte[] pdfBytes = await DownloadUtil.DownloadDataAsync(DownloadUtil.DownloadMethod.WEB_CLIENT_WITH_FALLBACK,
                    linkInfo.Link, progress, progress.Cts, linkInfo.Cookies, linkInfo.Referer);

                if(!PageUtil.IsFileValid(pdfBytes, AttachmentType.PDF))
                {
                    PageUtil.ShowNotificationToastError(null, "StatusMetaSearchDownloadTryAgainLater", linkInfo.Name);
                }
                else
                {
                    PdfUtil.ShowPdfDialog(string.Format(StringUtil.GetResourceText("TitleMetaSearchDatasheetPreview"), linkInfo.Name), pdfBytes, linkInfo.FileName, 1250, 600);
                }
            }
            else
            {
                PageUtil.ShowNotificationToastError(null, "StatusMetaSearchDownloadTryAgainLater", linkInfo.Name);
            }
         
            PartDetailsLoading = false;
        }

        /// <summary>
        /// Asks for a target file, then resolves the link if needed and downloads the PDF straight
        /// to that path. A file that fails the PDF check is deleted again so no broken PDF is left
        /// at the chosen path. Any exception, including from the dialog, ends in an error toast,
        /// and the busy flag is cleared after the catch on every path.
        /// </summary>
        private async void SaveDatasheetButton_Click(object sender, RoutedEventArgs e)
        {
            MetaPartDatasheet linkInfo = (sender as FrameworkElement).DataContext as MetaPartDatasheet;
            if (linkInfo == null)
            {
                return;
            }
            Log.Info("Save datasheet button clicked: " + linkInfo.Name);

            try
            {
                var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.Title = StringUtil.GetResourceText("TitleMetaSearchSaveDatasheet");
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.RestoreDirectory = true;
                // Only PDF files are offered, and the downloaded file name is suggested.
                saveFileDialog.Filter = StringUtil.GetResourceText("MPdfViewerSaveDialogFilter") + " (*.pdf)|*.pdf";
                saveFileDialog.FileName = linkInfo.FileName;

                var result = saveFileDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    Log.Info("Save datasheet to file: " + saveFileDialog.FileName);
                    WebProgress progress = new WebProgress()
                    {
                        SourceText = linkInfo.Name,
                        AssociatedObject = linkInfo
                    };

                    PartDetailsLoading = true;
                    await PreloadPdfDetailsPage(linkInfo, progress);

                    if (linkInfo.Link != null)
                    {
                       //back to WebClient, otherwise low speed
                       await DownloadUtil.DownloadFileAsync(DownloadUtil.DownloadMethod.WEB_CLIENT_WITH_FALLBACK,
                           linkInfo.Link, saveFileDialog.FileName, 
                           progress, progress.Cts, linkInfo.Cookies, linkInfo.Referer);

                       if (!PageUtil.IsFileValid(saveFileDialog.FileName, AttachmentType.PDF))
                       {
                           PageUtil.ShowNotificationToastError(null, "StatusMetaSearchDownloadTryAgainLater", linkInfo.Name);
                           if (File.Exists(saveFileDialog.FileName))
                           {
                               File.Delete(saveFileDialog.FileName);
                           }
                       }
                       else
                       {
                           PageUtil.ShowNotificationToastSuccess("StatusMetaSearchSaveDatasheetDone");
                       }
                    }
                    else
                    {
                        PageUtil.ShowNotificationToastError(null, "StatusMetaSearchDownloadTryAgainLater", linkInfo.Name);
                    }                    
                }
            }
            catch (Exception ex)
            {
                PageUtil.ShowNotificationToastError(ex, "StatusMetaSearchSaveDatasheetFailed");
            }

            PartDetailsLoading = false;
        }

        /// <summary>
        /// Downloads the datasheet into a temporary attachment folder and puts that file on the
        /// clipboard as a file drop, so it can be pasted in a file manager. The temp file and
        /// folder are removed at once on a missing link, an invalid file or an exception; after
        /// success they are removed later by the one-minute timer below.
        /// </summary>
        private async void CopyDatasheetToClipboardButton_Click(object sender, RoutedEventArgs e)
        {
            MetaPartDatasheet linkInfo = (sender as FrameworkElement).DataContext as MetaPartDatasheet;
            if (linkInfo == null)
            {
                return;
            }
            Log.Info("Copy to clipboard button clicked: " + linkInfo.Name);

            string tempSubDir = AssetManager.GetAttachmentTempSubdir();
            string tempFileName = AssetManager.GetAttachmentFullPath(AttachmentPlace.PartAttachment, tempSubDir, linkInfo.FileName, true);
            try
            {
                WebProgress progress = new WebProgress()
                {
                    SourceText = linkInfo.Name,
                    AssociatedObject = linkInfo
                };

                PartDetailsLoading = true;
                await PreloadPdfDetailsPage(linkInfo, progress);

                if (linkInfo.Link != null)
                {
                    //back to WebClient, otherwise low speed
                    await DownloadUtil.DownloadFileAsync(DownloadUtil.DownloadMethod.WEB_CLIENT_WITH_FALLBACK,
                        linkInfo.Link, tempFileName, 
                        progress, progress.Cts, linkInfo.Cookies, linkInfo.Referer);

                    if (!PageUtil.IsFileValid(tempFileName, AttachmentType.PDF))
                    {
                        PageUtil.ShowNotificationToastError(null, "StatusMetaSearchDownloadTryAgainLater", linkInfo.Name);
                        AssetManager.RemoveAttachment(AttachmentPlace.PartAttachment, tempSubDir, linkInfo.FileName);
                        AssetManager.RemoveAttachmentBaseDir(AttachmentPlace.PartAttachment, tempSubDir);
                    }
                    else
                    {
                        DataObject dataObject = new DataObject();
                        dataObject.SetData(DataFormats.FileDrop, new string[] { tempFileName });
                        // The second argument true keeps the data on the clipboard after the
                        // application exits.
                        Clipboard.SetDataObject(dataObject, true);

                        //will remove file when user copied something new to the clipboard
                        Action cleanup = () =>
                        {
                            if (!IsFileStillInClipboard(tempFileName))
                            {
                                Log.Debug("Cleanup temp file: " + tempFileName);
                                AssetManager.RemoveAttachment(AttachmentPlace.PartAttachment, tempSubDir, linkInfo.FileName);
                                AssetManager.RemoveAttachmentBaseDir(AttachmentPlace.PartAttachment, tempSubDir);
                            }
                            else
                            {
                                Log.Debug("Cleanup skipped: " + tempFileName);
                            }
                        };

                        // One-shot timer (AutoReset false): after 60 seconds the cleanup runs once
                        // on the UI thread, which clipboard access needs, and the timer disposes
                        // itself. If the file is still on the clipboard then, it is left in place.
                        System.Timers.Timer timer = new System.Timers.Timer(60000);
                        timer.Elapsed += (s, e1) =>
                        {
                            DispatcherUtil.Execute(cleanup);
                            timer.Dispose();
                        };
                        timer.AutoReset = false;
                        timer.Start();

                        PageUtil.ShowNotificationToastSuccess("StatusMetaSearchCopyDatasheetToClipboardDone");
                    }
                }
                else
                {
                    PageUtil.ShowNotificationToastError(null, "StatusMetaSearchDownloadTryAgainLater", linkInfo.Name);
                    AssetManager.RemoveAttachment(AttachmentPlace.PartAttachment, tempSubDir, linkInfo.FileName);
                    AssetManager.RemoveAttachmentBaseDir(AttachmentPlace.PartAttachment, tempSubDir);
                }
            }
            catch (Exception ex)
            {
                PageUtil.ShowNotificationToastError(ex, "StatusMetaSearchCopyDatasheetToClipboardFailed");
                AssetManager.RemoveAttachment(AttachmentPlace.PartAttachment, tempSubDir, linkInfo.FileName);
                AssetManager.RemoveAttachmentBaseDir(AttachmentPlace.PartAttachment, tempSubDir);
            }

            PartDetailsLoading = false;
        }

        /// <summary>
        /// True when the current clipboard file list contains the path, compared without case. A
        /// clipboard that cannot be read also gives true, so the file is kept; a clipboard without
        /// a file list gives false.
        /// </summary>
        private static bool IsFileStillInClipboard(string filePath)
        {
            try
            {
                if (Clipboard.ContainsFileDropList())
                {
                    var list = Clipboard.GetFileDropList();
                    return list.Cast<string>().Contains(filePath, StringComparer.OrdinalIgnoreCase);
                }
            }
            catch
            {
                return true; // conservative: don’t delete if can't read clipboard
            }

            return false; // clipboard doesn't contain files anymore
        }

        /// <summary>
        /// Builds an unsaved Part from a result row by matching its data to local records. The
        /// category is the first one whose meta search category equals the row's, with NONE
        /// excluded so unmapped categories never match; the package uses IsMatch and the
        /// manufacturer a case-insensitive name match. Unmatched values get category id 0 or the
        /// default package, manufacturer and storage location ids, and mounting comes from the
        /// matched package or stays UNKNOWN.
        /// </summary>
        private Part CreatePartPreview(MetaPartDescriptor descriptor)
        {
            if (_comboPartCategories == null)
            {
                _comboPartCategories = PageUtil.GetComboPartCategories(db);
            }
            PartCategory partCategory = _comboPartCategories?.FirstOrDefault(pc => pc.MetaSearchCategoryID != MetaSearchCategory.NONE && pc.MetaSearchCategoryID == descriptor.Category);
            Package package = null;
            List<Package> packages = PageUtil.GetComboPackages(db);
            if (packages != null)
            {
                package = packages.FirstOrDefault(mp => mp.IsMatch(descriptor.Package));
            }
            Manufacturer manufacturer = null;
            List<Manufacturer> manufacturers = PageUtil.GetComboManufacturers(db);
            if (manufacturers != null)
            {
                manufacturer = manufacturers.FirstOrDefault(m => StringUtil.EqualsWithIgnoreCase(m.Name, descriptor.Manufacturer));
            }

            return new Part()
            {
                Name = descriptor.Name,
                Marking = descriptor.Marking,
                Description = descriptor.Description,

                PartCategoryID = partCategory?.PartCategoryID ?? 0,
                PartCategory = partCategory,

                ManufacturerID = manufacturer == null ? Manufacturer.DEFAULT_MANUFACTURER_ID : manufacturer.ManufacturerID,
                Manufacturer = manufacturer,

                PackageID = package == null ? Package.DEFAULT_PACKAGE_ID : package.PackageID,
                Package = package,

                Mounting = package == null ? Mounts.UNKNOWN : package.Mounting,

                StorageLocationID = StorageLocation.DEFAULT_STORAGE_LOCATION_ID,
                StockLevel = 0,
                MinStockLevel = 0,
                Condition = Conditions.NEW,
                Note = null,
            };
        }

        /// <summary>
        /// Creates the new part from the preview form group after it validates: form values are
        /// copied into a fresh Part, passive categories copy the name into the manufacturer part
        /// name, and each result parameter that fits a category parameter is converted and added.
        /// Selected datasheets without a PDF link are resolved first in a cancellable progress
        /// dialog; those still without a link are reported and dropped, and the edit tab opens
        /// unless the dialog was cancelled.
        /// </summary>
        private async Task CreateNewPart(MetaPartDescriptor descriptor)
        {
            Log.Info("Create part: " + descriptor.Name);
            // Validate returns the number of failing fields; any failure shows the validation
            // toast and stops.
            if (descriptor?.PartPreviewFormGroup?.Validate() > 0)
            {
                DialogManager.Instance.ShowNotificationToastValError();
                return;
            }

            //the relevant information from descriptor was already copied into the preview part
            Part newPart = new Part();
            Model2Dto.SetDto(newPart, descriptor.PartPreviewFormGroup);
            // The form group only holds the category id, so the category object is looked up again
            // for the edit tab.
            newPart.PartCategory = _comboPartCategories?.FirstOrDefault(pc => pc.PartCategoryID == newPart.PartCategoryID);

            //Values specific to some categories
            switch (descriptor.Category)
            {
                case MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC:
                case MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC:
                case MetaSearchCategory.PASSIVE_CAPACITOR_FILM:
                case MetaSearchCategory.PASSIVE_INDUCTOR:
                case MetaSearchCategory.PASSIVE_RESISTOR:
                    //manufacturer part name equals name in many component categories
                    //there is not separate field for the name in search results, so simulate it here
                    newPart.ManufacturerPartName = newPart.Name;
                    break;
            }

            List<PartCategoryParameter> partCatParameters =
                PageUtil.GetPartCategoryParameters(db, newPart.PartCategoryID);

            if (descriptor.Parameters?.Count > 0)
            {
                Log.Info("Copy parameters: " + descriptor.Parameters.Count);
                newPart.Parameters = new List<PartParameter>();
                foreach (MetaPartParameter metaParam in descriptor.Parameters)
                {
                    // The part number from details replaces the name taken from the form.
                    if (metaParam.Id == MetaSearchParam.PART_NUMBER)
                    {
                        //typically already given
                        newPart.Name = metaParam.Value;
                        continue;
                    }
                    // Mounting from the details is used only when no local package was matched;
                    // otherwise the package's mounting stays.
                    if (metaParam.Id == MetaSearchParam.PART_MOUNTING && !descriptor.PackageMappable)
                    {
                        //sometime mounting gives better info that package
                        newPart.Mounting = (Mounts)Enum.Parse(typeof(Mounts), metaParam.Value);
                        continue;
                    }

                    // Uses the same matching test as UpdateMappableMarks, so the parameters marked
                    // mappable are the ones that can be copied here.
                    PartCategoryParameter partCatParameter = partCatParameters?.FirstOrDefault(
                        cp => MetaSearchParamUtil.IsMetaParamIdMatchOrSimilar(cp.MetaSearchParamID, metaParam.Id));

                    if (partCatParameter != null)
                    {
                        PartParameter partParam = GetConvertedParameter(partCatParameter, metaParam);
                        if (partParam != null)
                        {
                            newPart.Parameters.Add(partParam);
                        }
                    }
                }
            }


            List<MetaPartDatasheet> addPartAttachmentList = SelectedDatasheetLinks?.Cast<MetaPartDatasheet>().ToList();
            // Sorted by name so links are resolved and attached in a stable order.
            addPartAttachmentList = addPartAttachmentList?.OrderBy(ds => ds.Name).ToList();

            int totalAttachments = addPartAttachmentList?.Count ?? 0;
            bool isCancelled = false;
            if (totalAttachments > 0)
            {
                await DialogManager.Instance.ShowProgressDialogAsync(StringUtil.GetResourceText("TitlePrepareDatasheets"), null,
                    StringUtil.GetResourceText("DialogButtonCancel"), async progress =>
                {
                    int processed = 0;
                    foreach (MetaPartDatasheet ds in addPartAttachmentList)
                    {
                        // Rows that already have a PDF link skip resolving but still count toward
                        // progress.
                        if (ds.Link == null)
                        {
                            //try to behave a bit less noisy for repetitive requests in bulk
                            if (processed > 0 && ds.MetaSource == MetaPartSource.ALLTRANSISTORS)
                            {
                                try
                                {
                                    await Task.Delay(_random.Next(2000, 3000), progress.Cts.Token);
                                }
                                catch (OperationCanceledException)
                                {
                                }

                                if (progress.Cts.IsCancellationRequested)
                                {
                                    isCancelled = true;
                                    return;
                                }
                            }

                            WebProgress loadingProgress = new WebProgress()
                            {
                                SourceText = ds.Name,
                                AssociatedObject = ds,
                                Cts = progress.Cts
                            };

                            await PreloadPdfDetailsPage(ds, loadingProgress);

                            if (progress.Cts.IsCancellationRequested)
                            {
                                isCancelled = true;
                                return;
                            }
                        }

                        ++processed;
                        // Integer percentage of datasheets processed, e.g. 1 of 3 gives 33 and 3
                        // of 3 gives 100.
                        progress.Report(100 * processed / totalAttachments);
                    }
                });
                // Runs after the dialog, also after a cancel, so each datasheet still without a
                // link is reported before it is removed from the list.
                foreach (MetaPartDatasheet ds in addPartAttachmentList)
                {
                    if (ds.Link == null)
                    {
                        PageUtil.ShowNotificationToastError(null, "StatusMetaSearchDownloadTryAgainLater", ds.Name);
                    }
                }
                addPartAttachmentList = addPartAttachmentList.Where(ds => ds.Link != null).ToList();
            }

            if (!isCancelled)
            {
                PageUtil.OpenEditPartTab(TabId, newPart, true, false, newPart.PartCategory, 
                    addPartAttachmentList, null, addFromMetaSearch:true, addFromDistributorSearch:false, null);
            }
        }

        /// <summary>
        /// Converts one result parameter into a part parameter for the given category parameter, or
        /// returns null to skip it. Value and Value2 are parsed with invariant culture, and the
        /// category's parameter type decides what is kept. For MIN_MAX_RANGE, a RANGE value "1.5"
        /// with Value2 "3" becomes Min 1.5 and Max 3, stored via MinMaxRange.ToString; a MIN value
        /// sets only Min, and MAX, TYP or other types set only Max.
        /// </summary>
        private PartParameter GetConvertedParameter(PartCategoryParameter pcp, MetaPartParameter metaParam)
        {
            if (string.IsNullOrEmpty(metaParam.Value))
            {
                return null;
            }

            PartParameter partParameter = new PartParameter()
            {
                PartCategoryParameterID = pcp.PartCategoryParameterID,
                Value = metaParam.Value
            };           

            double? parsed = null;
            if (DoubleUtil.TryParseInvariant(metaParam.Value, out double d))
            {
                parsed = d;
            }

            double? parsedMax = null;
            if (DoubleUtil.TryParseInvariant(metaParam.Value2, out double d2))
            {
                parsedMax = d2;
            }

            switch (pcp.ParamType)
            {
                // Numbers must parse, but the original text is stored as the value.
                case ParamTypes.NUMBER:
                    if (!parsed.HasValue)
                    {
                        return null;
                    }                   
                    break;
                case ParamTypes.MIN_MAX_RANGE:

                    MinMaxRange minMaxParam = new MinMaxRange();
                    switch(metaParam.Type)
                    {
                        case MetaPartParameter.MetaPartParameterType.RANGE:
                            // A range needs at least one parseable end; the other end may stay
                            // null.
                            if(!parsed.HasValue && !parsedMax.HasValue)
                            {
                                return null;
                            }
                            minMaxParam.Min = parsed;
                            minMaxParam.Max = parsedMax;
                            break;
                        case MetaPartParameter.MetaPartParameterType.MIN:
                            if (!parsed.HasValue)
                            {
                                return null;
                            }
                            minMaxParam.Min = parsed;
                            break;
                        case MetaPartParameter.MetaPartParameterType.MAX:
                        case MetaPartParameter.MetaPartParameterType.TYP:
                        default:
                            if (!parsed.HasValue)
                            {
                                return null;
                            }
                            minMaxParam.Max = parsed;
                            break;
                    }                                      
                    partParameter.Value = minMaxParam.ToString();
                    break;
                // Like MIN_MAX_RANGE, except that a TYP value goes into Typ instead of Max.
                case ParamTypes.MIN_TYP_MAX:

                    MinTypMax minTypMaxParam = new MinTypMax();
                    switch (metaParam.Type)
                    {
                        case MetaPartParameter.MetaPartParameterType.RANGE:
                            if (!parsed.HasValue && !parsedMax.HasValue)
                            {
                                return null;
                            }
                            minTypMaxParam.Min = parsed;
                            minTypMaxParam.Max = parsedMax;
                            break;
                        case MetaPartParameter.MetaPartParameterType.MIN:
                            if (!parsed.HasValue)
                            {
                                return null;
                            }
                            minTypMaxParam.Min = parsed;
                            break;
                        case MetaPartParameter.MetaPartParameterType.TYP:
                            if (!parsed.HasValue)
                            {
                                return null;
                            }
                            minTypMaxParam.Typ = parsed;
                            break;
                        case MetaPartParameter.MetaPartParameterType.MAX:
                        default:
                            if (!parsed.HasValue)
                            {
                                return null;
                            }
                            minTypMaxParam.Max = parsed;
                            break;
                    }
                    partParameter.Value = minTypMaxParam.ToString();
                    break;

                case ParamTypes.BOOLEAN:
                    // "Yes" and "No" of any case become True and False; any other value must parse
                    // as a bool and is kept as it is.
                    if (StringUtil.EqualsWithIgnoreCase(metaParam.Value, "Yes"))
                    {
                        partParameter.Value = bool.TrueString; //wird "True" anstatt "1" benötigt, weil MyParts ParameterInfo intern so speichert....
                    }
                    else if (StringUtil.EqualsWithIgnoreCase(metaParam.Value, "No"))
                    {
                        partParameter.Value = bool.FalseString;
                    }
                    else if(!bool.TryParse(metaParam.Value, out bool bl))
                    {
                        return null;
                    }
                    break;

                case ParamTypes.DATE:
                    // The date must parse with the current culture; the original text is stored.
                    if (!DateTime.TryParse(metaParam.Value, out DateTime dt))
                    {
                        return null;
                    }
                    break;

                case ParamTypes.DIMENSION:
                    // Dimension parameters are never copied from result data.
                    return null;

                case ParamTypes.ENUMERATION:
                    // The value must equal one of the parameter's allowed values exactly.
                    if (!pcp.EnumValuesList.Contains(metaParam.Value))
                    {
                        return null;
                    }
                    break;
            }

            // Types not handled above keep the raw text value.
            return partParameter;

        }

        /// <summary>
        /// Clears the image path first so the previous package image disappears, then sets the new
        /// path through the dispatcher; a null package leaves it cleared.
        /// </summary>
        private void LoadPackageImage(Package package)
        {
            try
            {
                PackageImagePath = null;
                DispatcherUtil.Execute(() =>
                {
                    if (package != null)
                    {
                        PackageImagePath = AssetManager.GetAssetFullPath(package.ImagePath);
                    }
                });
            }
            catch (Exception e)
            {
                PageUtil.ShowNotificationToastError(e, "StatusPackageLoadUnsuccessful");
            }
        }

        /// <summary>
        /// Same pattern as LoadPackageImage, for the manufacturer logo.
        /// </summary>
        private void LoadManufacturerImage(Manufacturer manufacturer)
        {
            try
            {
                ManufacturerImagePath = null;
                DispatcherUtil.Execute(() =>
                {
                    if (manufacturer != null)
                    {
                        ManufacturerImagePath = AssetManager.GetAssetFullPath(manufacturer.LogoPath);
                    }
                });
            }
            catch (Exception e)
            {
                PageUtil.ShowNotificationToastError(e, "StatusManufacturerLoadUnsuccessful");
            }
        }

        private void ButtonSolveCapcha_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Button solve capcha clicked.");
            // The button's Tag holds the row; its details URL is opened in the external browser so
            // the check can be passed there.
            if (sender is MButton button && button.Tag is MetaPartDescriptor descriptor)
            {
                DispatcherUtil.OpenExternalUrl(descriptor.DetailsUrl);
            }
        }

        /// <summary>
        /// Applies a manufacturer name picked in the details panel: the name is matched
        /// case-insensitively to a local manufacturer, and the preview, its form field, the
        /// mappable flag and the logo are updated. A name with no local match sets the default
        /// manufacturer id, no manufacturer object and mappable false.
        /// </summary>
        private void ManufacturerSelectCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is MComboBox combo)
            {
                string manufacturerName = combo?.SelectedItem as string;
                if (!string.IsNullOrEmpty(manufacturerName))
                {
                    if (PartDetails?.PartPreview != null)
                    {
                        Manufacturer manufacturer = null;
                        List<Manufacturer> manufacturers = PageUtil.GetComboManufacturers(db);
                        if (manufacturers != null)
                        {
                            manufacturer = manufacturers.FirstOrDefault(m => StringUtil.EqualsWithIgnoreCase(m.Name, manufacturerName));                            
                        }
                        PartDetails.ManufacturerMappable = manufacturer != null;
                        PartDetails.PartPreview.ManufacturerID = manufacturer == null ? 
                            Manufacturer.DEFAULT_MANUFACTURER_ID : manufacturer.ManufacturerID;
                        PartDetails.PartPreview.Manufacturer = manufacturer;

                        // The form group holds its own copy of the field value, so it is set here
                        // as well as on the preview Part.
                        PartDetails.PartPreviewFormGroup.SetFieldValue("ManufacturerID", PartDetails.PartPreview.ManufacturerID);
                        LoadManufacturerImage(manufacturer);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the item to the front without duplicates and trims the list to the cap, e.g. [a,
        /// b, c] plus b gives [b, a, c].
        /// </summary>
        private void AddToRecentHistory(string item)
        {
            _recentHistory.Remove(item);
            _recentHistory.Insert(0, item);
            if(_recentHistory.Count > RECENT_HISTORY_MAX_ELEM)
            {
                _recentHistory.RemoveRange(RECENT_HISTORY_MAX_ELEM, _recentHistory.Count - RECENT_HISTORY_MAX_ELEM);
            }
        }

        /// <summary>
        /// Rebuilds the context menu on every click from the current history: a disabled header, a
        /// separator, then one entry per search that runs that search again.
        /// </summary>
        private void ButtonHistory_Click(object sender, RoutedEventArgs e)
        {
            var contextMenu = new ContextMenu();

            var historyItem = new MContextMenuItem();
            historyItem.Header = StringUtil.GetResourceText("TitleMetaSearchRecentSearches");
            historyItem.IsEnabled = false;
            contextMenu.Items.Add(historyItem);

            contextMenu.Items.Add(new MContextMenuSeparator());

            foreach (string hi in _recentHistory)
            {
                MContextMenuItem item;
                contextMenu.Items.Add(item = new MContextMenuItem()
                {
                    Header = hi,
                    Tag = hi,
                    FontIcon = FontIconType.EXPORT_SEARCH_RESULT,
                    ToolTip = StringUtil.GetResourceText("LabelMetaSearchRecentSearchAgainButtonTooltip", hi)
                });
                item.Click += ButtonRecentHistorySearchAgain_Click;
            }

            ButtonHistory.ContextMenu = contextMenu;
            contextMenu.PlacementTarget = ButtonHistory;
            contextMenu.IsOpen = true;
        }

        private void ButtonRecentHistorySearchAgain_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag holds the search text, which is put in the field before
            // searching.
            SearchField.Text = (sender as MContextMenuItem)?.Tag as string;
            ButtonSearch_Click(this, null);
        }

        /// <summary>
        /// Restores history, search mode and source selection from settings. Lists are stored
        /// "|"-joined, and RemoveEmptyEntries turns the "|" saved for an empty list back into an
        /// empty list.
        /// </summary>
        private void LoadRecentHistory()
        {
            Log.Debug("Load recent history");

            //recent history
            string storedHistory = SettingsManager.Instance.GetStringValue("PageState.MetaSearch.SearchHistory", null);
            if (storedHistory != null)
            {
                _recentHistory = storedHistory.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }

            //search mode
            SearchMode = SettingsManager.Instance.GetEnumValue<SearchMode>("PageState.MetaSearch.SearchMode", SearchMode.EXACT_MATCH);

            //sources
            string allSourcesInit = string.Join("|", SearchSources.Keys);
            string allSources = SettingsManager.Instance.GetStringValue("PageState.MetaSearch.SourcesAll", allSourcesInit);
            string selectedSources = SettingsManager.Instance.GetStringValue("PageState.MetaSearch.SourcesSelected", allSourcesInit);

            string[] allNames = allSourcesInit.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            string[] allNamesStored = allSources.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            string[] selNamesStored = selectedSources.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            List<MetaPartSource> selSources = new List<MetaPartSource>();
            foreach (string allName in allNames)
            {
                // A source is selected if it was selected when saved, or if it did not exist then,
                // so newly added sources start checked: stored all "A|B" and selected "A" with
                // current sources A, B, C select A and C.
                if (selNamesStored.Contains(allName) || !allNamesStored.Contains(allName))
                {
                    if (Enum.TryParse(allName, out MetaPartSource mps))
                    {
                        selSources.Add(mps);
                    }
                }
            }
            SelectedSearchSources = selSources;
        }

        /// <summary>
        /// Stores history, search mode and the known and selected source names, then writes the
        /// settings. An empty history or a null selection is stored as "|" rather than empty, which
        /// LoadRecentHistory reads back as an empty list.
        /// </summary>
        private void SaveRecentHistory()
        {
            Log.Debug("Save recent history");
            string recentHistory = string.Join("|", _recentHistory);
            if(string.IsNullOrEmpty(recentHistory))
            {
                recentHistory = "|";
            }
            SettingsManager.Instance.SetStringValue("PageState.MetaSearch.SearchHistory", recentHistory);
            SettingsManager.Instance.SetEnumValue("PageState.MetaSearch.SearchMode", SearchMode);

            // Saving the list of all current sources lets the next load tell deselected sources
            // apart from newly added ones.
            string allSources = string.Join("|", SearchSources.Keys);
            string selectedSources = "|";
            if (SelectedSearchSources != null)
            {
                selectedSources = string.Join("|", SelectedSearchSources.Cast<MetaPartSource>().ToList());
            }
            
            SettingsManager.Instance.SetStringValue("PageState.MetaSearch.SourcesAll", allSources);
            SettingsManager.Instance.SetStringValue("PageState.MetaSearch.SourcesSelected", selectedSources);

            SettingsManager.Instance.SaveSettings();
        }

        public override void OnTabClosed()
        {
            // Settings are written before the base class closes the tab.
            SaveRecentHistory();
            base.OnTabClosed();
        }

        public override bool HasUnsavedChanges()
        {
            // Saves the page state as a side effect of this check; the result itself comes from
            // the base class.
            SaveRecentHistory();
            return base.HasUnsavedChanges();
        }

        public override void ProcessInput(object input)
        {
            if (input is TabInputMetaSearch tabInput)
            {
                Log.Debug("Process input: " + input);
                // Only the SearchPart command is handled: the part number fills the search field
                // and a search starts; other inputs are ignored.
                if (tabInput.Command == "SearchPart")
                {
                    SearchField.Text = tabInput.PartNumber;
                    ButtonSearch_Click(this, null);
                }
            }
        }
    }
}
