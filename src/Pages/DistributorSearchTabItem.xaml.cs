/*
 * Searches distributor catalogs for a part name, lists the merged results in a filterable grid,
 * and turns a selected result into a preview of a local Part that the user can create, alongside
 * datasheet and own-stock actions. A search runs every selected handler from the static
 * searchHandlers map in parallel behind a progress dialog, merges and sorts the results, then
 * queries the local database for matching own parts. Selecting a row fetches its details from the
 * same handler, matches manufacturer and package against local data, and builds an editable form
 * group. CreateNewPart reads that form group and converts the distributor parameters. Column
 * definitions and the part-category cache are filled during grid setup and the first detail load,
 * and later steps read them. Search history and source selection are read from settings on every
 * Loaded and written back on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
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
using MyParts.DistributorSearch;
using MyParts.Model;
using MyParts.Model.Enums;
using MyParts.MetaSearch;
using MyParts.WebScraping;
using FontIconType = MCore.Icons.FontIcon.FontIconType;

namespace MyParts.Pages
{
    // DistributorSearchTabItem -------------------------------------------

    public partial class DistributorSearchTabItem : MSimpleTabItem, INotifyPropertyChanged
    {
        private static readonly IGuiLog Log = GuiLog.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared database context, used for the own-part queries and for the manufacturer,
        /// package, category and category-parameter lookups.
        /// </summary>
        private DatabaseContext db;

        /// <summary>
        /// Static, so every instance of the tab shares it. Its keys decide which sources appear in
        /// the source list, and it is looked up by DistributorSource for both searching and loading
        /// details. A source with no entry here is skipped by the search and gets no detail fetch.
        /// </summary>
        static readonly Dictionary<DistributorSource, IMetaPartSearch> searchHandlers = new Dictionary<DistributorSource, IMetaPartSearch>
        {
            { DistributorSource.LOMEX, new SearchDistributorLomex() },
        };

        /// <summary>
        /// Column header texts are read from resources once for each tab instance, when it is
        /// constructed.
        /// </summary>
        private String COLUMN_SOURCE = StringUtil.GetResourceText("ColumnDistributorSearchSource");
        private String COLUMN_CATEGORY = StringUtil.GetResourceText("ColumnDistributorSearchCategory");
        private String COLUMN_PART_ACTION_SHOW = StringUtil.GetResourceText("ColumnDistributorSearchPartShowDistributorPage");
        private String COLUMN_PART_TYPE = StringUtil.GetResourceText("ColumnDistributorSearchPartType");
        private String COLUMN_MARKING = StringUtil.GetResourceText("ColumnDistributorSearchMarking");
        private String COLUMN_MANUFACTURER = StringUtil.GetResourceText("ColumnDistributorSearchManufacturer");
        private String COLUMN_PACKAGE_ACTION_SHOW = StringUtil.GetResourceText("ColumnDistributorSearchPackageShow");
        private String COLUMN_PACKAGE = StringUtil.GetResourceText("ColumnDistributorSearchPackage");
        private String COLUMN_DESCRIPTION = StringUtil.GetResourceText("ColumnDistributorSearchDescription");
        /// <summary>
        /// These four definitions are kept in fields because UpdateFilters replaces their filter
        /// value lists after each search and each detail load. They stay null until
        /// InitDistributorSearchGrid has run.
        /// </summary>
        private ColumnDef sourceColumnDef;
        private ColumnDef categoryColumnDef;
        private ColumnDef manufacturerColumnDef;
        private ColumnDef packageColumnDef;

        /// <summary>
        /// Filled lazily by CreatePartPreview on the first successful detail load. It then serves
        /// as the item source of the category combo and resolves the category object in
        /// CreateNewPart.
        /// </summary>
        private List<PartCategory> _comboPartCategories;
        /// <summary>
        /// A snapshot of the last search: the local matches, the query text as typed (before
        /// trimming) and the mode at search time. ShowOwnStockButton_Click works from this
        /// snapshot, so later edits to the search field or mode have no effect on it.
        /// </summary>
        private List<Part> _ownParts;
        private String _ownPartsFilterText;
        private SearchMode _ownPartsSearchMode;
        /// <summary>
        /// Progress of the detail fetch currently running. Its token source is cancelled whenever
        /// the grid selection changes.
        /// </summary>
        private WebProgress _currentDetailsProgress;

        /// <summary>
        /// Set on the first Loaded, so grid columns and event handlers are registered only once.
        /// </summary>
        private bool gridInitialized;
        /// <summary>
        /// Holds the history newest first, with no duplicates and at most RECENT_HISTORY_MAX_ELEM
        /// entries (see AddToRecentHistory).
        /// </summary>
        private const int RECENT_HISTORY_MAX_ELEM = 10;
        private List<String> _recentHistory = new List<string>();

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] String propertyName = "")
        {
            // With CallerMemberName, calling this from a property setter raises the event under
            // that property's name.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // Properties ---------------------------------------------------------

        public static readonly DependencyProperty SearchModeProperty = DependencyProperty.Register(nameof(SearchMode),
            typeof(SearchMode), typeof(DistributorSearchTabItem), new PropertyMetadata(SearchMode.EXACT_MATCH));

        /// <summary>
        /// Defaults to EXACT_MATCH and is then overwritten from settings by LoadRecentHistory. Both
        /// the distributor query and the own-part query read it.
        /// </summary>
        public SearchMode SearchMode
        {
            get => (SearchMode)GetValue(SearchModeProperty);
            set => SetValue(SearchModeProperty, value);
        }

        public static readonly DependencyProperty SearchSourcesProperty = DependencyProperty.Register(nameof(SearchSources),
            typeof(Dictionary<Enum, WebSourceInfo>), typeof(DistributorSearchTabItem), new PropertyMetadata());

        /// <summary>
        /// Maps each source to the entry shown in the source list. SearchDistributorAsync changes
        /// DisplayText, ToolTip and OpenLink on the existing objects, so the list has to be
        /// refreshed by hand afterwards.
        /// </summary>
        public Dictionary<Enum, WebSourceInfo> SearchSources
        {
            get => GetValue(SearchSourcesProperty) as Dictionary<Enum, WebSourceInfo>;
            set => SetValue(SearchSourcesProperty, value);
        }

        public static readonly DependencyProperty SelectedSearchSourcesProperty = DependencyProperty.Register(nameof(SelectedSearchSources),
            typeof(System.Collections.IEnumerable), typeof(DistributorSearchTabItem), new PropertyMetadata());

        /// <summary>
        /// SearchDistributorAsync and SaveRecentHistory cast every item to DistributorSource, so
        /// items of any other type would throw InvalidCastException there.
        /// </summary>
        public System.Collections.IEnumerable SelectedSearchSources
        {
            get => GetValue(SelectedSearchSourcesProperty) as System.Collections.IEnumerable;
            set => SetValue(SelectedSearchSourcesProperty, value);
        }

        public static readonly DependencyProperty SelectedDatasheetLinksProperty = DependencyProperty.Register(nameof(SelectedDatasheetLinks),
            typeof(System.Collections.IList), typeof(DistributorSearchTabItem), new PropertyMetadata());

        /// <summary>
        /// Datasheets the user ticked in the details pane. CreateNewPart casts them to
        /// MetaPartDatasheet and hands them, sorted by name, to the edit tab.
        /// </summary>
        public System.Collections.IList SelectedDatasheetLinks
        {
            get => GetValue(SelectedDatasheetLinksProperty) as System.Collections.IList;
            set => SetValue(SelectedDatasheetLinksProperty, value);
        }

        public static readonly DependencyProperty PartDetailsLoadingProperty = DependencyProperty.Register(nameof(PartDetailsLoading),
            typeof(Boolean), typeof(DistributorSearchTabItem), new PropertyMetadata(false));

        /// <summary>
        /// Busy flag for the details pane. It is set around detail fetches and datasheet downloads.
        /// </summary>
        public Boolean PartDetailsLoading
        {
            get => (Boolean)GetValue(PartDetailsLoadingProperty);
            set => SetValue(PartDetailsLoadingProperty, value);
        }

        public static readonly DependencyProperty PartDetailsProperty = DependencyProperty.Register(nameof(PartDetails),
                    typeof(MetaPartDescriptor), typeof(DistributorSearchTabItem),
                    new PropertyMetadata());

        /// <summary>
        /// Descriptor shown in the details pane. While details load, this is a copy of the grid
        /// row; once loaded, it is the fetched descriptor with PartPreview and PartPreviewFormGroup
        /// filled in.
        /// </summary>
        public MetaPartDescriptor PartDetails
        {
            get => GetValue(PartDetailsProperty) as MetaPartDescriptor;
            set => SetValue(PartDetailsProperty, value);
        }

        public static readonly DependencyProperty PackageImagePathProperty = DependencyProperty.Register(nameof(PackageImagePath),
                    typeof(String), typeof(DistributorSearchTabItem),
                    new PropertyMetadata());

        /// <summary>
        /// Package image and manufacturer logo paths. LoadPackageImage and LoadManufacturerImage
        /// clear them first and then resolve them from the preview.
        /// </summary>
        public String PackageImagePath
        {
            get => GetValue(PackageImagePathProperty) as String;
            set => SetValue(PackageImagePathProperty, value);
        }

        public static readonly DependencyProperty ManufacturerImagePathProperty = DependencyProperty.Register(nameof(ManufacturerImagePath),
                    typeof(String), typeof(DistributorSearchTabItem),
                    new PropertyMetadata());

        public String ManufacturerImagePath
        {
            get => GetValue(ManufacturerImagePathProperty) as String;
            set => SetValue(ManufacturerImagePathProperty, value);
        }

        public static readonly DependencyProperty HasOwnStockProperty = DependencyProperty.Register(nameof(HasOwnStock),
            typeof(Boolean), typeof(DistributorSearchTabItem),
            new PropertyMetadata(false));

        /// <summary>
        /// True when the last search found at least one local part. It gates the own-parts and
        /// own-stock buttons.
        /// </summary>
        public Boolean HasOwnStock
        {
            get => (Boolean)GetValue(HasOwnStockProperty);
            set => SetValue(HasOwnStockProperty, value);
        }

        public static readonly DependencyProperty OwnPartsButtonTooltipProperty = DependencyProperty.Register(nameof(OwnPartsButtonTooltip),
            typeof(String), typeof(DistributorSearchTabItem),
            new PropertyMetadata());

        /// <summary>
        /// Tooltips for the own-parts and own-stock buttons. Each lists up to five local matches as
        /// "Name (StockLevel)".
        /// </summary>
        public String OwnPartsButtonTooltip
        {
            get => GetValue(OwnPartsButtonTooltipProperty) as String;
            set => SetValue(OwnPartsButtonTooltipProperty, value);
        }

        public static readonly DependencyProperty OwnStockButtonTooltipProperty = DependencyProperty.Register(nameof(OwnStockButtonTooltip),
            typeof(String), typeof(DistributorSearchTabItem),
            new PropertyMetadata());

        public String OwnStockButtonTooltip
        {
            get => GetValue(OwnStockButtonTooltipProperty) as String;
            set => SetValue(OwnStockButtonTooltipProperty, value);
        }

        public static readonly DependencyProperty AddProductImageToNewPartProperty = DependencyProperty.Register(nameof(AddProductImageToNewPart),
            typeof(Boolean), typeof(DistributorSearchTabItem),
            new PropertyMetadata(true));

        /// <summary>
        /// Defaults to true. When set, CreateNewPart passes the distributor product image to the
        /// new part.
        /// </summary>
        public Boolean AddProductImageToNewPart
        {
            get => (Boolean)GetValue(AddProductImageToNewPartProperty);
            set => SetValue(AddProductImageToNewPartProperty, value);
        }

        // Constructors -------------------------------------------------------

        public DistributorSearchTabItem()
        {
            InitializeComponent();
            // Bindings inside the root layout resolve against this tab's dependency properties.
            _rootLayout.DataContext = this;
            db = DatabaseContext.Instance;

            Loaded += (s, o) =>
            {
                // Order matters: the grid init fills SearchSources, which LoadRecentHistory reads;
                // the history then replaces the all-selected default. Loaded can fire more than
                // once for a tab, so the grid is only initialized the first time.
                if (!gridInitialized)
                {
                    gridInitialized = true;
                    InitDistributorSearchGrid();
                }
                LoadRecentHistory();
            };
        }

        /// <summary>
        /// Builds the source list and the grid columns, and wires the grid's action-button and
        /// selection events. This must run before any search, because UpdateFilters writes into the
        /// column definitions stored here.
        /// </summary>
        private void InitDistributorSearchGrid()
        {
            Log.Debug("Init distributor search grid.");
            var sources = new Dictionary<Enum, WebSourceInfo>();

            foreach (var s in searchHandlers.Keys)
            {
                // The label comes from the source's display params and the tooltip is the
                // handler's base URL. SearchDistributorAsync later overwrites both with result
                // counts.
                var info = new WebSourceInfo
                {
                    DisplayText = DistributorSourceUtil.DistributorSourceDisplayParams.GetDisplayText(s),
                    ToolTip = searchHandlers[s].BaseUrl,
                };
                sources.Add(s, info);
            }

            SearchSources = sources;
            // Starts with every source selected. LoadRecentHistory then replaces this with the
            // selection stored in settings.
            SelectedSearchSources = searchHandlers.Keys;

            var columnDefs = new List<ColumnDef>();
            // Columns marked filterable get their list of choices from UpdateFilters, built from
            // the values actually present in the rows.
            sourceColumnDef = ColumnDef.Create(COLUMN_SOURCE, typeof(MetaPartDescriptor), nameof(MetaPartDescriptor.DistributorSource),
                isFilterable: true);
            columnDefs.Add(sourceColumnDef);
            categoryColumnDef = ColumnDef.Create(COLUMN_CATEGORY, typeof(MetaPartDescriptor), nameof(MetaPartDescriptor.Category),
                isFilterable: true);
            columnDefs.Add(categoryColumnDef);
            // Action-button columns are told apart in the click handler only by ActionButtonIcon,
            // so a new button column needs its own icon or it will run an existing branch.
            columnDefs.Add(ColumnDef.Create(COLUMN_PART_ACTION_SHOW, typeof(MetaPartDescriptor), nameof(MetaPartDescriptor.DetailsUrl),
                specialColumnType: ColumnDef.SpecialColumnTypes.FONTICON_TEXT_BUTTON, actionButtonIcon: FontIconType.OPEN_IN_NEW));
            columnDefs.Add(ColumnDef.Create(COLUMN_PART_TYPE, typeof(MetaPartDescriptor), nameof(MetaPartDescriptor.Name)));
            columnDefs.Add(ColumnDef.Create(COLUMN_MARKING, typeof(MetaPartDescriptor), nameof(MetaPartDescriptor.Marking),
                isFilterable: false));
            manufacturerColumnDef = ColumnDef.Create(COLUMN_MANUFACTURER, typeof(MetaPartDescriptor), nameof(MetaPartDescriptor.ManufacturerList),
                isFilterable: true);
            columnDefs.Add(manufacturerColumnDef);
            columnDefs.Add(ColumnDef.Create(COLUMN_PACKAGE_ACTION_SHOW, typeof(MetaPartDescriptor), nameof(MetaPartDescriptor.PackageImageUrlList),
                specialColumnType: ColumnDef.SpecialColumnTypes.FONTICON_TEXT_BUTTON, actionButtonIcon: FontIconType.PICTURE));
            packageColumnDef = ColumnDef.Create(COLUMN_PACKAGE, typeof(MetaPartDescriptor), nameof(MetaPartDescriptor.Package),
                isFilterable: true);
            columnDefs.Add(packageColumnDef);
            columnDefs.Add(ColumnDef.Create(COLUMN_DESCRIPTION, typeof(MetaPartDescriptor), nameof(MetaPartDescriptor.Description)));

            DistributorSearchGrid.SetColumns(columnDefs, "");
            DistributorSearchGrid.ActionButtonClicked += (s, e) =>
            {
                // e.Dto is the row whose button was clicked, which is not necessarily the selected
                // row.
                var metaPart = e.Dto as MetaPartDescriptor;
                switch(e.ColumnDef.ActionButtonIcon) 
                {
                    case FontIconType.OPEN_IN_NEW:
                        Log.Info("Package distributor page clicked.");
                        DispatcherUtil.OpenExternalUrl(metaPart.DetailsUrl);
                        break;
                    case FontIconType.PICTURE:
                        Log.Info("Package image clicked.");
                        // With exactly one package image, a single-image dialog opens, titled with
                        // the package or with the part name when there is no package. Zero or
                        // several images go to the list dialog.
                        if (metaPart.PackageImageUrlList.Count == 1)
                        {
                            var name = metaPart.Package == null ? metaPart.Name : metaPart.Package;
                            ImageUtil.ShowImageDialog(StringUtil.GetResourceText("TitleDistributorSearchPackageImage", name), metaPart.PackageImageUrlList[0],
                                1250, 600);
                        }
                        else
                        {
                            ImageUtil.ShowImageListDialog(StringUtil.GetResourceText("TitleDistributorSearchPackageImages"), metaPart.PackageImageUrlList, 
                                1250, 600);
                        }
                        break;
                }
            };
            DistributorSearchGrid.SelectionChanged += DistributorSearchGrid_SelectionChanged;
        }

        /// <summary>
        /// Shows details for the selected row. Rows already flagged DetailsAvailable are shown
        /// directly. Any other row is shown first as a plain copy, then its handler fetches the
        /// details, which are enriched with local manufacturer and package data and turned into an
        /// editable Part preview. Async void, so it runs every time the selection changes.
        /// </summary>
        private async void DistributorSearchGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Cancels the fetch started by the previous selection, so it no longer competes with
            // the new one.
            _currentDetailsProgress?.Cts.Cancel();
            MetaPartDescriptor descriptor = DistributorSearchGrid.SelectedItem as MetaPartDescriptor;
            if (descriptor != null)
            {
                if (descriptor.DetailsAvailable)
                {
                    PartDetails = descriptor;
                }
                else
                {
                    // A copy of the row fills the pane right away while details load. The images
                    // are cleared so the previous part's images do not stay visible.
                    PartDetails = new MetaPartDescriptor(descriptor);
                    PackageImagePath = null;
                    ManufacturerImagePath = null;

                    // For a source with no handler, TryGetValue leaves handler null. The pane then
                    // keeps the plain copy and no preview is built.
                    searchHandlers.TryGetValue(descriptor.DistributorSource, out var handler);
                    if (handler != null)
                    {
                        PartDetailsLoading = true;
                        _currentDetailsProgress = new WebProgress();
                        var partDetails = await handler.GetPartDetailsAsync(descriptor, _currentDetailsProgress);
                        PartDetailsLoading = false;

                        if (partDetails != null)
                        {
                            // Set part details
                            partDetails.DetailsAvailable = true;

                            // The manufacturer and package hunts change the grid row itself, and
                            // they run before CreatePartPreview, which reads the same row.
                            // RefreshRows then redraws the grid with any added manufacturer or
                            // package images.
                            var myPartsManufacturers = PageUtil.GetComboManufacturers(db);
                            HuntForManufacturer(descriptor, myPartsManufacturers);

                            var myPartsPackages = PageUtil.GetComboPackages(db);
                            HuntForPackageImage(descriptor, myPartsPackages);

                            DistributorSearchGrid.RefreshRows();

                            // Create part preview
                            partDetails.PartPreview = CreatePartPreview(descriptor);
                            // Marks which fetched values will carry over into a new part in the
                            // preview's category. The FieldValueChanged handler below reruns this
                            // when the user picks another category.
                            UpdateMappableMarks(partDetails, partDetails.PartPreview.PartCategoryID);

                            // Name and Description are locked in the form. The category field
                            // becomes a combo over _comboPartCategories that stores PartCategoryID
                            // and shows ComboName.
                            var group = Dto2Model.CreateFormGroup(partDetails.PartPreview);
                            (group.Properties["Name"] as FormField).IsEditable = false;
                            (group.Properties["Description"] as FormField).IsEditable = false;

                            var partCategoryIdFormField = group.Properties["PartCategoryID"] as FormField;
                            partCategoryIdFormField.ComboItemsSource = _comboPartCategories;
                            partCategoryIdFormField.ComboSelectedValuePath = "PartCategoryID";
                            partCategoryIdFormField.ComboDisplayMemberPath = "ComboName";
                            partCategoryIdFormField.FieldValueChanged += (s, o) =>
                            {
                                int newPartCategoryId = partCategoryIdFormField.GetValue();
                                UpdateMappableMarks(partDetails, newPartCategoryId);
                            };

                            partDetails.PartPreviewFormGroup = group;
                            PartDetails = partDetails;

                            // Update distributor search filters
                            UpdateFilters(DistributorSearchGrid.FilterableRows as IList<MetaPartDescriptor>);
                        }
                        else
                        {
                            Log.Warn("Cannot load part details.");
                            PartDetails = null;
                            PartDetailsLoading = false;
                            DatasheetList.ShowSelectAllItem = false;
                            // Returning here skips the image loading at the end. The image paths
                            // were already cleared above, so the pane shows no images.
                            return;
                        }
                    }
                }
                // Datasheet count checks on a null PartDetails compare false, so the select-all
                // item is hidden. A single datasheet is preselected; with several, the select-all
                // item appears instead.
                DatasheetList.ShowSelectAllItem = PartDetails?.DatasheetLinks.Count > 1;
                if (PartDetails?.DatasheetLinks.Count == 1)
                {
                    DatasheetList.SelectedItem = PartDetails?.DatasheetLinks[0];
                }
            }
            else
            {
                // No selection clears the pane and the busy flag.
                PartDetails = null;
                PartDetailsLoading = false;
                DatasheetList.ShowSelectAllItem = false;
            }
            // Images follow the preview's package and manufacturer. A null at any step clears the
            // corresponding path.
            LoadPackageImage(PartDetails?.PartPreview?.Package);
            LoadManufacturerImage(PartDetails?.PartPreview?.Manufacturer);
        }

        /// <summary>
        /// Rebuilds the filter choices of the four filterable columns from the distinct values in
        /// rows. The two enum columns are sorted by the enum's underlying value, and manufacturers
        /// and packages are sorted as strings. Manufacturers come from every row's ManufacturerList
        /// flattened together. A null rows gives null lists to each builder.
        /// </summary>
        private void UpdateFilters(IList<MetaPartDescriptor> rows)
        {                 
            var sourceEnums = rows != null ? rows.Select(desc => desc.DistributorSource)
                .Distinct()
                .OrderBy(source => source)
                .Cast<Enum>()
                .ToList() : null;
            sourceColumnDef.EnumDisplayParams = new EnumValueToDisplayParamsDictionary.Builder(DistributorSourceUtil.DistributorSourceDisplayParams, sourceEnums).ToReadOnly();

            var categoryEnums = rows != null ? rows.Select(desc => desc.Category)
                .Distinct()
                .OrderBy(cat => cat)
                .Cast<Enum>()
                .ToList() : null;
            categoryColumnDef.EnumDisplayParams = new EnumValueToDisplayParamsDictionary.Builder(MetaSearchCategoryUtil.MetaSearchCategoryDisplayParams, categoryEnums).ToReadOnly();

            var manufacturerStrings = rows != null ? rows.SelectMany(desc => desc.ManufacturerList)
                .Distinct()
                .OrderBy(manufacturer => manufacturer) : null;
            manufacturerColumnDef.GenericEnumDisplayParams = new EnumStringToDisplayParamsDictionary.Builder(manufacturerStrings).ToReadOnly();

            var packageStrings = rows != null ? rows.Select(desc => desc.Package)
                .Distinct()
                .OrderBy(package => package) : null;
            packageColumnDef.GenericEnumDisplayParams = new EnumStringToDisplayParamsDictionary.Builder(packageStrings).ToReadOnly();
        }

        /// <summary>
        /// Sets the Mappable flags that tell which fetched values a new part in partCategoryId can
        /// take. Package and manufacturer count as mappable when the preview resolved a local one.
        /// PART_NUMBER and PART_MOUNTING are always mappable because CreateNewPart handles them
        /// itself. Any other parameter counts as mappable only when the category has a parameter
        /// whose meta id matches or is similar to it.
        /// </summary>
        private void UpdateMappableMarks(MetaPartDescriptor descriptor, int partCategoryId)
        {
            if (descriptor == null)
            {
                return;
            }
            descriptor.PackageMappable = descriptor?.PartPreview?.Package == null ? false : true;
            descriptor.ManufacturerMappable = descriptor?.PartPreview?.Manufacturer == null ? false : true;

            // A null parameter list from this lookup marks every other parameter as not mappable,
            // because catParam is then null.
            var categoryParams = PageUtil.GetPartCategoryParameters(db, partCategoryId);
            foreach (var metaParam in descriptor.Parameters)
            {
                if (metaParam.Id == MetaSearchParam.PART_NUMBER || metaParam.Id == MetaSearchParam.PART_MOUNTING)
                {
                    metaParam.Mappable = true;
                    continue;
                }

                var catParam = categoryParams?.FirstOrDefault(cp => cp.MetaSearchParamID.IsMetaParamIdMatchOrSimilar(metaParam.Id));
                metaParam.Mappable = catParam != null ? true : false;
            }
        }

        /// <summary>
        /// Adds the images of the first local package that matches descriptor.Package to the front
        /// of PackageImageUrlList. Both inserts go to index 0, so the dimension drawing ends up
        /// first and the package image second, ahead of the distributor URLs. For example, [u1]
        /// becomes [dim, img, u1]. The Contains checks keep a second call, such as after search and
        /// again after selection, from adding duplicates.
        /// </summary>
        private void HuntForPackageImage(MetaPartDescriptor descriptor, List<Package> myPartsPackages)
        {
            var foundPackage = myPartsPackages?.FirstOrDefault(mp => mp.IsMatch(descriptor.Package));

            if (foundPackage != null)
            {
                if (foundPackage.FullImagePath != null && !descriptor.PackageImageUrlList.Contains(foundPackage.FullImagePath))
                {
                    descriptor.PackageImageUrlList.Insert(0, foundPackage.FullImagePath);
                }
                if (foundPackage.FullDimensionPath != null && !descriptor.PackageImageUrlList.Contains(foundPackage.FullDimensionPath))
                {
                    descriptor.PackageImageUrlList.Insert(0, foundPackage.FullDimensionPath);
                }
            }
        }

        /// <summary>
        /// Infers a manufacturer only when the descriptor has none and has a details description.
        /// Both strings are padded with spaces and compared case-insensitively, so only whole words
        /// separated by spaces match. For example, "ON" matches " made by on semi " but not
        /// "Monolithic", and "TI," with an attached comma does not match "TI". The first local
        /// manufacturer in list order that matches wins.
        /// </summary>
        private void HuntForManufacturer(MetaPartDescriptor descriptor, List<Manufacturer> myPartsManufacturers)
        {
            if (!String.IsNullOrEmpty(descriptor.Manufacturer) || String.IsNullOrEmpty(descriptor.DetailsDescription))
            {
                return;
            }
            if (myPartsManufacturers == null)
            {
                return;
            }
            var paddedDetailsDescription = StringUtil.STR_SPACE + descriptor.DetailsDescription + StringUtil.STR_SPACE;
            foreach (var manufacturer in myPartsManufacturers)
            {
                var paddedManufacturerName = StringUtil.STR_SPACE + manufacturer.Name + StringUtil.STR_SPACE;
                if (StringUtil.ContainsIgnoreCase(paddedDetailsDescription, paddedManufacturerName))
                {
                    descriptor.AddManufacturer(manufacturer.Name);
                    return;
                }
            }
        }

        /// <summary>
        /// Runs a distributor search and then the own-parts lookup. It is also called with null
        /// arguments from the Enter key, the history menu and ProcessInput, and none of them use
        /// the arguments. Async void, so a second click while a search is running starts another
        /// search.
        /// </summary>
        private async void ButtonSearch_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Search button clicked.");
            string partName = SearchField.Text;
            // Blank text or no source selection ends here, before any state is reset.
            if (String.IsNullOrWhiteSpace(partName) || SelectedSearchSources == null)
            {
                return;
            }

            StatCounterManager.IncreaseStatCounter("DistributorSearchCount", 1);
            // The own-part state is cleared before the first await, so buttons and tooltips from
            // the previous search are gone while the new one runs.
            _ownParts = null;
            _ownPartsFilterText = partName;
            _ownPartsSearchMode = SearchMode;
            HasOwnStock = false;
            OwnPartsButtonTooltip = null;
            OwnStockButtonTooltip = null;

            // Search distributor
            partName = partName.Trim();
            // The trimmed text is what goes into the history and the distributor query.
            // _ownPartsFilterText keeps the text as typed.
            AddToRecentHistory(partName);
            var result = await SearchDistributorAsync(partName);

            // Search own parts and stock
            if (StartupManager.Instance.HasDatabaseAccess && partName.Length >= 3)
            {
                // Both sides are lowercased, so every mode compares without regard to case. A part
                // matches when its name, manufacturer part name, marking or note satisfies the
                // mode.
                var lowerPartName = partName.ToLower();
                switch (SearchMode)
                {
                    case SearchMode.START_WITH:
                        _ownParts = db.Parts.Where(p => p.Name.ToLower().StartsWith(lowerPartName) 
                            || p.ManufacturerPartName.ToLower().StartsWith(lowerPartName) 
                            || p.Marking.ToLower().StartsWith(lowerPartName)
                            || p.Note.ToLower().StartsWith(lowerPartName)).ToList();
                        break;
                    case SearchMode.END_WITH:
                        _ownParts = db.Parts.Where(p => p.Name.ToLower().EndsWith(lowerPartName)
                            || p.ManufacturerPartName.ToLower().EndsWith(lowerPartName)
                            || p.Marking.ToLower().EndsWith(lowerPartName)
                            || p.Note.ToLower().EndsWith(lowerPartName)).ToList();
                        break;
                    case SearchMode.EXACT_MATCH:
                        _ownParts = db.Parts.Where(p => p.Name.ToLower().Equals(lowerPartName)
                            || p.ManufacturerPartName.ToLower().Equals(lowerPartName)
                            || p.Marking.ToLower().Equals(lowerPartName)
                            || p.Note.ToLower().Equals(lowerPartName)).ToList();
                        break;
                    // Every mode other than the three named ones matches by substring.
                    default:
                        _ownParts = db.Parts.Where(p => p.Name.ToLower().Contains(lowerPartName) 
                            || p.ManufacturerPartName.ToLower().Contains(lowerPartName) 
                            || p.Marking.ToLower().Contains(lowerPartName)
                            || p.Note.ToLower().Contains(lowerPartName)).ToList();
                        break;
                }
                HasOwnStock = _ownParts?.Count > 0;
                if (HasOwnStock) {
                    // For example, seven matches give five "Name (StockLevel)" lines followed by
                    // "...".
                    var partEntries = _ownParts.Select(p => String.Format("{0} ({1})", p.Name, p.StockLevel)).Take(5).ToArray();
                    var hasMore = _ownParts.Count > 5;
                    var tooltip = String.Join("\n", partEntries);
                    if (hasMore)
                    {
                        tooltip += "\n...";
                    }
                    OwnPartsButtonTooltip = StringUtil.GetResourceText("LabelDistributorSearchButtonShowOwnPartsTooltip") + "\n" + tooltip;
                    OwnStockButtonTooltip = StringUtil.GetResourceText("LabelDistributorSearchButtonShowOwnStockTooltip") + "\n" + tooltip;
                }
            }

            // Update distributor search filters
            UpdateFilters(result);

            // Update distributor search grid
            DistributorSearchGrid.SetFilterableRows(result);
            // Selecting the first result fires SelectionChanged, which starts loading that row's
            // details.
            if (result.Count > 0)
            {
                StatCounterManager.IncreaseStatCounter("DistributorSearchResults", result.Count);
                DistributorSearchGrid.SelectedItem = result[0];
            }
        }

        private void SearchField_KeyUp(object sender, KeyEventArgs e)
        {
            // Return triggers the same path as the search button.
            if (e.Key == Key.Return)
            {
                ButtonSearch_Click(sender, null);
            }
        }

        /// <summary>
        /// Starts one search task per selected source that has a handler, each with its own
        /// WebProgress, and shows a progress dialog whose stop or close button cancels the tasks
        /// still running. After all tasks finish, it relabels every source with its result count or
        /// a failure note, merges and sorts all results, and adds local package images to each row.
        /// ButtonSearch stays busy for the whole run.
        /// </summary>
        public async Task<IList<MetaPartDescriptor>> SearchDistributorAsync(String partName)
        {
            Log.Info("Search distributor part async: " + partName);
            ButtonSearch.IsBusy = true;

            var tasks = new List<Task>();
            var progresses = new List<WebProgress>();
            foreach (DistributorSource source in SelectedSearchSources)
            {
                searchHandlers.TryGetValue(source, out var handler);
                if (handler == null)
                {
                    continue;
                }
                var progress = new WebProgress { Source = source, SourceText = DistributorSourceUtil.DistributorSourceDisplayParams.GetDisplayText(source) };
                // progress.Task is assigned right after the task starts, because the cancel
                // handler and the result loop below read it.
                var task = handler.SearchPartAsync(partName, SearchMode, progress);
                tasks.Add(task);
                progress.Task = task;
                progresses.Add(progress);
            }

            // Prepare dialog
            var content = new WebProgressForm
            {
                SearchProgresses = progresses.ToList(),
            };

            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(StringUtil.GetResourceText("TitleDistributorSearch"), null,
                StringUtil.GetResourceText("ButtonStopSearch"), null, content, null, 512);
            // The same handler serves the left button and the close button. Only unfinished tasks
            // get their token cancelled.
            EventHandler ehCancel = (s, o) =>
            {
                Log.Info("Search cancelled: " + partName);
                foreach (var progress in progresses)
                {
                    if (!progress.Task.IsCompleted)
                    {
                        progress.Cts.Cancel();
                    }
                }
            };
            dialog.ButtonLeftEvent += ehCancel;
            dialog.ButtonCloseEvent += ehCancel;

            // Process all tasks
            await PageUtil.AwaitSearchTasks(tasks);
            Log.Debug("Finished with all sources");

            // Every source, searched or not, is reset to its plain label with no link, so counts
            // from an earlier search do not linger.
            var keys = new List<Enum>(SearchSources.Keys);
            foreach (var e in keys)
            {
                SearchSources[e].DisplayText = DistributorSourceUtil.DistributorSourceDisplayParams[e].Text;
                SearchSources[e].OpenLink = null;
            }

            var result = new List<MetaPartDescriptor>();
            foreach(var progress in progresses)
            {
                // Report(100) shows each source as finished in the dialog before it closes.
                progress.Report(100);
                var resultText = progress.SourceText;
                var resultTask = progress.Task as Task<IList<MetaPartDescriptor>>;
                // A source that did not run to completion, or returned null, is labelled as failed.
                if (progress.Task.Status == TaskStatus.RanToCompletion && resultTask.Result != null)
                {
                    result.AddRange(resultTask.Result);
                    // When the source reported a total that differs from the rows returned, the
                    // label shows both. For example, 25 rows out of 140 gives "Name (25 of 140)";
                    // otherwise it is just "Name (25)".
                    if (progress.TotalRecords != 0 && progress.TotalRecords != resultTask.Result.Count)
                    {
                        resultText += " (" + resultTask.Result.Count.ToString() + " of " + progress.TotalRecords.ToString() + ")";
                    }
                    else
                    {
                        resultText += " (" + resultTask.Result.Count.ToString() + ")";
                    }
                }
                else
                {
                    resultText += " (" + StringUtil.GetResourceText("LabelDistributorSearchCountFailed") + ")";
                }
                // Every progress was created for a source found in searchHandlers, so this indexer
                // lookup succeeds.
                var baseUrl = searchHandlers[(DistributorSource)progress.Source].BaseUrl;
                if (progress.Cause != WebProgress.FailureCauses.NONE)
                {
                    baseUrl += StringUtil.STR_LINE_FEED + StringUtil.STR_LINE_FEED + StringUtil.GetResourceText("LabelDistributorSearchSourceFaildTooltip", progress.Cause);
                }
                SearchSources[progress.Source].ToolTip = baseUrl;
                SearchSources[progress.Source].DisplayText = resultText;
                SearchSources[progress.Source].OpenLink = progress.OpenLink;
            }

            // The WebSourceInfo objects were changed in place, so the list is refreshed to show
            // the new labels. The selection is saved before the refresh and restored after it.
            var tempSelectedSources = SearchSourcesList.BindableSelectedItems;
            SearchSourcesList.Items.Refresh();
            SearchSourcesList.BindableSelectedItems = tempSelectedSources;

            // Sorted by source enum value, then by name, then rows with a package before rows
            // without one (false sorts before true), then by package.
            result = result.OrderBy(d => d.DistributorSource).ThenBy(d => d.Name).ThenBy(d => d.Package == null).ThenBy(d => d.Package).ToList();
            Log.Info("Search result count: " + result.Count.ToString());

            // Rows get local package images now, so the package button already shows them before
            // any row is selected.
            var myPartsPackages = PageUtil.GetComboPackages(db);

            foreach (var r in result)
            {
                HuntForPackageImage(r, myPartsPackages);
            }

            // The dialog stays open another 200 ms after all sources finish, then closes.
            await Task.Delay(200);
            dialog.Close();
            ButtonSearch.IsBusy = false;

            return result;
        }

        private void ButtonShowInfo_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Button show info clicked.");
            DialogInfo dialog = DialogManager.Instance.ShowInfoDialog(StringUtil.GetResourceText("DialogHeaderInfo"),
                    StringUtil.GetResourceText("LabelDistributorSearchInfo"));
            // Caps the width of the info dialog at 1000.
            dialog.MaxWidth = 1000;
        }

        private void OpenSourceLink_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Button open source link clicked.");
            // The button's Tag carries the source's WebSourceInfo, and its OpenLink was set by the
            // last search.
            if (sender is MButton button && button.Tag is WebSourceInfo info)
            {
                DispatcherUtil.OpenExternalUrl(info.OpenLink);
            }
        }

        private void ProductImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Log.Info("Show product image clicked.");
            var descriptor = DistributorSearchGrid.SelectedItem as MetaPartDescriptor;
            if (descriptor != null)
            {
                // ProductImage may be null; the dialog then gets a null link.
                ImageUtil.ShowImageDialog(StringUtil.GetResourceText("TitleDistributorSearchProductImage", descriptor.Name), descriptor.ProductImage?.Link,
                    1250, 600);
            }
        }

        private void PackageImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Log.Info("Show package details clicked.");
            // Uses the package resolved for the preview, which may differ from the distributor's
            // package text.
            PageUtil.ShowPackageDetailsDialog(PartDetails.PartPreview.Package);
        }

        private void ManufacturerImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Log.Info("Show manufacturer details clicked.");
            PageUtil.ShowManufacturerDetailsDialog(PartDetails.PartPreview.Manufacturer);
        }

        private void CreatePartButton_Click(object sender, RoutedEventArgs e)
        {
            // A form group exists only after details loaded successfully, so a part can be created
            // only for a row whose details loaded.
            var descriptor = DistributorSearchGrid.SelectedItem as MetaPartDescriptor;
            if (descriptor != null && descriptor.PartPreviewFormGroup != null)
            {
                CreateNewPart(descriptor);
            }
        }

        /// <summary>
        /// Opens the parts tab or the storage tab filtered to the last search's local matches. The
        /// filter text encodes the search mode: START_WITH gives "text*", END_WITH gives "*text",
        /// EXACT_MATCH gives the text in double quotes, and any other mode passes the text
        /// unchanged. For example, "BC547" searched with START_WITH becomes "BC547*".
        /// </summary>
        private void ShowOwnStockButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Show own stock clicked.");
            if(_ownParts?.Count == 0)
            {
                return;
            }

            var filter = _ownPartsFilterText;
            switch(_ownPartsSearchMode)
            {
                case SearchMode.START_WITH:
                    filter = filter + StringUtil.STR_STAR;
                    break;
                case SearchMode.END_WITH:
                    filter = StringUtil.STR_STAR + filter;
                    break;
                case SearchMode.EXACT_MATCH:
                    filter = StringUtil.STR_DOUBLEQUOTE + filter + StringUtil.STR_DOUBLEQUOTE;
                    break;
            }

            var buttonSender = sender as MButton;
            // Only the button named ShowOwnPartsButton opens the parts tab. Any other sender takes
            // the storage branch.
            if (buttonSender != null && "ShowOwnPartsButton".Equals(buttonSender.Name))
            {
                // Show part tab
                TabInputParts inputParts = new TabInputParts
                {
                    Command = "GenericFilterPartNumber",
                    PartCategoryId = PageUtil.GetDistinctParentCategoryId(_ownParts),
                    PartFilter = filter,
                };
                WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTS, inputParts);
            }
            else
            {
                // Find best matching storage location
                var distinctLocations = _ownParts.Select(p => p.StorageLocation).Distinct().ToList();
                // Each round replaces every location with its parent and removes duplicates. For
                // example, locations under A/B/C and A/E become {C, E}, then {B, A}, then {A}, so
                // the storage tab opens at A.
                while (distinctLocations.Count > 1)
                {
                    distinctLocations = distinctLocations.Select(loc => loc.ParentLocation != null ? loc.ParentLocation : loc).Distinct().ToList();
                }
                // The root location is used when no single location remains.
                int locationId = StorageLocation.ROOT_STORAGE_LOCATION_ID;
                if (distinctLocations?.Count == 1)
                {
                    locationId = distinctLocations[0].StorageLocationID;
                }

                // Show storage tab
                TabInputStorageLocations inputStorage = new TabInputStorageLocations
                {
                    Command = "GenericFilterPartNumber",
                    StorageLocationId = locationId,
                    PartFilter = filter,
                };
                WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_STORAGE_LOCATIONS, inputStorage);
            }
        }

        private async void PreviewDatasheetButton_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is the datasheet entry. The download sends that
            // entry's cookies and referer, and the bytes go straight into a PDF viewer dialog.
            var linkInfo = (sender as FrameworkElement).DataContext as MetaPartDatasheet;
            if (linkInfo != null)
            {
                Log.Info($"Preview datasheet button clicked: " + linkInfo.Name);

                var progress = new WebProgress { SourceText = linkInfo.Name, AssociatedObject = linkInfo };
                PartDetailsLoading = true;
                var data = await DownloadUtil.DownloadDataAsync(DownloadUtil.DownloadMethod.GET, linkInfo.Link, progress, progress.Cts, linkInfo.Cookies, linkInfo.Referer);
                PdfUtil.ShowPdfDialog(String.Format(StringUtil.GetResourceText("TitleDistributorSearchDatasheetPreview"), linkInfo.Name), data, linkInfo.FileName,
                                1250, 600);
                PartDetailsLoading = false;
            }
        }

        /// <summary>
        /// Downloads the datasheet to a path picked in a WinForms save dialog, which asks before
        /// overwriting, remembers no folder change and offers only .pdf files. Any exception, from
        /// the dialog or the download, becomes an error toast. The busy flag is reset after the try
        /// in every case.
        /// </summary>
        private async void SaveDatasheetButton_Click(object sender, RoutedEventArgs e)
        {
            var linkInfo = (sender as FrameworkElement).DataContext as MetaPartDatasheet;
            if (linkInfo != null)
            {
                Log.Info($"Save datasheet button clicked: " + linkInfo.Name);
                try
                {
                    var dialog = new System.Windows.Forms.SaveFileDialog();
                    dialog.Title = StringUtil.GetResourceText("TitleDistributorSeachSaveDatasheet");
                    dialog.CheckPathExists = true;
                    dialog.OverwritePrompt = true;
                    dialog.RestoreDirectory = true;
                    dialog.Filter = StringUtil.GetResourceText("MPdfViewerSaveDialogFilter") + " (*.pdf)|*.pdf";
                    dialog.FileName = linkInfo.FileName;
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Log.Info("Save datasheet to file: " + dialog.FileName);
                        var progress = new WebProgress { SourceText = linkInfo.Name, AssociatedObject = linkInfo };
                        PartDetailsLoading = true;
                        await DownloadUtil.DownloadFileAsync(DownloadUtil.DownloadMethod.GET, linkInfo.Link, dialog.FileName,
                            progress, progress.Cts, linkInfo.Cookies, linkInfo.Referer);
                        PageUtil.ShowNotificationToastSuccess("StatusDistributorSearchSaveDatasheetDone");
                    }
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusDistributorSearchSaveDatasheetFailed");
                }
                PartDetailsLoading = false;
            }
        }

        /// <summary>
        /// Downloads the datasheet to a temporary attachment folder and puts it on the clipboard as
        /// a file drop, so it can be pasted as a file. A one-shot 60 s timer then deletes the file
        /// and its folder, unless the clipboard still holds that file.
        /// </summary>
        private async void CopyDatasheetToClipboardButton_Click(object sender, RoutedEventArgs e)
        {
            var linkInfo = (sender as FrameworkElement).DataContext as MetaPartDatasheet;
            if (linkInfo != null)
            {
                Log.Info($"Copy to clipboard button clicked: " + linkInfo.Name);
                var tempSubDir = AssetManager.GetAttachmentTempSubdir();
                var tempFileName = AssetManager.GetAttachmentFullPath(AttachmentPlace.PartAttachment, tempSubDir, linkInfo.FileName, true);
                try
                {
                    var progress = new WebProgress { SourceText = linkInfo.Name, AssociatedObject = linkInfo };
                    PartDetailsLoading = true;
                    await DownloadUtil.DownloadFileAsync(DownloadUtil.DownloadMethod.GET, linkInfo.Link, tempFileName,
                        progress, progress.Cts, linkInfo.Cookies, linkInfo.Referer);
                    var dataObj = new DataObject();
                    dataObj.SetData(DataFormats.FileDrop, new[] { tempFileName });
                    // Passing true keeps the data on the clipboard after the application exits.
                    Clipboard.SetDataObject(dataObj, true);

                    // Cleanup temp file after 60s or when clipboard changed.
                    var timer = new System.Timers.Timer(60 * 1000);
                    // Elapsed runs on a thread-pool thread. The timer disposes itself after its
                    // single run.
                    void CleanupTempFile(object s, ElapsedEventArgs e1)
                    {
                        // Cleanup only on UI thread to prevent InvalidOperationException.
                        Action checkFileInClipboard = () =>
                        {
                            if (!IsFileStillInClipboard(tempFileName))
                            {
                                Log.Debug($"Cleanup temp file: " + tempFileName);
                                AssetManager.RemoveAttachment(AttachmentPlace.PartAttachment, tempSubDir, linkInfo.FileName);
                                AssetManager.RemoveAttachmentBaseDir(AttachmentPlace.PartAttachment, tempSubDir);
                            }
                            else
                            {
                                Log.Debug("Cleanup skipped: " + tempFileName);
                            }
                        };
                        DispatcherUtil.Execute(checkFileInClipboard);
                        timer.Dispose();
                    }

                    timer.Elapsed += CleanupTempFile;
                    // AutoReset false makes the timer fire only once.
                    timer.AutoReset = false;
                    timer.Start();

                    PageUtil.ShowNotificationToastSuccess("StatusDistributorSearchCopyDatasheetToClipboardDone");
                }
                catch (Exception ex)
                {
                    // On any failure, the temporary file and its folder are removed right away.
                    PageUtil.ShowNotificationToastError(ex, "StatusDistributorSearchCopyDatasheetToClipboardFailed");
                    AssetManager.RemoveAttachment(AttachmentPlace.PartAttachment, tempSubDir, linkInfo.FileName);
                    AssetManager.RemoveAttachmentBaseDir(AttachmentPlace.PartAttachment, tempSubDir);
                }
                PartDetailsLoading = false;
            }
        }

        /// <summary>
        /// Returns true when the clipboard's file drop list contains filePath, compared without
        /// regard to case. It returns false when the clipboard holds no file list. A true result
        /// keeps the temporary file.
        /// </summary>
        static bool IsFileStillInClipboard(string filePath)
        {
            try
            {
                if (Clipboard.ContainsFileDropList())
                {
                    var files = Clipboard.GetFileDropList();
                    return files.Cast<string>().Contains(filePath, StringComparer.OrdinalIgnoreCase);
                }
            }
            catch
            {
                return true; // assume obtained by another app
            }
            return false;
        }

        /// <summary>
        /// Builds an unsaved Part from the descriptor, with local category, package and
        /// manufacturer resolved where possible. Categories match on MetaSearchCategoryID,
        /// excluding NONE, so local categories without a meta category never match. Packages match
        /// through Package.IsMatch, and manufacturers match by name without regard to case.
        /// Anything not found falls back to category id 0, the default manufacturer and package
        /// ids, and Mounts.UNKNOWN. Stock starts at 0 in the default storage location, with
        /// condition NEW and the distributor note.
        /// </summary>
        private Part CreatePartPreview(MetaPartDescriptor descriptor)
        {
            if (_comboPartCategories == null)
            {
                _comboPartCategories = PageUtil.GetComboPartCategories(db);
            }
            var category = _comboPartCategories?.FirstOrDefault(pc => pc.MetaSearchCategoryID != MetaSearchCategory.NONE && pc.MetaSearchCategoryID == descriptor.Category);

            Package package = null;
            var myPartsPackages = PageUtil.GetComboPackages(db); // may be cached anyway
            if (myPartsPackages != null)
            {
                package = myPartsPackages.FirstOrDefault(mp => mp.IsMatch(descriptor.Package));
            }

            Manufacturer manufacturer = null;
            var allManufacturer = PageUtil.GetComboManufacturers(db); // may be cached anyway
            if (allManufacturer != null)
            {
                manufacturer = allManufacturer.FirstOrDefault(m => StringUtil.EqualsWithIgnoreCase(m.Name, descriptor.Manufacturer));
            }

            var part = new Part
            {
                Name = descriptor.Name,
                Marking = descriptor.Marking,
                Description = descriptor.Description,
                PartCategoryID = category?.PartCategoryID ?? 0,
                PartCategory = category,
                ManufacturerID = manufacturer == null ? Manufacturer.DEFAULT_MANUFACTURER_ID : manufacturer.ManufacturerID,
                Manufacturer = manufacturer,
                PackageID = package == null ? Package.DEFAULT_PACKAGE_ID : package.PackageID,
                Package = package,
                Mounting = package == null ? Mounts.UNKNOWN : package.Mounting,
                StorageLocationID = StorageLocation.DEFAULT_STORAGE_LOCATION_ID,
                StockLevel = 0,
                MinStockLevel = 0,
                Condition = Conditions.NEW,
                Note = descriptor.DistributorNote,
            };
            return part;
        }
        
        /// <summary>
        /// Creates the part from the preview form and opens it in an edit tab. Form values come
        /// first, so user edits such as a changed category or manufacturer take effect. Then the
        /// distributor parameters are mapped onto the category's parameters, and the product image
        /// and ticked datasheets are attached.
        /// </summary>
        private void CreateNewPart(MetaPartDescriptor descriptor)
        {
            Log.Info("Create part: " + descriptor.Name);
            if (descriptor != null)
            {
                var errCount = descriptor.PartPreviewFormGroup?.Validate();
                // Any validation error in the form aborts with a toast, and no tab opens.
                if (errCount > 0)
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                    return;
                }
            }

            var newPart = new Part();
            Model2Dto.SetDto(newPart, descriptor.PartPreviewFormGroup);
            // _comboPartCategories is always filled by then, because a form group exists only
            // after CreatePartPreview has run.
            newPart.PartCategory = _comboPartCategories?.FirstOrDefault(pc => pc.PartCategoryID == newPart.PartCategoryID);

            // For passive categories, the manufacturer part name copies the form's Name. This
            // happens before a PART_NUMBER parameter can overwrite Name below.
            switch(descriptor.Category)
            {
                case MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC:
                case MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC:
                case MetaSearchCategory.PASSIVE_CAPACITOR_FILM:
                case MetaSearchCategory.PASSIVE_INDUCTOR:
                case MetaSearchCategory.PASSIVE_RESISTOR:
                    newPart.ManufacturerPartName = newPart.Name;
                    break;
            }

            var categoryParams = PageUtil.GetPartCategoryParameters(db, newPart.PartCategoryID);
            if (descriptor.Parameters?.Count > 0)
            {
                Log.Info("Copy parameters: " + descriptor.Parameters.Count);
                newPart.Parameters = new List<PartParameter>();
                foreach (var metaParam in descriptor.Parameters)
                {
                    // A PART_NUMBER parameter replaces the part name instead of becoming a
                    // parameter.
                    if (metaParam.Id == MetaSearchParam.PART_NUMBER)
                    {
                        newPart.Name = metaParam.Value;
                        continue;
                    }
                    if (metaParam.Id == MetaSearchParam.PART_MOUNTING)
                    {
                        // The distributor mounting is used only when no local package was
                        // resolved. Otherwise the package's mounting stays and the parameter falls
                        // through to category matching. Enum.Parse needs the value to name a
                        // Mounts member.
                        if (!descriptor.PackageMappable)
                        {
                            newPart.Mounting = (Mounts) Enum.Parse(typeof(Mounts), metaParam.Value);
                            continue;
                        }
                    }
 
                    // Parameters are kept only when the new part's category has a matching or
                    // similar parameter and the value converts (see GetConvertedParameter).
                    var catParam = categoryParams?.FirstOrDefault(cp => cp.MetaSearchParamID.IsMetaParamIdMatchOrSimilar(metaParam.Id));
                    if (catParam != null)
                    {
                        var partParam = GetConvertedParameter(catParam, metaParam);
                        if (partParam != null)
                        {
                            newPart.Parameters.Add(partParam);
                        }
                    }
                }
            }

            // Include images and datasheets
            var images = new List<MetaPartImage>();
            if (AddProductImageToNewPart)
            {
                images.Add(descriptor.ProductImage);
            }
            // Datasheets are sorted by name, so their order does not depend on the order in which
            // they were ticked.
            var datasheets = SelectedDatasheetLinks?.Cast<MetaPartDatasheet>().ToList();
            datasheets = datasheets?.OrderBy(ds => ds.Name).ToList();

            // Show part tab
            PageUtil.OpenEditPartTab(TabId, newPart, true, false, newPart.PartCategory, datasheets, images, addFromDistributorSearch: true);
        }

        /// <summary>
        /// Converts a distributor parameter into a value for the category parameter pcp. It returns
        /// null when the value cannot be used, and the caller then drops the parameter. Value and
        /// Value2 are parsed as invariant-culture doubles. NUMBER keeps the raw text when it
        /// parses. Range types build a MinMaxRange or MinTypMax from the parsed numbers and store
        /// its string form. BOOLEAN, DATE and ENUMERATION check the text. DIMENSION is always
        /// dropped, and any other type keeps the raw text.
        /// </summary>
        private PartParameter GetConvertedParameter(PartCategoryParameter pcp, MetaPartParameter metaParam)
        {
            if (String.IsNullOrEmpty(metaParam.Value))
            {
                return null;
            }

            var param = new PartParameter
            {
                PartCategoryParameterID = pcp.PartCategoryParameterID,
                Value = metaParam.Value,
            };

            double? newValue = null, newValue2 = null;
            if (DoubleUtil.TryParseInvariant(metaParam.Value, out var parseValue))
            {
                newValue = parseValue;
            }
            if (DoubleUtil.TryParseInvariant(metaParam.Value2, out var parseValue2))
            {
                newValue2 = parseValue2;
            }

            switch(pcp.ParamType)
            {
                case ParamTypes.NUMBER:
                    if (newValue == null)
                    {
                        return null;
                    }
                    break;
                case ParamTypes.MIN_MAX_RANGE:
                    var range = new MinMaxRange();
                    switch(metaParam.Type)
                    {
                        // A RANGE uses Value as min and Value2 as max, and is dropped only when
                        // neither parses. For example, "-40" and "85" give Min -40 and Max 85. MIN
                        // fills only Min, and any other meta type fills only Max.
                        case MetaPartParameter.MetaPartParameterType.RANGE:
                            if (newValue == null && newValue2 == null)
                            {
                                return null;
                            }
                            range.Min = newValue;
                            range.Max = newValue2;
                            break;
                        case MetaPartParameter.MetaPartParameterType.MIN:
                            if (newValue == null)
                            {
                                return null;
                            }
                            range.Min = newValue;
                            break;
                        default:
                            if (newValue == null)
                            {
                                return null;
                            }
                            range.Max = newValue;
                            break;
                    }
                    param.Value = range.ToString();
                    break;
                case ParamTypes.MIN_TYP_MAX:
                    var minTypMax = new MinTypMax();
                    switch (metaParam.Type)
                    {
                        // Same rules as the range above, with TYP filling only Typ.
                        case MetaPartParameter.MetaPartParameterType.RANGE:
                            if (newValue == null && newValue2 == null)
                            {
                                return null;
                            }
                            minTypMax.Min = newValue;
                            minTypMax.Max = newValue2;
                            break;
                        case MetaPartParameter.MetaPartParameterType.MIN:
                            if (newValue == null)
                            {
                                return null;
                            }
                            minTypMax.Min = newValue;
                            break;
                        case MetaPartParameter.MetaPartParameterType.TYP:
                            if (newValue == null)
                            {
                                return null;
                            }
                            minTypMax.Typ = newValue;
                            break;
                        default:
                            if (newValue == null)
                            {
                                return null;
                            }
                            minTypMax.Max = newValue;
                            break;
                    }
                    param.Value = minTypMax.ToString();
                    break;
                case ParamTypes.BOOLEAN:
                    // "Yes" and "No" in any case become Boolean.TrueString and
                    // Boolean.FalseString. Other text is kept unchanged only when Boolean.TryParse
                    // accepts it.
                    if(StringUtil.EqualsWithIgnoreCase(metaParam.Value, "Yes"))
                    {
                        param.Value = Boolean.TrueString;
                    } 
                    else if(StringUtil.EqualsWithIgnoreCase(metaParam.Value, "No"))
                    {
                        param.Value = Boolean.FalseString;
                    }
                    else if (!Boolean.TryParse(metaParam.Value, out var _))
                    {
                        return null;
                    }
                    break;
                case ParamTypes.DATE:
                    // DateTime.TryParse uses the current culture. The raw text is stored
                    // unchanged.
                    if (!DateTime.TryParse(metaParam.Value, out var _))
                    {
                        return null;
                    }
                    break;
                case ParamTypes.DIMENSION:
                    return null; // Not supported yet
                case ParamTypes.ENUMERATION:
                    // The value must appear in the category's EnumValuesList as written.
                    if (!pcp.EnumValuesList.Contains(metaParam.Value))
                    {
                        return null;
                    }
                    break;
            }
            return param;
        }

        /// <summary>
        /// Clears the package image, then sets it to the package's asset path through
        /// DispatcherUtil.Execute. A null package leaves the image empty, and exceptions become an
        /// error toast.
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
        /// Same as LoadPackageImage, for the manufacturer logo.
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

        /// <summary>
        /// Runs when the user picks one of the distributor's manufacturer names. The name is
        /// resolved against local manufacturers without regard to case, and the result updates the
        /// mappable flag, the preview and the form field. CreateNewPart reads the manufacturer from
        /// the form field, so setting it is what carries the choice over. An unknown name falls
        /// back to the default manufacturer id.
        /// </summary>
        private void ManufacturerSelectCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var manufacturerName = (sender as MComboBox)?.SelectedItem as String;
            if (!String.IsNullOrEmpty(manufacturerName))
            {
                if (PartDetails?.PartPreview != null)
                {
                    Manufacturer newManufacturer = null;
                    var allManufacturer = PageUtil.GetComboManufacturers(db); // may be cached anyway
                    if (allManufacturer != null)
                    {
                        newManufacturer = allManufacturer.FirstOrDefault(m => StringUtil.EqualsWithIgnoreCase(m.Name, manufacturerName));
                    }

                    PartDetails.ManufacturerMappable = newManufacturer != null;
                    PartDetails.PartPreview.ManufacturerID = newManufacturer == null ? Manufacturer.DEFAULT_MANUFACTURER_ID : newManufacturer.ManufacturerID;
                    PartDetails.PartPreview.Manufacturer = newManufacturer;
                    PartDetails.PartPreviewFormGroup.SetFieldValue(nameof(Part.ManufacturerID), PartDetails.PartPreview.ManufacturerID);
                    LoadManufacturerImage(newManufacturer);
                }
            }
        }

        // Button Search history ----------------------------------------------

        private void AddToRecentHistory(String item)
        {
            // Moves the item to the front, removing any exact duplicate first, and cuts the list
            // back to RECENT_HISTORY_MAX_ELEM. For example, [a, b, c] plus b gives [b, a, c].
            _recentHistory.Remove(item);
            _recentHistory.Insert(0, item);
            if (_recentHistory.Count > RECENT_HISTORY_MAX_ELEM)
            {
                _recentHistory.RemoveRange(RECENT_HISTORY_MAX_ELEM, _recentHistory.Count - RECENT_HISTORY_MAX_ELEM);
            }
        }

        /// <summary>
        /// Builds a new context menu on each click: a disabled title, a separator, then one entry
        /// per recent search, newest first. Each entry's Tag holds the query text.
        /// </summary>
        private void ButtonHistory_Click(object sender, RoutedEventArgs e)
        {
            ContextMenu menu = new ContextMenu();
            var titleItem = new MContextMenuItem()
            {
                Header = StringUtil.GetResourceText("TitleDistributorSearchRecentSearches"),
                IsEnabled = false,
            };
            menu.Items.Add(titleItem);
            menu.Items.Add(new MContextMenuSeparator());

            foreach (var hist in _recentHistory)
            {
                MContextMenuItem item = new MContextMenuItem
                {
                    Header = hist,
                    Tag = hist,
                    FontIcon = FontIconType.SEARCH_RECENT,
                    ToolTip = StringUtil.GetResourceText("LabelDistributorSearchRecentSearchAgainButtonTooltip", hist),
                };
                item.Click += new RoutedEventHandler(ButtonRecentHistorySearchAgain_Click);
                menu.Items.Add(item);
            }
            ButtonHistory.ContextMenu = menu;
            menu.PlacementTarget = ButtonHistory;
            menu.IsOpen = true;
        }

        private void ButtonRecentHistorySearchAgain_Click(object sender, RoutedEventArgs e)
        {
            // Puts the stored query into the field and runs it like a normal search, which also
            // moves it to the front of the history.
            SearchField.Text = (sender as MContextMenuItem)?.Tag as string;
            ButtonSearch_Click(this, null);
        }

        /// <summary>
        /// Restores history, search mode and source selection from settings. It runs on every
        /// Loaded, after the grid setup that fills SearchSources. The stored history replaces the
        /// list in memory only when a value exists, and "|"-separated text with empty entries
        /// removed splits back into the list.
        /// </summary>
        private void LoadRecentHistory()
        {
            Log.Debug("Load recent history");
            var recentHistory = SettingsManager.Instance.GetStringValue("PageState.DistributorSearch.SearchHistory");
            if (recentHistory != null)
            {
                _recentHistory = recentHistory.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            SearchMode = SettingsManager.Instance.GetEnumValue("PageState.DistributorSearch.SearchMode", SearchMode.EXACT_MATCH);

            // Source names come from the enum keys' ToString, and Enum.TryParse reverses them.
            // Names that no longer parse are skipped.
            var allSourcesDefault = String.Join("|", SearchSources.Keys);
            var allSources = SettingsManager.Instance.GetStringValue("PageState.DistributorSearch.SourcesAll", allSourcesDefault);
            var selectedSources = SettingsManager.Instance.GetStringValue("PageState.DistributorSearch.SourcesSelected", allSourcesDefault);

            var allSourcesArray = allSourcesDefault.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            var allSourcesFileArray = allSources.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            var selectedSourcesFileArray = selectedSources.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            var selectedEnums = new List<DistributorSource>();
            foreach (var e in allSourcesArray)
            {
                // A current source is selected when the stored selection names it or when the
                // stored full list lacks it, so sources added since the last save start selected.
                // For example, stored all "A|B", stored selected "A" and current "A|B|C" select A
                // and C.
                if (selectedSourcesFileArray.Contains(e) || !allSourcesFileArray.Contains(e))
                {
                    if (Enum.TryParse(e, out DistributorSource source))
                    {
                        selectedEnums.Add(source);
                    }
                }
            }
            SelectedSearchSources = selectedEnums;
        }

        /// <summary>
        /// Writes history, search mode, the full source list and the selected sources to settings,
        /// and saves them. An empty history or selection is stored as a lone "|", which
        /// LoadRecentHistory splits back into no entries.
        /// </summary>
        private void SaveRecentHistory()
        {
            Log.Debug("Save recent history");
            var histStr = String.Join("|", _recentHistory);
            if (String.IsNullOrEmpty(histStr))
            {
                histStr = "|";
            }
            SettingsManager.Instance.SetStringValue("PageState.DistributorSearch.SearchHistory", histStr);

            SettingsManager.Instance.SetEnumValue("PageState.DistributorSearch.SearchMode", SearchMode);

            var allSources = String.Join("|", SearchSources.Keys);
            var selectedSources = "|";
            if (SelectedSearchSources != null)
            {
                selectedSources = String.Join("|", SelectedSearchSources.Cast<DistributorSource>().ToList());
            }
            SettingsManager.Instance.SetStringValue("PageState.DistributorSearch.SourcesAll", allSources);
            SettingsManager.Instance.SetStringValue("PageState.DistributorSearch.SourcesSelected", selectedSources);
            SettingsManager.Instance.SaveSettings();
        }

        // Overrides ----------------------------------------------------------

        public override void OnTabClosed()
        {
            // Settings are saved before the base class handles the close.
            SaveRecentHistory();
            base.OnTabClosed();
        }

        public override bool HasUnsavedChanges()
        {
            // Saves the page state as a side effect and then defers to the base class for the
            // answer.
            SaveRecentHistory();
            return base.HasUnsavedChanges();
        }

        /// <summary>
        /// Accepts only TabInputDistributorSearch with the "SearchPart" command. It fills the
        /// search field with the part number and runs a normal search. Other input is ignored.
        /// </summary>
        public override void ProcessInput(Object input)
        {
            if (input is TabInputDistributorSearch tabInput)
            {
                Log.Debug($"Process input: " + input);
                if (tabInput.Command == "SearchPart")
                {
                    SearchField.Text = tabInput.PartNumber;
                    ButtonSearch_Click(this, null);
                }
            }
        }
    }
}
