/*
 * Manages a tab with two linked grids, one of package categories and one of packages, both read
 * from a shared database context, plus dialogs to add, edit, duplicate and delete them. The
 * constructor builds both grids on the first Loaded event, each grid fills itself on its own
 * Loaded event, and every save or delete reloads both grids so counts and lookup lists match the
 * database. Selecting a category filters the package grid on that category's ID, and applying that
 * filter from the package grid selects the matching category; each direction detaches the other
 * handler while it updates, so the two cannot trigger each other. Deletes move affected parts to
 * the default package before removing rows, asset files are removed only after the save succeeds,
 * and other tabs are notified through the global action manager. Input sent from another tab can
 * open the add-package dialog with a category and mounting already set.
 */
using log4net;
using MCore.GuiElements;
using MCore.GuiElements.Common;
using MCore.GuiElements.Util;
using MCore.Icons;
using MCore.Model.FormElements;
using MCore.Model.Transform;
using MCore.Utils;
using MCore.ValidationRules;
using MCore.Workspace;
using MyParts.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using FontIconType = MCore.Icons.FontIcon.FontIconType;

namespace MyParts.Pages
{
    public partial class PackagesTabItem : MSimpleTabItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Logger for this class; in a static field initializer GetCurrentMethod returns the type's
        /// static constructor, whose DeclaringType is PackagesTabItem.
        /// </summary>
        private static readonly IGuiLog Log = GuiLog.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the calling member's name, which CallerMemberName fills in.
        /// It does nothing when no handler is attached. XAML bindings reach this object because the
        /// constructor makes it the root layout's DataContext.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Singleton context used for every query, add, remove and save on this tab. Changes made
        /// to loaded entities, such as parts moved to the default package, are written by its next
        /// SaveChanges call.
        /// </summary>
        private DatabaseContext db;

        /// <summary>
        /// Set by the first Loaded event and never cleared, so InitCategoryGrid and InitPackageGrid
        /// each run once per tab instance.
        /// </summary>
        private bool gridsInitialized;

        /// <summary>
        /// Stays null until InitPackageGrid runs, which is why the category selection handler
        /// checks it. It carries the category-ID filter that links the two grids, and
        /// ReloadPackageGrid replaces its ID-to-name lookup on every reload.
        /// </summary>
        private ColumnDef packageCategoryIdColumnDef;
        /// <summary>
        /// Kept as fields so ReloadPackageGrid can replace their filter lookup lists with the
        /// values found in the freshly loaded packages.
        /// </summary>
        private ColumnDef pinCountColumnDef;
        private ColumnDef pinPitchColumnDef;

        /// <summary>
        /// Last category list read by ReloadCategoryGrid, sorted by name. It is null until that
        /// first succeeds. It feeds the category-name unique rule, the category combo in the
        /// package form, the package grid's category lookup, and the selection lookups.
        /// </summary>
        private List<PackageCategory> packageCategories;

        /// <summary>
        /// Last package list read by ReloadPackageGrid. It feeds the package-name unique rule and
        /// the lookup of the default package's name shown in delete confirmations.
        /// </summary>
        private List<Package> packages;

        /// <summary>
        /// Column header texts, resolved from resources once per instance when the tab is created.
        /// </summary>
        private string COLUMN_CATEGORY_ID = StringUtil.GetResourceText("ColumnPackageCategoryID");
        private string COLUMN_CATEGORY_NAME = StringUtil.GetResourceText("ColumnPackageCategoryName");
        private string COLUMN_CATEGORY_DESCRIPTION = StringUtil.GetResourceText("ColumnPackageCategoryDescription");
        private string COLUMN_CATEGORY_COUNT = StringUtil.GetResourceText("ColumnPackageCategoryPackageCount");
        private string COLUMN_CATEGORY_ACTION_EDIT = StringUtil.GetResourceText("ColumnPackageCategoryActionEdit");
        private string COLUMN_CATEGORY_ACTION_DELETE = StringUtil.GetResourceText("ColumnPackageCategoryActionDelete");

        private string COLUMN_PACKAGE_ID = StringUtil.GetResourceText("ColumnPackageID");
        /// <summary>
        /// The ImageClicked handler identifies the image column by comparing a column's FieldName
        /// with this text.
        /// </summary>
        private string COLUMN_PACKAGE_IMAGE = StringUtil.GetResourceText("ColumnPackageImage");
        private string COLUMN_PACKAGE_NAME = StringUtil.GetResourceText("ColumnPackageName");
        private string COLUMN_PACKAGE_ALIAS = StringUtil.GetResourceText("ColumnPackageAlias");
        private string COLUMN_PACKAGE_DESCRIPTION = StringUtil.GetResourceText("ColumnPackageDescription");
        private string COLUMN_PACKAGE_MOUNTING = StringUtil.GetResourceText("ColumnPackageMounting");
        private string COLUMN_PACKAGE_PIN_COUNT = StringUtil.GetResourceText("ColumnPackagePinCount");
        private string COLUMN_PACKAGE_PIN_PITCH = StringUtil.GetResourceText("ColumnPackagePinPitch");
        private string COLUMN_PACKAGE_BODY_SIZE = StringUtil.GetResourceText("ColumnPackageBodySize");
        private string COLUMN_PACKAGE_CATEGORY_ID = StringUtil.GetResourceText("ColumnPackageCategory");
        private string COLUMN_PACKAGE_PART_COUNT = StringUtil.GetResourceText("ColumnPackagePartsCount");
        private string COLUMN_PACKAGE_ACTION_SHOW_DETAILS = StringUtil.GetResourceText("ColumnPackageActionShowDetails");
        private string COLUMN_PACKAGE_ACTION_SHOW_DIMENSION = StringUtil.GetResourceText("ColumnPackageActionShowDimension");
        private string COLUMN_PACKAGE_ACTION_EDIT = StringUtil.GetResourceText("ColumnPackageActionEdit");
        private string COLUMN_PACKAGE_ACTION_DELETE = StringUtil.GetResourceText("ColumnPackageActionDelete");
        private string COLUMN_PACKAGE_ACTION_DUPLICATE = StringUtil.GetResourceText("ColumnPackageActionDuplicate");
        private string COLUMN_PACKAGE_ACTION_SHOW_PARTS = StringUtil.GetResourceText("ColumnPackageActionShowPartsWithThisPackage");

        public PackagesTabItem() : base()
        {
            InitializeComponent();
            // The root layout binds to this object, so its bindings and the PropertyChanged event
            // share the same source.
            _rootLayout.DataContext = this;

            // All later database work depends on this being set before the Loaded handler builds
            // and fills the grids.
            this.db = DatabaseContext.Instance;

            // Grids are built on Loaded rather than in the constructor; Loaded can fire more than
            // once for a tab, so the grids are only initialized the first time.
            this.Loaded += (s, o) =>
            {
                 if (gridsInitialized) return;
                 gridsInitialized = true;
                 InitCategoryGrid();
                 InitPackageGrid();
            };
        }

        #region PackageCategory
        // Category
        private void InitCategoryGrid()
        {
            // Defines the category grid's columns and wires its events. Rows are not loaded here
            // but in the grid's own Loaded handler.
            Log.Debug("Init package category grid.");
            List<ColumnDef> columns = new List<ColumnDef>();
            columns.Add(ColumnDef.Create(COLUMN_CATEGORY_ID, typeof(PackageCategory), nameof(PackageCategory.PackageCategoryID), false));
            columns.Add(ColumnDef.Create(COLUMN_CATEGORY_NAME, typeof(PackageCategory), nameof(PackageCategory.Name)));
            columns.Add(ColumnDef.Create(COLUMN_CATEGORY_DESCRIPTION, typeof(PackageCategory), nameof(PackageCategory.Description)));
            // Binds the nested path Packages.Count, so the cell shows the size of each category's
            // loaded package collection.
            ColumnDef columnPackageCategoryCount = ColumnDef.Create(COLUMN_CATEGORY_COUNT, typeof(PackageCategory), nameof(PackageCategory.Packages) + ".Count");
            columnPackageCategoryCount.HeaderToolTip = StringUtil.GetResourceText("ColumnPackageCategoryPackageCountTooltip");
            columns.Add(columnPackageCategoryCount);
            // Edit and delete are action-button columns marked by their icons; the delete column
            // binds IsDeletable, while the edit column binds no property.
            columns.Add(ColumnDef.Create(COLUMN_CATEGORY_ACTION_EDIT, typeof(PackageCategory), null, true, null, 
                false, new DataGridLength(), ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.EDIT_GROUP));
            columns.Add(ColumnDef.Create(COLUMN_CATEGORY_ACTION_DELETE, typeof(PackageCategory), nameof(PackageCategory.IsDeletable), true, null,
                false, new DataGridLength(), ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.TRASH));
            PackageCategoryGrid.SetColumns(columns, "");
            // Fills the rows each time this grid raises Loaded.
            PackageCategoryGrid.Loaded += (s, o) =>
            {
                ReloadCategoryGrid();
            };

            // Action columns are told apart only by their icon, so each icon must be unique among
            // this grid's action columns. A click on an icon with no case does nothing.
            PackageCategoryGrid.ActionButtonClicked += (s, e) =>
            {
                switch (e.ColumnDef.ActionButtonIcon)
                {
                    case FontIconType.TRASH:
                        Log.Info("Delete package category clicked.");
                        DeletePackageCategory(e.Dto as PackageCategory);
                        break;
                    case FontIconType.EDIT_GROUP:
                        Log.Info("Edit package category clicked.");
                        EditPackageCategory(e.Dto as PackageCategory);
                        break;
                }
            };

            // A double-click does the same as the edit button.
            PackageCategoryGrid.RowDoubleClicked += (s, e) =>
            {
                Log.Info("Package category row double clicked.");
                EditPackageCategory(e.Dto as PackageCategory);
            };

            PackageCategoryGrid.SelectionChanged += PackageCategoryGrid_SelectionChanged;
        }

        /// <summary>
        /// Turns the category selection into the package grid's category-ID filter. A selected
        /// category gives a one-item list of its ID, and no selection gives null. For example,
        /// selecting the category with ID 3 sets the filter value to [3] and the package grid is
        /// filtered on ID 3. OnFilterApplied is detached while ApplyColumFilter runs, so applying
        /// the filter from here does not call back into
        /// PackageCategoryNameColumnDef_OnFilterApplied and set the selection again.
        /// </summary>
        private void PackageCategoryGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (packageCategoryIdColumnDef != null)
            {
                List<Object> filterData = null;
                if (PackageCategoryGrid.SelectedItem is PackageCategory category)
                {
                    filterData = new List<object> { category.PackageCategoryID };
                }
                packageCategoryIdColumnDef.NextFilterElement.Value = filterData;
                packageCategoryIdColumnDef.OnFilterApplied -= PackageCategoryNameColumnDef_OnFilterApplied;
                PackageGrid.SearchInfo.ApplyColumFilter(packageCategoryIdColumnDef);
                packageCategoryIdColumnDef.OnFilterApplied += PackageCategoryNameColumnDef_OnFilterApplied;
            }            
        }

        /// <summary>
        /// Reads all categories, sorts them by name after materializing, and hands them to the
        /// grid. packageCategories is assigned only after the whole chain succeeds, so a failed
        /// read keeps the previous list and shows an error toast instead of throwing.
        /// </summary>
        private void ReloadCategoryGrid()
        {
            Log.Debug("Reload package category grid.");
            try
            {
                packageCategories = db.PackageCategories.ToList().OrderBy(c => c.Name).ToList();
                PackageCategoryGrid.SetFilterableRows(packageCategories);
            }
            catch (Exception e)
            {
                PageUtil.ShowNotificationToastError(e, "StatusPackageCategoryLoadUnsuccessful");
            }
        }

        /// <summary>
        /// Passing null makes EditPackageCategory create a new category instead of editing one.
        /// </summary>
        private void ButtonCategoryAdd_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Add new package category clicked.");
            EditPackageCategory(null);
        }

        /// <summary>
        /// Chooses one of three confirmation texts before anything is deleted: the category has no
        /// packages; it has packages but none of them are used by parts; or its packages are used
        /// by parts, in which case the text also names the default package those parts will move
        /// to. For example, two packages with 3 and 0 parts give partCountWithCategory 3, so the
        /// third text is used. Nothing changes unless the right-hand Delete button is pressed.
        /// </summary>
        private void DeletePackageCategory(PackageCategory packageCategory)
        {
            int packageCount = packageCategory.Packages?.Count ?? 0;
            string confirmationText;
            if (packageCount == 0) // Category has not package
            {
                confirmationText = StringUtil.GetFormattedResourceText("MessagePackageCategoryDeleteEmptyConfirmation", packageCategory.Name, packageCount); 
            }
            else
            {
                // Sum over nullable counts skips packages whose Parts is null, so a category whose
                // packages all have null Parts counts as 0.
                int partCountWithCategory = packageCategory.Packages?.Sum(p => p.Parts?.Count) ?? 0;
                if (partCountWithCategory == 0) // Category has package(s) but no part
                {
                    confirmationText = StringUtil.GetFormattedResourceText("MessagePackageCategoryDeleteWithUnusedPackagesConfirmation", packageCategory.Name, packageCount);
                }
                else // Category has package(s) and part(s)
                {
                    // The default package's name comes from the last loaded packages list; if that
                    // list is null or has no default package, the formatted text receives null.
                    string unknownPackageName = packages?.FirstOrDefault(p => p.PackageID == Model.Package.DEFAULT_PACKAGE_ID)?.Name;
                    confirmationText = StringUtil.GetFormattedResourceText("MessagePackageCategoryDeleteWithUsedPackagesConfirmation", packageCategory.Name, packageCount, partCountWithCategory, unknownPackageName);
                }
            }

            DialogWindow dialog = DialogManager.Instance.ShowConfirmationDialog(StringUtil.GetResourceText("TitleConfirmation"), confirmationText,
                StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonDelete"));
            dialog.ButtonRightType = MButton.ButtonType.Warning;
            // Packages in the category are queried again from the database rather than taken from
            // packageCategory.Packages. Every part of each package is moved to DEFAULT_PACKAGE_ID
            // before the packages and then the category are removed, and one SaveChanges call
            // writes all of it. The saved parts therefore never point at a removed package.
            dialog.ButtonRightEvent += (o, s) =>
            {
                string packageCatName = packageCategory.Name;
                try
                {
                    List<Package> packagesInCategory = db.Packages.Where(p => p.PackageCategoryID == packageCategory.PackageCategoryID).ToList();
                    foreach (Package currentPackage in packagesInCategory)
                    {
                        Log.Debug("Delete package: " + currentPackage.Name);
                        if (currentPackage?.Parts?.Count > 0)
                        {
                            Log.Debug("Update " + currentPackage.Parts?.Count + " part to unknown package.");
                            foreach (Part part in currentPackage.Parts)
                            {
                                part.PackageID = Model.Package.DEFAULT_PACKAGE_ID;
                            }
                        }
                        // This per-package notification is raised before SaveChanges runs, while
                        // the category notification is raised only after the save.
                        GlobalActionManager.Instance.OnPackageDeleted(currentPackage.PackageID);
                    }
                    db.Packages.RemoveRange(packagesInCategory);

                    Log.Debug("Delete package category: " + packageCatName);
                    db.PackageCategories.Remove(packageCategory);
                    db.SaveChanges();

                    // Asset files are removed only after the database save has succeeded.
                    Log.Debug("Delete package assets.");
                    // Uses the same list that was removed, so the image and dimension files of
                    // every deleted package are removed.
                    foreach (Package package in packagesInCategory) 
                    {
                        AssetManager.RemoveAsset(package.ImagePath);
                        AssetManager.RemoveAsset(package.DimensionPath);
                    }
                    // The dialog closes only on success; after an error toast it stays open.
                    dialog.Close();
                    PageUtil.ShowNotificationToastSuccess("StatusPackageCategoryDeleted", packageCatName);
                    GlobalActionManager.Instance.OnPackageCategoryDeleted(packageCategory.PackageCategoryID);
                }
                catch (Exception e)
                {
                    PageUtil.ShowNotificationToastError(e, "StatusPackageCategoryDeleteUnsuccessful", packageCatName);
                }

                // Refresh tables
                ReloadCategoryGrid();
                // Both grids reload whether or not the delete succeeded, so the package counts and
                // the category lookup match the database.
                ReloadPackageGrid();
            };
        }

        /// <summary>
        /// Serves both add and edit: null creates a new PackageCategory and switches the title. A
        /// form group is built from the category's properties, and the Name field gets a rule that
        /// checks uniqueness against the loaded categories, given the category's current name. Form
        /// values are copied onto the entity only after validation passes.
        /// </summary>
        private void EditPackageCategory(PackageCategory packageCategory)
        {
            // Is it add or edit?
            bool addCategory = packageCategory == null;

            // Set title
            string title = StringUtil.GetResourceText("TitleEditPackageCategory");

            if (addCategory)
            {
                packageCategory = new PackageCategory();
                title = StringUtil.GetResourceText("TitleAddNewPackageCategory");
            }

            // Create form group
            FormGroup formGropPackageCategory = Dto2Model.CreateFormGroup(packageCategory);

            // Unique column validation
            UniqueColumnRule uniqueRuleCategory = new UniqueColumnRule(packageCategories, nameof(PackageCategory.Name), packageCategory.Name);
            (formGropPackageCategory.Properties[nameof(PackageCategory.Name)] as FormField).ValidationRules.Add(uniqueRuleCategory);

            // The form works on the form group, not on the entity, so a cancelled dialog leaves
            // the category unchanged.
            UIElement content = new EditPackageCategoryForm(formGropPackageCategory);
            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(title, null, StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonSave"), content);
            // Validate returns the number of failing fields. Any failure shows the validation
            // toast and keeps the dialog open without touching the database.
            dialog.ButtonRightEvent += (o, s) =>
            {
                // Check validation
                if (formGropPackageCategory.Validate() > 0)
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                }
                else
                {
                    // No validation issue - save model to database
                    try
                    {
                        Log.Debug("Save new/edited package category: " + packageCategory.Name);
                        // Copies the validated form values onto the entity; only a new category is
                        // also added to the set.
                        Model2Dto.SetDto(packageCategory, formGropPackageCategory);

                        if (addCategory)
                        {
                            // Only add new record
                            db.PackageCategories.Add(packageCategory);
                        }
                        // An edited category came from db.PackageCategories, so SaveChanges alone
                        // writes its changes.
                        db.SaveChanges();
                        dialog.Close();
                        PageUtil.ShowNotificationToastSuccess("StatusPackageCategorySaved", packageCategory.Name);
                        // Other tabs are notified only after a successful save.
                        GlobalActionManager.Instance.OnPackageCategoryUpdated(packageCategory.PackageCategoryID);
                    }
                    catch (Exception e)
                    {
                        PageUtil.ShowNotificationToastError(e, "StatusPackageCategorySaveUnsuccessful", packageCategory.Name);
                    }

                    // Refresh tables
                    ReloadCategoryGrid();
                    // Also reloads packages, because the package grid's category lookup shows
                    // category names.
                    ReloadPackageGrid();
                }
            };
        }
        #endregion

        #region Package
        /// <summary>
        /// Defines the package grid's columns, keeps the category, pin count and pin pitch columns
        /// in fields for later reloads, and wires the grid's events.
        /// </summary>
        private void InitPackageGrid()
        {
            List<ColumnDef> columns = new List<ColumnDef>();
            columns.Add(ColumnDef.Create(COLUMN_PACKAGE_ID, typeof(Package), nameof(Package.PackageID), false));
            // Shows FullImagePath as a 35-pixel-high image; the hand cursor and tooltip go with
            // the ImageClicked handler, which opens the details dialog.
            ColumnDef columnImage = ColumnDef.Create(COLUMN_PACKAGE_IMAGE, typeof(Package), nameof(Package.FullImagePath), true, null,
                false, new DataGridLength(), ColumnDef.SpecialColumnTypes.Image);
            columnImage.ImageHeight = 35;
            columnImage.ImageCursor = Cursors.Hand;
            columnImage.ImageTooltip = StringUtil.GetResourceText("LabelPackageShowPackageDetailsTooltip");
            columns.Add(columnImage);
            columns.Add(ColumnDef.Create(COLUMN_PACKAGE_NAME, typeof(Package), nameof(Package.Name)));

            columns.Add(ColumnDef.Create(COLUMN_PACKAGE_ALIAS, typeof(Package), nameof(Package.AliasList)));

            // Displays integer category IDs through a lookup that starts empty and is rebuilt with
            // names on each reload. Its OnFilterApplied handler keeps the category grid's
            // selection in step with this column's filter.
            packageCategoryIdColumnDef = ColumnDef.Create(COLUMN_PACKAGE_CATEGORY_ID, typeof(Package), nameof(Package.PackageCategoryID));
            packageCategoryIdColumnDef.OnFilterApplied += PackageCategoryNameColumnDef_OnFilterApplied;
            packageCategoryIdColumnDef.IntegerDisplayParams = IntegerToDisplayParamsDictionary.Empty;
            columns.Add(packageCategoryIdColumnDef);

            columns.Add(ColumnDef.Create(COLUMN_PACKAGE_DESCRIPTION, typeof(Package), nameof(Package.Description)));
            
            pinCountColumnDef = ColumnDef.Create(COLUMN_PACKAGE_PIN_COUNT, typeof(Package), nameof(Package.PinCount));
            pinCountColumnDef.HeaderToolTip = StringUtil.GetResourceText("ColumnPackagePinCountTooltip");
            pinCountColumnDef.IntegerDisplayParams = IntegerToDisplayParamsDictionary.Empty;
            columns.Add(pinCountColumnDef);

            // Shows the text PinPitchStr but sorts on the numeric PinPitch, so a pitch of 2.54
            // sorts before 10 even though the text "10" would come first.
            pinPitchColumnDef = ColumnDef.Create(COLUMN_PACKAGE_PIN_PITCH, typeof(Package), nameof(Package.PinPitchStr));
            pinPitchColumnDef.HeaderToolTip = StringUtil.GetResourceText("ColumnPackagePinPitchTooltip");
            pinPitchColumnDef.GenericEnumDisplayParams = EnumStringToDisplayParamsDictionary.Empty;
            pinPitchColumnDef.SortPropertyName = nameof(Package.PinPitch);
            pinPitchColumnDef.UnitText = StringUtil.GetResourceText("LabelMillimeter");
            columns.Add(pinPitchColumnDef);

            // The body size object's min, typical and max fields are shown under the labels
            // length, width and height.
            ColumnDef columnBodySize = ColumnDef.Create(COLUMN_PACKAGE_BODY_SIZE, typeof(Package), nameof(Package.BodySizeObj));
            columnBodySize.HeaderToolTip = StringUtil.GetResourceText("ColumnPackageBodySizeTooltip");
            columnBodySize.UnitText = StringUtil.GetResourceText("LabelMillimeter");
            columnBodySize.MinFieldName = StringUtil.GetResourceText("LabelLenght");
            columnBodySize.TypFieldName = StringUtil.GetResourceText("LabelWidth");
            columnBodySize.MaxFieldName = StringUtil.GetResourceText("LabelHeight");
            columns.Add(columnBodySize);

            ColumnDef columnMounting = ColumnDef.Create(COLUMN_PACKAGE_MOUNTING, typeof(Package), nameof(Package.Mounting));
            columnMounting.EnumDisplayParams = MountsUtil.MountsDisplayParams;
            columns.Add(columnMounting);

            // Binds the nested path Parts.Count, so the cell shows how many parts use each
            // package.
            ColumnDef columnPartCount = ColumnDef.Create(COLUMN_PACKAGE_PART_COUNT, typeof(Package), nameof(Package.Parts) + ".Count");
            columnPartCount.HeaderToolTip = StringUtil.GetResourceText("ColumnPackagePartsCountTooltip");
            columns.Add(columnPartCount);

            // Each action column's icon is the key the ActionButtonClicked switch matches on.
            columns.Add(ColumnDef.Create(COLUMN_PACKAGE_ACTION_SHOW_DETAILS, typeof(Package), nameof(Package.IsDeletable), false, null,
                false, new DataGridLength(), ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.PACKAGE_VERSIONS));
            columns.Add(ColumnDef.Create(COLUMN_PACKAGE_ACTION_SHOW_DIMENSION, typeof(Package), nameof(Package.FullDimensionPath), true, null, 
                false, new DataGridLength(), ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.RULER));
            columns.Add(ColumnDef.Create(COLUMN_PACKAGE_ACTION_EDIT, typeof(Package), null, true, null, 
                false, new DataGridLength(), ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.EDIT_GROUP));
            columns.Add(ColumnDef.Create(COLUMN_PACKAGE_ACTION_DELETE, typeof(Package), nameof(Package.IsDeletable), true, null, 
                false, new DataGridLength(), ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.TRASH));
            columns.Add(ColumnDef.Create(COLUMN_PACKAGE_ACTION_DUPLICATE, typeof(Package), nameof(Package.IsDeletable), false, null, 
                false, new DataGridLength(), ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.DUPLICATE));
            columns.Add(ColumnDef.Create(COLUMN_PACKAGE_ACTION_SHOW_PARTS, typeof(Package), nameof(Package.HasParts), false, null, 
                false, new DataGridLength(), ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.PARTS, false, true));
            PackageGrid.SetColumns(columns);
            // Fills the rows, then selects the first category; that selection runs the selection
            // handler, which filters the package grid on that category.
            PackageGrid.Loaded += (s, o) =>
            {
                ReloadPackageGrid();
                PackageCategoryGrid.SelectedIndex = 0;
            };

            // Dispatches on the clicked column's icon; each case passes the row's package, cast
            // with as, to its action.
            PackageGrid.ActionButtonClicked += (s, e) =>
            {
                switch (e.ColumnDef.ActionButtonIcon)
                {
                    case FontIconType.PACKAGE_VERSIONS:
                        Log.Info("Show package details clicked.");
                        PageUtil.ShowPackageDetailsDialog(e.Dto as Package);
                        break;
                    case FontIconType.RULER:
                        Log.Info("Show package dimension drawing clicked.");
                        PageUtil.ShowPackageDimensionDrawing(e.Dto as Package);
                        break;
                    case FontIconType.EDIT_GROUP:
                        Log.Info("Edit package clicked.");
                        EditPackage(e.Dto as Package);
                        break;
                    case FontIconType.TRASH:
                        Log.Info("Delete package clicked.");
                        DeletePackage(e.Dto as Package);
                        break;
                    case FontIconType.DUPLICATE:
                        Log.Info("Duplicate package clicked.");
                        DuplicatePackage(e.Dto as Package);
                        break;
                    case FontIconType.PARTS:
                        Log.Info("Show parts clicked.");
                        ShowPartsWithThisPackage(e.Dto as Package);
                        break;
                }
            };

            // Reacts only to the image column; images in other columns are ignored.
            PackageGrid.ImageClicked += (s, e) =>
            {
                if (COLUMN_PACKAGE_IMAGE.Equals(e.ColumnDef.FieldName))
                {
                    Log.Info("Package image clicked.");
                    PageUtil.ShowPackageDetailsDialog(e.Dto as Package);
                }
            };

            // A double-click opens the same edit dialog as the edit button.
            PackageGrid.RowDoubleClicked += (s, e) =>
            {
                Log.Info("Package row double clicked.");
                EditPackage(e.Dto as Package);
            };
        }
        
        /// <summary>
        /// Reverse link: when the package grid's category filter is applied, the category grid
        /// selects the matching category. It does so only when the filter holds exactly one value
        /// and that ID is in the loaded list; otherwise it clears the selection. For example, [5]
        /// selects category 5, while [2, 5] or an empty filter clears it. Convert.ToInt32 accepts
        /// any boxed numeric filter value.
        /// </summary>
        private void PackageCategoryNameColumnDef_OnFilterApplied(object sender, EventArgs e)
        {
            if (sender is ColumnDef columnDef)
            {
                object selection = null; // Deselect if filter is empty
                if (columnDef.CurrentFilterElement.Value is List<object> filterData && filterData?.Count == 1)
                {
                    // Select package with the first filter
                    int intFilter = Convert.ToInt32(filterData[0]);
                    selection = packageCategories.FirstOrDefault(item => item.PackageCategoryID == intFilter);
                }

                // Remove event listener to avoid recursive event
                PackageCategoryGrid.SelectionChanged -= PackageCategoryGrid_SelectionChanged;
                PackageCategoryGrid.SelectedItem = selection;
                PackageCategoryGrid.SelectionChanged += PackageCategoryGrid_SelectionChanged;
            }
        }

        /// <summary>
        /// Rebuilds the lookup lists of the category, pin count and pin pitch columns, then reloads
        /// the package rows. Category names come from packageCategories, so the callers reload the
        /// category grid first to get current names.
        /// </summary>
        private void ReloadPackageGrid()
        {
            Log.Debug("Reload package grid.");
            try
            {
                // Default category first, then by name
                List<PackageCategory> sortedCategories = packageCategories?
                    .OrderBy(cat => cat.PackageCategoryID != PackageCategory.DEFAULT_PACKAGE_CATEGORY_ID)
                    .ThenBy(cat => cat.Name)
                    .Distinct()
                    .ToList();
                packageCategoryIdColumnDef.IntegerDisplayParams = new IntegerToDisplayParamsDictionary.Builder(sortedCategories, nameof(PackageCategory.PackageCategoryID), nameof(PackageCategory.Name)).ToReadOnly();

                // Sorted in memory, first by category name and then by package name.
                packages = db.Packages.ToList().OrderBy(c => c.PackageCategory.Name).ThenBy(c => c.Name).ToList();

                // Distinct pin counts in ascending order become the filter choices for the pin
                // count column.
                var pinCounts = packages.Select(p => p.PinCount).Distinct().OrderBy(pinCount => pinCount);
                pinCountColumnDef.IntegerDisplayParams = new IntegerToDisplayParamsDictionary.Builder(pinCounts, 0, StringUtil.STR_DASH2).ToReadOnly();

                // Sorting by the numeric pitch before Distinct keeps the first occurrence of each
                // text, so the filter choices follow numeric order rather than text order.
                var pinPitch = packages.OrderBy(p => p.PinPitch).Select(p => p.PinPitchStr).Distinct();
                pinPitchColumnDef.GenericEnumDisplayParams = new EnumStringToDisplayParamsDictionary.Builder(pinPitch, StringUtil.STR_NULL_VALUE, StringUtil.STR_DASH2).ToReadOnly();

                PackageGrid.SetFilterableRows(packages);
            }
            catch (Exception e)
            {
                PageUtil.ShowNotificationToastError(e, "StatusPackageLoadUnsuccessful");
            }
        }

        private void ButtonDetailedFilter_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Details filter button clicked.");
            // Opens the package grid's own detailed filter dialog.
            PackageGrid.SearchInfo.ShowDetailedFilterDialog();
        }

        private void ButtonPackageAdd_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Add package clicked.");
            // Passing null opens the add dialog, with the category preset from the category grid's
            // selection if there is one.
            EditPackage(null);
        }

        /// <summary>
        /// Shows one of two confirmation texts: the package has no parts, or it has parts, in which
        /// case the text gives the part count and the default package's name. Once confirmed, the
        /// parts move to the default package, the package is removed and saved, its asset files are
        /// removed, and other tabs are notified.
        /// </summary>
        private void DeletePackage(Package package)
        {
            int partCount = package?.Parts?.Count ?? 0;
            string confirmationText;
            if (partCount == 0) // Package has no part
            {
                confirmationText = StringUtil.GetFormattedResourceText("MessagePackageDeleteUnusedConfirmation", package.Name); 
            }
            else
            {
                string unknownPackageName = packages?.FirstOrDefault(p => p.PackageID == Model.Package.DEFAULT_PACKAGE_ID)?.Name;
                confirmationText = StringUtil.GetFormattedResourceText("MessagePackageDeleteUsedConfirmation", package.Name, partCount, unknownPackageName);
            }
            DialogWindow dialog = DialogManager.Instance.ShowConfirmationDialog(StringUtil.GetResourceText("TitleConfirmation"), confirmationText,
                StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonDelete"));

            dialog.ButtonRightType = MButton.ButtonType.Warning;
            dialog.ButtonRightEvent += (o, s) =>
            {
                string packageName = package.Name;
                try
                {
                    // Uses the part count captured when the dialog opened, not a fresh count.
                    if (partCount > 0)
                    {
                        // Setting PackageID on each loaded part is written by the same SaveChanges
                        // that removes the package.
                        Log.Debug("Update " + package.Parts.Count + " to unknown package.");
                        foreach (Part part in package.Parts)
                        {
                            part.PackageID = Model.Package.DEFAULT_PACKAGE_ID;
                        }
                    }

                    Log.Debug("Delete package: " + packageName);
                    db.Packages.Remove(package);
                    db.SaveChanges();

                    Log.Debug("Delete assets of " + packageName);
                    // Asset files are removed only after the database save has succeeded.
                    AssetManager.RemoveAsset(package.ImagePath);
                    AssetManager.RemoveAsset(package.DimensionPath);
                    dialog.Close();
                    PageUtil.ShowNotificationToastSuccess("StatusPackageDeleted", packageName);
                    // The notification comes after the save, so listeners only hear of deletions
                    // that reached the database.
                    GlobalActionManager.Instance.OnPackageDeleted(package.PackageID);
                }
                catch (Exception e)
                {
                    PageUtil.ShowNotificationToastError(e, "StatusPackageDeleteUnsuccessful", packageName);
                }

                // Refresh tables
                ReloadCategoryGrid();
                // Both grids reload after a success and after a failure.
                ReloadPackageGrid();
            };         
        }

        /// <summary>
        /// Has three modes. A null package means add, optionally preset from inputData or else from
        /// the selected category. A non-null package with duplicatePackage set is the unsaved copy
        /// made by DuplicatePackage and is added on save. Any other non-null package is an edit.
        /// For the default package, the category cannot be changed and the alias, pin count, pitch,
        /// body size, mounting and dimension fields are hidden.
        /// </summary>
        private void EditPackage(Package package, TabInputAddPackage inputData = null, bool duplicatePackage = false)
        {
            // Is the unknown package?
            bool isUnknownPackage = package?.PackageID == Model.Package.DEFAULT_PACKAGE_ID;

            // Is it add/duplicate or edit?
            bool addPackage = package == null;

            // Set title
            string title = StringUtil.GetResourceText("TitleEditPackage");

            if (addPackage)
            {
                package = new Package();
                if (inputData != null) 
                {
                    // Set with inputData
                    package.Mounting = inputData.Mount;
                    package.PackageCategoryID = inputData.PackageCategoryId;
                    var packageCategory = packageCategories?.FirstOrDefault(pc => pc.PackageCategoryID == inputData.PackageCategoryId);
                    // Setting the grid's selection also runs its selection handler, which filters
                    // the package grid on the preset category.
                    PackageCategoryGrid.SelectedItem = packageCategory;
                }
                else // Apply the selected package category (if valid)
                {
                    if (PackageCategoryGrid.SelectedItem is PackageCategory selectedPackageCategory)
                    {
                        package.PackageCategoryID = selectedPackageCategory.PackageCategoryID;
                    }
                }
                title = StringUtil.GetResourceText("TitleAddNewPackage");
            }
            else
            {
                if (duplicatePackage)
                {
                    title = StringUtil.GetResourceText("TitleDuplicatePackage");
                }
            }

            // Save old data to update asset path 
            string oldName = package.Name;
            // The name and asset paths are captured before the form can change them, because
            // CreateOrReplaceImageAsset needs both the old and the new values. For a duplicate,
            // they are the copied assets the cancel handler removes.
            string oldImagePath = package.ImagePath;
            string oldDimensionPath = package.DimensionPath;
            
            // Create form group
            FormGroup formGroupPackage = Dto2Model.CreateFormGroup(package);
            // The category combo lists the loaded categories, stores PackageCategoryID and shows
            // ComboName.
            FormField fieldPackageCategoryID = formGroupPackage.Properties[nameof(Package.PackageCategoryID)] as FormField;
            fieldPackageCategoryID.ComboItemsSource = packageCategories;
            fieldPackageCategoryID.ComboSelectedValuePath = nameof(PackageCategory.PackageCategoryID);
            fieldPackageCategoryID.ComboDisplayMemberPath = nameof(PackageCategory.ComboName);
            fieldPackageCategoryID.IsEditable = !isUnknownPackage;

            // Unique column validation
            UniqueColumnRule uniqueRuleName = new UniqueColumnRule(packages, nameof(Package.Name), package.Name);
            (formGroupPackage.Properties[nameof(Package.Name)] as FormField).ValidationRules.Add(uniqueRuleName);

            // Set allow edit for others
            (formGroupPackage.Properties[nameof(Package.AliasList)] as FormField).IsVisible = !isUnknownPackage;
            (formGroupPackage.Properties[nameof(Package.PinCount)] as FormField).IsVisible = !isUnknownPackage;
            FormField PinPitchField = (formGroupPackage.Properties[nameof(Package.PinPitch)] as FormField);
            PinPitchField.UnitText = StringUtil.GetResourceText("LabelMillimeter");
            PinPitchField.IsVisible = !isUnknownPackage;
            FormGroup BodySizeGroup = (formGroupPackage.Properties[nameof(Package.BodySizeObj)] as FormGroup);
            BodySizeGroup.UnitText = StringUtil.GetResourceText("LabelMillimeter");
            BodySizeGroup.IsVisible = !isUnknownPackage;
            // The mounting combo lists the MountsDisplayParams entries, storing each Key and
            // showing Value.Text. The field is kept in a variable because the save handler checks
            // whether it was edited.
            FormField mountingFormField = (formGroupPackage.Properties[nameof(Package.Mounting)] as FormField);
            mountingFormField.ComboItemsSource = MountsUtil.MountsDisplayParams;
            mountingFormField.ComboSelectedValuePath = "Key";
            mountingFormField.ComboDisplayMemberPath = "Value.Text";
            mountingFormField.IsVisible = !isUnknownPackage;
            (formGroupPackage.Properties[nameof(Package.DimensionPath)] as FormField).IsVisible = !isUnknownPackage;

            // Create content
            EditPackageForm content = new EditPackageForm(formGroupPackage);
            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(title, null, StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonSave"), content);
            // Async because the asset updates are awaited before the database save. A validation
            // failure keeps the dialog open and touches nothing.
            dialog.ButtonRightEvent += async (o, s) =>
            {
                // Check validation
                if (formGroupPackage.Validate() > 0)
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                }
                else
                {
                    // No validation issue - save model to database
                    try
                    {
                        Log.Debug("Save new/edited package: " + package.Name);
                        Model2Dto.SetDto(package, formGroupPackage);

                        // Save image (if selected)
                        package.ImagePath = await AssetManager.CreateOrReplaceImageAsset(AssetManager.AssetType.PackageImage, oldName, package.Name, oldImagePath, package.ImagePath, content.FormSelectImagePath);
                        package.DimensionPath = await AssetManager.CreateOrReplaceImageAsset(AssetManager.AssetType.PackageDimension, oldName, package.Name, oldDimensionPath, package.DimensionPath, content.FormSelectDimensionPath);

                        // The package's mounting is copied to all its parts only when the mounting
                        // field was edited, so other edits leave each part's own mounting as it
                        // was.
                        if (package?.Parts?.Count > 0 && mountingFormField.IsEdited)
                        {
                            // Apply mounting data to all parts
                            foreach (Part part in package.Parts)
                            {
                                part.Mounting = package.Mounting;
                            }
                        }

                        // A duplicate is a new object that the context does not yet hold, so it
                        // must be added just like a new package.
                        if (addPackage || duplicatePackage)
                        {
                            // Only add new record
                            db.Packages.Add(package);
                        }
                        
                        // An edited package came from the context, so this call writes its
                        // changes.
                        db.SaveChanges();

                        dialog.Close();
                        PageUtil.ShowNotificationToastSuccess("StatusPackageSaved", package.Name);
                        // Other tabs are notified only after a successful save.
                        GlobalActionManager.Instance.OnPackageUpdated(package.PackageID);
                    }
                    catch (Exception e)
                    {
                        PageUtil.ShowNotificationToastError(e, "StatusPackageSaveUnsuccessful", package.Name);
                    }
                    
                    // Refresh table
                    ReloadCategoryGrid();
                    ReloadPackageGrid();
                }
            };

            // Only for duplicates: closing or cancelling removes the image and dimension files
            // DuplicatePackage copied, since no package will refer to them. Each handler closes
            // the dialog itself.
            if (duplicatePackage)
            {
                // Cleanup if canceled
                EventHandler cancelAction = (s, o) =>
                {
                    Log.Debug("Remove duplicated assets: " + package.Name);
                    AssetManager.RemoveAsset(oldImagePath);
                    AssetManager.RemoveAsset(oldDimensionPath);
                    dialog.Close();
                };
                dialog.ButtonCloseEvent += cancelAction;
                dialog.ButtonLeftEvent += cancelAction;
            }
        }
        
        /// <summary>
        /// Builds an unsaved copy named as the original plus a space and the duplicate label,
        /// copying the descriptive fields and category but not PackageID or parts. Both asset files
        /// are copied under the new name before EditPackage opens in duplicate mode. Nothing
        /// reaches the database until that dialog is saved.
        /// </summary>
        private async void DuplicatePackage(Package package)
        {
            string newName = package.Name + StringUtil.STR_SPACE + StringUtil.GetResourceText("LabelPackageDuplicateAppendText");

            // Copy Data
            Package newPackage = new Package() { Name = newName,
                                     Alias = package.Alias,
                                     Description = package.Description,
                                     Mounting = package.Mounting,
                                     PinCount = package.PinCount,
                                     PinPitch = package.PinPitch,
                                     BodySize = package.BodySize,
                                     ImagePath = await AssetManager.DuplicateImageAsset(AssetManager.AssetType.PackageImage, package.Name, newName),
                                     DimensionPath = await AssetManager.DuplicateImageAsset(AssetManager.AssetType.PackageDimension, package.Name, newName),
                                     PackageCategoryID = package.PackageCategoryID};

            EditPackage(newPackage, null, true);
        }

        /// <summary>
        /// Opens the parts tab only for a package that has parts, sending a FilterPackage command
        /// with the package name and the parts' distinct parent category ID.
        /// </summary>
        private void ShowPartsWithThisPackage(Package package)
        {
            if (package != null)
            {
                if (package.Parts?.Count > 0)
                {
                    TabInputParts inputData = new TabInputParts() { Command = "FilterPackage", PartCategoryId = PageUtil.GetDistinctParentCategoryId(package.Parts), PartFilter = package.Name };
                    WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTS, inputData, true, false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles only TabInputAddPackage, opening the add dialog with its category and mounting
        /// preset; any other input is ignored.
        /// </summary>
        public override void ProcessInput(object input)
        {
            //  Add new package with category
            if (input is TabInputAddPackage inputData) 
            {
                Log.Debug("Process input: " + inputData.PackageCategoryId);
                EditPackage(null, inputData);
            }
        }

    }
}
