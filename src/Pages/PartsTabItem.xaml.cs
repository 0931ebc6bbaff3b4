/*
 * Shows a part inventory tab: a category tree and a filterable grid that lists the parts of the
 * selected tree node. The tree's SelectedItemChanged handler drives the grid. It rebuilds the
 * columns through InitPartGrid when the category differs from the one they were built for, and
 * ReloadPartGrid then loads the rows and refreshes each column's filter choices. Category and part
 * actions open dialogs whose confirm handlers write through the shared DatabaseContext and then
 * reload the tree and the grid. Input from other tabs selects a category and may park a column
 * filter in a field until the selection change has rebuilt the grid.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MCore.GuiElements.Common;
using MCore.Icons;
using MCore.Model;
using MCore.Model.FormElements;
using MCore.Model.Transform;
using MCore.Utils;
using MCore.ValidationRules;
using MCore.Workspace;
using MyParts.ExportImport;
using MyParts.Model;
using FontIconType = MCore.Icons.FontIcon.FontIconType;

namespace MyParts.Pages
{
    public partial class PartsTabItem : MSimpleTabItem, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// One logger per class, keyed on the declaring type found through reflection, so every
        /// instance of the tab shares it.
        /// </summary>
        private static readonly MCore.GuiElements.Util.IGuiLog Log = MCore.GuiElements.Util.GuiLog.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // event handling for property changed
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the name only when this is called from inside a property.
        /// ReloadPartGrid calls it from a method, so it passes "HasLowStock" explicitly.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        // div        
        private readonly DatabaseContext db;

        /// <summary>
        /// Created once per tab and handed to every export, so whatever ExportPartsManager keeps in
        /// it carries over from one export to the next within this tab.
        /// </summary>
        private readonly ExportPartsSettings exportPartsSettings = new ExportPartsSettings();
        /// <summary>
        /// The same instance is reused for every import. The constructor gives it a back-reference
        /// to this tab.
        /// </summary>
        private readonly ImportPartsSettings importPartsSettings = new ImportPartsSettings();
        /// <summary>
        /// Top-level list that feeds the tree. It is set only by ReloadCategoryTreeView, so it
        /// stays null until the tree has loaded. Export, the default parent for new categories and
        /// the "select and expand" calls all read it.
        /// </summary>
        private List<PartCategory> partCategories;
        /// <summary>
        /// Holds the parent field of the most recently opened category dialog. Each call to
        /// EditPartCategory overwrites it.
        /// </summary>
        private FormField parentCategoryFormField;

        // columns
        private ColumnDef partCategoryColumnDef;
        /// <summary>
        /// Resource texts, looked up once per instance and passed as the first argument of
        /// ColumnDef.Create. The hyperlink handler compares three of them against
        /// ColumnDef.FieldName to tell which link column was clicked, so each of those must stay
        /// the value the column was created with.
        /// </summary>
        private string COLUMN_PART_ID = StringUtil.GetResourceText("ColumnPartID");
        private string COLUMN_PART_CATEGORY = StringUtil.GetResourceText("ColumnPartCategory");
        private string COLUMN_PART_NAME = StringUtil.GetResourceText("ColumnPartName");
        private string COLUMN_PART_MANUFACTURER_PARTNAME = StringUtil.GetResourceText("ColumnManufacturerPartName");
        private string COLUMN_PART_DESCRIPTION = StringUtil.GetResourceText("ColumnPartDescription");
        private string COLUMN_PART_MANUFACTURER = StringUtil.GetResourceText("ColumnPartManufacturer");
        private string COLUMN_PART_PACKAGE = StringUtil.GetResourceText("ColumnPartPackage");
        private string COLUMN_PART_MOUNTING = StringUtil.GetResourceText("ColumnPartMounting");
        private string COLUMN_PART_MARKING = StringUtil.GetResourceText("ColumnPartMarking");
        private string COLUMN_PART_LOCATION = StringUtil.GetResourceText("ColumnPartStorageLocation");
        private string COLUMN_PART_STOCK_LEVEL = StringUtil.GetResourceText("ColumnPartStockLevel");
        private string COLUMN_PART_MIN_STOCK_LEVEL = StringUtil.GetResourceText("ColumnPartMinStockLevel");
        private string COLUMN_PART_CONDITION = StringUtil.GetResourceText("ColumnPartCondition");
        private string COLUMN_PART_NOTE = StringUtil.GetResourceText("ColumnPartNote");
        private string COLUMN_PART_ACTION_EDIT_STOCK = StringUtil.GetResourceText("ColumnPartActionEditStockLevel");
        private string COLUMN_PART_ACTION_EDIT = StringUtil.GetResourceText("ColumnPartActionEdit");
        private string COLUMN_PART_ACTION_DELETE = StringUtil.GetResourceText("ColumnPartActionDelete");
        private string COLUMN_PART_ACTION_DUPLICATE = StringUtil.GetResourceText("ColumnPartActionDuplicate");
        /// <summary>
        /// Kept in fields because ReloadPartGrid replaces their filter choices after every load,
        /// and the low-stock button and the deferred filter input address them directly.
        /// InitPartGrid replaces all of them with new objects each time it runs.
        /// </summary>
        private ColumnDef partNumberColumnDef;
        private ColumnDef manufacturerPartNumberColumnDef;
        private ColumnDef manufacturerColumnDef;
        private ColumnDef mountingColumnDef;
        private ColumnDef packageColumnDef;
        private ColumnDef locationColumnDef;
        private ColumnDef conditionColumnDef;
        private ColumnDef stockLevelColumnDef;
        private ColumnDef minStockLevelColumnDef;
        /// <summary>
        /// -1 means the columns have not been built yet. Otherwise it holds the category id the
        /// current columns were built for, which decides whether a selection change needs a column
        /// rebuild or only a row reload.
        /// </summary>
        private int gridInitializedForPartCategoryId = -1;
        /// <summary>
        /// A filter command waiting for its category to be selected.
        /// ProcessInputAfterCategorySelected clears it once it has been applied.
        /// </summary>
        private TabInputParts partsInputProcessAfterCategorySelected = null;

        public PartsTabItem()
        {
            // Named elements such as PartCategoryTreeView and PartGrid exist only after
            // InitializeComponent, so this must come before any of the steps below.
            InitializeComponent();

            // Bindings inside the layout resolve against this tab. HasLowStock reaches the view
            // through the PropertyChanged event raised in ReloadPartGrid.
            _rootLayout.DataContext = this;

            db = DatabaseContext.Instance;
            InitCategoryTreeView();
            importPartsSettings.PartsTabItem = this;
            LoadGenericFilterHistory();
        }


        // Part category
        private void InitCategoryTreeView()
        {
            Log.Debug("Init part category tree view.");

            // The tree is filled when the control has loaded, not in the constructor.
            // partCategories therefore stays null until then.
            PartCategoryTreeView.Loaded += (s, o) =>
            {
                ReloadCategoryTreeView();
            };

            // The first selection builds the columns at once. Later selections of a different
            // category are handed to the dispatcher. A reselection of the category the columns
            // were built for reloads nothing here.
            PartCategoryTreeView.SelectedItemChanged += (s, o) =>
            {
                // The active category in the tree view has changed.
                if (gridInitializedForPartCategoryId < 0)
                {
                    // Stores the id before building, so InitPartGrid and later changes see it.
                    // Example: the first selection is category 5, so the field becomes 5. If the
                    // new value is not a PartCategory, the field stays -1 and the next change
                    // takes this branch again.
                    gridInitializedForPartCategoryId = (o.NewValue as PartCategory)?.PartCategoryID ?? -1;
                    InitPartGrid();
                    ReloadPartGrid();
                }
                else
                {
                    // The id on the right is nullable. A cleared selection (null) never equals the
                    // stored int, so it also goes down the deferred path.
                    if (gridInitializedForPartCategoryId != (o.NewValue as PartCategory)?.PartCategoryID)
                    {
                        DispatcherUtil.Execute(new Action(() =>
                        {
                            // Reads the selection again when the action runs, not from the event,
                            // because the selection may have moved again in between. Columns are
                            // rebuilt only if that current id differs, but rows are always
                            // reloaded.
                            int selectedId = (PartCategoryTreeView.SelectedItem as PartCategory)?.PartCategoryID ?? -1;
                            if (gridInitializedForPartCategoryId != selectedId)
                            {
                                gridInitializedForPartCategoryId = selectedId;
                                InitPartGrid();
                            }
                            ReloadPartGrid();
                        }));
                    }
                }
                // Runs for every selection change. A pending filter is applied only when
                // ProcessInputAfterCategorySelected finds that it targets the newly selected
                // category; otherwise the call returns without touching the grid.
                DispatcherUtil.Execute(new Action(() =>
                {
                    ProcessInputAfterCategorySelected(o.NewValue as PartCategory, partsInputProcessAfterCategorySelected);
                }));
            };
        }

        /// <summary>
        /// Replaces both the field and the tree's ItemsSource with the same new list, so the
        /// hyperlink handler and ProcessInput search exactly the objects the tree shows.
        /// </summary>
        public void ReloadCategoryTreeView()
        {
            Log.Debug("Reload part category tree view.");

            partCategories = PageUtil.ReloadCategoryTreeView(db);
            PartCategoryTreeView.ItemsSource = partCategories;
        }

        private void ButtonLowStockWarning_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Low stock warning button clicked.");

            // Builds a comparison between two columns from their FieldName values. For example,
            // FieldName values "S" and "M" give "[S] < [M]". The column fields are set only by
            // InitPartGrid, so this needs the grid to have been built.
            string filterText = "[" + stockLevelColumnDef.FieldName + "] < [" + minStockLevelColumnDef.FieldName + "]";

            // Clear combined text filter
            PartGrid.SearchInfo.GenericFilterText = "";
            // The visible free-text filter is emptied first, so the grid applies only the
            // low-stock condition as its generic token.
            PartGrid.SearchInfo.UpdateGenericSearchToken(filterText);
        }

        private void ButtonCategoryAdd_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Add new part category clicked");

            PartCategory selectedCategory = PartCategoryTreeView.SelectedItem as PartCategory;
            // A context-menu item carries the category it was opened on in its DataContext. That
            // category overrides the tree selection, so a right-click can act on a node that is
            // not selected. The other category buttons below use the same rule.
            if (sender is MContextMenuItem smi)
            {
                selectedCategory = smi.DataContext as PartCategory;
            }
            // A null first argument puts EditPartCategory in add mode, and the chosen category
            // becomes the new one's parent.
            EditPartCategory(null, selectedCategory);
        }

        private void ButtonCategoryEdit_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Edit part category clicked");

            PartCategory selectedCategory = PartCategoryTreeView.SelectedItem as PartCategory;
            if (sender is MContextMenuItem smi)
            {
                selectedCategory = smi.DataContext as PartCategory;
            }
            // Passing the category first with a null parent opens the same dialog in edit mode.
            EditPartCategory(selectedCategory, null);
        }

        private void ButtonCategoryDelete_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Delete part category clicked");

            PartCategory selectedCategory = PartCategoryTreeView.SelectedItem as PartCategory;
            if (sender is MContextMenuItem smi)
            {
                selectedCategory = smi.DataContext as PartCategory;
            }
            // The category must not be null here: DeletePartCategory reads its properties before
            // asking for confirmation.
            DeletePartCategory(selectedCategory);
        }

        private void ButtonCategoryAllPartsDelete_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Delete all parts in part category clicked");

            PartCategory selectedCategory = PartCategoryTreeView.SelectedItem as PartCategory;
            if (sender is MContextMenuItem smi)
            {
                selectedCategory = smi.DataContext as PartCategory;
            }
            DeleteAllPartsInPartCategory(selectedCategory);
        }

        private void ButtonCategoryParametersEdit_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Manage part category parameters clicked");

            PartCategory selectedCategory = PartCategoryTreeView.SelectedItem as PartCategory;
            if (sender is MContextMenuItem smi)
            {
                selectedCategory = smi.DataContext as PartCategory;
            }
            ManagePartCategoryParameters(selectedCategory);
        }

        private void DeletePartCategory(PartCategory partCategory)
        {
            string confirmationMessage;
            // Picks one of five confirmation texts. For a group, parts are counted over its
            // descendants only. Example: a group with three descendants holding 2, 0 and 4 parts
            // gives the "used subgroups" text with 3 and 6.
            if (partCategory.IsGroup == true)
            {
                var children = partCategory.DescendantCategories();
                int nofChildren = children.Count();
                if (nofChildren == 0)
                {
                    confirmationMessage = StringUtil.GetFormattedResourceText("MessagePartCategoryGroupDeleteEmptyConfirmation", partCategory.Name);
                }
                else
                {
                    int nofParts = children.Select(sl => sl.Parts?.Count ?? 0).Sum();
                    if (nofParts == 0)
                    {
                        confirmationMessage = StringUtil.GetFormattedResourceText("MessagePartCategoryGroupDeleteEmptySubgroupsConfirmation", partCategory.Name, nofChildren);
                    }
                    else
                    {
                        confirmationMessage = StringUtil.GetFormattedResourceText("MessagePartCategoryGroupDeleteUsedSubgroupsConfirmation", partCategory.Name, nofChildren, nofParts);
                    }
                }
            }
            else
            {
                int nofParts = partCategory.Parts?.Count ?? 0;
                if (nofParts == 0)
                {
                    confirmationMessage = StringUtil.GetFormattedResourceText("MessagePartCategoryDeleteEmptyConfirmation", partCategory.Name);
                }
                else
                {
                    confirmationMessage = StringUtil.GetFormattedResourceText("MessagePartCategoryDeleteUsedConfirmation", partCategory.Name, nofParts);
                }
            }
            // The buttons are Cancel (left) and Delete (right). Only the right button gets a
            // handler, so Cancel simply closes the dialog.
            var dialog = DialogManager.Instance.ShowConfirmationDialog(StringUtil.GetResourceText("TitleConfirmation"), confirmationMessage, StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonDelete"));
            dialog.ButtonRightType = MCore.GuiElements.Common.MButton.ButtonType.Attention;
            // The dialog closes before the long removal starts. The tree and grid are reloaded
            // whether or not the removal threw, so they show whatever was already saved. Removal
            // saves per category, so a failure can leave earlier categories' parts deleted.
            dialog.ButtonRightEvent += async (o, s) =>
            {
                // The name is captured before removal, so both the success and the error toast
                // have it.
                string nameToDelete = partCategory.Name;
                try
                {
                    dialog.Close();
                    Log.Info("Delete part category with descentands: " + partCategory.ComboName);

                    await RemovePartCategoryWithDescendants(partCategory);

                    PageUtil.ShowNotificationToastSuccess("StatusPartCategoryDeleted", nameToDelete);
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusPartCategoryDeleteUnsuccessful", nameToDelete);
                }

                ReloadCategoryTreeView();
                ReloadPartGrid();
            };
        }

        private void DeleteAllPartsInPartCategory(PartCategory partCategory)
        {
            int parts = 0;
            // Counts the parts that would be removed: for a group, the sum over its descendants;
            // for a plain category, its own parts. Example: a leaf with 0 parts shows the
            // "nothing" toast and opens no dialog.
            if (partCategory.IsGroup == true)
            {
                var children = partCategory.DescendantCategories();
                int nofChildren = partCategory.DescendantCategories().Count();
                if (nofChildren > 0)
                {
                    parts = children.Select(sl => sl.Parts?.Count ?? 0).Sum();
                }
            }
            else
            {
                parts = partCategory.Parts?.Count ?? 0;
            }
            if( parts == 0 )
            {
                PageUtil.ShowNotificationToastSuccess("StatusPartCategoryAllPartsDeleteNothing", partCategory.Name);
                return;
            }

            string confirmationMessage = StringUtil.GetFormattedResourceText("MessagePartCategoryDeleteAllPartsConfirmation", partCategory.Name, parts);

            var dialog = DialogManager.Instance.ShowConfirmationDialog(StringUtil.GetResourceText("TitleConfirmation"), confirmationMessage, StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonDelete"));
            dialog.ButtonRightType = MCore.GuiElements.Common.MButton.ButtonType.Attention;
            // Same flow as the category delete above. The categories and their parameters stay;
            // only the parts under them go.
            dialog.ButtonRightEvent += async (o, s) =>
            {
                string nameToDelete = partCategory.Name;
                try
                {
                    dialog.Close();
                    Log.Info("Delete all parts in part category: " + partCategory.ComboName);

                    await RemovePartCategoryAllParts(partCategory);

                    PageUtil.ShowNotificationToastSuccess("StatusPartCategoryAllPartsDeleted", nameToDelete);
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusPartCategoryAllPartsDeleteUnsuccessful", nameToDelete);
                }

                ReloadCategoryTreeView();
                ReloadPartGrid();
            };
        }

        private async System.Threading.Tasks.Task RemovePartCategoryWithDescendants(PartCategory itemToDelete)
        {
            // The category itself comes first, followed by its descendants. Both removal paths
            // below iterate this list in that order.
            var descendants = itemToDelete.DescendantCategories();
            var categoriesToRemove = new List<PartCategory>();
            categoriesToRemove.Add(itemToDelete);
            categoriesToRemove.AddRange(descendants);

            await DialogManager.Instance.ShowProgressDialog(StringUtil.GetResourceText("TitleDeletePartCategory"),
                StringUtil.GetFormattedResourceText("MessagePartCategoryDelete", itemToDelete.Name),
                (progress) =>
                {
                    // Part removal reports its own percentage. The explicit 100 afterwards covers
                    // a tree with no parts, where no progress is reported at all.
                    RemoveAllPartsInPartCategories(categoriesToRemove, progress);
                    progress.Report(100);

                    foreach (var cat in categoriesToRemove)
                    {
                        Log.Debug("Remove part category parameters for: " + cat.Name);
                        // EF does not support cascade deletes for this DB connection right now :-(
                        if (cat.Parameters?.Count > 0)
                        {
                            Log.Debug("Remove " + cat.Parameters.Count + " part category parameters from category: " + cat.ComboName);
                            var catParams = db.PartCategoryParameters.Where(pcat => pcat.PartCategoryID == cat.PartCategoryID).Include(p => p.DbTextList).ToList();
                            if ((catParams?.Count ?? 0) > 0)
                            {
                                db.PartCategoryParameters.RemoveRange(catParams);
                                // Saved once per category that has parameters. A failure partway
                                // through keeps the parameter deletions already saved.
                                db.SaveChanges();
                            }
                        }
                    }

                    // The categories are removed only after their parts and parameters are gone,
                    // in one RemoveRange plus one save for the whole list.
                    db.PartCategories.RemoveRange(categoriesToRemove);
                    db.SaveChanges();
                    // Only the top category's id is announced. The descendants removed with it get
                    // no notification of their own.
                    GlobalActionManager.Instance.OnPartCategoryDeleted(itemToDelete.PartCategoryID);
                });
        }

        private async System.Threading.Tasks.Task RemovePartCategoryAllParts(PartCategory itemToDelete)
        {
            var descendants = itemToDelete.DescendantCategories();
            var categoriesToRemove = new List<PartCategory>();
            categoriesToRemove.Add(itemToDelete);
            categoriesToRemove.AddRange(descendants);

            await DialogManager.Instance.ShowProgressDialog(StringUtil.GetResourceText("TitleDeleteAllParts"),
                StringUtil.GetFormattedResourceText("MessagePartCategoryDeleteAllParts", itemToDelete.Name),
                (progress) =>
                {
                    // Shares the part-removal routine with the category delete but stops there,
                    // leaving categories and parameters in place.
                    RemoveAllPartsInPartCategories(categoriesToRemove, progress);
                });
        }

        private void RemoveAllPartsInPartCategories(List<PartCategory> categoriesToRemove, MCore.GuiElements.DialogProgress progress)
        {
            // The first pass totals the parts so progress can be scaled across all categories, not
            // per category.
            int sum = 0;
            foreach (var cat in categoriesToRemove)
            {
                sum += cat.Parts?.Count ?? 0;
            }

            int done = 0;
            foreach (var cat in categoriesToRemove)
            {
                Log.Debug("Remove all parts in part category: " + cat.ComboName);
                if (cat.Parts?.Count > 0)
                {
                    Log.Debug("Remove " + cat.Parts.Count + " parts from category: " + cat.ComboName);
                    // Iterates over an array snapshot, so the loop does not depend on cat.Parts
                    // staying unchanged while parts are removed from the context.
                    foreach (var p in cat.Parts.ToArray())
                    {
                        Log.Debug("Remove all attachment for part: " + p.Name);
                        // Attachment files go first, then parameter rows, then the part. The
                        // removals wait for the SaveChanges at the end of each category.
                        PageUtil.RemoveAllPartsAttachments(p, AssetManager.GetPartAttachmentSubdir(p));

                        Log.Debug("Delete part parameters of part: " + p.Name);
                        if (p.Parameters != null)
                        {
                            db.PartParameters.RemoveRange(p.Parameters);
                        }

                        db.Parts.Remove(p);
                        // Listeners are told about the deletion before the SaveChanges for this
                        // category has run.
                        GlobalActionManager.Instance.OnPartDeleted(p.PartID);
                        done++;
                        // Multiplying before dividing keeps integer precision. Example: 8 parts in
                        // total, after the 3rd one: 300 / 8 = 37. This line runs only inside the
                        // part loop, so a total of 0 never reaches it.
                        progress.Report(100 * done / sum);
                    }
                }
                // Saved once per category, including categories with no parts.
                db.SaveChanges();
            }
        }

        private void EditPartCategory(PartCategory partCategory, PartCategory parentCategory)
        {
            bool addCategory = false;
            string title = StringUtil.GetResourceText("TitleEditPartCategory");
            // A null category means "add": a new entity is created under the given parent. Without
            // a parent, it goes under the first top-level tree entry. If the tree has not loaded,
            // the new category has no parent at all.
            if (partCategory == null)
            {
                addCategory = true;

                partCategory = new PartCategory();
                if (parentCategory == null)
                {
                    parentCategory = partCategories?.FirstOrDefault();
                }
                if (parentCategory != null)
                {
                    partCategory.ParentCategory = parentCategory;
                }
                title = StringUtil.GetResourceText("TitleAddNewPartCategory");
            }
            FormGroup formGroup = Dto2Model.CreateFormGroup(partCategory);
            // The uniqueness check on Name is built from the validation category list and the name
            // the category had when the dialog opened.
            var rule = new UniqueColumnRule(PageUtil.GetPartCategoryListForValidation(db), null, partCategory.Name);
            ((FormField)formGroup.Properties["Name"]).ValidationRules.Add(rule);
            parentCategoryFormField = (FormField)formGroup.Properties["ParentCategory"];

            // The root has no selectable parent. Every other category may pick any group except
            // itself and the groups below it.
            if (partCategory.PartCategoryID == PartCategory.ROOT_PART_CATEGORY_ID)
            {
                // Never allow to change parent of the root. The root is always the top of the hierarchie. 
                parentCategoryFormField.IsVisible = false;
            }
            else
            {
                List<PartCategory> groups = GetPartCategoryGroups(partCategories, partCategory.PartCategoryID);
                parentCategoryFormField.ComboItemsSource = groups;
                parentCategoryFormField.ComboDisplayMemberPath = "ComboName";
                // An empty value path makes the combo's selected value the PartCategory object
                // itself, which is what the ParentCategory form field holds.
                parentCategoryFormField.ComboSelectedValuePath = "";
            }

            bool isGroupFieldEditable;
            // IsGroup is locked once the category has children, parts or parameters, because
            // switching type would leave those attached to the wrong kind of node. New categories
            // can always choose.
            if ((partCategory.ChildCategories?.Count() > 0)
                || (partCategory.Parts?.Count() > 0)
                || (partCategory.Parameters?.Count() > 0))
            {
                isGroupFieldEditable = false;
            }
            else
            {
                isGroupFieldEditable = true;
            }

            if (!(addCategory || isGroupFieldEditable))
            {
                ((FormField)formGroup.Properties["IsGroup"]).IsEditable = false;
            }

            ((FormField)formGroup.Properties["MetaSearchCategoryID"]).ComboItemsSource = MetaSearchCategoryUtil.MetaSearchCategoryDisplayParams;
            // The search-category field is shown only while IsGroup is "False". This matches the
            // save step, which forces groups back to NONE.
            formGroup.AddVisibilityCondition("MetaSearchCategoryID", "IsGroup", FormConditionOperator.Equal, new string[] { Boolean.FalseString });


            var form = new EditPartCategoryForm(formGroup);
            var dialog = DialogManager.Instance.ShowCustomDialog(title, null, StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonSave"), form, null, 512);
            dialog.ButtonRightEvent += (o, s) =>
            {
                // Validate returns the number of failed fields. Any failure keeps the dialog open
                // and shows a validation toast.
                if (formGroup.Validate() > 0)
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                    return;
                }

                try
                {
                    Log.Info("Save new/edited part category: " + partCategory.ComboName);
                    // Writes the form values into the entity. In edit mode the entity is already
                    // tracked, so the following SaveChanges stores the change without an Add.
                    Model2Dto.SetDto(partCategory, formGroup);

                    partCategory.IsSelected = true;
                    // Walks ParentCategory up to the top, setting IsExpanded on every ancestor.
                    for (var parent = partCategory.ParentCategory; parent != null; parent = parent.ParentCategory)
                    {
                        parent.IsExpanded = true;
                    }

                    if (addCategory == true)
                    {
                        db.PartCategories.Add(partCategory);
                    }
                    // Applied after the form values, so a group never keeps a search category even
                    // if the hidden field held one.
                    if (partCategory.IsGroup == true)
                    {
                        // No need to search for parts in groups -> reset to NONE if a group node is selected
                        partCategory.MetaSearchCategoryID = MetaSearchCategory.NONE;
                    }
                    db.SaveChanges();

                    // The dialog closes only after a successful save. On an exception it stays
                    // open with an error toast. Tree and grid are reloaded in both cases.
                    dialog.Close();
                    PageUtil.ShowNotificationToastSuccess("StatusPartCategorySaved", partCategory.Name);

                    GlobalActionManager.Instance.OnPartCategoryUpdated(partCategory.PartCategoryID);
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusPartCategorySaveUnsuccessful", partCategory.Name);
                }

                ReloadCategoryTreeView();
                ReloadPartGrid();
            };
        }

        private List<PartCategory> GetPartCategoryGroups(List<PartCategory> partCategories, long currentPartCategoryID)
        {
            var groups = new List<PartCategory>();
            // Collects groups recursively into a flat list, then sorts it by ComboName for the
            // parent combo.
            GetCategoryGroups(partCategories, groups, currentPartCategoryID);
            groups = groups.OrderBy(sl => sl.ComboName).ToList();
            return groups;
        }

        private void GetCategoryGroups(ICollection<PartCategory> partCategories, List<PartCategory> groups, long currentPartCategoryID)
        {
            foreach (var partCategory in partCategories)
            {
                // The current category is skipped and its subtree is never descended into, so none
                // of its own descendant groups are offered as a parent. This prevents a cycle.
                // Non-group categories are not descended into either.
                if (partCategory.IsGroup == true && partCategory.PartCategoryID != currentPartCategoryID)
                {
                    groups.Add(partCategory);
                    if (partCategory.ChildCategories != null)
                    {
                        GetCategoryGroups(partCategory.ChildCategories, groups, currentPartCategoryID);
                    }
                }
            }
        }

        private void ManagePartCategoryParameters(PartCategory partCategory)
        {
            var content = new ManagePartCategoryParametersForm(partCategory);
            var dialog = PageUtil.ShowManagePartCategoryParametersDialog(content);
            // The grid is rebuilt only if parameters were actually changed. The Close button and
            // the X both close the dialog.
            dialog.ButtonRightEvent += (o, s) =>
            {
                Log.Debug("Manage part category parameter dialog close clicked.");
                dialog.Close();
                // Columns are rebuilt only when the form reports an edit. InitPartGrid builds the
                // parameter columns for the category selected in the tree, which may differ from
                // the one a context menu opened this dialog on.
                if (content.IsEdited == true)
                {
                    InitPartGrid();
                    ReloadPartGrid();
                }
            };
            // The X button runs the same steps as the Close button, so closing either way rebuilds
            // the grid when needed.
            dialog.ButtonCloseEvent += (o, s) =>
            {
                Log.Debug("Manage part category parameter dialog X clicked.");
                dialog.Close();
                if (content.IsEdited == true)
                {
                    InitPartGrid();
                    ReloadPartGrid();
                }
            };
        }


        // Part list
        public bool HasLowStock { get; set; }

        private void InitPartGrid()
        {
            Log.Debug("Init part grid.");

            // Every call creates fresh ColumnDef objects and replaces the column fields. The
            // filter choices ReloadPartGrid puts on them are lost, so each caller runs
            // ReloadPartGrid afterwards.
            var cd = new List<ColumnDef>();
            cd.Add(ColumnDef.Create(COLUMN_PART_ID, typeof(Part), "PartID", false));
            partCategoryColumnDef = ColumnDef.Create(COLUMN_PART_CATEGORY, typeof(Part), "PartCategory.Name", true, null, false, default, ColumnDef.SpecialColumnTypes.Hyperlink);

            // These columns start with an empty choice set. ReloadPartGrid fills them from the
            // values present in the loaded rows; the category column is filled only when a group
            // is selected.
            partCategoryColumnDef.GenericEnumDisplayParams = EnumStringToDisplayParamsDictionary.Empty;
            partCategoryColumnDef.GoToLinkMenuFormat = StringUtil.GetResourceText("LabelPartGoToCategory");
            cd.Add(partCategoryColumnDef);
            partNumberColumnDef = ColumnDef.Create(COLUMN_PART_NAME, typeof(Part), "Name", true, null, false, default, ColumnDef.SpecialColumnTypes.Hyperlink);
            partNumberColumnDef.GoToLinkMenuFormat = StringUtil.GetResourceText("LabelPartGoToPart");
            cd.Add(partNumberColumnDef);
            manufacturerPartNumberColumnDef = ColumnDef.Create(COLUMN_PART_MANUFACTURER_PARTNAME, typeof(Part), "ManufacturerPartName", false, null, false, default, ColumnDef.SpecialColumnTypes.None, FontIconType.None, true);
            cd.Add(manufacturerPartNumberColumnDef);
            cd.Add(ColumnDef.Create(COLUMN_PART_DESCRIPTION, typeof(Part), "Description"));
            manufacturerColumnDef = ColumnDef.Create(COLUMN_PART_MANUFACTURER, typeof(Part), "Manufacturer.Name");
            manufacturerColumnDef.GenericEnumDisplayParams = EnumStringToDisplayParamsDictionary.Empty;
            cd.Add(manufacturerColumnDef);
            packageColumnDef = ColumnDef.Create(COLUMN_PART_PACKAGE, typeof(Part), "Package.Name");
            packageColumnDef.GenericEnumDisplayParams = EnumStringToDisplayParamsDictionary.Empty;
            cd.Add(packageColumnDef);
            mountingColumnDef = ColumnDef.Create(COLUMN_PART_MOUNTING, typeof(Part), "Mounting");
            cd.Add(mountingColumnDef);
            cd.Add(ColumnDef.Create(COLUMN_PART_MARKING, typeof(Part), "Marking", false, null, false, default, ColumnDef.SpecialColumnTypes.None, FontIconType.None, true));
            locationColumnDef = ColumnDef.Create(COLUMN_PART_LOCATION, typeof(Part), "StorageLocation.Name", true, null, false, default, ColumnDef.SpecialColumnTypes.Hyperlink);
            locationColumnDef.GenericEnumDisplayParams = EnumStringToDisplayParamsDictionary.Empty;
            locationColumnDef.GoToLinkMenuFormat = StringUtil.GetResourceText("LabelPartGoToStorageLocation");
            cd.Add(locationColumnDef);
            // Action columns have no field and are told apart only by their icon, which
            // PartGrid_ActionButtonClicked switches on. Each action needs its own icon.
            cd.Add(ColumnDef.Create(COLUMN_PART_ACTION_EDIT_STOCK, typeof(Part), null, true, null, false, default, ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.Document));
            stockLevelColumnDef = ColumnDef.Create(COLUMN_PART_STOCK_LEVEL, typeof(Part), "StockLevel");
            cd.Add(stockLevelColumnDef);
            minStockLevelColumnDef = ColumnDef.Create(COLUMN_PART_MIN_STOCK_LEVEL, typeof(Part), "MinStockLevel", false, null, false, default, ColumnDef.SpecialColumnTypes.None, FontIconType.None, true);
            cd.Add(minStockLevelColumnDef);
            conditionColumnDef = ColumnDef.Create(COLUMN_PART_CONDITION, typeof(Part), "Condition");
            cd.Add(conditionColumnDef);
            cd.Add(ColumnDef.Create(COLUMN_PART_NOTE, typeof(Part), "Note", false, null, false, default, ColumnDef.SpecialColumnTypes.None, FontIconType.None, true));
            cd.Add(ColumnDef.Create(COLUMN_PART_ACTION_EDIT, typeof(Part), null, true, null, false, default, ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.CommunicationChat));
            cd.Add(ColumnDef.Create(COLUMN_PART_ACTION_DELETE, typeof(Part), null, true, null, false, default, ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.ShoppingClose));
            cd.Add(ColumnDef.Create(COLUMN_PART_ACTION_DUPLICATE, typeof(Part), null, false, null, false, default, ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.ShoppingCopy));

            var selectedCategory = PartCategoryTreeView.SelectedItem as PartCategory;
            // For a single non-group category, every row shares the same category, so that column
            // is hidden. One column is added per parameter defined for the category. Groups get no
            // parameter columns.
            if (selectedCategory != null && !selectedCategory.IsGroup)
            {
                partCategoryColumnDef.IsVisible = false;
                var partCategoryParameters = PageUtil.GetPartCategoryParameters(db, selectedCategory.PartCategoryID);
                if (partCategoryParameters != null)
                {
                    foreach (PartCategoryParameter partCategoryParameter in partCategoryParameters)
                    {
                        // Each parameter column is created with the parameter's NameKey and reads
                        // from the part's ParametersMap as a dictionary item. The header text is
                        // set further down from the display name.
                        ColumnDef partParameterColumnDef = ColumnDef.Create(partCategoryParameter.NameKey, typeof(Part), "ParametersMap", true, null, false, default, ColumnDef.SpecialColumnTypes.DictionaryItemType);
                        if (partCategoryParameter.Unit != Units.NONE)
                        {
                            string unit = UnitsUtil.UnitsDisplayParams.GetDisplayText(partCategoryParameter.Unit);
                            partParameterColumnDef.UnitText = unit;
                        }

                        // Chooses the value type the grid uses for the dictionary item. DIMENSION
                        // reuses the min/typ/max shape with length, width and height labels. Types
                        // not listed fall back to string.
                        switch (partCategoryParameter.ParamType)
                        {
                            case ParamTypes.NUMBER:
                                {
                                    partParameterColumnDef.ColumnDictionayItemType = typeof(double);
                                    break;
                                }

                            case ParamTypes.MIN_MAX_RANGE:
                                {
                                    partParameterColumnDef.ColumnDictionayItemType = typeof(MinMaxRange);
                                    break;
                                }

                            case ParamTypes.MIN_TYP_MAX:
                                {
                                    partParameterColumnDef.ColumnDictionayItemType = typeof(MinTypMax);
                                    break;
                                }

                            case ParamTypes.TEXT:
                                {
                                    partParameterColumnDef.ColumnDictionayItemType = typeof(string);
                                    break;
                                }

                            case ParamTypes.ENUMERATION:
                                {
                                    partParameterColumnDef.ColumnDictionayItemType = typeof(string);
                                    partParameterColumnDef.GenericEnumDisplayParams = PageUtil.GetPartEnumParamDisplayParam(partCategoryParameter.EnumValues);
                                    break;
                                }

                            case ParamTypes.BOOLEAN:
                                {
                                    partParameterColumnDef.ColumnDictionayItemType = typeof(bool);
                                    partParameterColumnDef.BoolDisplayParams = EnumUtil.DefaultBoolDisplayParams;
                                    partParameterColumnDef.EnumDisplayMode = EnumDisplayMode.DisplayText;
                                    break;
                                }

                            case ParamTypes.DATE:
                                {
                                    partParameterColumnDef.ColumnDictionayItemType = typeof(DateTime);
                                    // "d" is the .NET short-date format.
                                    partParameterColumnDef.DateTimeMask = "d";
                                    break;
                                }

                            case ParamTypes.DIMENSION:
                                {
                                    partParameterColumnDef.ColumnDictionayItemType = typeof(MinTypMax);
                                    // Set after the unit text above, so a DIMENSION parameter
                                    // always shows millimetres in its cells even when a unit is
                                    // configured.
                                    partParameterColumnDef.UnitText = StringUtil.GetResourceText("LabelMillimeter");
                                    partParameterColumnDef.MinFieldName = StringUtil.GetResourceText("LabelLenght");
                                    partParameterColumnDef.TypFieldName = StringUtil.GetResourceText("LabelWidth");
                                    partParameterColumnDef.MaxFieldName = StringUtil.GetResourceText("LabelHeight");
                                    break;
                                }
                            default:
                                {
                                    partParameterColumnDef.ColumnDictionayItemType = typeof(string);
                                    break;
                                }
                        }
                        // Example: a parameter named "Size" of type DIMENSION with no unit gets
                        // the header "Size (mm)". With a unit, the unit's display text is appended
                        // in parentheses instead.
                        string colHeader = partCategoryParameter.Name;
                        if (partCategoryParameter.Unit != Units.NONE)
                        {
                            string unit = UnitsUtil.UnitsDisplayParams.GetDisplayText(partCategoryParameter.Unit);
                            colHeader += " (" + unit + ")";
                        }
                        else if (partCategoryParameter.ParamType == ParamTypes.DIMENSION)
                        {
                            colHeader += " (mm)";
                        }
                        partParameterColumnDef.Header = colHeader;
                        partParameterColumnDef.HeaderToolTip = partCategoryParameter.Description;
                        cd.Add(partParameterColumnDef);
                    }
                }
            }

            PartGrid.SetColumns(cd);
            // Removing before adding keeps exactly one subscription per handler, however often the
            // columns are rebuilt.
            PartGrid.ActionButtonClicked -= PartGrid_ActionButtonClicked;
            PartGrid.ActionButtonClicked += PartGrid_ActionButtonClicked;
            PartGrid.RowDoubleClicked -= PartGrid_RowDoubleClicked;
            PartGrid.RowDoubleClicked += PartGrid_RowDoubleClicked;
            PartGrid.HyperlinkClicked -= PartGrid_HyperlinkClicked;
            PartGrid.HyperlinkClicked += PartGrid_HyperlinkClicked;
        }

        private void PartGrid_ActionButtonClicked(object sender, ActionButtonEventArgs e)
        {
            // Dispatch depends on the icons chosen in InitPartGrid. A click on a column with any
            // other icon is ignored.
            switch (e.ColumnDef.ActionButtonIcon)
            {
                case FontIconType.Document:
                    Log.Info("Edit stock button clicked.");
                    EditPartStockLevel(e.Dto as Part);
                    break;

                case FontIconType.CommunicationChat:
                    Log.Info("Part edit clicked.");
                    EditPart(e.Dto as Part);
                    break;

                case FontIconType.ShoppingClose:
                    Log.Info("Part delete clicked.");
                    DeletePart(e.Dto as Part);
                    break;

                case FontIconType.ShoppingCopy:
                    Log.Info("Part duplicate clicked.");
                    DuplicatePart(e.Dto as Part);
                    break;
            }
        }

        private void PartGrid_RowDoubleClicked(object sender, RowDoubleClickEventArgs e)
        {
            Log.Info("Part row double clicked.");
            EditPart(e.Dto as Part);
        }

        private void PartGrid_HyperlinkClicked(object sender, ActionHyperlinkClickedArgs e)
        {
            Log.Info("PartGrid link " + e.LinkText + " clicked.");
            // Only the category, storage-location and name columns are links. They are identified
            // by the resource texts they were created with.
            if (COLUMN_PART_CATEGORY.Equals(e.ColumnDef.FieldName))
            {
                // Select part category
                int toSelect = (e.Dto as Part)?.PartCategoryID ?? 0;
                // Selecting the category in the tree raises SelectedItemChanged, which rebuilds
                // and reloads the grid for it. A missing part or id 0 does nothing.
                if (toSelect > 0)
                {
                    PageUtil.SelectAndExpandPartCategory(partCategories, toSelect);
                }
            }
            else if (COLUMN_PART_LOCATION.Equals(e.ColumnDef.FieldName))
            {
                // Show storage location dialog
                int locationId = (e.Dto as Part)?.StorageLocationID ?? 0;
                if (locationId > 0)
                {
                    // Opens the storage-location tab and asks it to select this part's location.
                    var tabInput = new TabInputStorageLocations() { Command = "SelectStorageLocation", StorageLocationId = locationId };
                    WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_STORAGE_LOCATIONS, tabInput);
                }
            }
            else if (COLUMN_PART_NAME.Equals(e.ColumnDef.FieldName))
            {
                // Show part dialog
                EditPart(e.Dto as Part);
            }
        }

        public void ReloadPartGrid()
        {
            Log.Debug("Reload part grid.");

            try
            {
                // Rows always follow the tree selection. With nothing selected, GetPartsInCategory
                // returns an empty list and the grid is emptied.
                PartCategory selectedCategory = PartCategoryTreeView.SelectedItem as PartCategory;

                List<Part> parts = GetPartsInCategory(selectedCategory);
                foreach (Part p in parts)
                {
                    // Each loaded part's ParametersMap is reset before the grid reads the
                    // parameter columns.
                    p.ResetParametersMap();
                }

                bool hasLowStock = false;
                foreach (Part p in parts)
                {
                    // The loop stops at the first part below its minimum. Example: stock 2 with a
                    // minimum of 5 sets the flag.
                    if (p.StockLevel < p.MinStockLevel)
                    {
                        hasLowStock = true;
                        break;
                    }
                }
                HasLowStock = hasLowStock;
                OnPropertyChanged("HasLowStock");

                // Category choices are rebuilt only for groups, the only case where the category
                // column is shown. The names are distinct and sorted alphabetically.
                if (selectedCategory?.IsGroup == true)
                {
                    //  Update column filter choices for part category
                    var partCategoryComboItems = parts.Select(p => p.PartCategory.Name).Distinct().
                         OrderBy(c => c);
                    partCategoryColumnDef.GenericEnumDisplayParams = new EnumStringToDisplayParamsDictionary.Builder(partCategoryComboItems).ToReadOnly();
                }

                // Update column filter choices for manufacturer
                var manufacturerComboItems = parts.Select(p => p.Manufacturer)
                    .Where(m => m != null)
                    .OrderBy(m => m.ManufacturerID != Manufacturer.DEFAULT_MANUFACTURER_ID)
                    .ThenBy(m => m.Name)
                    .Select(m => m.Name)
                    .Distinct()
                    .ToList();
                manufacturerColumnDef.GenericEnumDisplayParams = new EnumStringToDisplayParamsDictionary.Builder(manufacturerComboItems).ToReadOnly();

                // Update column filter choices for mounting
                var mountingComboItems = parts.Select(p => p.Mounting)
                    .Distinct()
                    .OrderBy(mounting => mounting)
                    .Cast<Enum>()
                    .ToList();
                mountingColumnDef.EnumDisplayParams = new EnumValueToDisplayParamsDictionary.Builder(MountsUtil.MountsDisplayParams, mountingComboItems).ToReadOnly();

                // Update column filter choices for package
                var packageComboItems = parts.Select(p => p.Package)
                    .Where(pk => pk != null)
                    .OrderBy(pk => pk.PackageID != Package.DEFAULT_PACKAGE_ID)
                    .ThenBy(pk => pk.Name)
                    .Select(pk => pk.Name)
                    .Distinct()
                    .ToList();
                packageColumnDef.GenericEnumDisplayParams = new EnumStringToDisplayParamsDictionary.Builder(packageComboItems).ToReadOnly();

                // Update column filter choices for storage locations
                var locationComboItems = parts.Select(p => p.StorageLocation)
                    .Where(loc => loc != null)
                    .OrderBy(loc => loc.StorageLocationID != StorageLocation.DEFAULT_STORAGE_LOCATION_ID)
                    .ThenBy(loc => loc.Name)
                    .Select(loc => loc.Name)
                    .Distinct()
                    .ToList();
                locationColumnDef.GenericEnumDisplayParams = new EnumStringToDisplayParamsDictionary.Builder(locationComboItems).ToReadOnly();

                // Update column filter choices for conditions
                var conditionComboItems = parts.Select(p => p.Condition)
                    .Distinct()
                    .OrderBy(condition => condition)
                    .Cast<Enum>()
                    .ToList();
                conditionColumnDef.EnumDisplayParams = new EnumValueToDisplayParamsDictionary.Builder(ConditionsUtil.ConditionsDisplayParams, conditionComboItems).ToReadOnly();

                // Rows are set last, after every column has its fresh filter choices.
                PartGrid.SetFilterableRows(parts);
            }
            catch (Exception ex)
            {
                PageUtil.ShowNotificationToastError(ex, "StatusPartLoadUnsuccessful");
            }
        }
        private List<Part> GetPartsInCategory(PartCategory category)
        {
            List<Part> parts = new List<Part>();
            // Null yields an empty list. A query error also yields an empty list after its toast,
            // because the list is only replaced on success.
            if (category == null)
            {
                return parts;
            }
            try
            {
                // The root lists every part. A group lists the parts of all leaf categories below
                // it. Any other category lists its own parts. Every branch sorts by part name.
                if (category.PartCategoryID == PartCategory.ROOT_PART_CATEGORY_ID)
                {
                    // root category - all parts
                    parts = (from c in db.Parts
                             orderby c.Name
                             select c).ToList();
                }
                else if (category?.IsGroup == true)
                {
                    // The id list becomes an IN condition in the generated SQL. A group with no
                    // leaf categories gives an empty list and no parts.
                    var catIds = new List<int>();
                    CollectLeafCategoryIds(catIds, category);
                    parts = (from c in db.Parts
                             where catIds.Contains(c.PartCategoryID)
                             orderby c.Name
                             select c).ToList();
                }
                else
                {
                    parts = (from c in db.Parts
                             where c.PartCategoryID == category.PartCategoryID
                             orderby c.Name
                             select c).ToList();
                }
            }
            catch (Exception ex)
            {
                PageUtil.ShowNotificationToastError(ex, "StatusPartLoadUnsuccessful");
            }
            return parts;
        }

        private void CollectLeafCategoryIds(List<int> catIds, PartCategory category)
        {
            // Groups add nothing themselves and only recurse. Example: group A holding leaf 4 and
            // group B, where B holds leaf 7, gives [4, 7].
            if (category.IsGroup == true)
            {
                if (category.ChildCategories != null)
                {
                    foreach (var child in category.ChildCategories)
                    {
                        CollectLeafCategoryIds(catIds, child);
                    }
                }
            }
            else
            {
                catIds.Add(category.PartCategoryID);
            }
        }


        private void ButtonPartMoreAction_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("More action clicked.");

            MButton button = (sender as MButton);
            if (button != null)
            {
                // The context menu is stored in the button's Tag and opened anchored to that
                // button.
                ContextMenu cm = button.Tag as ContextMenu;
                if (cm != null)
                {
                    cm.PlacementTarget = button;
                    cm.IsOpen = true;
                }
            }
        }

        private void ButtonPartExport_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Export parts clicked.");

            // Export works on the tree's list, so before the tree has loaded nothing happens.
            if (partCategories == null)
            {
                return;
            }

            ExportPartsManager.ExportParts(partCategories, exportPartsSettings);
        }

        private async void ButtonPartImport_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Import parts clicked.");

            // Import uses a fresh category list from the database rather than the tree's list.
            List<PartCategory> partCategories = PageUtil.GetComboPartCategories(db);
            if (partCategories == null)
            {
                return;
            }
            await ImportPartsManager.ImportParts(partCategories, importPartsSettings);
        }

        private void ButtonDetailedFilter_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Deatils filter clicked.");

            PartGrid.SearchInfo.ShowDetailedFilterDialog();
        }

        private void ButtonPartAdd_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Add new part clicked.");

            ShowAddNewPartDialog();
        }

        private void ShowAddNewPartDialog()
        {
            string title = StringUtil.GetResourceText("TitleAddNewPart");

            List<PartCategory> partCategories = PageUtil.GetComboPartCategories(db);
            // An empty list ends without a dialog. The first category serves as the default
            // choice.
            if (partCategories?.Count <= 0)
            {
                return;
            }
            var partCategoryId = partCategories[0].PartCategoryID;
            var selectedCategory = PartCategoryTreeView.SelectedItem as PartCategory;
            if (selectedCategory != null)
            {
                // Find first non-group category
                var category = selectedCategory;
                // Descends through first children until a non-group category is found. Example:
                // selected group G, whose first child is group H, whose first child is leaf 12,
                // preselects 12. A chain ending in an empty group keeps the default.
                while (category?.IsGroup == true)
                {
                    category = category.ChildCategories?.FirstOrDefault();
                }
                if (category?.IsGroup == false)
                {
                    partCategoryId = category.PartCategoryID;
                }
            }

            // The new part starts with the default manufacturer, package and location, and the NEW
            // condition. It is not saved here.
            var part = new Part()
            {
                PartCategoryID = partCategoryId,
                ManufacturerID = Manufacturer.DEFAULT_MANUFACTURER_ID,
                PackageID = Package.DEFAULT_PACKAGE_ID,
                StorageLocationID = StorageLocation.DEFAULT_STORAGE_LOCATION_ID,
                Condition = Conditions.NEW
            };
            FormGroup formGroup = Dto2Model.CreateFormGroup(part);
            var partCategoryField = (FormField)formGroup.Properties["PartCategoryID"];
            partCategoryField.ComboItemsSource = partCategories;
            // This combo stores the category id in the part, unlike the parent combo in the
            // category dialog, which stores the object.
            partCategoryField.ComboSelectedValuePath = "PartCategoryID";
            partCategoryField.ComboDisplayMemberPath = "ComboName";

            var content = new PartAddNewForm(formGroup);
            var dialog = DialogManager.Instance.ShowCustomDialog(StringUtil.GetResourceText("TitleAddNewPart"), null, StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonNext"), content, null, 612);

            dialog.ButtonRightEvent += (o, s) =>
            {
                if (formGroup.Validate() > 0)
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                    return;
                }

                Log.Info("Next button clicked.");

                // After the form is written into the part, its Description is replaced by the
                // chosen category's description, or null if none matches. Then the full edit tab
                // opens in add mode.
                Model2Dto.SetDto(part, formGroup);
                part.Description = partCategories.Where(pc => pc.PartCategoryID == part.PartCategoryID).FirstOrDefault()?.Description;
                EditPart(part, true);
                dialog.Close();
            };
        }

        private void EditPartStockLevel(Part part)
        {
            // The grid reloads through the callback once the stock dialog is done with it.
            PageUtil.ShowEditPartStockLevel(part, db, () => ReloadPartGrid());
        }

        private void DeletePart(Part part)
        {
            string msg = StringUtil.GetFormattedResourceText("MessagePartDeleteConfirmation", part.Name);
            var dialog = DialogManager.Instance.ShowConfirmationDialog(StringUtil.GetResourceText("TitleConfirmation"), msg, StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonDelete"));
            dialog.ButtonRightType = MCore.GuiElements.Common.MButton.ButtonType.Attention;
            dialog.ButtonRightEvent += (o, s) =>
            {
                try
                {
                    Log.Debug("Remove all attachment for part: " + part.Name);
                    // Same order as the bulk removal: attachment files, then parameter rows, then
                    // the part. The part is saved on its own here.
                    PageUtil.RemoveAllPartsAttachments(part, AssetManager.GetPartAttachmentSubdir(part));

                    Log.Debug("Delete part parameters of part: " + part.Name);
                    if (part.Parameters != null)
                    {
                        db.PartParameters.RemoveRange(part.Parameters);
                    }

                    Log.Debug("Delete part: " + part.Name);
                    db.Parts.Remove(part);
                    db.SaveChanges();

                    dialog.Close();
                    PageUtil.ShowNotificationToastSuccess("StatusPartDeleted", part.Name);
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusPartDeleteUnsuccessful", part.Name);
                }

                ReloadCategoryTreeView();
                ReloadPartGrid();
            };
        }

        private void EditPart(Part part, bool addPart = false, bool duplicatePart = false, string tempAttachmentSubdir = null)
        {
            // The edit tab receives this tab's id and the category currently selected in the tree.
            PageUtil.OpenEditPartTab(TabId,  part, addPart, duplicatePart, (PartCategoryTreeView.SelectedItem as PartCategory), null, null, false, false, tempAttachmentSubdir);
        }

        private void DuplicatePart(Part part)
        {
            Log.Info("Duplicate part: " + part.Name);
         
            // The new name is the old name, a space and a resource suffix. The copy is not saved
            // here; it goes to the edit tab in duplicate mode.
            string newName = part.Name + StringUtil.STR_SPACE + StringUtil.GetResourceText("LabelPartDuplicateAppendText");
            var newPart = new Part()
            {
                Name = newName,
                ManufacturerPartName =  part.ManufacturerPartName, 
                Marking = part.Marking, 
                Description = part.Description,
                PartCategoryID = part.PartCategoryID,
                ManufacturerID = part.ManufacturerID,
                PackageID = part.PackageID,
                Mounting = part.Mounting,
                StorageLocationID = part.StorageLocationID,
                StockLevel = part.StockLevel,
                MinStockLevel = part.MinStockLevel,
                Condition = part.Condition,
                Note =  part.Note
            };

            // copy parameters
            if (part.Parameters?.Count > 0)
            {
                Log.Info("Copy parameters: " + part.Parameters.Count);
                newPart.Parameters = new List<PartParameter>();
                foreach ( var param in part.Parameters )
                {
                    // Copies only the value and the category-parameter link. The new parameter is
                    // not tied to the source part's own row.
                    var newParam = new PartParameter()
                    {
                        Value = param.Value,
                        PartCategoryParameterID = param.PartCategoryParameterID
                    };
                    newPart.Parameters.Add(newParam);
                }
            }

            // copy attachments
            string attachmentsSubdir = AssetManager.GetPartAttachmentSubdir(part);
            // A temp folder is requested even when there are no attachments, and it is always
            // handed to the edit tab.
            string tempAttachmentSubdir = AssetManager.GetAttachmentTempSubdir();
            if ( part.Attachments?.Count > 0 )
            {
                Log.Info("Copy attachments: " + part.Attachments.Count);
                newPart.Attachments = new List<PartAttachment>();
                foreach (var item in part.Attachments)
                {
                    var newItem = new PartAttachment() {
                        Type = item.Type,
                        Name = item.Name,
                        FileName = item.FileName
                    };
                    newPart.Attachments.Add(newItem);

                    // Each file is copied under its existing file name from the part's folder into
                    // the temp folder. The new attachment records reuse type, name and file name.
                    AssetManager.DuplicateAttachment(Model.Enums.AttachmentPlace.PartAttachment, attachmentsSubdir, tempAttachmentSubdir, item.FileName, newItem.FileName);
                }
            }

            EditPart(newPart, false, true, tempAttachmentSubdir);
        }

        private void LoadGenericFilterHistory()
        {
            Log.Debug("Load generic filter history");
            string filterHistory = SettingsManager.Instance.GetStringValue("PageState.Parts.GenericFilterHistory");
            if (filterHistory != null)
            {
                // The stored value is split on "|", dropping empty pieces. Example: "a|b" gives
                // two entries, while the "|" written for an empty history gives none.
                PartGrid.SearchInfo.GenericFilterHistory = filterHistory.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }

        private void SaveGenericFilterHistory()
        {
            Log.Debug("Save generic filter history");
            string filterHistory = string.Join("|", PartGrid.SearchInfo.GenericFilterHistory);
            // An empty history is stored as "|", which loads back as an empty list.
            if (string.IsNullOrEmpty(filterHistory))
            {
                // Clear history
                filterHistory = "|";
            }
            SettingsManager.Instance.SetStringValue("PageState.Parts.GenericFilterHistory", filterHistory);
            SettingsManager.Instance.SaveSettings();
        }

        public override void OnTabClosed()
        {
            // Saved before the base close logic runs.
            SaveGenericFilterHistory();
            base.OnTabClosed();
        }

        public override bool HasUnsavedChanges()
        {
            // The history is also saved whenever the workspace asks about unsaved changes. The
            // answer itself comes from the base class.
            SaveGenericFilterHistory();
            return base.HasUnsavedChanges();
        }

        /// <summary>
        /// GenericFilterPartNumber sets its filter before selecting the category. The column filter
        /// commands are kept pending until the selection change has rebuilt the grid, or applied at
        /// once when the category is already selected.
        /// </summary>
        public override void ProcessInput(object input)
        {
            if (input is TabInputParts inputParts)
            {
                Log.Debug("Process input: " + input);

                switch (inputParts.Command)
                {
                    case "SelectPartCategory":
                    {
                        // Selecting the category raises the tree's selection change, which
                        // rebuilds the grid as usual.
                        PageUtil.SelectAndExpandPartCategory(partCategories, inputParts.PartCategoryId);
                        break;
                    }
                    case "GenericFilterPartNumber":
                    {
                        // The free-text filter is set before the category selection, so the reload
                        // for the new category already filters by it.
                        PartGrid.SearchInfo.GenericFilterText = inputParts.PartFilter;
                        PartGrid.SearchInfo.UpdateGenericSearchToken(inputParts.PartFilter, true);
                        PageUtil.SelectAndExpandPartCategory(partCategories, inputParts.PartCategoryId);
                        break;
                    }
                    case "FilterPackage":
                    case "FilterManufacturer":
                    case "FilterStorageLocation":
                    {
                        // The selection is captured before it may change. If it already equals the
                        // requested category, no change event comes, and the immediate call below
                        // applies the filter.
                        PartCategory selectedCategory = PartCategoryTreeView.SelectedItem as PartCategory;
                        PageUtil.SelectAndExpandPartCategory(partCategories, inputParts.PartCategoryId);
                        // Applied from the SelectedItemChanged handler through
                        // ProcessInputAfterCategorySelected; no change comes when the category
                        // was already selected, so then it is applied here.
                        partsInputProcessAfterCategorySelected = inputParts;
                        // When the previously selected category differs, this call returns early
                        // and the filter stays pending for the selection change handler.
                        ProcessInputAfterCategorySelected(selectedCategory, inputParts);
                        break;
                    }
                }
            }
        }

        private void ProcessInputAfterCategorySelected(PartCategory category, TabInputParts partsInput)
        {
            if (category == null || partsInput == null)
            {
                return;
            }
            // Ignores input aimed at another category, so a pending filter waits until its own
            // category is selected.
            if (partsInput.PartCategoryId != category.PartCategoryID)
            {
                return;
            }

            Log.Debug("Process input after category selected");

            var filterValues = new List<object>();
            // Each value between pipes becomes one choice of the column filter. Example: "A|B"
            // gives two values; text without a pipe gives one.
            var splited = partsInput.PartFilter.Split(StringUtil.CH_PIPE);
            filterValues.AddRange(splited);

            // First reset the active search
            foreach (var colDef in PartGrid.ColumnDefs)
            {
                // Every column's pending filter is reset and applied, so only the requested filter
                // remains active.
                colDef.NextFilterElement.Reset();
                colDef.ApplyFilter();
            }

            // Then apply the new filter
            switch (partsInputProcessAfterCategorySelected.Command)
            {
                case "FilterPackage":
                    {
                        packageColumnDef.NextFilterElement.Value = filterValues;
                        PartGrid.SearchInfo.ClearGenericSearchToken();
                        PartGrid.SearchInfo.ApplyColumFilter(packageColumnDef);
                        break;
                    }
                case "FilterManufacturer":
                    {
                        manufacturerColumnDef.NextFilterElement.Value = filterValues;
                        PartGrid.SearchInfo.ClearGenericSearchToken();
                        PartGrid.SearchInfo.ApplyColumFilter(manufacturerColumnDef);
                        break;
                    }
                case "FilterStorageLocation":
                    {
                        locationColumnDef.NextFilterElement.Value = filterValues;
                        PartGrid.SearchInfo.ClearGenericSearchToken();
                        PartGrid.SearchInfo.ApplyColumFilter(locationColumnDef);
                        break;
                    }
            }
            // Cleared after applying, so later selection changes leave the grid's filters alone.
            partsInputProcessAfterCategorySelected = null;
        }

    }
}
