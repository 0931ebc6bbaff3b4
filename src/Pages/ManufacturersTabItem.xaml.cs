/*
 * Lists all manufacturers in a filterable grid and runs their add, edit, delete and show-parts
 * actions against the shared database context. Columns and grid event handlers are wired once, on
 * the tab's first Loaded. Rows are refetched whenever the grid raises Loaded and after every save
 * or delete attempt, whether it succeeded or not. Editing builds a FormGroup from the entity,
 * shows it in a dialog, copies the values back, creates or replaces the logo assets, and then
 * saves. Deleting first moves the manufacturer's parts to the default manufacturer and reverts the
 * pending changes if the save fails.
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
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static MCore.Icons.FontIcon;

namespace MyParts.Pages;

/// <summary>
/// Interaction logic for ManufacturersTabItem.xaml
/// </summary>
public partial class ManufacturersTabItem : MSimpleTabItem, INotifyPropertyChanged
{

  /// <summary>
  /// In a static field initializer, GetCurrentMethod returns the static constructor, whose
  /// declaring type is this class, so the logger is named after it.
  /// </summary>
  private static readonly IGuiLog Log = GuiLog.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

  /// <summary>
  /// This is a shared singleton context, so entity changes stay tracked here until SaveChanges.
  /// That is why a failed delete reloads the affected entities.
  /// </summary>
  private readonly DatabaseContext db;

  private bool gridInitialized;
  /// <summary>
  /// Holds the last loaded list, sorted by name, and is null until the first reload succeeds. The
  /// name-uniqueness rule and the delete confirmation message both read it.
  /// </summary>
  private List<Manufacturer> manufacturers = null;

  public event PropertyChangedEventHandler? PropertyChanged;
  public void OnPropertyChanged([CallerMemberName] string propertyName = "") =>
      PropertyChanged?.Invoke(this, new(propertyName));


#region Constructors

  public ManufacturersTabItem()
  {
    InitializeComponent();
    _rootLayout.DataContext = this;
    db = DatabaseContext.Instance;

    // Loaded can fire more than once for a tab, so the grid is only initialized the first time.
    Loaded += (s, o) =>
    {
      if (gridInitialized) return;
      gridInitialized = true;
      InitManufacturerGrid();
    };
  }

#endregion


#region Manufacturer grid

  /// <summary>
  /// ProcessInput compares incoming input with this value to open the add dialog.
  /// </summary>
  public static readonly string INPUT_OPEN_ADD_MANUFACTURER_DIALOG = "ShowAddManufacturerDialog";

  /// <summary>
  /// Header texts come from resources. ImageClicked compares the logo header text with the
  /// FieldName of the clicked column.
  /// </summary>
  private readonly string COLUMN_MANUFACTURER_ID = StringUtil.GetResourceText("ColumnManufacturerID");
  private readonly string COLUMN_MANUFACTURER_LOGO = StringUtil.GetResourceText("ColumnManufacturerLogo");
  private readonly string COLUMN_MANUFACTURER_NAME = StringUtil.GetResourceText("ColumnManufacturerName");
  private readonly string COLUMN_MANUFACTURER_SHORT_NAME = StringUtil.GetResourceText("ColumnManufacturerShortName");
  private readonly string COLUMN_MANUFACTURER_DESCRIPTION = StringUtil.GetResourceText("ColumnManufacturerDescription");
  private readonly string COLUMN_MANUFACTURER_URL = StringUtil.GetResourceText("ColumnManufacturerURL");
  private readonly string COLUMN_MANUFACTURER_IC_LOGO = StringUtil.GetResourceText("ColumnManufacturerICLogo");
  private readonly string COLUMN_MANUFACTURER_PART_COUNT = StringUtil.GetResourceText("ColumnManufacturerPartsCount");
  private readonly string COLUMN_MANUFACTURER_ACTION_SHOW_DETAILS = StringUtil.GetResourceText("ColumnManufacturerActionShowDetails");
  private readonly string COLUMN_MANUFACTURER_ACTION_EDIT = StringUtil.GetResourceText("ColumnManufacturerActionEdit");
  private readonly string COLUMN_MANUFACTURER_ACTION_DELETE = StringUtil.GetResourceText("ColumnManufacturerActionDelete");
  private readonly string COLUMN_MANUFACTURER_ACTION_SHOW_PARTS = StringUtil.GetResourceText("ColumnManufacturerActionShowPartFromThisManufacturer");


  private void InitManufacturerGrid()
  {
    Log.Debug("Init manufacturer grid.");

    // This image column is bound to FullLogoPath. The hand cursor and tooltip show that clicking
    // the logo opens the details dialog.
    ColumnDef logoColumnDef = ColumnDef.Create(COLUMN_MANUFACTURER_LOGO, typeof(Manufacturer), nameof(Manufacturer.FullLogoPath),
      specialColumnType: ColumnDef.SpecialColumnTypes.Image);
    logoColumnDef.ImageCursor = Cursors.Hand;
    logoColumnDef.ImageTooltip = StringUtil.GetResourceText("LabelManufacturerShowManufacturerDetailsTooltip");

    // Bound through the nested path "Parts.Count", so each row shows the size of that
    // manufacturer's Parts collection.
    ColumnDef partCountColumnDef = ColumnDef.Create(COLUMN_MANUFACTURER_PART_COUNT, typeof(Manufacturer), "Parts.Count");
    partCountColumnDef.HeaderToolTip = StringUtil.GetResourceText("ColumnManufacturerPartsCountTooltip");

    // Of the four action columns, Delete passes IsDeletable as its field and Show parts passes
    // HasParts. The other two pass no field, and only the Show parts column can be hidden.
    List<ColumnDef> columnDefs =
    [
      ColumnDef.Create(COLUMN_MANUFACTURER_ID, typeof(Manufacturer), nameof(Manufacturer.ManufacturerID), allowSorting: false),
      logoColumnDef,
      ColumnDef.Create(COLUMN_MANUFACTURER_NAME, typeof(Manufacturer), nameof(Manufacturer.Name)),
      ColumnDef.Create(COLUMN_MANUFACTURER_SHORT_NAME, typeof(Manufacturer), nameof(Manufacturer.ShortName)),
      ColumnDef.Create(COLUMN_MANUFACTURER_DESCRIPTION, typeof(Manufacturer), nameof(Manufacturer.Description)),
      ColumnDef.Create(COLUMN_MANUFACTURER_URL, typeof(Manufacturer), nameof(Manufacturer.URL),
      specialColumnType: ColumnDef.SpecialColumnTypes.LinkButton),
      ColumnDef.Create(COLUMN_MANUFACTURER_IC_LOGO, typeof(Manufacturer), nameof(Manufacturer.FullICLogoPath),
      specialColumnType: ColumnDef.SpecialColumnTypes.Image),
      partCountColumnDef,
      ColumnDef.Create(COLUMN_MANUFACTURER_ACTION_SHOW_DETAILS, typeof(Manufacturer), allowSorting: false, specialColumnType: ColumnDef.SpecialColumnTypes.ActionButton,
      actionButtonIcon: FontIconType.ManufacturerDetails),
      ColumnDef.Create(COLUMN_MANUFACTURER_ACTION_EDIT, typeof(Manufacturer), allowSorting: true, specialColumnType: ColumnDef.SpecialColumnTypes.ActionButton,
      actionButtonIcon: FontIconType.Edit),
      ColumnDef.Create(COLUMN_MANUFACTURER_ACTION_DELETE, typeof(Manufacturer), nameof(Manufacturer.IsDeletable), allowSorting: true, specialColumnType: ColumnDef.SpecialColumnTypes.ActionButton,
      actionButtonIcon: FontIconType.Delete),
      ColumnDef.Create(COLUMN_MANUFACTURER_ACTION_SHOW_PARTS, typeof(Manufacturer), nameof(Manufacturer.HasParts), allowSorting: false, specialColumnType: ColumnDef.SpecialColumnTypes.ActionButton,
      actionButtonIcon: FontIconType.Part, canBeHidden: true)
    ];
    ManufacturerGrid.SetColumns(columnDefs);

    // Runs on every Loaded of the grid, not just the first, so rows are refetched each time the
    // grid loads again.
    ManufacturerGrid.Loaded += (s, o) => ReloadManufacturerGrid();

    ManufacturerGrid.ActionButtonClicked += (s, e) =>
    {
      // Each of the four action columns has its own icon, so the icon alone identifies the action.
      // An icon with no case here is ignored.
      switch (e.ColumnDef.ActionButtonIcon)
      {
        case FontIconType.ManufacturerDetails:
          Log.Info("Show manufacturer details clicked.");
          PageUtil.ShowManufacturerDetailsDialog(e.Dto as Manufacturer);
          break;
        case FontIconType.Edit:
          Log.Info("Edit manufacturer clicked.");
          EditManufacturer(e.Dto as Manufacturer);
          break;
        case FontIconType.Delete:
          Log.Info("Delete manufacturer clicked.");
          DeleteManufacturer(e.Dto as Manufacturer);
          break;
        case FontIconType.Part:
          Log.Info("Show parts clicked.");
          ShowPartsWithThisManufacturer(e.Dto as Manufacturer);
          break;
      }
    };

    ManufacturerGrid.ImageClicked += (s, e) =>
    {
      Log.Info("Manufacturer image clicked.");
      // Opens the details dialog only when the clicked column's FieldName equals the logo header
      // text. Clicks on other image columns are only logged.
      if (COLUMN_MANUFACTURER_LOGO.Equals(e.ColumnDef.FieldName))
      {
        PageUtil.ShowManufacturerDetailsDialog(e.Dto as Manufacturer);
      }
    };

    ManufacturerGrid.RowDoubleClicked += (s, e) =>
    {
      Log.Info("Manufacturer row double clicked.");
      // A double-click on a row is a shortcut for the edit action.
      EditManufacturer(e.Dto as Manufacturer);
    };
  }


  private void ReloadManufacturerGrid()
  {
    Log.Debug("Reload manufacturer grid.");

    try
    {
      // Loads all manufacturers and then sorts them by name in memory, so "Zeta" and "Acme" become
      // "Acme", "Zeta". If the query throws, the previous list and rows stay and an error toast is
      // shown.
      manufacturers = db.Manufacturers.ToList().OrderBy(c => c.Name).ToList();
      ManufacturerGrid.SetFilterableRows(manufacturers);
    }
    catch (Exception ex)
    {
      PageUtil.ShowNotificationToastError(ex, "StatusManufacturerLoadUnsuccessful");
    }
  }


  private void ButtonDetailedFilter_Click(object sender, RoutedEventArgs e)
  {
    Log.Info("Details filter button clicked.");
    ManufacturerGrid.SearchInfo.ShowDetailedFilterDialog();
  }


  private void ButtonManufacturerAdd_Click(object sender, RoutedEventArgs e)
  {
    Log.Info("Add manufacturer clicked.");
    // Passing null makes EditManufacturer create a new entity and use the add title.
    EditManufacturer(null);
  }


#endregion


#region Dialogs and buttons

  private void DeleteManufacturer(Manufacturer manufacturer)
  {
    // A null Parts collection counts as zero, which selects the message for an unused
    // manufacturer.
    int partCount = manufacturer?.Parts?.Count ?? 0;
    string message;
    if (partCount == 0)
    {
      message = StringUtil.GetFormattedResourceText("MessageManufacturerDeleteUnusedConfirmation", manufacturer.Name);
    }
    else
    {
      // Name of the default manufacturer in the last loaded list, or null if it is not there. For
      // a manufacturer with 3 parts, the message gets its own name, 3, and this name as the place
      // the parts go.
      string unknown = manufacturers?.FirstOrDefault(p => p.ManufacturerID == Manufacturer.DEFAULT_MANUFACTURER_ID)?.Name;
      message = StringUtil.GetFormattedResourceText("MessageManufacturerDeleteUsedConfirmation", manufacturer.Name, partCount, unknown);
    }

    DialogWindow dialog = DialogManager.Instance.ShowConfirmationDialog(StringUtil.GetResourceText("TitleConfirmation"), message, StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonDelete"));
    // The right-hand Delete button is styled as a warning.
    dialog.ButtonRightType = MButton.ButtonType.Warning;

    dialog.ButtonRightEvent += (o, s) =>
    {
      string name = manufacturer.Name;
      // The parts are copied to a list before reassignment, so a failed save can reload each one.
      List<Part> parts = manufacturer.Parts?.ToList() ?? [];
      bool saved = false;
      try
      {
        // Parts are kept rather than removed. Each part's ManufacturerID is set to the default ID
        // before the manufacturer is removed, and both changes go out in the same SaveChanges.
        if (partCount > 0)
        {
          Log.Debug($"Update {manufacturer.Parts.Count} to unknown manufacturer.");
          foreach (Part part in manufacturer.Parts)
            part.ManufacturerID = Manufacturer.DEFAULT_MANUFACTURER_ID;
        }

        Log.Debug($"Delete manufacturer {name}");
        db.Manufacturers.Remove(manufacturer);
        db.SaveChanges();
        // From here on the delete is in the database. Later failures, such as asset removal or
        // notifications, must not trigger a revert.
        saved = true;

        Log.Debug($"Delete assets of {name}");
        // Logo files are removed only after the database save has succeeded.
        AssetManager.RemoveAsset(manufacturer.LogoPath);
        AssetManager.RemoveAsset(manufacturer.ICLogoPath);

        dialog.Close();
        PageUtil.ShowNotificationToastSuccess("StatusManufacturerDeleted", name);
        GlobalActionManager.Instance.OnManufacturerDeleted(manufacturer.ManufacturerID);
      }
      catch (Exception ex)
      {
        // Reverts only when SaveChanges did not complete, which discards the pending removal and
        // part reassignments.
        if (!saved)
          RevertPendingDelete(manufacturer, parts);
        PageUtil.ShowNotificationToastError(ex, "StatusManufacturerDeleteUnsuccessful", name);
      }
      // Runs after both success and failure, so the grid matches the database again.
      ReloadManufacturerGrid();
    };
  }


  /// <summary>
  /// Sets the manufacturer and its parts, as taken before the delete, back to their database
  /// values, so a failed delete does not stay pending in the shared context.
  /// </summary>
  private void RevertPendingDelete(Manufacturer manufacturer, List<Part> parts)
  {
    // Reload re-reads each entity from the database and replaces its pending state and values.
    try
    {
      db.Entry(manufacturer).Reload();
      foreach (Part part in parts)
        db.Entry(part).Reload();
    }
    catch (Exception ex)
    {
      // A failed revert is only logged and not rethrown, so the caller still shows its own error
      // toast.
      Log.Info($"Reverting pending delete failed: {ex.Message}");
    }
  }


  private void EditManufacturer(Manufacturer manufacturer)
  {
    // True only for the default manufacturer. Its short name, URL and logo fields are hidden
    // below, leaving the name and the rest of the form.
    bool unknownManufacturer = manufacturer?.ManufacturerID == Manufacturer.DEFAULT_MANUFACTURER_ID;
    bool addManufacturer = manufacturer == null;
    string title = StringUtil.GetResourceText("TitleEditManufacturer");
    if (addManufacturer)
    {
      manufacturer = new Manufacturer();
      title = StringUtil.GetResourceText("TitleAddNewManufacturer");
    }

    // These values are captured before the form writes back, so the asset calls below receive both
    // the old and the new name and paths.
    string oldName = manufacturer.Name;
    string oldLogoPath = manufacturer.LogoPath;
    string oldICLogoPath = manufacturer.ICLogoPath;


    FormGroup formGroup = Dto2Model.CreateFormGroup(manufacturer);

    // Adds a uniqueness check on Name against the loaded list. The entity's current name is also
    // passed, which is null for a new manufacturer.
    UniqueColumnRule uniqueColumnRule = new(manufacturers, nameof(Manufacturer.Name), manufacturer.Name);
    (formGroup.Properties[nameof(Manufacturer.Name)] as FormField).ValidationRules.Add(uniqueColumnRule);

    (formGroup.Properties[nameof(Manufacturer.ShortName)] as FormField).IsVisible = !unknownManufacturer;
    (formGroup.Properties[nameof(Manufacturer.URL)] as FormField).IsVisible = !unknownManufacturer;
    (formGroup.Properties[nameof(Manufacturer.LogoPath)] as FormField).IsVisible = !unknownManufacturer;
    (formGroup.Properties[nameof(Manufacturer.ICLogoPath)] as FormField).IsVisible = !unknownManufacturer;

    EditManufacturerForm content = new(formGroup);
    DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(title, null, StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonSave"), content, null, 512);

    // The dialog stays open after validation errors and after any failure. It closes only once
    // SaveChanges has succeeded.
    dialog.ButtonRightEvent += async (o, s) =>
    {
      // Validate returns a count of errors, and any nonzero count stops the save.
      if (formGroup.Validate() > 0)
      {
        DialogManager.Instance.ShowNotificationToastValError();
        return;
      }
      try
      {
        Log.Debug($"Save new/edited manufacturer: {manufacturer.Name}");
        // Copies the form values into the entity. An edited manufacturer came from the tracked
        // list, so SaveChanges persists it without an Add.
        Model2Dto.SetDto(manufacturer, formGroup);

        // Each call gets the old and new names, the old and current paths, and the file chosen in
        // the form. It returns the path to store on the entity.
        manufacturer.LogoPath = await AssetManager.CreateOrReplaceImageAsset(AssetManager.AssetType.ManufacturerLogo, oldName, manufacturer.Name, oldLogoPath, manufacturer.LogoPath, content.FormSelectLogoPath);
        manufacturer.ICLogoPath = await AssetManager.CreateOrReplaceImageAsset(AssetManager.AssetType.ManufacturerIcLogo, oldName, manufacturer.Name, oldICLogoPath, manufacturer.ICLogoPath, content.FormSelectICLogoPath);

        // Only a new entity needs Add before saving.
        if (addManufacturer)
        {
          db.Manufacturers.Add(manufacturer);
        }

        db.SaveChanges();

        dialog.Close();
        PageUtil.ShowNotificationToastSuccess("StatusManufacturerSaved", manufacturer.Name);
        GlobalActionManager.Instance.OnManufacturerUpdated(manufacturer.ManufacturerID);
      }
      catch (Exception ex)
      {
        PageUtil.ShowNotificationToastError(ex, "StatusManufacturerSaveUnsuccessful", manufacturer.Name);
      }
      // Runs after both success and failure, so the grid shows the values actually stored.
      ReloadManufacturerGrid();
    };
  }


  private void ShowPartsWithThisManufacturer(Manufacturer manufacturer)
  {
    if (manufacturer != null)
    {
      // Nothing opens for a null manufacturer or for one whose Parts collection is null or empty.
      if (manufacturer.Parts?.Count > 0)
      {
        // Filters the parts tab by this manufacturer's name, with a category ID worked out from
        // its parts.
        TabInputParts partFilter = new()
        {
          Command = "FilterManufacturer",
          PartCategoryId = PageUtil.GetDistinctParentCategoryId(manufacturer.Parts),
          PartFilter = manufacturer.Name
        };
        WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTS, partFilter, true, false);
      }
    }
  }


#endregion


#region Input and output

  public override void ProcessInput(object input)
  {
    // Calls Equals on the constant string, so null or non-string input matches nothing and is
    // ignored.
    if (INPUT_OPEN_ADD_MANUFACTURER_DIALOG.Equals(input))
    {
      Log.Debug($"Process input: {input?.ToString()}");
      EditManufacturer(null);
    }
  }


#endregion

}
