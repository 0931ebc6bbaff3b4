/*
 * Lists the parameters of one part category in a grid and lets the user add, edit and delete them
 * through the shared database context. The constructor defers grid setup to the first Loaded
 * event. InitParameterGrid then defines the columns and routes the action buttons and
 * double-clicks to DeletePartCategoryParameter and EditPartCategoryParameter, and each grid load
 * refills the rows through ReloadParameterGrid. An edit copies the form values onto the entity,
 * and ValidateCategoryParameterBeforeSave either allows the save at once or opens a confirmation
 * that deletes the affected part parameters and then saves. CaptureParameterValues snapshots the
 * type-related fields so they can be restored while a confirmation is pending and reapplied once
 * it is accepted.
 */
using MCore;
using MCore.GuiElements;
using MCore.GuiElements.Common;
using MCore.GuiElements.Util;
using MCore.Model.FormElements;
using MCore.Model.Transform;
using MCore.Utils;
using MCore.ValidationRules;
using MCore.Workspace;
using MyParts;
using MyParts.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using FontIconType = MCore.Icons.FontIcon.FontIconType;


namespace MyParts.Pages
{
    /// <summary>
    /// Interaction logic for ManagePartCategoryParametersForm.xaml
    /// </summary>
    public partial class ManagePartCategoryParametersForm : UserControl
    {
        /// <summary>
        /// The logger is named after the declaring type, which is found through reflection.
        /// </summary>
        private static readonly IGuiLog Log = GuiLog.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Taken from DatabaseContext.Instance in the constructor. Every count, removal and
        /// SaveChanges in this form goes through this one context, so staged removals and entity
        /// edits are committed together.
        /// </summary>
        private readonly DatabaseContext db;
        /// <summary>
        /// Holds the rows last loaded by ReloadParameterGrid and stays null until the first
        /// non-null load. The name uniqueness rule in EditPartCategoryParameter checks against this
        /// list.
        /// </summary>
        private List<PartCategoryParameter> categoryParameters;

        /// <summary>
        /// New parameters are attached to this category. Its MetaSearchCategoryID decides whether
        /// the meta column and the meta form field appear.
        /// </summary>
        public PartCategory PartCategory { get; private set; }

        /// <summary>
        /// Becomes true after each successful delete or save and is never reset here, so a caller
        /// can tell whether the database changed while the form was open.
        /// </summary>
        public bool IsEdited { get; private set; }

        // ############################################################

        private string COLUMN_PARAMETER_ID = StringUtil.GetResourceText("ColumnPartCategoryParameterID");
        /// <summary>
        /// Headers are read from resources when the form is constructed. A later resource change
        /// does not alter these stored strings.
        /// </summary>
        private string COLUMN_PARAMETER_NAME = StringUtil.GetResourceText("ColumnPartCategoryParameterName");
        private string COLUMN_PARAMETER_DESCRIPTION = StringUtil.GetResourceText("ColumnPartCategoryParameterDescription");
        private string COLUMN_PARAMETER_PARAMTYPE = StringUtil.GetResourceText("ColumnPartCategoryParameterType");
        private string COLUMN_PARAMETER_UNIT = StringUtil.GetResourceText("ColumnPartCategoryParameterUnit");
        private string COLUMN_PARAMETER_ENUMERATION = StringUtil.GetResourceText("ColumnPartCategoryParameterEnumeration");
        private string COLUMN_PARAMETER_DEFAULT = StringUtil.GetResourceText("ColumnPartCategoryParameterDefault");
        private string COLUMN_PARAMETER_ACTION_EDIT = StringUtil.GetResourceText("ColumnPartCategoryParameterActionEdit");
        private string COLUMN_PARAMETER_ACTION_DELETE = StringUtil.GetResourceText("ColumnPartCategoryParameterActionDelete");
        private string COLUMN_PARAMETER_META_ID = StringUtil.GetResourceText("ColumnPartCategoryParameterMetaId");

        /// <summary>
        /// Constructor.
        /// </summary>
        public ManagePartCategoryParametersForm(PartCategory partCategory)
        {
            // PartCategory is assigned before the layout root's DataContext points at this form,
            // so bindings to it find a value.
            this.PartCategory = partCategory;
            InitializeComponent();
            // The layout root binds to the form itself, which lets the XAML reach PartCategory and
            // IsEdited.
            _layoutRoot.DataContext = this;

            // The context is fetched before the deferred grid setup runs, because
            // ReloadParameterGrid queries through it.
            db = DatabaseContext.Instance;

            // Initialize the parameter grid after loading the component:
            RoutedEventHandler onLoaded = null;
            // This is a one-shot handler that unsubscribes before doing any work.
            // InitParameterGrid adds columns and event handlers, so without the unsubscribe a
            // second Loaded would add them again.
            onLoaded = delegate (object s, RoutedEventArgs o)
            {
                this.Loaded -= onLoaded;
                this.InitParameterGrid(partCategory);
            };
            // The variable is declared as null first so that the delegate can refer to itself when
            // it unsubscribes.
            this.Loaded += onLoaded;
        }

        /// <summary>
        /// Initializes and configures the parameter grid.
        /// </summary>
        private void InitParameterGrid(PartCategory partCategory)
        {
            // Columns are added in display order and bind by property name. The two action columns
            // bind no property and are told apart only by their icon.
            List<ColumnDef> columnDefs = new List<ColumnDef>();
            columnDefs.Add(ColumnDef.Create(COLUMN_PARAMETER_ID, typeof(PartCategoryParameter), nameof(PartCategoryParameter.PartCategoryParameterID), false));
            columnDefs.Add(ColumnDef.Create(COLUMN_PARAMETER_NAME, typeof(PartCategoryParameter), nameof(PartCategoryParameter.Name), true));
            columnDefs.Add(ColumnDef.Create(COLUMN_PARAMETER_DESCRIPTION, typeof(PartCategoryParameter), nameof(PartCategoryParameter.Description), true));
            columnDefs.Add(ColumnDef.Create(COLUMN_PARAMETER_PARAMTYPE, typeof(PartCategoryParameter), nameof(PartCategoryParameter.ParamType), true));
            columnDefs.Add(ColumnDef.Create(COLUMN_PARAMETER_UNIT, typeof(PartCategoryParameter), nameof(PartCategoryParameter.Unit), true));
            columnDefs.Add(ColumnDef.Create(COLUMN_PARAMETER_ENUMERATION, typeof(PartCategoryParameter), nameof(PartCategoryParameter.EnumValuesList), true));
            columnDefs.Add(ColumnDef.Create(COLUMN_PARAMETER_DEFAULT, typeof(PartCategoryParameter), nameof(PartCategoryParameter.DefaultValue), true));
            // The ActionButtonClicked handler switches on this icon, so changing it also changes
            // which action the column triggers.
            columnDefs.Add(ColumnDef.Create(COLUMN_PARAMETER_ACTION_EDIT, typeof(PartCategoryParameter), null, true, null, false, new DataGridLength(), ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.ActionEdit, false, false));
            columnDefs.Add(ColumnDef.Create(COLUMN_PARAMETER_ACTION_DELETE, typeof(PartCategoryParameter), null, true, null, false, new DataGridLength(), ColumnDef.SpecialColumnTypes.ActionButton, FontIconType.ActionDelete, false, false));
            // The meta-search column is added only when the category has a meta-search category
            // other than NONE. Its cells use the display parameters of that category.
            if (partCategory.MetaSearchCategoryID != MetaSearchCategory.NONE)
            {
                ColumnDef meta = ColumnDef.Create(COLUMN_PARAMETER_META_ID, typeof(PartCategoryParameter), nameof(PartCategoryParameter.MetaSearchParamID), true);
                meta.EnumDisplayParams = MetaSearchParamUtil.GetMetaSearchParamDisplayParamsForCategory(partCategory.MetaSearchCategoryID);
                columnDefs.Add(meta);
            }
            // SetColumns receives the complete list at once, so the optional meta column has to be
            // decided above.
            PartCategoryParameterGrid.SetColumns(columnDefs, "");

            // Make sure that actions and column settings are set after the grid was loaded
            // in all cases (e.g. after initial display and when switching languages)!
            this.PartCategoryParameterGrid.Loaded += delegate (object s, RoutedEventArgs o)
            {
                // Rows are reloaded from the database on every grid Loaded, not only on the first
                // one, so the list shows the current data whenever the grid is loaded again.
                this.ReloadParameterGrid();
            };

            // Set action handlers:
            PartCategoryParameterGrid.ActionButtonClicked += delegate (object s, ActionButtonEventArgs e)
            {
                // Dispatches on the clicked column's icon rather than its header text. An icon
                // other than ActionDelete or ActionEdit triggers nothing.
                switch (e.ColumnDef.ActionButtonIcon)
                {
                    case FontIconType.ActionDelete: // Delete clicked
                        Log.Info("Delete part category parameter clicked.");
                        this.DeletePartCategoryParameter(e.Dto as PartCategoryParameter);
                        break;
                    case FontIconType.ActionEdit: // Edit clicked:
                        Log.Info("Edit part category parameter clicked.");
                        this.EditPartCategoryParameter(e.Dto as PartCategoryParameter);
                        break;
                }
            };

            // On editable grid, double clicked on the row to edit:
            PartCategoryParameterGrid.RowDoubleClicked += delegate (object s, RowDoubleClickEventArgs e)
            {
                Log.Info("Part category parameter double clicked.");
                // A double-click opens the same edit dialog as the edit button.
                this.EditPartCategoryParameter(e.Dto as PartCategoryParameter);
            };
        }

        /// <summary>
        /// Reloads the grid with category parameters and sets them again.
        /// </summary>
        private void ReloadParameterGrid()
        {
            Log.Debug("Reload part category parameter grid.");
            // When PartCategory is null, 0 is used as the category ID for the query.
            int categoryId = PartCategory?.PartCategoryID ?? 0;

            // Load parameters:
            List<PartCategoryParameter> newParameters = PageUtil.GetPartCategoryParameters(db, categoryId);
            // A null result leaves both the grid rows and categoryParameters unchanged. Only a
            // non-null list replaces them, and both are replaced together so the uniqueness rule
            // sees what the grid shows.
            if (newParameters != null)
            {
                this.categoryParameters = newParameters;
                this.PartCategoryParameterGrid.SetFilterableRows(categoryParameters);
            }
        }

        /// <summary>
        /// Called when the button new parameter is clicked.
        /// </summary>
        private void ButtonParameterAdd_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("Add new part category parameter clicked.");
            // Passing null puts EditPartCategoryParameter into add mode.
            EditPartCategoryParameter(null);
        }

        // ############################################################

        /// <summary>
        /// Deletes part category parameter from category and database.
        /// </summary>
        /// <param name="partCategoryParameter"></param>
        private void DeletePartCategoryParameter(PartCategoryParameter partCategoryParameter)
        {
            int partParamCount = 0;
            try
            {
                // Counts the part parameters that use this category parameter, before the
                // confirmation opens, so the message can state the number. On a query error a
                // toast is shown and nothing is deleted.
                partParamCount = db.PartParameters.Where(pp => pp.PartCategoryParameterID == partCategoryParameter.PartCategoryParameterID).Count();
            }
            catch (Exception ex)
            {
                PageUtil.ShowNotificationToastError(ex, "StatusPartCategoryParameterLoadUnsuccessful");
                return;
            }

            string message;
            // Chooses the confirmation text. A count of 0 uses the unused text with only the name,
            // and for example 3 uses the used text with the name and the number 3.
            if (partParamCount == 0)
            {
                message = StringUtil.GetFormattedResourceText(
                    "MessagePartCategoryParameterDeleteUnusedConfirmation",
                    partCategoryParameter.Name);
            }
            else
            {
                message = StringUtil.GetFormattedResourceText(
                     "MessagePartCategoryParameterDeleteUsedConfirmation",
                     partCategoryParameter.Name, partParamCount);
            }
            DialogWindow dialog = DialogManager.Instance.ShowConfirmationDialog(
                    StringUtil.GetResourceText("TitleConfirmation"),
                    message,
                    StringUtil.GetResourceText("DialogButtonCancel"),
                    StringUtil.GetResourceText("DialogButtonDelete"));

            // The deletion happens only in the right button's handler. Cancelling leaves the
            // context and the database untouched.
            dialog.ButtonRightType = MButton.ButtonType.Action;
            dialog.ButtonRightEvent += delegate (object o, EventArgs s)
            {
                string paramTypeName = partCategoryParameter.Name;
                try
                {
                    Log.Debug("Delete category param: " + paramTypeName);
                    // Both this removal and the part-parameter removals below are only staged, and
                    // the single SaveChanges commits them together.
                    db.PartCategoryParameters.Remove(partCategoryParameter);

                    Log.Debug("Delete " + partParamCount.ToString() + " part parameters from category param type: " + paramTypeName);
                    // The part parameters are queried again here instead of relying on the earlier
                    // count. The count is used only for logging and the message.
                    var pps = db.PartParameters.Where(pp => pp.PartCategoryParameterID == partCategoryParameter.PartCategoryParameterID);
                    db.PartParameters.RemoveRange(pps);

                    db.SaveChanges();
                    // The dialog closes only after SaveChanges succeeds. If it throws, an error
                    // toast is shown and the dialog stays open.
                    dialog.Close();

                    // IsEdited and the notifications follow only a successful save.
                    this.IsEdited = true;
                    PageUtil.ShowNotificationToastSuccess("StatusPartCategoryParameterDeleted", paramTypeName);
                    // Other listeners are informed of the deleted parameter's ID.
                    GlobalActionManager.Instance.OnPartCategoryParameterDeleted(partCategoryParameter.PartCategoryParameterID);
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusPartCategoryParameterDeleteUnsuccessful", paramTypeName);
                }
                // The grid reloads after both success and failure, so it reflects what the
                // database now holds.
                this.ReloadParameterGrid();
            };
        }

        /// <summary>
        /// Shows a dialog to edit a part category parameter.
        /// </summary>
        private void EditPartCategoryParameter(PartCategoryParameter partCategoryParameter)
        {
            // A null argument means add mode: the title changes and a new parameter is created for
            // this category with fresh UUIDs as its name and description keys.
            bool addParameter = partCategoryParameter == null;
            string title = StringUtil.GetResourceText("TitleEditPartCategoryParameter");
            if (addParameter)
            {
                title = StringUtil.GetResourceText("TitleAddNewPartCategoryParameter");
                partCategoryParameter = new PartCategoryParameter
                {
                    PartCategoryID = PartCategory.PartCategoryID,
                    PartCategory = PartCategory,
                    NameKey = StringUtil.GetUUID(),
                    DescriptionKey = StringUtil.GetUUID()
                };
            }
            // These originals are read before SetDto overwrites the entity with form values.
            // ValidateCategoryParameterBeforeSave compares the new values against them.
            ParamTypes origParamType = partCategoryParameter.ParamType; // Save for validation during save
            string origEnumValues = partCategoryParameter.EnumValues; // Save for validation during save
            List<string> origEnumValueList = partCategoryParameter.EnumValuesList; // Save for validation during save
            // Snapshot of the type, enum string, default and unit as they were when the dialog
            // opened. It is invoked when the save cannot proceed at once.
            Action restoreOrigValues = CaptureParameterValues(partCategoryParameter);

            // The form group is built from the entity, and edits stay in the form until Save
            // copies them back with SetDto.
            FormGroup formGroup = Dto2Model.CreateFormGroup(partCategoryParameter);

            FormField formFieldParm = formGroup.Properties[nameof(PartCategoryParameter.PartCategoryID)] as FormField;
            // The category combo holds only the current category, so the field shows it but cannot
            // move the parameter to another one.
            List<PartCategory> dispPartCategories = new List<PartCategory>(); // We display only the current category (change not allowed)
            dispPartCategories.Add(PartCategory);
            formFieldParm.ComboItemsSource = dispPartCategories;
            formFieldParm.ComboSelectedValuePath = nameof(PartCategory.PartCategoryID);
            formFieldParm.ComboDisplayMemberPath = nameof(PartCategory.ComboName);

            // Names are checked against categoryParameters, the rows of the last grid reload. The
            // rule is also given the parameter's current name.
            UniqueColumnRule rule = new UniqueColumnRule(categoryParameters, nameof(PartCategoryParameter.Name), partCategoryParameter.Name);
            FormField formFieldName = formGroup.Properties[nameof(PartCategoryParameter.Name)] as FormField;
            formFieldName.ValidationRules.Add(rule);

            FormField parmTypeFormField = formGroup.Properties[nameof(PartCategoryParameter.ParamType)] as FormField;
            // The type combo offers the entries of ParamTypesDisplayParams, the same map used
            // later to look up type labels for the confirmation text.
            parmTypeFormField.ComboItemsSource = ParamTypesUtil.ParamTypesDisplayParams;

            FormField formFieldUnit = formGroup.Properties[nameof(PartCategoryParameter.Unit)] as FormField;
            // The unit combo is filled from UnitsDisplayParams.
            formFieldUnit.ComboItemsSource = UnitsUtil.UnitsDisplayParams;

            FormField formFieldEnumVal = formGroup.Properties[nameof(PartCategoryParameter.EnumValuesList)] as FormField;
            formFieldEnumVal.MaxLength = 30;

            FormField formFieldDefault = formGroup.Properties[nameof(PartCategoryParameter.DefaultValue)] as FormField;
            // The default combo's items are the enumeration list value read when the dialog is
            // built. Display and selection paths of "." use each item itself, so the stored
            // default is one of the list strings.
            formFieldDefault.ComboItemsSource = formFieldEnumVal.GetValue(); // This combo box contains the enum list entries
            formFieldDefault.ComboDisplayMemberPath = ".";
            formFieldDefault.ComboSelectedValuePath = ".";

            FormField formFieldMetaID = formGroup.Properties[nameof(PartCategoryParameter.MetaSearchParamID)] as FormField;
            // With no meta-search category the field is hidden. Otherwise its choices are limited
            // to that category's meta params, matching the grid column.
            if (PartCategory.MetaSearchCategoryID == MetaSearchCategory.NONE)
            {
                formFieldMetaID.IsVisible = false;
            }
            else
            {
                formFieldMetaID.ComboItemsSource = MetaSearchParamUtil.GetMetaSearchParamDisplayParamsForCategory(PartCategory.MetaSearchCategoryID);
            }

            // Set visibility conditions:
            formGroup.AddVisibilityCondition(nameof(PartCategoryParameter.Unit), nameof(PartCategoryParameter.ParamType),
                FormConditionOperator.Equal, 
                ParamTypes.NUMBER.ToString(), ParamTypes.MIN_MAX_RANGE.ToString(), ParamTypes.MIN_TYP_MAX.ToString());
            // The enum list and default are visible only for ENUMERATION, and Unit only for the
            // three numeric types. The save handler clears the matching values so hidden fields
            // store nothing.
            formGroup.AddVisibilityCondition(nameof(PartCategoryParameter.EnumValuesList), nameof(PartCategoryParameter.ParamType),
                FormConditionOperator.Equal, 
                ParamTypes.ENUMERATION.ToString());
            formGroup.AddVisibilityCondition(nameof(PartCategoryParameter.DefaultValue), nameof(PartCategoryParameter.ParamType),
                FormConditionOperator.Equal,
                ParamTypes.ENUMERATION.ToString());

            // The edit control gets the form group as its data context.
            UserControl editControl = new EditPartCategoryParameterForm(formGroup);

            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(title, null,
                StringUtil.GetResourceText("DialogButtonCancel"),
                StringUtil.GetResourceText("DialogButtonSave"), editControl, null, 612);

            dialog.ButtonRightEvent += delegate (object o, EventArgs s)
            {
                // Validate returns the number of invalid fields. Any count above 0 shows a toast
                // and leaves the dialog open with nothing copied to the entity.
                if (formGroup.Validate() > 0) // This will set invalid values to red
                {
                    DialogManager.Instance.ShowNotificationToastValError();
                    return;
                }

                try
                {
                    Log.Debug("Prepare save new/edited part category parameter: " + partCategoryParameter.Name);

                    // The form values are copied onto the tracked entity here; the type-related
                    // values are restored below while the save waits for a confirmation dialog.
                    Model2Dto.SetDto(partCategoryParameter, formGroup);

                    // If the enumeration list is not ENUMERATION, there must not be any entries
                    if (partCategoryParameter.ParamType != ParamTypes.ENUMERATION)
                    {
                        // Non-enumeration types keep no enum list or default. For example,
                        // changing ENUMERATION to TEXT clears both before validation compares the
                        // values.
                        partCategoryParameter.EnumValues = null;
                        partCategoryParameter.DefaultValue = null;
                    }

                    // If the unit ist not a numeric parameter, no unit may be selected
                    if (partCategoryParameter.ParamType != ParamTypes.NUMBER &&
                        partCategoryParameter.ParamType != ParamTypes.MIN_MAX_RANGE &&
                        partCategoryParameter.ParamType != ParamTypes.MIN_TYP_MAX)
                    {
                        // Any type other than NUMBER, MIN_MAX_RANGE or MIN_TYP_MAX is stored with
                        // Units.NONE.
                        partCategoryParameter.Unit = Units.NONE;
                    }

                    // True means nothing needs confirming and the save runs now. False means
                    // either a load error or an open confirmation dialog. In both cases the
                    // type-related values are restored, and an accepted confirmation reapplies its
                    // own snapshot before saving.
                    if (this.ValidateCategoryParameterBeforeSave(partCategoryParameter, addParameter, dialog, origParamType, origEnumValues, origEnumValueList))
                    {
                        this.SavePartCategoryParameter(partCategoryParameter, addParameter, dialog);
                    }
                    else
                    {
                        // This runs after the validator has captured the new values, so restoring
                        // here does not lose them for a later confirmation.
                        restoreOrigValues();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from copying, validating or saving shows a toast naming the
                    // parameter, and the edit dialog stays open.
                    PageUtil.ShowNotificationToastError(ex, "StatusPartCategoryParameterSaveUnsuccessful", partCategoryParameter.Name);
                }
            };
        }

        // ############################################################

        /// <summary>
        /// Handles validation of changes to the part category parameter before saving the changes.
        /// Conditions for synchronization checks are:
        /// - If the part category parameter type is changed, check against existing part parameters:
        ///   - If the new type is ParamTypes.TEXT, no warning is shown.
        ///   - If there are there are no part parameters assigned to the part category param, no warning is shown.
        ///   - Any other conversion will display a warning.
        ///   - If the user resumes with the change, all existing part parameters to the part category parameter are deleted
        ///     and in addition the change is saved on the part category parameter.
        /// - If the part category parameter did not change the type but an enum entry, check against existing part parameters:
        ///   - If there are there are no part parameters assigned to the part category param, no warning is shown.
        ///   - If there are existing part parameters but none of them has one of the removed values of the enum list as their values,
        ///     no warning is shown.
        ///   - If the values of the existing parameters contain one of the removed enum values, a warning is displayed.
        ///   - If the user resumes with the change, all existing part parameters with these values are deleted and in addition the 
        ///     change is saved on the part category parameter.
        ///   
        /// If the user wants to keep the existing part parameters, he will have the option to revert to the original value for
        /// the part category parameter.
        /// </summary>
        private bool ValidateCategoryParameterBeforeSave(PartCategoryParameter partCategoryParameter, bool addParameter, DialogWindow editDialog,
            ParamTypes origParamType, string origEnumValues, List<string> origEnumValueList)
        {
            // A new parameter has no part parameters yet, so nothing can be invalidated.
            if (addParameter)
            {
                return true;
            }

            if (origParamType != partCategoryParameter.ParamType)
            {
                // A change to TEXT is accepted without a check. Any other type change goes on to
                // count the existing part parameters.
                if (partCategoryParameter.ParamType == ParamTypes.TEXT)
                {
                    return true;
                }

                // Check if there are part parameters associated with the part parameter:
                int partParamCount = 0;
                try
                {
                    partParamCount = db.PartParameters
                        .Where(pp => pp.PartCategoryParameterID == partCategoryParameter.PartCategoryParameterID).Count();
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusPartCategoryParameterLoadUnsuccessful");
                    // On a load error false is returned, so the caller restores the original
                    // values and nothing is saved.
                    return false;
                }
                // If no part parameter uses this parameter, the type change needs no confirmation.
                if (partParamCount == 0)
                {
                    return true;
                }

                // When a type has no entry, TryGetValue leaves the display null, and ?.Text then
                // passes null into the message.
                ParamTypesUtil.ParamTypesDisplayParams.TryGetValue(origParamType, out EnumDisplayParams origTypeDisp);
                ParamTypesUtil.ParamTypesDisplayParams.TryGetValue(partCategoryParameter.ParamType, out EnumDisplayParams newTypeDisp);

                string message = StringUtil.GetFormattedResourceText(
                    "MessagePartCategoryParameterChangeTypeConfirmation",
                    partCategoryParameter.Name, origTypeDisp?.Text, newTypeDisp?.Text, partParamCount);
                // Captures the new values now, before the caller's restoreOrigValues resets them.
                // The confirm handler calls this to put them back before saving.
                Action applyTypeChange = CaptureParameterValues(partCategoryParameter);

                DialogWindow dialog = DialogManager.Instance.ShowConfirmationDialog(
                        StringUtil.GetResourceText("TitleConfirmation"),
                        message,
                        StringUtil.GetResourceText("DialogButtonCancel"),
                        StringUtil.GetResourceText("DialogButtonSave"));

                dialog.ButtonRightType = MButton.ButtonType.Action;
                dialog.ButtonRightEvent += delegate (object o, EventArgs s)
                {
                    // The confirmation closes first. The edit dialog stays open until
                    // SavePartCategoryParameter succeeds.
                    dialog.Close();
                    try
                    {
                        Log.Debug("Delete " + partParamCount.ToString() + " part parameters from category param type: " + partCategoryParameter.Name);
                        var partParams = db.PartParameters
                            .Where(pp => pp.PartCategoryParameterID == partCategoryParameter.PartCategoryParameterID);
                        // Every part parameter of this category parameter is staged for removal.
                        // It is committed together with the type change by the SaveChanges in
                        // SavePartCategoryParameter.
                        db.PartParameters.RemoveRange(partParams);
                        applyTypeChange();

                        // Now save the partCategoryParam
                        SavePartCategoryParameter(partCategoryParameter, addParameter, editDialog);
                    }
                    catch (Exception ex)
                    {
                        PageUtil.ShowNotificationToastError(ex, "StatusPartCategoryParameterSaveUnsuccessful", partCategoryParameter.Name);
                    }
                };
                // False stops the caller's immediate save, and saving now depends on the confirm
                // button. Cancel leaves the database untouched and the edit dialog open.
                return false; // Validation canceled
            }
            else if (partCategoryParameter.ParamType == ParamTypes.ENUMERATION)
            {
                // An identical enum string means no option was removed.
                if (string.Equals(origEnumValues, partCategoryParameter.EnumValues))
                {
                    return true;
                }
                // Example: an original list A, B, C and a new list A, C give [B]. Adding only D
                // gives an empty result and no check.
                List<string> removedEnumOptions = origEnumValueList.Except(partCategoryParameter.EnumValuesList).ToList();
                if (removedEnumOptions?.Count() == 0)
                {
                    return true;
                }
                int partParamCount;
                List<string> invalidEnumValues = null; 
                try
                {
                    // Only part parameters whose Value is a removed option are counted. Their
                    // distinct values feed the message, for example "B" used by 4 parts.
                    partParamCount = db.PartParameters
                        .Where(pp => pp.PartCategoryParameterID == partCategoryParameter.PartCategoryParameterID
                      && removedEnumOptions.Contains(pp.Value)).Count();
                    invalidEnumValues = db.PartParameters
                        .Where(pp => pp.PartCategoryParameterID == partCategoryParameter.PartCategoryParameterID
                      && removedEnumOptions.Contains(pp.Value)).Select(pp => pp.Value).Distinct().ToList();
                }
                catch (Exception ex)
                {
                    PageUtil.ShowNotificationToastError(ex, "StatusPartCategoryParameterLoadUnsuccessful");
                    return false;
                }
                // If no part uses a removed option, the enum change is saved without asking.
                if (partParamCount == 0)
                {
                    return true;
                }

                string message = StringUtil.GetFormattedResourceText(
                    "MessagePartCategoryParameterChangeEnumListConfirmation",
                    String.Join(", ", invalidEnumValues), partCategoryParameter.Name, partParamCount);
                Action applyEnumChange = CaptureParameterValues(partCategoryParameter);

                DialogWindow dialog = DialogManager.Instance.ShowConfirmationDialog(
                        StringUtil.GetResourceText("TitleConfirmation"),
                        message,
                        StringUtil.GetResourceText("DialogButtonCancel"),
                        StringUtil.GetResourceText("DialogButtonSave"));

                dialog.ButtonRightType = MButton.ButtonType.Action;
                dialog.ButtonRightEvent += delegate (object o, EventArgs s)
                {
                    dialog.Close();
                    try
                    {
                        Log.Debug("Delete " + partParamCount.ToString() + " part parameters from category param type: " + partCategoryParameter.Name);
                        // Unlike a type change, only the part parameters holding a removed value
                        // are deleted, and the others keep their values.
                        var partParams = db.PartParameters
                            .Where(pp => pp.PartCategoryParameterID == partCategoryParameter.PartCategoryParameterID
                            && removedEnumOptions.Contains(pp.Value));
                        db.PartParameters.RemoveRange(partParams);
                        // Reapplies the new enum values that restoreOrigValues reset, so the save
                        // below stores them.
                        applyEnumChange();

                        // Now save the partCategoryParam
                        SavePartCategoryParameter(partCategoryParameter, addParameter, editDialog);
                    }
                    catch (Exception ex)
                    {
                        PageUtil.ShowNotificationToastError(ex, "StatusPartCategoryParameterSaveUnsuccessful", partCategoryParameter.Name);
                    }
                };
                return false; // Validation canceled
            }
            else
            {
                // The type is unchanged and is not ENUMERATION, so there is nothing to check.
                return true;            
            }
        }

        // ############################################################

        /// <summary>
        /// Returns an action that sets the type-related values captured now back onto the parameter.
        /// </summary>
        private static Action CaptureParameterValues(PartCategoryParameter parameter)
        {
            // The values are copied into locals now. The returned delegate writes exactly these
            // back, whatever the parameter holds when it runs. EnumValuesList is not captured
            // separately.
            var paramType = parameter.ParamType;
            var enumValues = parameter.EnumValues;
            var defaultValue = parameter.DefaultValue;
            var unit = parameter.Unit;
            return delegate
            {
                parameter.ParamType = paramType;
                parameter.EnumValues = enumValues;
                parameter.DefaultValue = defaultValue;
                parameter.Unit = unit;
            };
        }

        /// <summary>
        /// Handles saving the changes made to the part category parameter.
        /// </summary>
        private void SavePartCategoryParameter(PartCategoryParameter partCategoryParameter, bool addParameter, DialogWindow editDialog)
        {
            try
            {
                Log.Debug("Save new/edited part category parameter: " + partCategoryParameter.Name);
                // Only new parameters are added to the context. Edited ones are saved by
                // SaveChanges without Add.
                if (addParameter)
                {
                    db.PartCategoryParameters.Add(partCategoryParameter);
                }

                // This single SaveChanges also commits any part-parameter removals staged by the
                // confirmation handlers.
                db.SaveChanges();

                this.IsEdited = true;
                // The edit dialog closes only after a successful save. On failure a toast is shown
                // and the dialog stays open for another attempt.
                editDialog.Close();
                PageUtil.ShowNotificationToastSuccess("StatusPartCategoryParameterSaved", partCategoryParameter.Name);
                // Listeners receive the parameter's ID as read after SaveChanges.
                GlobalActionManager.Instance.OnPartCategoryParameterUpdated(partCategoryParameter.PartCategoryParameterID);
            }
            catch (Exception ex)
            {
                PageUtil.ShowNotificationToastError(ex, "StatusPartCategoryParameterSaveUnsuccessful", partCategoryParameter.Name);
            }
            // The grid reloads after both success and failure.
            this.ReloadParameterGrid();
        }
    }
}
