/*
 * Shows a tree of storage locations beside a filterable grid of the parts stored in the selected
 * node. Selecting a tree node reloads the grid: the root shows every part, a group shows the parts
 * in its leaf descendants, and a leaf shows only its own parts. The add, edit, duplicate, delete
 * and show-parts handlers take their target from the clicked context menu item or else from the
 * tree selection. They then open dialogs that save through the shared database context and
 * afterwards reload both the tree and the grid. The edit dialog keeps its form fields, unique-name
 * rule and name list in fields, which the parent-change handler reads later. The grid's filter
 * history is stored in settings as one pipe-joined string: it is loaded at construction and saved
 * when the tab closes or is asked about unsaved changes.
 */
using MCore;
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
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace MyParts.Pages
{
    /// <summary>
    /// Interaction logic for StorageLocationsTabItem.xaml
    /// </summary>
    public partial class StorageLocationsTabItem : MSimpleTabItem, INotifyPropertyChanged
    {
        private static readonly IGuiLog Log = GuiLog.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared context instance. Every SaveChanges in this tab goes through it, so entity
        /// changes such as reassigned part locations are written by the next save.
        /// </summary>
        private DatabaseContext db;
        /// <summary>
        /// Top-level entries bound to the tree; replaced on every reload. Its first element is used
        /// as the root: it is the default parent when adding, and the delete messages look up the
        /// default location among its children.
        /// </summary>
        private List<StorageLocation> storageLocations;
        /// <summary>
        /// Rebuilt for every edit dialog; the parent-change handler adjusts it while that dialog is
        /// open.
        /// </summary>
        private UniqueColumnRule uniqueRule;
        /// <summary>
        /// One list object, handed to every UniqueColumnRule and refilled in place by
        /// GetNewStorageLocationListForValidation; it is never reassigned.
        /// </summary>
        private readonly List<String> storageLocationsForValidation = new List<string>();

        /// <summary>
        /// These three fields hold the form of the most recently opened edit dialog, and
        /// ParentFormField_FieldValueChanged reads them.
        /// </summary>
        private FormGroup storageLocationformGroup;
        private FormField parentFormField;
        private FormField nameFormField;

        // grid column headers
        private String COLUMN_PART_ID = StringUtil.GetResourceText("ColumnPartID");
        /// <summary>
        /// Besides serving as headers, these strings are compared with ColumnDef.FieldName in the
        /// hyperlink handler to tell which column was clicked.
        /// </summary>
        private String COLUMN_PART_LOCATION = StringUtil.GetResourceText("ColumnPartStorageLocation");
        private String COLUMN_PART_CATEGORY = StringUtil.GetResourceText("ColumnPartCategory");
        private String COLUMN_PART_NAME = StringUtil.GetResourceText("ColumnPartName");
        private String COLUMN_PART_DESCRIPTION = StringUtil.GetResourceText("ColumnPartDescription");
        private String COLUMN_PART_MANUFACTURER = StringUtil.GetResourceText("ColumnPartManufacturer");
        private String COLUMN_PART_MOUNTING = StringUtil.GetResourceText("ColumnPartMounting");
        private String COLUMN_PART_PACKAGE = StringUtil.GetResourceText("ColumnPartPackage");
        private String COLUMN_PART_CONDITION = StringUtil.GetResourceText("ColumnPartCondition");
        private String COLUMN_PART_STOCK_LEVEL = StringUtil.GetResourceText("ColumnPartStockLevel");
        private String COLUMN_PART_MIN_STOCK_LEVEL = StringUtil.GetResourceText("ColumnPartMinStockLevel");
        private String COLUMN_PART_ACTION_EDIT_STOCK = StringUtil.GetResourceText("ColumnPartActionEditStockLevel");

        /// <summary>
        /// Column defs kept as fields because each grid reload replaces their filter value lists
        /// and changes the location column's visibility.
        /// </summary>
        private ColumnDef locationColumnDef;
        private ColumnDef partCategoryColumnDef;
        private ColumnDef manufacturerColumnDef;
        private ColumnDef mountingColumnDef;
        private ColumnDef packageColumnDef;
        private ColumnDef conditionColumnDef;
        private ColumnDef stockLevelColumnDef;
        private ColumnDef minStockLevelColumnDef;

        public StorageLocationsTabItem()
        {
            // The grid is initialised before the tree, so the column defs exist before any tree
            // selection event reloads the grid.
            InitializeComponent();

            // Binds the XAML to this instance, which lets properties such as HasLowStock be
            // reached through PropertyChanged.
            _rootLayout.DataContext = this;

            db = DatabaseContext.Instance;

            InitStorageLocationPartGrid();
            InitStorageLocationTreeView();
            LoadGenericFilterHistory();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the caller's name. Callers outside a property setter, such as
        /// the grid reload, pass the name explicitly.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void InitStorageLocationTreeView()
        {
            Log.Debug("Init storage location tree view.");
            // The tree is filled on Loaded rather than in the constructor. WPF can raise Loaded
            // again when the control is re-attached, and each time the list is fetched again.
            this.StorageLocationTreeView.Loaded += (object s, RoutedEventArgs o) => { ReloadStorageLocationTreeView(); };
            // Every selection change rebuilds the grid for the newly selected node.
            this.StorageLocationTreeView.SelectedItemChanged += (object s, RoutedPropertyChangedEventArgs<object> o) =>
            {
                ReloadStorageLocationPartGrid();
            };
        }

        private void ReloadStorageLocationTreeView()
        {
            Log.Debug("Reload storage location tree view.");
            // Replaces the whole list, so entity references taken from an earlier list no longer
            // belong to the bound tree.
            storageLocations = PageUtil.ReloadStorageLocationTreeView(db);
            this.StorageLocationTreeView.ItemsSource = storageLocations;
        }

        private void ButtonStorageLocationAdd_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Add new storage location button clicked.");

            // A context menu item's DataContext takes precedence over the tree selection, so
            // right-clicking a node that is not selected acts on that node. The same pattern
            // repeats in the handlers below.
            StorageLocation storageLocation = this.StorageLocationTreeView.SelectedItem as StorageLocation;

            if (sender is MContextMenuItem)
            {
                storageLocation = ((MContextMenuItem)sender).DataContext as StorageLocation;
            }

            // The target is passed as the parent and the location is null, which makes
            // EditStorageLocation work in add mode.
            EditStorageLocation(null, storageLocation);
        }

        private void ButtonStorageLocationEdit_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Edit storage location button clicked.");

            StorageLocation storageLocation = this.StorageLocationTreeView.SelectedItem as StorageLocation;

            if (sender is MContextMenuItem)
            {
                storageLocation = ((MContextMenuItem)sender).DataContext as StorageLocation;
            }

            // The target is passed as the location itself and the parent is null, which selects
            // edit mode.
            EditStorageLocation(storageLocation, null);
        }

        private void ButtonStorageLocationDelete_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Delete storage location button clicked.");

            StorageLocation storageLocation = this.StorageLocationTreeView.SelectedItem as StorageLocation;

            if (sender is MContextMenuItem)
            {
                storageLocation = ((MContextMenuItem)sender).DataContext as StorageLocation;
            }

            DeleteStorageLocation(storageLocation);
        }

        private void ButtonStorageLocationDuplicate_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Duplicate storage location button clicked.");

            StorageLocation storageLocation = this.StorageLocationTreeView.SelectedItem as StorageLocation;

            if (sender is MContextMenuItem)
            {
                storageLocation = ((MContextMenuItem)sender).DataContext as StorageLocation;
            }

            DuplicateStorageLocation(storageLocation);
        }

        private void ButtonStorageLocationShowPartsWithThisLocation_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Show parts with this storage location button clicked.");

            StorageLocation storageLocation = this.StorageLocationTreeView.SelectedItem as StorageLocation;

            if (sender is MContextMenuItem)
            {
                storageLocation = ((MContextMenuItem)sender).DataContext as StorageLocation;
            }

            ShowPartsWithThisStorageLocation(storageLocation);
        }

        /// <summary>
        /// Builds a new, unsaved location from the source. It copies the name followed by a space
        /// and the localized suffix, the description, the group flag and the parent. Children and
        /// parts are not copied. Passing a non-null location together with the duplicate flag makes
        /// EditStorageLocation use the edit form but still add the entity when saving.
        /// </summary>
        private void DuplicateStorageLocation(StorageLocation storageLocation)
        {
            // duplicated name
            string newName = storageLocation.Name + StringUtil.STR_SPACE + StringUtil.GetResourceText("LabelStorageLocationDuplicateAppendText");

            // prepare source

            StorageLocation duplicatedLocation = new StorageLocation()
            {
                Name = newName,
                Description = storageLocation.Description,
                IsGroup = storageLocation.IsGroup,
                ParentLocation = storageLocation.ParentLocation,
            };

            // edit the duplicated location
            EditStorageLocation(duplicatedLocation, storageLocation.ParentLocation, true);
        }

        /// <summary>
        /// Opens the parts tab with a name filter. A leaf filters by its own name and parts. A
        /// group that has non-group descendants filters by their names joined with pipes and uses
        /// all their parts: leaves "Box 1" and "Box 2" give "Box 1|Box 2". A group with no leaf
        /// descendants falls back to its own name and parts.
        /// </summary>
        private void ShowPartsWithThisStorageLocation(StorageLocation location)
        {
            ICollection<Part> parts = location.Parts;
            String searchText = location.Name;

            if (location.IsGroup)
            {
                List<StorageLocation> children = location.DescendantLocations()
                    ?.Where(loc => !loc.IsGroup)
                    ?.ToList();

                if (children?.Count > 0)
                {
                    List<String> names = children
                        ?.Select(loc => loc.Name)
                        ?.ToList();

                    searchText = String.Join(StringUtil.STR_PIPE, names);
                    // Leaves whose Parts is null add nothing instead of breaking SelectMany.
                    parts = children.SelectMany(loc => loc.Parts ?? Enumerable.Empty<Part>()).ToList();
                }
            }

            TabInputParts tabInput = new TabInputParts()
            {
                Command = "FilterStorageLocation",
                PartCategoryId = PageUtil.GetDistinctParentCategoryId(parts),
                PartFilter = searchText
            };

            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTS, tabInput);
        }

        /// <summary>
        /// Picks one of five confirmation texts. For a group it uses the number of descendants and
        /// the parts held by those descendants; for a leaf it uses its own part count. Descendants
        /// holding 2, 0 and 5 parts give count 3 and totalParts 7. When parts exist, the message
        /// also names the default location, which is where the parts will be moved.
        /// </summary>
        private void DeleteStorageLocation(StorageLocation storageLocation)
        {
            String msg;
            if (storageLocation.IsGroup)
            {
                var count = storageLocation.DescendantLocations()?.Count() ?? 0;
                if (count == 0)
                {
                    msg = StringUtil.GetFormattedResourceText("MessageStorageLocationGroupDeleteEmptyConfirmation", storageLocation.Name);
                }
                else
                {
                    List<int> partCounts = storageLocation.DescendantLocations()?.Select(sl => sl.Parts?.Count ?? 0).ToList();
                    // The guard yields 0 when DescendantLocations returned null, because
                    // partCounts is then null too.
                    int totalParts = (partCounts?.Count > 0) ? partCounts.Sum() : 0;

                    if (totalParts == 0)
                    {
                        msg = StringUtil.GetFormattedResourceText("MessageStorageLocationGroupDeleteUnusedConfirmation", storageLocation.Name, count);
                    }
                    else
                    {
                        // The default location is looked up only among the root's direct children;
                        // the name is null if it is not found there.
                        string target = storageLocations?[0]?.ChildLocations?.Where(p => p.StorageLocationID == StorageLocation.DEFAULT_STORAGE_LOCATION_ID)?.FirstOrDefault()?.Name;

                        msg = StringUtil.GetFormattedResourceText("MessageStorageLocationGroupDeleteUsedConfirmation", storageLocation.Name, count, totalParts, target);
                    }
                }
            }
            else
            {
                int totalParts = storageLocation.Parts?.Count ?? 0;

                if (totalParts == 0)
                {
                    msg = StringUtil.GetFormattedResourceText("MessageStorageLocationDeleteEmptyConfirmation", storageLocation.Name);
                }
                else
                {
                    string target = storageLocations?[0]?.ChildLocations?.Where(p => p.StorageLocationID == StorageLocation.DEFAULT_STORAGE_LOCATION_ID)?.FirstOrDefault()?.Name;
                    msg = StringUtil.GetFormattedResourceText("MessageStorageLocationDeleteUsedConfirmation", storageLocation.Name, totalParts, target);
                }
            }

            DialogWindow dialog = DialogManager.Instance.ShowConfirmationDialog(StringUtil.GetResourceText("TitleConfirmation"), msg,
                StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonDelete"));

            // Deleting happens only in the right (Delete) button handler. Cancel does nothing
            // here.
            dialog.ButtonRightType = MButton.ButtonType.Important;
            dialog.ButtonRightEvent += (object o, EventArgs s) =>
            {
                try
                {
                    Log.Debug("Delete storage location: " + storageLocation.ComboName);

                    RemoveStorageLocationWithDescendants(storageLocation);

                    // The dialog closes only on success. After a failure it stays open with an
                    // error toast, and in both cases the tree and grid are reloaded.
                    dialog.Close();
                    PageUtil.ShowNotificationToastSuccess("StatusStorageLocationDeleted", storageLocation.Name);
                }
                catch (Exception e)
                {
                    PageUtil.ShowNotificationToastError(e, "StatusStorageLocationDeleteUnsuccessful", storageLocation.Name);
                }

                ReloadStorageLocationTreeView();
                ReloadStorageLocationPartGrid();
            };
        }

        /// <summary>
        /// Deletes the location and all its descendants in two saves. First, every part in those
        /// locations is moved to the default location and saved. Then the locations are removed and
        /// saved, so no part still points to a location at the moment that location is removed.
        /// Other pages are notified with the ID of the top location only.
        /// </summary>
        private void RemoveStorageLocationWithDescendants(StorageLocation itemToDelete)
        {
            IEnumerable<StorageLocation> descendants = itemToDelete.DescendantLocations();

            List<StorageLocation> allToBeDeleted = new List<StorageLocation>();
            // The deleted location comes first in the list, followed by its descendants.
            allToBeDeleted.Add(itemToDelete);
            allToBeDeleted.AddRange(descendants);

            foreach (var storageLocation in allToBeDeleted)
            {
                Log.Debug("Remove storage location: " + storageLocation);

                if (storageLocation.Parts?.Count > 0)
                {
                    Log.Debug("Remove storage location from " + storageLocation.Parts.Count + " parts.");

                    foreach (var c in storageLocation.Parts)
                    {
                        c.StorageLocationID = StorageLocation.DEFAULT_STORAGE_LOCATION_ID;
                    }
                }
            }

            db.SaveChanges(); // save changed part storage locations

            db.StorageLocations.RemoveRange(allToBeDeleted);

            db.SaveChanges(); // save changed storage locations

            GlobalActionManager.Instance.OnStorageLocationDeleted(itemToDelete.StorageLocationID);
        }

        /// <summary>
        /// Handles three modes. Add mode applies when storageLocation is null: a new entity is
        /// created, and its parent defaults to the first top-level entry, but it is set only when
        /// that parent is a group. Edit mode uses an existing entity. Duplicate mode gets an
        /// unsaved entity together with the flag. The form is built from the entity, and the Name
        /// field gets a unique rule over the names in the chosen parent. The save handler validates
        /// the form, copies the values back into the entity, saves, and reloads the tab.
        /// </summary>
        private void EditStorageLocation(StorageLocation storageLocation, StorageLocation parentLocation, bool duplicateStorageLocation = false)
        {
            bool addStorageLocation = (storageLocation == null);
            string dialogTitle = StringUtil.GetResourceText("TitleEditStorageLocation");

            if (addStorageLocation)
            {
                storageLocation = new StorageLocation();

                // When adding from a leaf, the parent remains null. The parent field is marked
                // required below, so the user must then pick a group.
                if (parentLocation == null)
                {
                    // add to root node
                    parentLocation = storageLocations?.FirstOrDefault();
                }

                if (parentLocation?.IsGroup == true)
                {
                    // add inside an existing group
                    storageLocation.ParentLocation = parentLocation;
                }

                dialogTitle = StringUtil.GetResourceText("TitleAddNewStorageLocation");
            }
            else if (duplicateStorageLocation)
            {
                dialogTitle = StringUtil.GetResourceText("TitleDuplicateStorageLocation");
            }

            storageLocationformGroup = Dto2Model.CreateFormGroup(storageLocation);

            // The rule receives the shared name list and the location's current name.
            uniqueRule = new UniqueColumnRule(storageLocationsForValidation, null, storageLocation.Name);

            (storageLocationformGroup.Properties["Name"] as FormField).ValidationRules.Add(uniqueRule);

            nameFormField = storageLocationformGroup.Properties["Name"] as FormField;

            parentFormField = storageLocationformGroup.Properties["ParentLocationForm"] as FormField;

            // The root and default locations have no editable parent, so their parent field is
            // hidden and no unique-name list is loaded for them.
            if (storageLocation.StorageLocationID == StorageLocation.ROOT_STORAGE_LOCATION_ID ||
                storageLocation.StorageLocationID == StorageLocation.DEFAULT_STORAGE_LOCATION_ID)
            {
                parentFormField.IsVisible = false;
            }
            else
            {
                // The location being edited and its whole subtree are left out, so a location
                // cannot be moved under itself or under one of its own children.
                List<StorageLocation> storageLocationGroups = GetStorageLocationGroups(storageLocations, storageLocation.StorageLocationID);

                parentFormField.ComboItemsSource = storageLocationGroups;
                parentFormField.ComboDisplayMemberPath = "ComboName";
                // An empty value path makes the selected value the StorageLocation object itself,
                // which GetNewStorageLocationListForValidation reads StorageLocationID from.
                parentFormField.ComboSelectedValuePath = "";

                parentFormField.IsRequired = true;
                // A fresh field is subscribed each time a dialog opens; the handler works with
                // whichever fields are currently stored.
                parentFormField.FieldValueChanged += ParentFormField_FieldValueChanged;

                GetNewStorageLocationListForValidation(parentFormField);
            }

            // True for any location other than root or default that has no children and no parts.
            // A new or duplicated entity therefore counts as empty, and so does an empty leaf.
            bool isEmptyGroup =
                (storageLocation.StorageLocationID != StorageLocation.ROOT_STORAGE_LOCATION_ID &&
                storageLocation.StorageLocationID != StorageLocation.DEFAULT_STORAGE_LOCATION_ID &&
                (storageLocation.ChildLocations == null || storageLocation.ChildLocations.Count() == 0) &&
                (storageLocation.Parts == null || storageLocation.Parts.Count() == 0)
                );

            // The group flag stays editable only when adding or when nothing hangs under the
            // location, so the type cannot be switched while it still holds children or parts.
            if (!addStorageLocation && !isEmptyGroup)
            {
                (storageLocationformGroup.Properties["IsGroup"] as FormField).IsEditable = false;
            }

            EditStorageLocationForm editStorageLocationForm = new EditStorageLocationForm(storageLocationformGroup);
            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(dialogTitle, null,
                StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonSave"),
                editStorageLocationForm, null, 612);

            dialog.ButtonRightEvent += (object o, EventArgs s) =>
            {
                // Validate returns the number of errors. Any error keeps the dialog open and shows
                // a validation toast, and nothing is saved.
                if (storageLocationformGroup.Validate() > 0)
                {
                    DialogManager.Instance.ShowNotificationToastValError();

                    return;
                }

                try
                {
                    Log.Debug("Save new/edited storage location: " + storageLocation.Name);

                    Model2Dto.SetDto(storageLocation, storageLocationformGroup);

                    // Marks the saved location as selected and sets IsExpanded on each ancestor up
                    // to the top.
                    storageLocation.IsSelected = true;

                    StorageLocation parent = storageLocation.ParentLocation;

                    while (parent != null)
                    {
                        parent.IsExpanded = true;

                        parent = parent.ParentLocation;
                    }

                    // Only new and duplicated entities are added to the set; an edited one is
                    // saved as it is.
                    if (addStorageLocation || duplicateStorageLocation)
                    {
                        db.StorageLocations.Add(storageLocation);
                    }

                    db.SaveChanges();

                    dialog.Close();
                    PageUtil.ShowNotificationToastSuccess("StatusStorageLocationSaved", storageLocation.Name);

                    GlobalActionManager.Instance.OnStorageLocationUpdated(storageLocation.StorageLocationID);
                }
                catch (Exception e)
                {
                    PageUtil.ShowNotificationToastError(e, "StatusStorageLocationSaveUnsuccessful", storageLocation.Name);
                }

                ReloadStorageLocationTreeView();
                ReloadStorageLocationPartGrid();
            };

        }

        /// <summary>
        /// The local parameter shadows the field. It reloads the names for the newly chosen parent,
        /// while this.parentFormField is checked for edits.
        /// </summary>
        private void ParentFormField_FieldValueChanged(object sender, PropertyChangedEventArgs e)
        {
            FormField parentFormField = sender as FormField;
            GetNewStorageLocationListForValidation(parentFormField);

            // Once the parent has been edited, CheckOriginalValue is set on the rule. It is never
            // reset for this dialog; the next dialog gets a new rule.
            if (this.parentFormField.IsEdited)
            {
                uniqueRule.CheckOriginalValue = true;
            }

            // The whole form is validated again only if the name field holds a value.
            if (nameFormField?.GetValue() != null)
            {
                storageLocationformGroup.Validate();
            }
        }

        private void GetNewStorageLocationListForValidation(FormField formField)
        {
            // Uses parent ID 0 when the field or its value is null.
            List<string> storageLocationList = PageUtil.GetStorageLocationListForValidation(db, formField?.GetValue()?.StorageLocationID ?? 0);

            storageLocationsForValidation.Clear();
            storageLocationsForValidation.AddRange(storageLocationList);
        }

        /// <summary>
        /// Collects the candidate parent groups depth-first and sorts them by ComboName.
        /// </summary>
        private List<StorageLocation> GetStorageLocationGroups(List<StorageLocation> storageLocations, long currentLocationID)
        {
            List<StorageLocation> groups = new List<StorageLocation>();

            GetLocationGroups(storageLocations, groups, currentLocationID);

            groups = groups.OrderBy(sl => sl.ComboName).ToList();

            return groups;
        }

        /// <summary>
        /// Descends only into groups and skips the current location together with its subtree. For
        /// Root &gt; A &gt; B, all groups, editing A yields Root but neither A nor B. A non-group
        /// entry is neither listed nor searched.
        /// </summary>
        private void GetLocationGroups(ICollection<StorageLocation> storageLocations, List<StorageLocation> groups, long currentLocationID)
        {
            foreach (StorageLocation location in storageLocations)
            {
                if (location.IsGroup && location.StorageLocationID != currentLocationID)
                {
                    groups.Add(location);

                    if (location.ChildLocations != null)
                    {
                        GetLocationGroups(location.ChildLocations, groups, currentLocationID);
                    }
                }
            }
        }

        #region Storage location part grid

        /// <summary>
        /// A plain auto-property; the grid reload raises PropertyChanged for it explicitly.
        /// </summary>
        public Boolean HasLowStock { get; set; }

        /// <summary>
        /// Defines the grid columns. Each column with a filter value list starts with an empty
        /// list, which every reload replaces. The minimum stock column is invisible, but it exists
        /// so the low-stock filter can name its field. Handlers are removed before being added, so
        /// a second call does not subscribe them twice.
        /// </summary>
        private void InitStorageLocationPartGrid()
        {
            Log.Debug("Init storage location grid.");

            List<ColumnDef> columnDefs = new List<ColumnDef>();

            columnDefs.Add(ColumnDef.Create(COLUMN_PART_ID, typeof(Part), "PartID", false));

            locationColumnDef = ColumnDef.Create(COLUMN_PART_LOCATION, typeof(Part), "StorageLocation.Name", true, specialColumnType: ColumnDef.SpecialColumnTypes.Hyperlink);
            locationColumnDef.GenericEnumDisplayParams = EnumStringToDisplayParamsDictionary.Empty;
            locationColumnDef.GoToLinkMenuFormat = StringUtil.GetResourceText("LabelPartGoToStorageLocation");
            columnDefs.Add(locationColumnDef);

            partCategoryColumnDef = ColumnDef.Create(COLUMN_PART_CATEGORY, typeof(Part), "PartCategory.Name", true, specialColumnType: ColumnDef.SpecialColumnTypes.Hyperlink);
            partCategoryColumnDef.GenericEnumDisplayParams = EnumStringToDisplayParamsDictionary.Empty;
            partCategoryColumnDef.GoToLinkMenuFormat = StringUtil.GetResourceText("LabelPartGoToCategory");
            columnDefs.Add(partCategoryColumnDef);

            ColumnDef nameColumnDef = ColumnDef.Create(COLUMN_PART_NAME, typeof(Part), "Name", true, specialColumnType: ColumnDef.SpecialColumnTypes.Hyperlink);
            nameColumnDef.GoToLinkMenuFormat = StringUtil.GetResourceText("LabelPartGoToPart");
            columnDefs.Add(nameColumnDef);

            columnDefs.Add(ColumnDef.Create(COLUMN_PART_DESCRIPTION, typeof(Part), "Description", true));

            manufacturerColumnDef = ColumnDef.Create(COLUMN_PART_MANUFACTURER, typeof(Part), "Manufacturer.Name", true);
            manufacturerColumnDef.GenericEnumDisplayParams = EnumStringToDisplayParamsDictionary.Empty;
            columnDefs.Add(manufacturerColumnDef);

            mountingColumnDef = ColumnDef.Create(COLUMN_PART_MOUNTING, typeof(Part), "Mounting", true);
            columnDefs.Add(mountingColumnDef);

            packageColumnDef = ColumnDef.Create(COLUMN_PART_PACKAGE, typeof(Part), "Package.Name", true);
            packageColumnDef.GenericEnumDisplayParams = EnumStringToDisplayParamsDictionary.Empty;
            columnDefs.Add(packageColumnDef);

            conditionColumnDef = ColumnDef.Create(COLUMN_PART_CONDITION, typeof(Part), "Condition", true);
            columnDefs.Add(conditionColumnDef);

            // An action column with no data field. The click handler recognises it by its icon.
            columnDefs.Add(ColumnDef.Create(COLUMN_PART_ACTION_EDIT_STOCK, typeof(Part), null, true, specialColumnType: ColumnDef.SpecialColumnTypes.ActionButton, actionButtonIcon: FontIcon.FontIconType.FaPenSquare));

            stockLevelColumnDef = ColumnDef.Create(COLUMN_PART_STOCK_LEVEL, typeof(Part), "StockLevel", true);
            columnDefs.Add(stockLevelColumnDef);

            minStockLevelColumnDef = ColumnDef.Create(COLUMN_PART_MIN_STOCK_LEVEL, typeof(Part), "MinStockLevel", false, invisible: true);
            columnDefs.Add(minStockLevelColumnDef);

            StorageLocation location = this.StorageLocationTreeView.SelectedItem as StorageLocation;
            // At construction the tree usually has no selection, so the location column stays
            // visible until the first reload decides.
            if (location?.IsGroup == false)
            {
                locationColumnDef.IsVisible = false;
            }

            StorageLocationPartGrid.SetColumns(columnDefs);

            StorageLocationPartGrid.ActionButtonClicked -= StorageLocationPartGrid_ActionButtonClicked;
            StorageLocationPartGrid.ActionButtonClicked += StorageLocationPartGrid_ActionButtonClicked;

            StorageLocationPartGrid.RowDoubleClicked -= StorageLocationPartGrid_RowDoubleClicked;
            StorageLocationPartGrid.RowDoubleClicked += StorageLocationPartGrid_RowDoubleClicked;

            StorageLocationPartGrid.HyperlinkClicked -= StorageLocationPartGrid_HyperlinkClicked;
            StorageLocationPartGrid.HyperlinkClicked += StorageLocationPartGrid_HyperlinkClicked;
        }

        private void StorageLocationPartGrid_ActionButtonClicked(object sender, ActionButtonEventArgs e)
        {
            // Only the pen icon is handled; clicks on any other action icon are ignored.
            if (e.ColumnDef.ActionButtonIcon == FontIcon.FontIconType.FaPenSquare)
            {
                Log.Info("Edit stock button clicked.");
                EditPartStockLevel(e.Dto as Part);
            }
        }

        private void StorageLocationPartGrid_RowDoubleClicked(object sender, RowDoubleClickEventArgs e)
        {
            Log.Info("Storage location part row double clicked.");
            EditPartStockLevel(e.Dto as Part);
        }

        private void StorageLocationPartGrid_HyperlinkClicked(object sender, ActionHyperlinkClickedArgs e)
        {
            Log.Info("StorageLocationPartGrid link " + e.LinkText + " clicked.");

            // A location link selects and expands that node in this tree. A category link opens
            // the parts tab on that category, and a name link opens the part's edit tab. IDs of 0
            // or below are ignored.
            if (COLUMN_PART_LOCATION.Equals(e.ColumnDef.FieldName))
            {
                int locationID = (e.Dto as Part)?.StorageLocationID ?? 0;
                if (locationID > 0)
                {
                    PageUtil.SelectAndExpandStorageLocation(storageLocations, locationID);
                }
            }
            else if (COLUMN_PART_CATEGORY.Equals(e.ColumnDef.FieldName))
            {
                int categoryId = (e.Dto as Part)?.PartCategoryID ?? 0;
                if (categoryId > 0)
                {
                    TabInputParts tabInput = new TabInputParts()
                    {
                        Command = "SelectPartCategory",
                        PartCategoryId = categoryId
                    };

                    WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTS, tabInput);
                }
            }
            else if (COLUMN_PART_NAME.Equals(e.ColumnDef.FieldName))
            {
                PageUtil.OpenEditPartTab(this.TabId, e.Dto as Part);
            }
        }

        /// <summary>
        /// Rebuilds the grid for the current tree selection. It shows the location column only for
        /// groups, sets HasLowStock, and rebuilds each column's filter value list from the parts
        /// shown. Finally it hands those parts to the grid. Any exception becomes an error toast.
        /// </summary>
        private void ReloadStorageLocationPartGrid()
        {
            Log.Debug("Reload storage location grid.");

            try
            {
                StorageLocation location = this.StorageLocationTreeView.SelectedItem as StorageLocation;
                var partList = GetPartsInLocation(location);

                locationColumnDef.IsVisible = location?.IsGroup == true;

                Boolean hasLowStock = false;

                // Stops at the first part below its minimum: stock 2 with minimum 5 sets the flag,
                // while stock 5 with minimum 5 does not.
                foreach (Part p in partList)
                {
                    if (p.StockLevel < p.MinStockLevel)
                    {
                        hasLowStock = true;
                        break;
                    }
                }

                HasLowStock = hasLowStock;
                OnPropertyChanged(nameof(HasLowStock));

                if (location?.IsGroup == true)
                {
                    // Sorting on the comparison puts the default location first (false sorts
                    // before true), followed by the rest by name.
                    var locationNames = partList.Select(p => p.StorageLocation).
                        Where(loc => loc != null).
                        OrderBy(loc => loc.StorageLocationID != StorageLocation.DEFAULT_STORAGE_LOCATION_ID).ThenBy(loc => loc.Name).Select(loc => loc.Name).Distinct().ToList();

                    locationColumnDef.GenericEnumDisplayParams =
                        (new EnumStringToDisplayParamsDictionary.Builder(locationNames)).ToReadOnly();
                }

                // Categories are sorted only alphabetically and are not checked for null.
                var partCategories = partList.Select(p => p.PartCategory.Name).Distinct().OrderBy(cat => cat);

                partCategoryColumnDef.GenericEnumDisplayParams =
                    (new EnumStringToDisplayParamsDictionary.Builder(partCategories)).ToReadOnly();

                // The default manufacturer comes first, then the others by name; parts without a
                // manufacturer are skipped. The same ordering is used for packages below.
                var partManufacturers = partList.Select(p => p.Manufacturer).
                    Where(m => m != null).
                    OrderBy(m => m.ManufacturerID != Manufacturer.DEFAULT_MANUFACTURER_ID).ThenBy(m => m.Name).Select(m => m.Name).Distinct().ToList();

                manufacturerColumnDef.GenericEnumDisplayParams =
                    (new EnumStringToDisplayParamsDictionary.Builder(partManufacturers)).ToReadOnly();

                // Only mounting and condition values that actually occur are offered, in enum
                // order, with display data from the shared lookup.
                var partMounts = partList.Select(p => p.Mounting).Distinct().OrderBy(mounting => mounting).Cast<Enum>().ToList();

                mountingColumnDef.EnumDisplayParams =
                    (new EnumValueToDisplayParamsDictionary.Builder(MountsUtil.MountsDisplayParams, partMounts)).ToReadOnly();

                var partPackages = partList.Select(p => p.Package).
                    Where(pk => pk != null).
                    OrderBy(pk => pk.PackageID != Package.DEFAULT_PACKAGE_ID).ThenBy(pk => pk.Name).Select(pk => pk.Name).Distinct().ToList();

                packageColumnDef.GenericEnumDisplayParams =
                    (new EnumStringToDisplayParamsDictionary.Builder(partPackages)).ToReadOnly();

                var partConditions = partList.Select(p => p.Condition).Distinct().OrderBy(condition => condition).Cast<Enum>().ToList();

                conditionColumnDef.EnumDisplayParams =
                    (new EnumValueToDisplayParamsDictionary.Builder(ConditionsUtil.ConditionsDisplayParams, partConditions)).ToReadOnly();

                // The rows are set last, after every column's value list has been replaced.
                StorageLocationPartGrid.SetFilterableRows(partList);
            }
            catch (Exception e)
            {
                PageUtil.ShowNotificationToastError(e, "StatusPartLoadUnsuccessful");
            }
        }

        /// <summary>
        /// A null selection gives an empty list. The root gives all parts, and a leaf gives the
        /// parts whose location ID matches. A group gives the parts in its leaf descendants; its
        /// own ID is not included. Every result is ordered by name.
        /// </summary>
        private List<Part> GetPartsInLocation(StorageLocation location)
        {
            List<Part> list = new List<Part>();

            if (location == null)
            {
                return list;
            }

            if (location.StorageLocationID == StorageLocation.ROOT_STORAGE_LOCATION_ID)
            {
                list = db.Parts.OrderBy(c => c.Name).ToList();
            }
            else if (location?.IsGroup == true)
            {
                List<int> locationIds = new List<int>();
                CollectLeafLocationIds(locationIds, location);

                list = db.Parts.Where(c => locationIds.Contains(c.StorageLocationID)).OrderBy(c => c.Name).ToList();
            }
            else
            {
                list = db.Parts.Where(c => c.StorageLocationID == location.StorageLocationID).OrderBy(c => c.Name).ToList();
            }

            return list;
        }

        /// <summary>
        /// Walks the subtree and collects only non-group IDs. For G &gt; [L1, H &gt; [L2]] it
        /// collects [L1, L2]. A group with null children adds nothing.
        /// </summary>
        private void CollectLeafLocationIds(List<int> locationIds, StorageLocation location)
        {
            if (location.IsGroup)
            {
                if (location.ChildLocations != null)
                {
                    foreach (StorageLocation child in location.ChildLocations)
                    {
                        CollectLeafLocationIds(locationIds, child);
                    }
                }
            }
            else
            {
                locationIds.Add(location.StorageLocationID);
            }
        }

        private void ButtonLowStockWarning_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Low stock warning button clicked.");

            // Builds a comparison token from the two column field names, so the grid shows only
            // rows whose stock level is below the minimum.
            String searchToken = "[" + stockLevelColumnDef.FieldName + "] < [" + minStockLevelColumnDef.FieldName + "]";

            // The free text is cleared first, so the token is the only active filter.
            StorageLocationPartGrid.SearchInfo.GenericFilterText = "";
            StorageLocationPartGrid.SearchInfo.UpdateGenericSearchToken(searchToken);
        }

        private void ButtonMoveToNewLocation_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Move to new location button clicked.");

            // Does nothing when no row is selected. The count is captured here and later reused in
            // the toasts.
            int count = StorageLocationPartGrid.SelectedItems?.Count ?? 0;
            if (count < 1)
            {
                return;
            }

            string msg = StringUtil.GetFormattedResourceText("MessageStorageLocationMovePartsMessage", StorageLocationPartGrid.SelectedItems.Count);

            Part firstPart = StorageLocationPartGrid.SelectedItems[0] as Part;
            // The form is built from the first selected part only to get its location field. The
            // chosen value is applied to every selected part.
            FormGroup formGroup = Dto2Model.CreateFormGroup(firstPart);

            FormField storageLocationField = formGroup.Properties["StorageLocationID"] as FormField;
            storageLocationField.ComboItemsSource = PageUtil.GetComboStorageLocations(db);
            // Using StorageLocationID as the value path makes GetFieldValue return the ID, which
            // is cast to int below.
            storageLocationField.ComboSelectedValuePath = "StorageLocationID";
            storageLocationField.ComboDisplayMemberPath = "ComboName";

            UIElement content = new MoveToNewLocationForm(formGroup);
            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(StringUtil.GetResourceText("TitleMovePartsIntoNewStorageLocation"), msg,
                StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonSave"),
                content, null, 512);
            dialog.ButtonRightEvent += (object o, EventArgs s) =>
            {
                if (formGroup.Validate() > 0)
                {
                    DialogManager.Instance.ShowNotificationToastValError();

                    return;
                }

                try
                {
                    Log.Debug("Move to new location " + StorageLocationPartGrid.SelectedItems?.Count + " parts.");

                    int id = (int)formGroup.GetFieldValue("StorageLocationID");
                    // An ID of 0 or below leaves the parts unchanged, but SaveChanges still runs
                    // and the success toast is still shown.
                    if (id > 0)
                    {
                        foreach (var item in StorageLocationPartGrid.SelectedItems)
                        {
                            (item as Part).StorageLocationID = id;
                        }
                    }

                    db.SaveChanges();

                    dialog.Close();
                    PageUtil.ShowNotificationToastSuccess("StatusStorageLocationMovePartsSaved", count.ToString());

                    // Notifies other pages with ID 0, since several parts changed at once.
                    GlobalActionManager.Instance.OnPartUpdated(0);
                }
                catch (Exception e)
                {
                    PageUtil.ShowNotificationToastError(e, "StatusStorageLocationMovePartsSaveUnsuccessful", count.ToString());
                }

                ReloadStorageLocationTreeView();
                ReloadStorageLocationPartGrid();
            };

        }

        private void EditPartStockLevel(Part part)
        {
            // The callback reloads the grid after the stock dialog has done its work.
            PageUtil.ShowEditPartStockLevel(part, db, () => ReloadStorageLocationPartGrid());
        }

        #endregion

        #region Tab item generic filter history

        private void LoadGenericFilterHistory()
        {
            Log.Debug("Load generic filter history");

            // A null value, meaning no stored setting, leaves the grid's default history in place.
            string s = SettingsManager.Instance.GetStringValue("PageState.StorageLocations.GenericFilterHistory");
            if (s != null)
            {
                // Splitting drops empty entries, so the lone-pipe value written for an empty
                // history loads back as an empty list.
                StorageLocationPartGrid.SearchInfo.GenericFilterHistory = s.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }

        private void SaveGenericFilterHistory()
        {
            Log.Debug("Save generic filter history");

            string s = string.Join("|", StorageLocationPartGrid.SearchInfo.GenericFilterHistory);
            // An empty history is stored as a lone pipe rather than an empty string.
            if (string.IsNullOrEmpty(s))
            {
                s = "|";
            }

            SettingsManager.Instance.SetStringValue("PageState.StorageLocations.GenericFilterHistory", s);
            SettingsManager.Instance.SaveSettings();
        }

        public override void OnTabClosed()
        {
            SaveGenericFilterHistory();

            base.OnTabClosed();
        }

        public override bool HasUnsavedChanges()
        {
            // Saves the filter history as a side effect whenever the base asks for unsaved
            // changes, then returns the base answer.
            SaveGenericFilterHistory();

            return base.HasUnsavedChanges();
        }

        #endregion

        /// <summary>
        /// Handles commands from other tabs. It opens the add dialog with the default parent,
        /// selects a location, or applies a part filter and then selects a location. Inputs of any
        /// other type, and unknown commands, are ignored.
        /// </summary>
        public override void ProcessInput(object input)
        {
            Log.Debug("Process input: " + input);

            if (input is TabInputStorageLocations tabInput)
            {
                String command = tabInput.Command;

                if (command == "ShowAddStorageLocationDialog")
                {
                    EditStorageLocation(null, null);
                }
                else if (command == "SelectStorageLocation")
                {
                    PageUtil.SelectAndExpandStorageLocation(storageLocations, tabInput.StorageLocationId);
                    return;
                }
                else if (command == "GenericFilterPartNumber")
                {
                    StorageLocationPartGrid.SearchInfo.GenericFilterText = tabInput.PartFilter;
                    // The filter text is set first, then the token is forced, so the same filter
                    // is applied again even when it matches the current one.
                    StorageLocationPartGrid.SearchInfo.UpdateGenericSearchToken(tabInput.PartFilter, force: true);

                    PageUtil.SelectAndExpandStorageLocation(storageLocations, tabInput.StorageLocationId);
                }
            }
        }
    }
}
