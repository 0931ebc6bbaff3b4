/*
 * Edits one part in a tab. It turns the part and its category parameters into two form groups and
 * binds them to the details form and the parameters form. While the tab is loaded, it listens to
 * global update events and keeps its combo lists and selected values in step with them. The Part
 * setter does the setup: from the add, duplicate and search flags it picks read-only mode and an
 * attachment subdirectory, then builds the forms, loads the logo and package images, fills the
 * attachment tabs and downloads any queued files. Saving writes the form values back, stores the
 * part and then moves its attachment files from the temporary subdirectory to the part's own
 * subdirectory. Files added by hand go through the EditAttachment dialog, while downloaded files
 * are attached directly.
 */
namespace MyParts.Pages
{
    using log4net;
    using MCore.GuiElements;
    using MCore.GuiElements.Common;
    using MCore.GuiElements.Form;
    using MCore.GuiElements.Util;
    using MCore.Icons;
    using MCore.Model.FormElements;
    using MCore.Model.Transform;
    using MCore.Utils;
    using MCore.ValidationRules;
    using MCore.Workspace;
    using MyParts.Model;
    using MyParts.Model.Enums;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using WinDataFormats = System.Windows.DataFormats;
    using WinForms = System.Windows.Forms;

    /// <summary>
    /// Interaction logic for PartEditTabItem.xaml
    /// </summary>
    public partial class PartEditTabItem : MSimpleTabItem
    {
        /// <summary>
        /// Logger keyed by the declaring type, found by reflection, so log lines name this tab
        /// class.
        /// </summary>
        private static readonly IGuiLog Log = GuiLog.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by all tabs and used only to choose the pause between sequential datasheet
        /// downloads.
        /// </summary>
        private static readonly Random _random = new Random();

        /// <summary>
        /// Shared database context singleton, assigned in the constructor; every query and save in
        /// this tab goes through this one instance.
        /// </summary>
        private DatabaseContext db;

        /// <summary>
        /// Part under edit. Assign it only through the Part property, whose setter initialises the
        /// whole tab.
        /// </summary>
        private Part _part;
        /// <summary>
        /// Mode flag for a brand-new part. Save clears it, so a later Cancel restores values
        /// instead of closing the tab.
        /// </summary>
        private bool _addPart;
        /// <summary>
        /// Mode flag for a copy of an existing part. Like _addPart, it is cleared after a
        /// successful save.
        /// </summary>
        private bool _duplicatePart;
        /// <summary>
        /// Set when the part comes from a meta search. Save clears it after bumping the matching
        /// statistics counter.
        /// </summary>
        private bool _addFromMetaSearch;
        /// <summary>
        /// Set when the part comes from a distributor search. Save clears it after bumping its
        /// statistics counter.
        /// </summary>
        private bool _addFromDistributorSearch;
        /// <summary>
        /// Datasheets queued for download into a new part; DownloadNewAttachments sets this to null
        /// once it is done.
        /// </summary>
        private IList<MyParts.MetaSearch.MetaPartDatasheet> _addPartDatasheetList;
        /// <summary>
        /// Images queued for download into a new part; they are cleared together with the datasheet
        /// list.
        /// </summary>
        private IList<MyParts.MetaSearch.MetaPartImage> _addPartImageList;

        /// <summary>
        /// Subdirectory handed in by the caller; the Part setter uses it only in duplicate mode.
        /// </summary>
        private string _tempAttachmentSubdir;
        /// <summary>
        /// Subdirectory that attachment files are read from and written to. For new parts it is
        /// temporary until Save renames it to the part's own subdirectory.
        /// </summary>
        private string _attachmentSubdir;

        /// <summary>
        /// Fields cached from PartFormGroup so the handlers can read and set them. They stay null
        /// until InitPartFormGroups runs, which is why several global handlers check them first.
        /// </summary>
        private FormField _partCategoryIdFormField;
        private FormField _manufacturerFormField;
        private FormField _mountingFormField;
        /// <summary>
        /// Not a property of Part: this field only filters the package combo, and its value is
        /// remembered as the recent filter.
        /// </summary>
        private FormField _packageCategoryIdFormField;
        private FormField _packageIdFormField;
        /// <summary>
        /// Filtered view over the current package list. It is rebuilt each time the list is
        /// replaced, so the filter always sits on the list the combo shows.
        /// </summary>
        private ListCollectionView _packageView;
        private FormField _storageLocationIdFormField;
        private FormField _stockLevelFormField;
        private FormField _minStockLevelFormField;
        private FormField _conditionFormField;
        private FormField _noteFormField;
        /// <summary>
        /// Backing field for PartFormGroup, whose setter also rebinds the details form.
        /// </summary>
        private FormGroup _partFormGroup;
        /// <summary>
        /// Backing field for PartParametersFormGroup, whose setter also rebinds the parameter group
        /// control.
        /// </summary>
        private FormGroup _partParametersFormGroup;

        /// <summary>
        /// Captured in OnTabClosing for use by OnTabClosed, which reselects the tab this one was
        /// opened from.
        /// </summary>
        private MSimpleTabControl _oldParent;
        /// <summary>
        /// Whether this tab was the selected one at closing time; only then does OnTabClosed change
        /// the selection.
        /// </summary>
        private bool _oldIsSelected;
        /// <summary>
        /// Becomes true once the user confirms closing despite unsaved changes, so the close
        /// started again from the dialog skips the question.
        /// </summary>
        private bool _closeConfirmed;

        // The tab strip shows the Header, so the title is kept there.
        public string Title { get { return Header as string; } set { Header = value; } }

        /// <summary>
        /// Assigning this re-initialises the whole tab, so the constructor flags and the temporary
        /// subdirectory must already be set when a caller assigns it.
        /// </summary>
        public Part Part
        {
            get
            {
                return _part;
            }

            set
            {
                _part = value;

                // Any new-part mode opens the forms editable at once; an existing part opens
                // read-only until the Edit button is pressed.
                bool isNew = _addPart || _duplicatePart || _addFromMetaSearch || _addFromDistributorSearch;
                PartDetailsForm.IsReadOnly = !isNew;
                PartParametersAutoGroup.IsReadOnly = !isNew;

                // The subdirectory must be chosen before InitAttachments and
                // DownloadNewAttachments below, because both read and write files under
                // _attachmentSubdir.
                if (_duplicatePart)
                {
                    // Duplicate mode reuses the subdirectory passed to the constructor.
                    _attachmentSubdir = _tempAttachmentSubdir;
                }
                else if (_addPart || _addFromMetaSearch || _addFromDistributorSearch)
                {
                    // The other add modes get a fresh temporary subdirectory; PartSaveButton_Click
                    // later renames it to the part's final subdirectory.
                    _attachmentSubdir = AssetManager.GetAttachmentTempSubdir();
                }
                else
                {
                    // An existing part works directly in its own attachment subdirectory.
                    _attachmentSubdir = AssetManager.GetPartAttachmentSubdir(_part);
                }

                // The part form group is built first; the parameter group is then built from the
                // same Part, with the category stored on the part.
                InitPartFormGroups();
                InitParamsFormGroup();

                // The images come from the IDs stored on the part, not from the form fields,
                // because the fields are at their initial values at this point.
                LoadManufacturerLogo(_part.ManufacturerID);
                LoadPackageImage(_part.PackageID);

                // InitAttachments adds a tab for each stored attachment. DownloadNewAttachments is
                // async void, so this setter returns before any download has finished.
                InitAttachments();
                DownloadNewAttachments();
            }
        }

        /// <summary>
        /// Exposed so the save and cancel handlers work on the group currently bound to the details
        /// form.
        /// </summary>
        public FormGroup PartFormGroup
        {
            get
            {
                return _partFormGroup;
            }
            set
            {
                _partFormGroup = value;
                // Setting DataContext here is what binds new form fields to the details form;
                // replacing the group without this setter would leave the form showing the old
                // fields.
                this.PartDetailsForm.DataContext = value;
            }
        }

        /// <summary>
        /// Current parameter fields. The group is replaced whenever the category changes or the
        /// category's parameters are updated.
        /// </summary>
        public FormGroup PartParametersFormGroup
        {
            get
            {
                return _partParametersFormGroup;
            }
            set
            {
                _partParametersFormGroup = value;
                // The parameter control binds to whatever group was assigned last.
                PartParametersAutoGroup.DataContext = value;
            }
        }

        public bool ReloadManufacturerListAtSelect { get; set; }

        /// <summary>
        /// Counter for naming pasted clipboard images Image1, Image2 and so on. It is kept per tab
        /// instance only; clashes with existing names are caught by the uniqueness rule in
        /// EditAttachment.
        /// </summary>
        private int clipboardImageCounter = 1;

        /// <summary>
        /// Only stores the mode flags and wires up events; it does not set Part, so the caller must
        /// assign Part afterwards to fill the tab.
        /// </summary>
        public PartEditTabItem(bool addPart, bool duplicatePart, IList<MyParts.MetaSearch.MetaPartDatasheet> addPartAttachmentList, IList<MyParts.MetaSearch.MetaPartImage> addPartImageList,
            bool addFromMetaSearch, bool addFromDistributorSearch, string tempAttachmentSubdir)
        {
            Log.Info("Show Part Edit Tab. Add part: " + addPart + " Duplicate part: " + duplicatePart);
            InitializeComponent();

            this._addPart = addPart;
            this._duplicatePart = duplicatePart;
            this._addPartDatasheetList = addPartAttachmentList;
            this._addPartImageList = addPartImageList;
            this._addFromMetaSearch = addFromMetaSearch;
            this._addFromDistributorSearch = addFromDistributorSearch;
            this._tempAttachmentSubdir = tempAttachmentSubdir;

            // Bindings in the XAML root resolve against this tab's own properties.
            _rootLayout.DataContext = this;
            db = DatabaseContext.Instance;

            // Handlers are added on Loaded and removed on Unloaded. Because each Loaded is matched
            // by an Unloaded removal, the singleton manager does not call a detached tab, and
            // reattaching the tab does not pile up handlers.
            Loaded += (s, o) =>
            {
                // Gives the details form a reference back to this tab.
                PartDetailsForm.TabItem = this;
                GlobalActionManager.Instance.ManufacturerUpdated += GlobalAction_ManufacturerUpdated;
                GlobalActionManager.Instance.PackageCategoryUpdated += GlobalAction_PackageCategoryUpdated;
                GlobalActionManager.Instance.PackageUpdated += GlobalAction_PackageUpdated;
                GlobalActionManager.Instance.PartCategoryUpdated += GlobalAction_PartCategoryUpdated;
                GlobalActionManager.Instance.PartCategoryParameterUpdated += GlobalAction_PartCategoryParameterUpdated;
                GlobalActionManager.Instance.StorageLocationUpdated += GlobalAction_StorageLocationUpdated;
                GlobalActionManager.Instance.PartUpdated += GlobalAction_PartUpdated;
            };

            // Data unloading
            Unloaded += (s, o) =>
            {
                GlobalActionManager.Instance.ManufacturerUpdated -= GlobalAction_ManufacturerUpdated;
                GlobalActionManager.Instance.PackageCategoryUpdated -= GlobalAction_PackageCategoryUpdated;
                GlobalActionManager.Instance.PackageUpdated -= GlobalAction_PackageUpdated;
                GlobalActionManager.Instance.PartCategoryUpdated -= GlobalAction_PartCategoryUpdated;
                GlobalActionManager.Instance.PartCategoryParameterUpdated -= GlobalAction_PartCategoryParameterUpdated;
                GlobalActionManager.Instance.StorageLocationUpdated -= GlobalAction_StorageLocationUpdated;
                GlobalActionManager.Instance.PartUpdated -= GlobalAction_PartUpdated;
            };
        }

        /// <summary>
        /// Reloads the manufacturer combo. If the changed manufacturer is the selected one, a
        /// delete resets the field to the default, and any other change reloads the logo and
        /// refreshes the combo's display text.
        /// </summary>
        private void GlobalAction_ManufacturerUpdated(object sender, GlobalActionEventArgs e)
        {
            if (_manufacturerFormField != null)
            {
                _manufacturerFormField.ComboItemsSource = PageUtil.GetComboManufacturers(db);
                // Compares by ID, so an event about another manufacturer only refreshes the list.
                if (_manufacturerFormField.GetValue() == e.EntityID)
                {
                    // Current manufacturer is changed, reload
                    if (e.ActionType == GlobalActionEventArgs.GlobalActionType.Delete)
                    {
                        // Both the value and the initial value move to the default, so the field
                        // no longer returns to the deleted ID.
                        _manufacturerFormField.SetValue(Manufacturer.DEFAULT_MANUFACTURER_ID);
                        _manufacturerFormField.SetInitialValue(Manufacturer.DEFAULT_MANUFACTURER_ID);
                    }
                    else
                    {
                        Manufacturer manufacturer = _manufacturerFormField.GetCurrentComboItem() as Manufacturer;
                        if (manufacturer != null)
                        {
                            LoadManufacturerLogo(manufacturer.ManufacturerID);
                            // Raising ComboName makes the combo redraw the renamed item's text.
                            manufacturer.OnPropertyChanged("ComboName");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the manufacturer handler, for the package-category filter field; there
        /// is no image to reload here.
        /// </summary>
        private void GlobalAction_PackageCategoryUpdated(object sender, GlobalActionEventArgs e)
        {
            if (_packageCategoryIdFormField != null)
            {
                _packageCategoryIdFormField.ComboItemsSource = PageUtil.GetComboPackageCategories(db);
                if (_packageCategoryIdFormField.GetValue() == e.EntityID)
                {
                    // Current package category is changed, reload
                    if (e.ActionType == GlobalActionEventArgs.GlobalActionType.Delete)
                    {
                        _packageCategoryIdFormField.SetValue(PackageCategory.DEFAULT_PACKAGE_CATEGORY_ID);
                        _packageCategoryIdFormField.SetInitialValue(PackageCategory.DEFAULT_PACKAGE_CATEGORY_ID);
                    }
                    else
                    {
                        PackageCategory packageCategory = _packageCategoryIdFormField.GetCurrentComboItem() as PackageCategory;
                        if (packageCategory != null)
                        {
                            packageCategory.OnPropertyChanged("ComboName");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the package list and its filtered view. If the selected package changed, the
        /// mounting and the category filter are copied from its new state and the package is
        /// selected again.
        /// </summary>
        private void GlobalAction_PackageUpdated(object sender, GlobalActionEventArgs e)
        {
            if (_packageIdFormField != null)
            {
                List<Package> packageList = PageUtil.GetComboPackages(db);
                // Replacing the list here also rebuilds _packageView, so the filter applies to the
                // fresh items.
                UpdatePackageListAndView(packageList);

                if (_packageIdFormField.GetValue() == e.EntityID)
                {
                    // Current package is changed, reload
                    if (e.ActionType == GlobalActionEventArgs.GlobalActionType.Delete)
                    {
                        _packageIdFormField.SetValue(Package.DEFAULT_PACKAGE_ID);
                        _packageIdFormField.SetInitialValue(Package.DEFAULT_PACKAGE_ID);
                    }
                    else
                    {
                        Package package = _packageIdFormField.GetCurrentComboItem() as Package;
                        if (package != null)
                        {
                            LoadPackageImage(package.PackageID);

                            // Mounting follows the package; the initial value is moved too, so the
                            // change does not stand out as a user edit.
                            if (_mountingFormField.GetValue() != package.Mounting)
                            {
                                _mountingFormField.SetValue(package.Mounting);
                                _mountingFormField.SetInitialValue(package.Mounting);
                            }

                            // Changing the category refreshes the filtered view through
                            // PackageCategoryId_FieldValueChanged, which can reset the package
                            // field; the reselect on the next lines repairs that.
                            if (_packageCategoryIdFormField.GetValue() != package.PackageCategoryID)
                            {
                                _packageCategoryIdFormField.SetValue(package.PackageCategoryID);
                                _packageCategoryIdFormField.SetInitialValue(package.PackageCategoryID);
                            }

                            package.OnPropertyChanged("ComboName");
                            _packageIdFormField.SetValue(package.PackageID);  // Reselect, might be wrongly deselected in the previous lines!
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The combo's items and the filtered view must come from the same list instance, because
        /// the combo shows that list's default view, which is the one filtered here.
        /// </summary>
        private void UpdatePackageListAndView(List<Package> packageList)
        {
            _packageIdFormField.ComboItemsSource = packageList;

            // For a List, WPF's default view is a ListCollectionView, so the cast succeeds.
            _packageView = CollectionViewSource.GetDefaultView(packageList) as ListCollectionView;
            // The filter reads _packageCategoryIdFormField, so that field has to exist before this
            // runs; InitPartFormGroups creates it first.
            _packageView.Filter = PackageComboFilter;
            // Refresh applies the filter to the new list at once.
            _packageView.Refresh();
        }

        /// <summary>
        /// Reloads the category combo. When the changed category is the selected one or one of its
        /// ancestors, a non-delete change refreshes the selected item's text and reselects it; a
        /// delete only reloads the list.
        /// </summary>
        private void GlobalAction_PartCategoryUpdated(object sender, GlobalActionEventArgs e)
        {
            if (_partCategoryIdFormField != null)
            {
                List<PartCategory> partCategories = PageUtil.GetComboPartCategories(db);
                _partCategoryIdFormField.ComboItemsSource = partCategories;
                int currentPartCategoryID = _partCategoryIdFormField.GetValue();
                if (IsCategoryChanged(partCategories, currentPartCategoryID, e.EntityID))
                {
                    if (e.ActionType != GlobalActionEventArgs.GlobalActionType.Delete)
                    {
                        PartCategory partCategory = _partCategoryIdFormField.GetCurrentComboItem() as PartCategory;
                        if (partCategory != null)
                        {
                            partCategory.OnPropertyChanged("ComboName");
                            _partCategoryIdFormField.SetValue(partCategory.PartCategoryID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks up from the current category through ParentCategory until it reaches the event's
        /// category. Example: current 12 with parent 5 and event 5: 12 is not 5, so category 12 is
        /// looked up and the walk goes on with 5, which matches and returns true.
        /// </summary>
        private bool IsCategoryChanged(List<PartCategory> partCategories, int currentPartCategoryID, int entityID)
        {
            if (currentPartCategoryID == entityID)
            {
                return true;
            }
            PartCategory currentPartCategory = partCategories?.FirstOrDefault(c => c.PartCategoryID == currentPartCategoryID);
            // The walk stops with false as soon as an ID is not in the list, including a null
            // list.
            if (currentPartCategory == null)
            {
                return false;
            }
            return IsCategoryChanged(partCategories, currentPartCategory.ParentCategory.PartCategoryID, entityID);
        }

        /// <summary>
        /// Rebuilds the parameter group from Part, which replaces the current parameter group.
        /// </summary>
        private void GlobalAction_PartCategoryParameterUpdated(object sender, GlobalActionEventArgs e)
        {
            InitParamsFormGroup();
        }

        /// <summary>
        /// Reloads the storage-location combo. On any storage-location delete, the field is set to
        /// the default, whichever location was removed.
        /// </summary>
        private void GlobalAction_StorageLocationUpdated(object sender, GlobalActionEventArgs e)
        {
            if (_storageLocationIdFormField != null)
            {
                _storageLocationIdFormField.ComboItemsSource = PageUtil.GetComboStorageLocations(db);
                if (e.ActionType == GlobalActionEventArgs.GlobalActionType.Delete)
                {
                    _storageLocationIdFormField.SetValue(StorageLocation.DEFAULT_STORAGE_LOCATION_ID);
                }
            }
        }

        /// <summary>
        /// An EntityID of 0 is treated as applying to every open part; any other ID only matters
        /// when it is this part's.
        /// </summary>
        private void GlobalAction_PartUpdated(object sender, GlobalActionEventArgs e)
        {
            if ((e.EntityID != Part.PartID) && (e.EntityID != 0))
            {
                // This is not the only one part edited
                return;
            }

            try
            {
                //Get the most actual DB data concurrently modifiable values (requirement from multiple part editors)
                Part part = db.Parts.Where(p => p.PartID == Part.PartID).FirstOrDefault();

                // Each value is written to the entity, to the field's initial value and to the
                // field value, so the refreshed data does not look like an unsaved edit.
                _part.StorageLocationID = part.StorageLocationID;
                _storageLocationIdFormField.SetInitialValue(part.StorageLocationID);
                _storageLocationIdFormField.SetValue(part.StorageLocationID);

                _part.StockLevel = part.StockLevel;
                _stockLevelFormField.SetInitialValue(part.StockLevel);
                _stockLevelFormField.SetValue(part.StockLevel);

                _part.MinStockLevel = part.MinStockLevel;
                _minStockLevelFormField.SetInitialValue(part.MinStockLevel);
                _minStockLevelFormField.SetValue(part.MinStockLevel);

                _part.Condition = part.Condition;
                _conditionFormField.SetInitialValue(part.Condition);
                _conditionFormField.SetValue(part.Condition);

                _part.Note = part.Note;
                _noteFormField.SetInitialValue(part.Note);
                _noteFormField.SetValue(part.Note);
            }
            catch (Exception ex)
            {
                PageUtil.ShowNotificationToastError(ex, "StatusPartLoadUnsuccessful");
            }
        }

        /// <summary>
        /// Builds the part form group by reflection over Part and looks the fields up by property
        /// name, so the keys below must match Part's property names. It configures each combo and
        /// adds the extra package-category filter field.
        /// </summary>
        public void InitPartFormGroups()
        {
            Log.Debug("Init part form group.");

            // Creates new field objects, so the handlers attached below go onto the new fields,
            // and the old group is dropped when PartFormGroup is replaced at the end.
            FormGroup partFormGroup = Dto2Model.CreateFormGroup(Part);

            // Each combo gets its items, the member that holds the value and the member it
            // displays; ComboName is also the property raised by the global handlers to redraw the
            // text.
            _partCategoryIdFormField = (FormField)(partFormGroup.Properties["PartCategoryID"]);
            _partCategoryIdFormField.ComboItemsSource = PageUtil.GetComboPartCategories(db);
            _partCategoryIdFormField.ComboSelectedValuePath = "PartCategoryID";
            _partCategoryIdFormField.ComboDisplayMemberPath = "ComboName";
            _partCategoryIdFormField.FieldValueChanged += PartCategoryId_FieldValueChanged;

            _manufacturerFormField = (FormField)(partFormGroup.Properties["ManufacturerID"]);
            _manufacturerFormField.ComboItemsSource = PageUtil.GetComboManufacturers(db);
            _manufacturerFormField.ComboSelectedValuePath = "ManufacturerID";
            _manufacturerFormField.ComboDisplayMemberPath = "ComboName";
            _manufacturerFormField.FieldValueChanged += ManufacturerId_FieldValueChanged;

            // Mounting has no combo setup here; its editability is limited by the condition added
            // near the end.
            _mountingFormField = (FormField)(partFormGroup.Properties["Mounting"]);

            // To be able to restore package category when modifying an existing part
            List<Package> packageList = PageUtil.GetComboPackages(db);

            // Set package category from the last used package category, or the package's packagecategory if the package is specified
            int packageCategoryID = GlobalActionManager.Instance.RecentPackageCategoryFilter;
            // A package ID above the default counts as a real package. Example: recent filter 3,
            // and the part's package 17 belongs to category 8, so the filter starts at 8; if 17 is
            // not in the list, it stays at 3.
            if (Part.PackageID > Package.DEFAULT_PACKAGE_ID)
            {
                int? pcID = packageList?.FirstOrDefault(p => p.PackageID == Part.PackageID)?.PackageCategoryID;
                packageCategoryID = (pcID != null) ? (int)pcID : packageCategoryID;
            }
            _packageCategoryIdFormField = Dto2Model.CreateFormElement(packageCategoryID) as FormField;  // Not part of part, so cannot save back
            // Adding it to the group lets the details form show it beside the part's own fields.
            partFormGroup.Properties.Add("PackageCategoryID", _packageCategoryIdFormField);
            _packageCategoryIdFormField.ComboItemsSource = PageUtil.GetComboPackageCategories(db);
            _packageCategoryIdFormField.ComboSelectedValuePath = "PackageCategoryID";
            _packageCategoryIdFormField.ComboDisplayMemberPath = "ComboName";
            _packageCategoryIdFormField.FieldValueChanged += PackageCategoryId_FieldValueChanged;
            // The label calls it a package filter, which is its role here.
            _packageCategoryIdFormField.LabelText = StringUtil.GetResourceText("LabelPartPackageFilter");

            // The package combo's items are set later by UpdatePackageListAndView, after the
            // category field it filters by exists.
            _packageIdFormField = (FormField)(partFormGroup.Properties["PackageID"]);
            _packageIdFormField.ComboSelectedValuePath = "PackageID";
            _packageIdFormField.ComboDisplayMemberPath = "ComboName";
            _packageIdFormField.FieldValueChanged += PackageId_FieldValueChanged;

            // Package view and packages
            UpdatePackageListAndView(packageList);

            // Storage location, condition, stock levels and note are cached because
            // GlobalAction_PartUpdated rewrites them from the database.
            _storageLocationIdFormField = (FormField)(partFormGroup.Properties["StorageLocationID"]);
            _storageLocationIdFormField.ComboItemsSource = PageUtil.GetComboStorageLocations(db);
            _storageLocationIdFormField.ComboSelectedValuePath = "StorageLocationID";
            _storageLocationIdFormField.ComboDisplayMemberPath = "ComboName";

            _conditionFormField = (FormField)(partFormGroup.Properties["Condition"]);
            _conditionFormField.ComboItemsSource = ConditionsUtil.ConditionsDisplayParams;

            _stockLevelFormField = (FormField)(partFormGroup.Properties["StockLevel"]);
            _minStockLevelFormField = (FormField)(partFormGroup.Properties["MinStockLevel"]);
            _noteFormField = (FormField)(partFormGroup.Properties["Note"]);

            // Restrict modifying Mounting for known pakckages
            partFormGroup.AddEditableCondition("Mounting", "PackageID", FormConditionOperator.Equal, new string[] { Package.DEFAULT_PACKAGE_ID.ToString() });

            // Assigning through the property sets the details form's DataContext, which is what
            // shows the new fields.
            PartFormGroup = partFormGroup;
        }

        /// <summary>
        /// Decides which packages the package combo lists. The default package always passes;
        /// otherwise, when the default category is chosen every package passes, and when another
        /// category is chosen only packages of that category pass. Example: with category 4 chosen,
        /// a package in category 4 is shown and one in category 2 is hidden.
        /// </summary>
        private bool PackageComboFilter(object item)
        {
            int packageCategoryID = _packageCategoryIdFormField.GetValue();
            Package package = item as Package;

            if (package.PackageID == Package.DEFAULT_PACKAGE_ID)
            {
                // Default package is an option regardless of category
                return true;
            }
            else if ((packageCategoryID == PackageCategory.DEFAULT_PACKAGE_CATEGORY_ID) ||
                     (package.PackageCategoryID == packageCategoryID))
            {
                // Filter based on package category
                return true;
            }

            // Does not match filter
            return false;
        }

        /// <summary>
        /// Keeps the logo in step with the chosen manufacturer while editing.
        /// </summary>
        private void ManufacturerId_FieldValueChanged(object sender, PropertyChangedEventArgs e)
        {
            FormField<int> field = sender as FormField<int>;
            LoadManufacturerLogo(field.FieldValue);
        }

        /// <summary>
        /// Rebuilds the parameter fields for the chosen category with the part's stored values; the
        /// part itself takes the category only on Save.
        /// </summary>
        private void PartCategoryId_FieldValueChanged(object sender, PropertyChangedEventArgs e)
        {
            // The throwaway Part carries the new category together with the current Parameters, so
            // the edited _part is not changed before Save.
            FormField<int> field = sender as FormField<int>;
            PartParametersFormGroup = PageUtil.CreatePartParametersFormGroup(db, new Part { PartCategoryID = field.FieldValue,
                PartCategory = _partCategoryIdFormField.GetCurrentComboItem() as PartCategory, Parameters = Part.Parameters });
        }

        /// <summary>
        /// Refreshes the filter first, so ValidatePackageId checks the selection against the new
        /// category, and then stores the category as the recent filter.
        /// </summary>
        private void PackageCategoryId_FieldValueChanged(object sender, PropertyChangedEventArgs e)
        {
            _packageView.Refresh();
            // If the selected package is now filtered out, the package field falls back to the
            // default package.
            ValidatePackageId();

            // Keep the last package category order in the config file
            GlobalActionManager.Instance.RecentPackageCategoryFilter = _packageCategoryIdFormField?.GetValue() ?? PackageCategory.DEFAULT_PACKAGE_CATEGORY_ID;
        }

        /// <summary>
        /// Enumerating the filtered view yields only the packages that pass PackageComboFilter. A
        /// selected package that is hidden is replaced by the default; a visible one is set again
        /// with the same ID.
        /// </summary>
        private void ValidatePackageId()
        {
            Package package = _packageView.Cast<Package>().FirstOrDefault(p => p.PackageID == _packageIdFormField.GetValue());
            if (package == null)
            {
                _packageIdFormField.SetValue(Package.DEFAULT_PACKAGE_ID);
            }
            else
            {
                _packageIdFormField.SetValue(package.PackageID);
            }
        }

        private void PackageId_FieldValueChanged(object sender, PropertyChangedEventArgs e)
        {
            // Disable the event PackageCategoryId_FieldValueChanged before the Package Category is refreshed and set!  Infinite recursion @FieldValueChanged otherwise
            _packageCategoryIdFormField.FieldValueChanged -= PackageCategoryId_FieldValueChanged;

            // The sender is the package field, and its FieldValue is the newly chosen package ID.
            FormField<int> field = sender as FormField<int>;
            LoadPackageImage(field.FieldValue);
            // Only real packages, with IDs above the default, supply a mounting; choosing the
            // default package leaves mounting as it is and, through the editable condition, lets
            // the user edit it.
            if (field.FieldValue > Package.DEFAULT_PACKAGE_ID)
            {
                // Looks in the full combo list rather than the filtered view, so the lookup does
                // not depend on the current category filter.
                Package package = (_packageIdFormField?.ComboItemsSource as List<Package>)?.FirstOrDefault(p => p.PackageID == field.FieldValue);
                if (package != null)
                {
                    // set mounting
                    _mountingFormField.SetValue(package.Mounting);
                }
            }

            // Enable back the event
            _packageCategoryIdFormField.FieldValueChanged += PackageCategoryId_FieldValueChanged;
        }

        /// <summary>
        /// Sets the manufacturer on the details form at once and clears both logo paths. The full
        /// asset paths are set afterwards inside DispatcherUtil.Execute; a missing manufacturer or
        /// logo leaves the path null. A query failure shows an error toast instead of throwing.
        /// </summary>
        private void LoadManufacturerLogo(int manufacturerId)
        {
            try
            {
                var manufacturer = db.Manufacturers.Where(m => m.ManufacturerID == manufacturerId).FirstOrDefault();
                PartDetailsForm.Manufacturer = manufacturer;
                PartDetailsForm.ManufacturerLogoPath = null;
                PartDetailsForm.ManufacturerICLogoPath = null;
                DispatcherUtil.Execute(() =>
                {
                    PartDetailsForm.ManufacturerLogoPath = (manufacturer?.LogoPath != null) ? AssetManager.GetAssetFullPath(manufacturer.LogoPath) : null;
                    PartDetailsForm.ManufacturerICLogoPath = (manufacturer?.ICLogoPath != null) ? AssetManager.GetAssetFullPath(manufacturer.ICLogoPath) : null;
                });
            }
            catch (Exception e)
            {
                PageUtil.ShowNotificationToastError(e, "StatusManufacturerLoadUnsuccessful");
            }
        }

        /// <summary>
        /// The package is shown on the details form only when it has a dimension drawing. Both
        /// image paths are cleared first and set again in the dispatcher callback, and errors
        /// become a toast.
        /// </summary>
        private void LoadPackageImage(int packageId)
        {
            try
            {
                var package = db.Packages.Where(p => p.PackageID == packageId).FirstOrDefault();
                PartDetailsForm.Package = (package?.DimensionPath != null) ? package : null;
                PartDetailsForm.PackageImagePath = null;
                PartDetailsForm.PackageDimensionDrawingPath = null;
                DispatcherUtil.Execute(() =>
                {
                    // When a package has no image, the image of the default package is shown instead.
                    PartDetailsForm.PackageImagePath = (package?.ImagePath != null) ? AssetManager.GetAssetFullPath(package.ImagePath) : GetDefaultPackageImagePath();
                    PartDetailsForm.PackageDimensionDrawingPath = (package?.DimensionPath != null) ? AssetManager.GetAssetFullPath(package.DimensionPath) : null;
                });
            }
            catch (Exception e)
            {
                PageUtil.ShowNotificationToastError(e, "StatusPackageLoadUnsuccessful");
            }
        }

        /// <summary>
        /// Looks up the default package's image for use as the fallback; it returns null when there
        /// is no image or the lookup fails, and a failure also shows a toast.
        /// </summary>
        private string GetDefaultPackageImagePath()
        {
            try
            {
                var package = db.Packages.Where(p => p.PackageID == Package.DEFAULT_PACKAGE_ID).FirstOrDefault();
                return (package?.ImagePath != null) ? AssetManager.GetAssetFullPath(package.ImagePath) : null;
            }
            catch (Exception e)
            {
                PageUtil.ShowNotificationToastError(e, "StatusPackageLoadUnsuccessful");
            }
            return null;
        }

        /// <summary>
        /// Unlocks both forms for an existing part; nothing is saved until Save is pressed.
        /// </summary>
        private void PartEditButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Part Edit button clicked.");
            PartDetailsForm.IsReadOnly = false;
            PartParametersAutoGroup.IsReadOnly = false;
            IsEditMode = true;
        }

        /// <summary>
        /// A new part of any kind has nothing to return to, so Cancel closes the tab, which goes
        /// through OnTabClosing. An existing part gets its fields restored and returns to read-only
        /// mode.
        /// </summary>
        private void PartCancelButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Part Cancel button clicked.");

            if ((_addPart == true) || (_duplicatePart == true) || (_addFromMetaSearch == true) || (_addFromDistributorSearch == true))
            {
                // If we were in the middle of adding a new Part, just close this tab
                CloseTabCommand.Execute(this);
                return;
            }

            // Restores both groups, so changed parameter values are reverted along with the detail
            // fields.
            PartFormGroup.RestoreValue();
            PartParametersFormGroup.RestoreValue();
            PartDetailsForm.IsReadOnly = true;
            PartParametersAutoGroup.IsReadOnly = true;
            IsEditMode = false;
        }

        /// <summary>
        /// Saving writes the fields into the part, persists it, and then moves the attachment
        /// files. The final subdirectory is worked out only after SaveChanges, so it reflects the
        /// part as stored.
        /// </summary>
        private void PartSaveButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Part Save button clicked.");

            // Validate returns a count of failures; any failure in either group stops the save
            // with a validation toast, and the forms stay editable.
            if ((PartFormGroup.Validate() + PartParametersFormGroup.Validate()) > 0)
            {
                DialogManager.Instance.ShowNotificationToastValError();
                return;
            }

            try
            {
                Log.Debug("Save part details: " + _part.Name);
                // Copies the group's values onto the part entity; PackageCategoryID has no
                // matching property on the part to store it in.
                Model2Dto.SetDto(_part, PartFormGroup);
                // The parameter save below reads the category's parameters, which must be the
                // chosen category's, as the parameter fields are.
                _part.PartCategory = _partCategoryIdFormField.GetCurrentComboItem() as PartCategory;
                // Only the add and duplicate modes add the entity to the context here.
                if ((_addPart) || (_duplicatePart))
                {
                    db.Parts.Add(_part);
                }

                Log.Debug("Save part parameters: " + _part.Name);
                // Parameters are saved after the category is set on the line above, so they follow
                // the chosen category.
                PageUtil.SaveParamsFormGroup(db, Part, PartParametersFormGroup);

                db.SaveChanges();

                // Move attachments to their final location
                string finalAttachmentSubdir = AssetManager.GetPartAttachmentSubdir(_part);
                // The tab ID is rebuilt from the final subdirectory.
                this.TabId = "Part/" + finalAttachmentSubdir;
                // Viewers are closed first so open files are released, then the directory is
                // renamed and the tabs are rebuilt from the new location. An existing part's
                // subdirectory is normally unchanged, so this step is skipped.
                if (!String.Equals(_attachmentSubdir, finalAttachmentSubdir))
                {
                    CloseAttachments();
                    AssetManager.RenameAttachmentSubdir(AttachmentPlace.PartAttachment, _attachmentSubdir, finalAttachmentSubdir);
                    _attachmentSubdir = finalAttachmentSubdir;
                    InitAttachments();
                    if (AttachmentsTabControl.Items.Count > 0)
                    {
                        AttachmentsTabControl.SelectedIndex = 0;
                    }
                }

                // Let's reset the cached mapping to be up to date next time
                _part.ResetParametersMap();

                // With these flags cleared, a later Cancel restores values instead of closing, and
                // HasUnsavedChanges no longer counts the part as new.
                _addPart = false;
                _duplicatePart = false;

                // ApplyChanges makes the saved values the new baseline for RestoreValue and
                // IsEdited.
                PartFormGroup.ApplyChanges();
                PartParametersFormGroup.ApplyChanges();
                PageUtil.ShowNotificationToastSuccess("StatusPartSaved", _part.Name);
                PartDetailsForm.IsReadOnly = true;
                PartParametersAutoGroup.IsReadOnly = true;
                IsEditMode = false;

                // Each search origin is counted once, on the first successful save, and the flag
                // is then cleared.
                if (_addFromMetaSearch)
                {
                    _addFromMetaSearch = false;
                    StatCounterManager.IncreaseStatCounter("PartMetaSearchPartCreated", 1);
                }

                if (_addFromDistributorSearch)
                {
                    _addFromDistributorSearch = false;
                    StatCounterManager.IncreaseStatCounter("DistributorSearchPartCreated", 1);
                }
            }
            catch (Exception ex)
            {
                // A failed save leaves the forms editable and the flags unchanged, so the user can
                // try again.
                PageUtil.ShowNotificationToastError(ex, "StatusPartSaveUnsuccessful", _part.Name);
            }
        }

        /// <summary>
        /// Opens or reuses the parts tab and asks it to select this part's stored category.
        /// </summary>
        private void GoToPartCategoryButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Go to part category clicked.");
            TabInputParts tabInput = new TabInputParts
            {
                Command = "SelectPartCategory",
                PartCategoryId = Part.PartCategoryID,
            };
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTS, tabInput, toAdd: true);
        }

        /// <summary>
        /// Builds the parameter group from the category and parameters stored on Part; it is called
        /// from the Part setter and on parameter updates.
        /// </summary>
        public void InitParamsFormGroup()
        {
            Log.Debug("Init part parameter form group.");

            PartParametersFormGroup = PageUtil.CreatePartParametersFormGroup(db, Part);
        }

        /// <summary>
        /// Uses the loaded navigation property when present and otherwise loads the category by ID.
        /// The dialog opens only when a category was found; a load failure shows a toast and opens
        /// nothing.
        /// </summary>
        private void PartParametersManageButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Manage part category parameters clicked");

            PartCategory partCategory = Part.PartCategory;
            if (partCategory == null)
            {
                try
                {
                    partCategory = db.PartCategories.Where(pc => pc.PartCategoryID == Part.PartCategoryID).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusPartCategoryLoadUnsuccessful");
                }
            }

            if (partCategory != null)
            {
                ManagePartCategoryParametersForm form = new ManagePartCategoryParametersForm(partCategory);
                PageUtil.ShowManagePartCategoryParametersDialog(form);
            }
        }

        /// <summary>
        /// Adds one tab per stored attachment; a null or empty collection adds nothing. The
        /// documents themselves load only when a tab is selected.
        /// </summary>
        private void InitAttachments()
        {
            ICollection<PartAttachment> attachments = Part.Attachments;
            if ((attachments == null) || (attachments.Count == 0))
            {
                return;
            }

            Log.Debug("Init attachments: " + attachments.Count);
            foreach (PartAttachment attachment in attachments)
            {
                AddAttachmentToTab(attachment);
            }
        }

        /// <summary>
        /// Releases each viewer's file before removing all tabs; the Save rename depends on this,
        /// because open files would block moving the directory.
        /// </summary>
        private void CloseAttachments()
        {
            Log.Debug("Close attachments: " + AttachmentsTabControl.Items?.Count);
            foreach (MSimpleTabItem tab in AttachmentsTabControl.Items)
            {
                CloseAttachment(tab);
            }
            AttachmentsTabControl.Items.Clear();
        }

        /// <summary>
        /// Chooses a viewer by attachment type, builds the tab with its delete and rename menu
        /// entries, and returns the tab. TEXT and other types get no control, so no tab is made and
        /// null is returned.
        /// </summary>
        private MSimpleTabItem AddAttachmentToTab(PartAttachment attachment)
        {
            Log.Debug("Add attachment to tab: " + attachment.Name);
            MSimpleTabItem tab = null;
            Control control = null;
            // Zero is just the starting value until a case picks an icon.
            FontIcon.FontIconType icon = 0;
            switch (attachment.Type)
            {
                case AttachmentType.PDF:
                    // The PDF viewer's starting zoom comes from the general attachments setting:
                    // fit to width or fit to height.
                    control = new MPdfViewer()
                    {
                        InitialZoomMode = (SettingsManager.Instance.SettingsHolder.GeneralAttachmentsInitialFit == AttachmentsFitMode.FitWidth) ? PdfiumViewer.Enums.PdfViewerZoomMode.FitWidth : PdfiumViewer.Enums.PdfViewerZoomMode.FitHeight
                    };
                    icon = FontIcon.FontIconType.FILE_PDF;
                    break;
                case AttachmentType.IMAGE:
                    control = new MImageViewer()
                    {
                        HasToolbar = true,
                        HasPageControl = false
                    };
                    icon = FontIcon.FontIconType.IMAGE;
                    break;
                case AttachmentType.TEXT:
                    icon = FontIcon.FontIconType.FILE_TXT;
                    break;
            }

            if (control != null)
            {
                tab = AttachmentsTabControl.AddSimpleTab(attachment.Name, control, icon, new ContextMenu());
                // Scrolling is left to the viewer control inside the tab.
                tab.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                tab.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;

                // Documents load lazily the first time their tab is selected;
                // LoadAttachmentDocument skips viewers that already hold a document.
                AttachmentsTabControl.SelectionChanged += async (s, o) =>
                {
                    if (((s as MSimpleTabControl)).SelectedItem == tab)
                    {
                        await LoadAttachmentDocument(attachment, tab);
                    }
                };

                // Delete asks for confirmation in DeleteAttachment before anything is removed.
                MContextMenuItem menuItemDelete = new MContextMenuItem
                {
                    Header = StringUtil.GetResourceText("ButtonDelete"),
                    FontIcon = FontIcon.FontIconType.TRASH,
                };
                tab.TabContextMenu.Items.Add(menuItemDelete);
                menuItemDelete.Click += (s, o) =>
                {
                    Log.Info("Delete attachment clicked.");
                    DeleteAttachment(attachment, tab);
                };

                MContextMenuItem menuItemEdit = new MContextMenuItem
                {
                    Header = StringUtil.GetResourceText("ButtonEditName"),
                    FontIcon = FontIcon.FontIconType.RENAME,
                };
                // Rename reuses EditAttachment with the existing tab and no source file, so only
                // the name and file name are edited.
                menuItemEdit.Click += (s, o) =>
                {
                    Log.Info("Edit attachment clicked.");
                    EditAttachment(attachment, tab, null, false);
                };
                tab.TabContextMenu.Items.Add(menuItemEdit);
            }
            return tab;
        }

        /// <summary>
        /// Resolves the file under the current _attachmentSubdir and opens it only when the viewer
        /// is still empty. success starts true, so a viewer that is already loaded, or an unknown
        /// control, raises no warning.
        /// </summary>
        private async Task LoadAttachmentDocument(PartAttachment attachment, MSimpleTabItem tab)
        {
            Log.Debug("Load attachment document: " + attachment.FileName);
            bool success = true;
            string path = AssetManager.GetAttachmentFullPath(AttachmentPlace.PartAttachment, _attachmentSubdir, attachment.FileName);
            MPdfViewer pdfView = tab.Content as MPdfViewer;
            if ((pdfView != null) && (pdfView.DocumentSource == null))
            {
                success = await pdfView.OpenDocumentAsync(path);
            }
            else
            {
                MImageViewer imgView = tab.Content as MImageViewer;
                if ((imgView != null) && (imgView.Image == null))
                {
                    success = await imgView.OpenDocumentAsync(path);
                }
            }
            if (!success)
            {
                // Cannot open attachment
                DialogManager.Instance.ShowNotificationToast(NotificationToast.NotificationType.Warning, StringUtil.GetResourceText("ToastHeaderWarning"),
                                                             StringUtil.GetResourceText("MessageCannotOpenAttachment", attachment.Name));
            }
        }

        /// <summary>
        /// After the user confirms, a new or duplicated part has the attachment removed from its
        /// in-memory collection, while a stored part has the record deleted from the database at
        /// once. Then the viewer is released, the tab is removed and the file is deleted.
        /// </summary>
        private void DeleteAttachment(PartAttachment attachment, MSimpleTabItem tab)
        {
            DialogWindow dialog = DialogManager.Instance.ShowConfirmationDialog(StringUtil.GetResourceText("TitleConfirmation"),
                                                     StringUtil.GetFormattedResourceText("MessageAttachmentDeleteConfirmation", attachment.Name),
                                                     StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonDelete"));
            dialog.ButtonRightType = MButton.ButtonType.Warning;
            // Nothing is deleted unless the right-hand Delete button is pressed.
            dialog.ButtonRightEvent += (s1, o1) =>
            {
                try
                {
                    Log.Debug("Delete attachment: " + attachment?.Name);
                    if ((_addPart == true) || (_duplicatePart == true))
                    {
                        Part.Attachments.Remove(attachment);
                    }
                    else
                    {
                        db.PartAttachments.Remove(attachment);
                        db.SaveChanges();
                    }

                    // The viewer is released before the file is deleted a few lines below.
                    CloseAttachment(tab);
                    // The index is read before removal. Example: deleting the tab at 2 selects 1;
                    // deleting the tab at 0 selects the new first tab.
                    int oldIndex = AttachmentsTabControl.Items.IndexOf(tab);
                    AttachmentsTabControl.Items.Remove(tab);
                    if (AttachmentsTabControl.Items.Count > 0)
                    {
                        AttachmentsTabControl.SelectedIndex = (oldIndex > 0) ? oldIndex - 1 : 0;
                    }

                    Log.Debug("Delete attachment file: " + attachment.FileName);
                    // The file is deleted only after the record and the tab are gone; a failure
                    // anywhere shows an error toast and leaves the dialog open.
                    AssetManager.RemoveAttachment(AttachmentPlace.PartAttachment, _attachmentSubdir, attachment.FileName);

                    dialog.Close();
                    PageUtil.ShowNotificationToastSuccess("StatusAttachmentDeleted", attachment.Name);
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusAttachmentDeleteUnsuccessful", attachment.Name);
                }
            };
        }

        /// <summary>
        /// A null tab means a new attachment. sourceFileInTargetDirectory means the file already
        /// sits in the subdir at sourcePath (with a random prefix when dropped), so cancelling
        /// deletes it and saving renames it instead of copying.
        /// </summary>
        private void EditAttachment(PartAttachment attachment, MSimpleTabItem tab, string sourcePath, bool sourceFileInTargetDirectory)
        {
            // The dialog title depends on whether this adds a new attachment or renames an
            // existing one.
            bool isNewAttachment = (tab == null);
            string title = StringUtil.GetResourceText("TitleEditAttachmentName");
            if (isNewAttachment)
            {
                title = StringUtil.GetResourceText("TitleAddNewAttachment");
            }

            // Create Name and Filename form fields with validation rule for Unique Name and filename
            FormGroup partAttachmentFormGroup = Dto2Model.CreateFormGroup(attachment);
            // The name rule checks against this part's attachments. For an edit it gets the
            // current name; for a new attachment it gets null.
            string name = attachment.Name;
            if (isNewAttachment) name = null;
            UniqueColumnRule uniqueNameValidationRule = new UniqueColumnRule(Part.Attachments, "Name", name);
            (partAttachmentFormGroup.Properties["Name"] as FormField).ValidationRules.Add(uniqueNameValidationRule);
            // origFileName is the name the file has on disk now; it is compared with the saved
            // file name to decide whether a rename is needed.
            string origFileName = attachment.FileName;
            string fileName = attachment.FileName;
            if (isNewAttachment) fileName = null;
            // The same uniqueness check applies to file names, so two attachments of one part
            // cannot share a file name.
            UniqueColumnRule uniqueFileNameValidationRule = new UniqueColumnRule(Part.Attachments, "FileName", fileName);
            (partAttachmentFormGroup.Properties["FileName"] as FormField).ValidationRules.Add(uniqueFileNameValidationRule);
            // For pasted or dropped files, the on-disk name is the random-prefixed name in the
            // subdirectory, for example a random name, an underscore and Image1.png; cleanup and
            // the final move use it.
            if (sourcePath != null)
            {
                origFileName = Path.GetFileName(sourcePath);
            }

            EditAttachmentForm editForm = new EditAttachmentForm(partAttachmentFormGroup);
            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(title, null, StringUtil.GetResourceText("DialogButtonCancel"),
                                                                          StringUtil.GetResourceText("DialogButtonSave"), editForm, null, 512);

            // Cancel deletes a file that was written into the subdirectory in advance; a file
            // picked from elsewhere is left alone, since nothing was copied yet.
            dialog.ButtonLeftEvent += (o, s) =>
            {
                // Cancel
                if (sourceFileInTargetDirectory)
                {
                    AssetManager.RemoveAttachment(AttachmentPlace.PartAttachment, _attachmentSubdir, origFileName);
                }
                dialog.Close();
            };
            // Closing the dialog with its close button is treated exactly like Cancel.
            dialog.ButtonCloseEvent += (o, s) =>
            {
                // Cancel
                if (sourceFileInTargetDirectory)
                {
                    AssetManager.RemoveAttachment(AttachmentPlace.PartAttachment, _attachmentSubdir, origFileName);
                }
                dialog.Close();
            };
            // Invalid input only shows a toast and keeps the dialog open, so the user can correct
            // the name.
            dialog.ButtonRightEvent += async (o, s) =>
            {
                if (partAttachmentFormGroup.Validate() > 0)
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                }
                else
                {
                    try
                    {
                        Log.Debug("Save attachment: " + attachment?.Name);
                        // Copies the edited Name and FileName onto the attachment object.
                        Model2Dto.SetDto(attachment, partAttachmentFormGroup);
                        if (isNewAttachment)
                        {
                            // A file written in advance is renamed from its prefixed name to the
                            // chosen one; any other source is copied into the subdirectory under
                            // the chosen name.
                            if (sourceFileInTargetDirectory)
                            {
                                AssetManager.MoveAttachment(AttachmentPlace.PartAttachment, _attachmentSubdir, origFileName, attachment.FileName);
                            }
                            else
                            {
                                AssetManager.SaveNewAttachment(AttachmentPlace.PartAttachment, _attachmentSubdir, attachment.FileName, sourcePath);
                            }

                            // A new or duplicated part keeps its attachments in memory until the
                            // part itself is saved; a stored part gets the attachment added to the
                            // database.
                            if ((_addPart == true) || (_duplicatePart == true))
                            {
                                if (Part.Attachments == null)
                                {
                                    Part.Attachments = new List<PartAttachment>();
                                }
                                Part.Attachments.Add(attachment);
                            }
                            else
                            {
                                db.PartAttachments.Add(attachment);
                            }

                            // Selecting the new tab triggers its document load through the
                            // SelectionChanged handler.
                            tab = AddAttachmentToTab(attachment);
                            AttachmentsTabControl.SelectedItem = tab;
                        }
                        // This also runs for renames, which is what stores a changed name or file
                        // name.
                        db.SaveChanges();

                        if (tab != null)
                        {
                            tab.Header = attachment.Name;
                        }

                        // Rename doc in save if filename has changed
                        // CAUTION: order of the rename file and close/reopend the file play key role
                        if ((!isNewAttachment) && (!String.Equals(origFileName, attachment.FileName)))
                        {
                            // Only a PDF with an open document is closed before the move; its
                            // viewer would otherwise still hold the file.
                            MPdfViewer pdfView = tab.Content as MPdfViewer;
                            if ((pdfView != null) && (pdfView.DocumentSource != null))
                            {
                                // Release Pdf first
                                pdfView.CloseDocument();
                            }

                            // Rename file
                            AssetManager.MoveAttachment(AttachmentPlace.PartAttachment, _attachmentSubdir, origFileName, attachment.FileName);

                            // Reload pdf if visible
                            if (tab.IsSelected)
                            {
                                // The document is reloaded from the new file name only if its tab
                                // is showing; otherwise it loads on the next selection.
                                await LoadAttachmentDocument(attachment, tab);
                            }
                        }

                        dialog.Close();
                        PageUtil.ShowNotificationToastSuccess("StatusAttachmentSaved", attachment.Name);
                    }
                    catch (Exception ex)
                    {
                        // On failure the dialog stays open; for a new attachment the file may
                        // already have been copied or moved.
                        PageUtil.ShowNotificationToastError(ex, "StatusAttachmentSaveUnsuccessful", attachment.Name);
                    }
                }
            };
        }

        /// <summary>
        /// A PDF with an open document is closed and the method returns; otherwise an image viewer
        /// drops its image. Either way the viewer no longer holds the file.
        /// </summary>
        private void CloseAttachment(MSimpleTabItem tab)
        {
            MPdfViewer pdfView = tab.Content as MPdfViewer;
            if ((pdfView != null) && (pdfView.DocumentSource != null))
            {
                pdfView.CloseDocument();
                return;
            }

            MImageViewer imgView = tab.Content as MImageViewer;
            if (imgView != null)
            {
                imgView.Image = null;
            }
        }

        /// <summary>
        /// Opens a single-file picker and passes the chosen path on with false, which means the
        /// file is copied rather than moved.
        /// </summary>
        private void AddAttachmentButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Add new attachment clicked.");

            // Create file filter from all the supported image formats
            StringBuilder imageFormats = new StringBuilder();
            // The filter string is pairs of label and pattern separated by pipes. Example: if
            // GetSupportedFormats returned *.png;*.jpg, the first entry would be the label
            // followed by (*.png;*.jpg;*.pdf)|*.png;*.jpg;*.pdf.
            imageFormats.Append(StringUtil.GetResourceText("LabelPartAttachmentAllSupportedFiles"));
            imageFormats.Append(" (");
            imageFormats.Append(MSelectImage.GetSupportedFormats());
            imageFormats.Append(";*.pdf)|");
            imageFormats.Append(MSelectImage.GetSupportedFormats());
            imageFormats.Append(";*.pdf");
            imageFormats.Append(StringUtil.CH_PIPE);

            // The second entry lists images only.
            imageFormats.Append(StringUtil.GetResourceText("LabelPartAttachmentImageFiles"));
            imageFormats.Append(" (");
            imageFormats.Append(MSelectImage.GetSupportedFormats());
            imageFormats.Append(")|");
            imageFormats.Append(MSelectImage.GetSupportedFormats());
            imageFormats.Append(StringUtil.CH_PIPE);

            // The third entry lists PDFs only, and the fourth, added next, matches all files.
            imageFormats.Append(StringUtil.GetResourceText("LabelPartAttachmentPdfFiles"));
            imageFormats.Append(" (*.pdf) |*.pdf");
            imageFormats.Append(StringUtil.CH_PIPE);

            imageFormats.Append(StringUtil.GetResourceText("LabelPartAttachmentAllFiles"));
            imageFormats.Append(" (*.*) |*.*");

            WinForms.OpenFileDialog dialog = new WinForms.OpenFileDialog
            {
                Title = StringUtil.GetResourceText("TitleAddNewAttachment"),
                RestoreDirectory = true,
                Multiselect = false,
                Filter = imageFormats.ToString(),
                CheckPathExists = true,
                CheckFileExists = true
            };

            if (dialog.ShowDialog() == WinForms.DialogResult.OK)
            {
                // Files of unsupported types are rejected later, in GetAttachmentType, with a
                // toast.
                SaveNewAttachment(dialog.FileName, false);
            }
        }

        /// <summary>
        /// Handles three clipboard cases in order: a bitmap is saved as a PNG attachment, a file
        /// drop list is added file by file, and anything else gets a warning.
        /// </summary>
        private async void PasteAttachementButton_Click(object sender, RoutedEventArgs e)
        {
            if (WinForms.Clipboard.ContainsImage())
            {
                Log.Info("Paste attachment clicked: Image");
                MImageViewer imageViewer = new MImageViewer();
                // The returned name is only tested for null; the attachment's file name is
                // generated below.
                string fileName = await imageViewer.PasteImageFromClipboardAsync();
                if (fileName == null)
                {
                    // Cannot paste from clipboard
                    DialogManager.Instance.ShowNotificationToast(NotificationToast.NotificationType.Warning, StringUtil.GetResourceText("ToastHeaderWarning"),
                                                                        StringUtil.GetResourceText("MSelectImageCannotPasteFromClipboard"));
                }
                else
                {
                    // Generate a unique filename
                    string baseName = "Image" + (clipboardImageCounter++).ToString();
                    // Example: the first paste in this tab gives the name Image1 and the file
                    // Image1.png; the counter goes up even if the dialog is later cancelled.
                    fileName = baseName + ".png";
                    string sourcePath = AssetManager.GetAttachmentFullPath(AttachmentPlace.PartAttachment, _attachmentSubdir,
                                                                           Path.GetRandomFileName() + StringUtil.STR_UNDERLINE + fileName);
                    // A temporary subdirectory may not exist yet, so it is created before the
                    // image is written.
                    Directory.CreateDirectory(Path.GetDirectoryName(sourcePath));
                    // The image is written into the attachment dir under a random prefix, so
                    // EditAttachment is called with true and cancelling deletes only this file.
                    if (await imageViewer.SaveImageAsync(sourcePath))
                    {
                        // Save successful
                        PartAttachment attachment = new PartAttachment
                        {
                            PartID = Part.PartID,
                            Name = baseName,
                            FileName = fileName,
                            Type = AttachmentType.IMAGE
                        };
                        // Passing true tells EditAttachment that the file is already in place:
                        // Cancel deletes it and Save renames it.
                        EditAttachment(attachment, null, sourcePath, true);
                    }
                    else
                    {
                        // Cannot save - maybe already copied to attachment dir
                        Log.Error("Cannot save image to file: " + fileName);
                        DialogManager.Instance.ShowNotificationToast(NotificationToast.NotificationType.Warning, StringUtil.GetResourceText("ToastHeaderWarning"),
                                                                     StringUtil.GetResourceText("StatusAttachmentSaveUnsuccessful", fileName));
                    }
                }
            }
            else if (System.Windows.Clipboard.ContainsFileDropList())
            {
                Log.Info("Paste attachment clicked: FileDropList");
                System.Collections.Specialized.StringCollection filePaths = System.Windows.Clipboard.GetFileDropList();
                if (filePaths != null)
                {
                    foreach (string filePath in filePaths)
                    {
                        // Each file opens its own EditAttachment dialog; files of unsupported
                        // types are skipped with a toast.
                        SaveNewAttachment(filePath, false);
                    }
                }
            }
            else
            {
                DialogManager.Instance.ShowNotificationToast(NotificationToast.NotificationType.Warning, StringUtil.GetResourceText("ToastHeaderWarning"),
                                                                     StringUtil.GetResourceText("StatusAttachmentPasteNotSupported"));
            }
        }

        /// <summary>
        /// Opens the meta-search tab with the part's name as the part number to look for.
        /// </summary>
        private void MetaSearchAttachmentButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Meta search datasheet button clicked.");
            TabInputMetaSearch tabInput = new TabInputMetaSearch
            {
                Command = "SearchPart",
                PartNumber = Part.Name,
            };
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTMETASEARCH, tabInput, toAdd: true);
        }

        /// <summary>
        /// Builds an attachment from the file name. Example: LM317.pdf gives Name LM317, FileName
        /// LM317.pdf and type PDF. An UNKNOWN type stops here, after GetAttachmentType has shown
        /// its toast.
        /// </summary>
        private void SaveNewAttachment(string sourcePath, bool sourceFileInTargetDirectory)
        {
            // Create a new attachment
            FileInfo fileInfo = new FileInfo(sourcePath);
            PartAttachment attachment = new PartAttachment
            {
                PartID = Part.PartID,
                Name = Path.GetFileNameWithoutExtension(fileInfo.Name),
                FileName = fileInfo.Name,
                Type = GetAttachmentType(fileInfo.Extension, fileInfo.Name),
            };
            if (attachment.Type != AttachmentType.UNKNOWN)
            {
                EditAttachment(attachment, null, sourcePath, sourceFileInTargetDirectory);
            }
        }

        /// <summary>
        /// Supported image extensions are checked first, then .pdf, ignoring case. Anything else
        /// shows an unsupported-format toast and yields UNKNOWN.
        /// </summary>
        private AttachmentType GetAttachmentType(string extension, string fileName)
        {
            if (MSelectImage.IsFilenameSupported(extension))
            {
                return AttachmentType.IMAGE;
            }
            if (StringUtil.EqualsWithIgnoreCase(".pdf", extension))
            {
                return AttachmentType.PDF;
            }

            // Not supported
            PageUtil.ShowNotificationToastError(null, "StatusAttachmentNotSupportedFormat", fileName);
            return AttachmentType.UNKNOWN;
        }

        /// <summary>
        /// Runs only in plain add mode and only when a list has items. The lists are set to null
        /// afterwards, so assigning Part again does not download them a second time, and the first
        /// attachment tab is then selected.
        /// </summary>
        private async void DownloadNewAttachments()
        {
            if (_addPart == true)
            {
                if (((_addPartDatasheetList != null) && (_addPartDatasheetList.Count > 0)) ||
                    ((_addPartImageList != null) && (_addPartImageList.Count > 0)))
                {
                    await DownloadNewAttachments(_part, _addPartDatasheetList, _addPartImageList);
                    _addPartDatasheetList = null;
                    _addPartImageList = null;
                    if (AttachmentsTabControl.Items.Count > 0)
                    {
                        AttachmentsTabControl.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Downloads datasheets and then images, each phase in its own progress dialog and one file
        /// at a time. When both phases are over, it attaches the files that finished and passed
        /// validation.
        /// </summary>
        private async Task DownloadNewAttachments(Part newPart, IList<MyParts.MetaSearch.MetaPartDatasheet> addPartDatasheetList, IList<MyParts.MetaSearch.MetaPartImage> addPartImagesList)
        {
            List<Task> tasks = new List<Task>();
            List<MyParts.WebScraping.WebProgress> progresses = new List<MyParts.WebScraping.WebProgress>();
            // A cancel during the datasheet phase skips the whole image phase.
            bool isCancelled = false;

            if (addPartDatasheetList != null)
            {
                await DialogManager.Instance.ShowProgressDialogAsync(StringUtil.GetResourceText("TitleDownloadDatasheets"), null,
                                                                     StringUtil.GetResourceText("ButtonStopDownload"),
                                                                     async (DialogProgress progress) =>
                {
                    // Process attachments
                    int totalAttachments = addPartDatasheetList.Count;
                    // Progress is an integer percentage. Example: with 3 items it reports 33, 66
                    // and 100.
                    int attachmentDone = 0;
                    foreach (var linkInfo in addPartDatasheetList)
                    {
                        MyParts.WebScraping.WebProgress webProgress = new MyParts.WebScraping.WebProgress()
                        {
                            SourceText = linkInfo.Name,
                            AssociatedObject = linkInfo,
                            Cts = progress.Cts
                        };

                        // ALLTRANSISTORS downloads with wait
                        if ((totalAttachments > 1) && (linkInfo.MetaSource == MyParts.MetaSearch.MetaPartSource.ALLTRANSISTORS))
                        {
                            // We need some wait in synch processing of datasheets
                            try
                            {
                                // Waits 3000 to 4999 ms, since Next excludes its upper bound.
                                // Cancelling ends the wait with an exception, which is ignored
                                // here, and the check below stops the loop.
                                await Task.Delay(_random.Next(3000, 5000), progress.Cts.Token); // (can be canceled)
                            }
                            catch (OperationCanceledException)
                            {
                            }
                            if (progress.Cts.IsCancellationRequested)
                            {
                                isCancelled = true;
                                break;
                            }
                        }

                        // createSubdir makes sure the target directory exists before the download
                        // writes into it.
                        linkInfo.DownloadFullPath = AssetManager.GetAttachmentFullPath(AttachmentPlace.PartAttachment, _attachmentSubdir,
                                                                                       linkInfo.FileName, createSubdir: true);
                        Task task = DownloadUtil.DownloadFileAsync(DownloadUtil.DownloadMethod.HTTPWEB_REQ_COOKIE, linkInfo.Link, linkInfo.DownloadFullPath,
                                                                                     webProgress, webProgress.Cts, linkInfo.Cookies, linkInfo.Referer);
                        // Each task and its progress are kept so the loop after both phases can
                        // see which downloads finished.
                        tasks.Add(task);
                        webProgress.Task = task;
                        progresses.Add(webProgress);
                        // Awaiting each task before starting the next makes the downloads run
                        // strictly one after another.
                        await task; // Seems to work in the same manner as task.Wait() in async code

                        attachmentDone++;
                        // Cancellation is checked only after a download has finished.
                        progress.Report(100 * attachmentDone / totalAttachments);
                        if (progress.Cts.IsCancellationRequested)
                        {
                            isCancelled = true;
                            break;
                        }
                    }
                });
            }

            // Process images
            if (addPartImagesList != null && !isCancelled)
            {
                await DialogManager.Instance.ShowProgressDialogAsync(StringUtil.GetResourceText("TitleDownloadDatasheets"), null,
                                                                     StringUtil.GetResourceText("ButtonStopDownload"),
                                                                     async (DialogProgress progress) =>
                {
                    int totalAttachments = addPartImagesList.Count;
                    int attachmentDone = 0;
                    foreach (var linkInfo in addPartImagesList)
                    {
                        MyParts.WebScraping.WebProgress webProgress = new MyParts.WebScraping.WebProgress()
                        {
                            SourceText = linkInfo.Name,
                            AssociatedObject = linkInfo,
                            Cts = progress.Cts
                        };

                        linkInfo.DownloadFullPath = AssetManager.GetAttachmentFullPath(AttachmentPlace.PartAttachment, _attachmentSubdir,
                                                                                       linkInfo.FileName, createSubdir: true);
                        Task task = DownloadUtil.DownloadFileAsync(DownloadUtil.DownloadMethod.HTTPWEB_REQ_COOKIE, linkInfo.Link, linkInfo.DownloadFullPath,
                                                                                     webProgress, webProgress.Cts, linkInfo.Cookies, linkInfo.Referer);
                        tasks.Add(task);
                        webProgress.Task = task;
                        progresses.Add(webProgress);
                        await task; // Seems to work in the same manner as task.Wait() in async code

                        attachmentDone++;
                        progress.Report(100 * attachmentDone / totalAttachments);
                        if (progress.Cts.IsCancellationRequested)
                        {
                            break;
                        }
                    }
                });
            }

            Log.Debug("Finished with all attachments");
            foreach (MyParts.WebScraping.WebProgress progress in progresses)
            {
                // Task.IsCompleted is also true for faulted or cancelled tasks, so
                // PageUtil.IsFileValid below decides whether a file is kept.
                if (progress.Task.IsCompleted)
                {
                    // Decide datasheets or images
                    string name;
                    string fileName;
                    string downloadFullPath;
                    AttachmentType attachmentType;
                    // The kind of metadata object the progress carries decides the attachment
                    // type: datasheets become PDFs and images become IMAGE.
                    MyParts.MetaSearch.MetaPartDatasheet datasheet = progress.AssociatedObject as MyParts.MetaSearch.MetaPartDatasheet;
                    if (datasheet != null)
                    {
                        name = datasheet.Name;
                        fileName = datasheet.FileName;
                        downloadFullPath = datasheet.DownloadFullPath;
                        attachmentType = AttachmentType.PDF;
                    }
                    else
                    {
                        var image = progress.AssociatedObject as MyParts.MetaSearch.MetaPartImage;
                        if (image == null)
                        {
                            // Progress entries carrying neither kind are skipped.
                            continue;
                        }
                        name = image.Name;
                        fileName = image.FileName;
                        downloadFullPath = image.DownloadFullPath;
                        attachmentType = AttachmentType.IMAGE;
                    }

                    // Validate file
                    if (PageUtil.IsFileValid(downloadFullPath, attachmentType))
                    {
                        Log.Info("Add downloaded attachments: " + name);
                        PartAttachment attachment = new PartAttachment
                        {
                            PartID = Part.PartID,
                            Type = attachmentType,
                            Name = name,
                            FileName = fileName
                        };
                        if (Part.Attachments == null)
                        {
                            Part.Attachments = new List<PartAttachment>();
                        }
                        // The part's in-memory collection is used rather than the database,
                        // because the new part itself is stored only on Save.
                        Part.Attachments.Add(attachment);

                        // Update form
                        AddAttachmentToTab(attachment);
                    }
                    else
                    {
                        // An invalid download is reported, and its file is deleted.
                        DialogManager.Instance.ShowNotificationToast(NotificationToast.NotificationType.Warning, StringUtil.GetResourceText("ToastHeaderWarning"),
                                                                     StringUtil.GetResourceText("StatusAttachmentDownloadEmptyFile", fileName));

                        // Delete wrongly downloaded files
                        File.Delete(downloadFullPath);
                    }
                }
            }
        }

        /// <summary>
        /// True as soon as one name ends in a supported image extension or .pdf, ignoring case;
        /// null or empty input gives false.
        /// </summary>
        private bool IsAnyFileDropable(string[] filenames)
        {
            if ((filenames != null) && (filenames.Length > 0))
            {
                string[] imageFormats = MSelectImage.GetSupportedImageFormatList();
                foreach (string filename in filenames)
                {
                    if (filename != null)
                    {
                        if (StringUtil.EndsWithIgnoreCaseAny(filename, imageFormats))
                        {
                            return true;
                        }
                        if (StringUtil.EndsWithIgnoreCase(filename, ".pdf"))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Shows the copy cursor only when the dragged data holds at least one image or PDF name.
        /// It checks virtual files described by FileGroupDescriptorW first and then ordinary file
        /// paths.
        /// </summary>
        private void DropZone_DragOver(object sender, System.Windows.DragEventArgs e)
        {
            bool hasFiles = false;
            // If drop format not FGD, above will throw exception.
            string[] formats = e.Data.GetFormats(); // Not used @FGD

            if (e.Data.GetDataPresent("FileGroupDescriptorW"))
            {
                // Dropping an Attachment File
                DragAndDropDataObject dddo = new DragAndDropDataObject(e.Data);
                // DragAndDropDataObject reads the descriptor and returns the contained file names.
                string[] filenames = (string[])dddo.GetData("FileGroupDescriptorW");
                hasFiles = IsAnyFileDropable(filenames);
            }

            // Or dropping a file from Windows Explorer
            if ((!hasFiles) && (e.Data.GetDataPresent(WinDataFormats.FileDrop)))
            {
                string[] filenames = e.Data.GetData(WinDataFormats.FileDrop) as string[];
                hasFiles = IsAnyFileDropable(filenames);
            }
            e.Effects = hasFiles ? System.Windows.DragDropEffects.Copy : System.Windows.DragDropEffects.None;
            // Marking the event handled keeps other handlers from overriding the chosen effect.
            e.Handled = true;
        }

        /// <summary>
        /// Virtual files are written from their memory streams into the subdirectory under a random
        /// prefix and then edited with true. Ordinary dropped paths are copied through
        /// SaveNewAttachment.
        /// </summary>
        private void DropZone_Drop(object sender, System.Windows.DragEventArgs e)
        {
            // If drop format not FGD, above will throw exception.
            string[] formats = e.Data.GetFormats(); // Not used @FGD but needed

            // Stays true unless descriptor streams were processed, so the plain file list is used
            // as a fallback.
            bool fileDropPending = true;
            if (e.Data.GetDataPresent("FileGroupDescriptorW"))
            {
                Log.Info("Drag and Drop: FileGroupDescriptorW");
                DragAndDropDataObject dddo = new DragAndDropDataObject(e.Data);
                string[] filenames = (string[])dddo.GetData("FileGroupDescriptorW");
                if (IsAnyFileDropable(filenames))
                {
                    System.IO.MemoryStream[] filestreams = dddo.GetData("FileContents") as System.IO.MemoryStream[];
                    if ((filestreams != null) && (filestreams.Length > 0))
                    {
                        for (int i = 0; i < filestreams.Length; i++)
                        {
                            System.IO.MemoryStream filestream = filestreams[i];
                            // Streams and names are paired by position.
                            string filename = filenames[i];
                            string saveFilename = null;
                            string targetPath = null;
                            string extension = null;
                            // The check above only proved that one name in the set is supported;
                            // each file is checked again before it is written.
                            if (!IsAnyFileDropable(new string[] { filename }))
                            {
                                // Only UNC pathnames are allowed and compatible extensions act surprisingly!
                                DialogManager.Instance.ShowNotificationToast(NotificationToast.NotificationType.Warning, StringUtil.GetResourceText("ToastHeaderWarning"),
                                                     StringUtil.GetResourceText("StatusAttachmentNotSupportedFormat", filename));
                                continue;
                            }
                            try
                            {
                                // The name without its extension becomes the suggested attachment
                                // name, and the extension picks the type below.
                                saveFilename = Path.GetFileNameWithoutExtension(filename);
                                extension = Path.GetExtension(filename);
                                filename = Path.GetFileName(filename);
                                targetPath = AssetManager.GetAttachmentFullPath(AttachmentPlace.PartAttachment, _attachmentSubdir,
                                                             Path.GetRandomFileName() + StringUtil.STR_UNDERLINE + filename);
                                Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                                // The dropped bytes are written to disk so that EditAttachment can
                                // move the file like a pasted image.
                                using (var fileStream = new System.IO.FileStream(targetPath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                {
                                    filestream.WriteTo(fileStream);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Error($"Failed to save dropped file: {filename}", ex);
                                DialogManager.Instance.ShowNotificationToast(NotificationToast.NotificationType.Warning, StringUtil.GetResourceText("ToastHeaderWarning"),
                                                 StringUtil.GetResourceText("StatusAttachmentSaveUnsuccessful", filename));
                                continue;
                            }

                            PartAttachment attachment = new PartAttachment
                            {
                                PartID = Part.PartID,
                                Name = saveFilename,
                                FileName = filename,
                                Type = GetAttachmentType(extension, filename)
                            };
                            if (attachment.Type != AttachmentType.UNKNOWN)
                            {
                                // true tells EditAttachment that the file is already in the
                                // subdirectory: Cancel deletes it and Save renames it.
                                EditAttachment(attachment, null, targetPath, true);
                            }
                        }
                        // Reached once the streams have been handled, even if some files were
                        // skipped, so the file list is not processed as well.
                        fileDropPending = false;
                    }
                }
            }

            if (fileDropPending && e.Data.GetDataPresent(WinDataFormats.FileDrop))
            {
                Log.Info("Drag and Drop: FileDrop");
                string[] filenames = e.Data.GetData(WinDataFormats.FileDrop) as string[];
                if (filenames != null)
                {
                    foreach (string filename in filenames)
                    {
                        // Each path opens its own dialog and is copied only on Save.
                        SaveNewAttachment(filename, false);
                    }
                }
                else
                {
                    DialogManager.Instance.ShowNotificationToast(NotificationToast.NotificationType.Warning, StringUtil.GetResourceText("ToastHeaderWarning"),
                                                         StringUtil.GetResourceText("StatusAttachmentDropNotSupported"));
                }
            }
        }

        /// <summary>
        /// Only an editable tab can hold unsaved work. It counts when either group is edited or
        /// when the part is new, duplicated or from a meta search. Example: a freshly added part
        /// reports true even before any field is typed.
        /// </summary>
        public override bool HasUnsavedChanges()
        {
            return ((!PartDetailsForm.IsReadOnly) && ((PartFormGroup.IsEdited) || (PartParametersFormGroup.IsEdited) || (_addPart) || (_duplicatePart) || (_addFromMetaSearch)));
        }

        /// <summary>
        /// Returning false cancels this close while the confirmation dialog is open. Confirming
        /// sets _closeConfirmed, releases attachments and starts the close again, and that second
        /// pass skips straight to the end.
        /// </summary>
        public override bool OnTabClosing()
        {
            _oldParent = Parent as MSimpleTabControl;
            // Captured now for OnTabClosed, which runs after the tab has left its parent.
            _oldIsSelected = IsSelected;

            if (_closeConfirmed == false)
            {
                _closeConfirmed = false;
                if (HasUnsavedChanges())
                {
                    // Ask for confirmation before closing
                    DialogWindow dialog = DialogManager.Instance.ShowConfirmationDialog(StringUtil.GetResourceText("TitleConfirmation"),
                                                                                        StringUtil.GetFormattedResourceText("MessagePartHasUnsavedChangesConfirmation", Part.Name),
                                                                                        StringUtil.GetResourceText("DialogButtonCancel"),
                                                                                        StringUtil.GetResourceText("ButtonClosePart"));
                    dialog.ButtonRightType = MButton.ButtonType.Warning;
                    dialog.ButtonRightEvent += (s1, o1) =>
                    {
                        _closeConfirmed = true;
                        OnTabClosingCloseAttachments();
                        dialog.Close();
                        CloseTabCommand.Execute(this);
                    };
                    // The close is cancelled for now; it continues only through the dialog's
                    // right-hand button.
                    return false;
                }
            }

            // Reached when there are no unsaved changes, and on the confirmed second pass.
            OnTabClosingCloseAttachments();
            return true;
        }

        /// <summary>
        /// If this tab was selected, the tab it was opened from is selected again through the
        /// parent captured at closing time.
        /// </summary>
        public override void OnTabClosed()
        {
            Log.Debug("Tab closed: " + TabId);
            if (_oldIsSelected)
            {
                _oldParent.SelectTabById(OpenedFromTabId);
            }
        }

        /// <summary>
        /// Releases every viewer's file first, because the temporary files cannot be removed while
        /// they are open.
        /// </summary>
        private void OnTabClosingCloseAttachments()
        {
            foreach (MSimpleTabItem tab in AttachmentsTabControl.Items)
            {
                CloseAttachment(tab);
            }

            // Remove generated id attachments from temp directory not moved to regular id
            if (Part.PartID == 0)
            {
                PageUtil.RemoveAllPartsAttachments(Part, _attachmentSubdir);
            }
        }
    }
}
