/*
 * Turns one exported part record into a database Part, shows it as editable forms, and writes the
 * edited forms back into that Part. The calls must run in order: ConvertToDbPart builds DbPart,
 * ConvertToFormGroup builds forms from it, and ConvertBackToDbPart copies the form values back.
 * Names for manufacturer, package and storage location are looked up in the lists held by
 * ImportPartCategoryRoot. Parameter values are matched to the category's parameters through
 * DatabaseContext.ImportInstance. The package field's combo list is filtered by a package-category
 * field, and picking a package sets the mounting field; the two change handlers keep these fields
 * in step.
 */
using log4net;
using MCore.Model.DtoAnnotations;
using MCore.Model.FormElements;
using MCore.Model.Transform;
using MCore.Utils;
using MyParts.Model;
using MyParts.Pages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Data;

namespace MyParts.ExportImport
{
  public class ImportPart : ExportPart
  {
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Extra form field added to PartFormGroup by ConvertToFormGroup. It is not a Part property,
    /// and its value is the filter applied to the package combo list.
    /// </summary>
    private FormField _packageCategoryIdFormField;
    /// <summary>
    /// Cached in ConvertToFormGroup so the filter and change handlers can read and reset the
    /// selected package.
    /// </summary>
    private FormField _packageIdFormField;
    /// <summary>
    /// Cached so PackageId_FieldValueChanged can copy the chosen package's mounting into the form.
    /// </summary>
    private FormField _mountingFormField;

    public Part DbPart { get; set; }

    public FormGroup PartFormGroup { get; set; }

    public FormGroup PartParametersFormGroup { get; set; }

    private int _errorCount;
    /// <summary>
    /// Sum of validation errors over PartFormGroup only, recomputed by Element_ErrorsChanged.
    /// Errors in PartParametersFormGroup are not counted here.
    /// </summary>
    public int ErrorCount
    {
      get { return _errorCount; }
      set { SetProperty(ref _errorCount, value); }
    }

    public void ConvertToDbPart(ImportPartCategoryRoot importPartCategoryRoot)
    {
      // Starts with default IDs and null navigation properties; the lookups below replace the IDs
      // only when a name matches. A missing ParentCategory ID becomes 0.
      DbPart = new Part()
      {
        PartCategoryID = ParentCategory.PartCategoryID ?? 0,
        Name = PartNumber,
        ManufacturerPartName = ManufacturerPartNumber,
        Marking = Marking,
        Description = Description,
        Manufacturer = null,
        ManufacturerID = Model.Manufacturer.DEFAULT_MANUFACTURER_ID,
        Package = null,
        PackageID = Model.Package.DEFAULT_PACKAGE_ID,
        Mounting = MountsUtil.GetImportValue(Mounting),
        StorageLocation = null,
        StorageLocationID = Model.StorageLocation.DEFAULT_STORAGE_LOCATION_ID,
        StockLevel = StockLevel ?? 0,
        MinStockLevel = MinStockLevel ?? 0,
        Condition = ConditionsUtil.GetImportValue(Condition),
        Note = Note,
        Attachments = new List<PartAttachment>(),
        Parameters = new List<PartParameter>()
      };

      // Exact, case-sensitive name match against the root's import lists. A matched entry whose ID
      // is still null falls back to the default ID, so DbPart always ends up with a non-null ID.
      var importPartManufacturer = importPartCategoryRoot.ImportManufacturers.FirstOrDefault(m => m.Name.Equals(Manufacturer));
      if (importPartManufacturer != null)
      {
        DbPart.ManufacturerID = importPartManufacturer.ManufacturerID ?? Model.Manufacturer.DEFAULT_MANUFACTURER_ID;
      }
      var importPartPackage = importPartCategoryRoot.ImportPackages.FirstOrDefault(m => m.Name.Equals(Package));
      if (importPartPackage != null)
      {
        DbPart.PackageID = importPartPackage.PackageID ?? Model.Package.DEFAULT_PACKAGE_ID;
        // A matched package overrides the mounting mapped from the exported text. If the matched
        // package has no Package object, the result is UNKNOWN.
        DbPart.Mounting = importPartPackage.Package?.Mounting ?? Mounts.UNKNOWN;
      }
      var importPartStorageLocation = importPartCategoryRoot.ImportStorageLocations.FirstOrDefault(m => m.Name.Equals(StorageLocation));
      if (importPartStorageLocation != null)
      {
        DbPart.StorageLocationID = importPartStorageLocation.StorageLocationID ?? Model.StorageLocation.DEFAULT_STORAGE_LOCATION_ID;
      }

      // Must follow the initializer, because the category parameters are looked up by
      // DbPart.PartCategoryID.
      ConvertParameters();

      if (Attachments != null)
      {
        foreach (var exportAttachment in Attachments)
        {
          string name = exportAttachment.Name;
          // Name and file name are cut to the attachment column limits before the empty checks.
          // Only the stored values are shortened.
          if(name?.Length > PartAttachment.ATT_NAME_MAX_LEN)
          {
            // truncate
            name = name.Substring(0, PartAttachment.ATT_NAME_MAX_LEN);
          }
          var fileName = exportAttachment.FileName;
          if (fileName?.Length > PartAttachment.ATT_FILENAME_MAX_LEN)
          {
            // truncate
            fileName = fileName.Substring(0, PartAttachment.ATT_FILENAME_MAX_LEN);
          }
          var type = AttachmentTypeUtil.GetImportValue(exportAttachment.Type); // mapping of text to enum value
          // The attachment is dropped if its name, file name or source is empty, or if its type
          // text maps to UNKNOWN.
          if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(exportAttachment.SourceFileName) && type != AttachmentType.UNKNOWN)
          {
            // A source starting with "http" (in any case) is kept as given, with no file check.
            if (exportAttachment.SourceFileName?.StartsWithIgnoreCase("http")==true)
            {
              // absolute path, not on disk
              var newPartAttachment = new PartAttachment()
              {
                SourceFileName = exportAttachment.SourceFileName,
                FileName = fileName,
                Name = name,
                Type = type,
              };
              DbPart.Attachments.Add(newPartAttachment);
            }
            else
            {
              // under selected zip directory
              var sourcePath = Path.Combine(importPartCategoryRoot.SourceDirectory, exportAttachment.FileName);
              if (File.Exists(sourcePath))
              {
                var newPartAttachment = new PartAttachment()
                {
                  SourceFileName = sourcePath,
                  FileName = fileName,
                  Name = name,
                  Type = type,
                };
                DbPart.Attachments.Add(newPartAttachment);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// For each parameter defined on the part's category, finds an exported parameter whose name
    /// matches the invariant name, ignoring case. The value is normalised by the parameter type,
    /// and a PartParameter is added only when the result is non-empty. Exported parameters whose
    /// names match no category parameter are ignored, and a null category list adds nothing.
    /// </summary>
    private void ConvertParameters()
    {
      var partCategoryParameters = PageUtil.GetPartCategoryParameters(DatabaseContext.ImportInstance, DbPart.PartCategoryID);
      if (partCategoryParameters == null)
      {
        return;
      }
      foreach (var categoryParameter in partCategoryParameters)
      {
        var name = categoryParameter.NameInvariant;
        var partParam = Parameters?.FirstOrDefault(p => name.EqualsWithIgnoreCase(p.Name));
        if (partParam != null && !string.IsNullOrEmpty(partParam.Value))
        {
          string newVal = null;
          switch (categoryParameter.ParamType)
          {
            case ParamTypes.NUMBER:
              // A value that does not parse is dropped rather than stored as text.
              if (partParam.Value.TryParseInvariant(out double dblVal))
              {
                newVal = dblVal.ToStringInvariant();
              }
              break;
            case ParamTypes.MIN_MAX_RANGE:
              MCore.Model.MinMaxRange mmr = MCore.Model.MinMaxRange.Parse(partParam.Value);
              if (!mmr.IsEmpty())
              {
                newVal = mmr.ToString();
              }
              break;
            case ParamTypes.MIN_TYP_MAX:
              MCore.Model.MinTypMax mtm = MCore.Model.MinTypMax.Parse(partParam.Value);
              if (!mtm.IsEmpty())
              {
                newVal = mtm.ToString();
              }
              break;
            case ParamTypes.BOOLEAN:
              // Never empty, so a boolean parameter with any non-empty value is always stored. For
              // example, "yes" gives true.ToString(), and "no" or "1" give false.ToString().
              newVal = false.ToString();
              if (partParam.Value.EqualsWithIgnoreCaseAny(new string[] { "Yes", "True", "Igen", "x" }))
              {
                newVal = true.ToString();
              }
              break;
            case ParamTypes.DATE:
              // The date must already be in DATE_PATTERN. It is parsed with a null provider (the
              // current culture) and reformatted with the same pattern, so a value in any other
              // format is dropped.
              if (DateTime.TryParseExact(partParam.Value, PartCategoryParameter.DATE_PATTERN, null, System.Globalization.DateTimeStyles.None, out DateTime dt))
              {
                newVal = dt.ToString(PartCategoryParameter.DATE_PATTERN);
              }
              break;
            case ParamTypes.DIMENSION:
              // Same type as MIN_TYP_MAX but parsed with DIMENSION_SEPARATOR between the parts.
              MCore.Model.MinTypMax dim = MCore.Model.MinTypMax.Parse(partParam.Value, MCore.Model.MinTypMax.DIMENSION_SEPARATOR);
              if (!dim.IsEmpty())
              {
                newVal = dim.ToString();
              }
              break;
            case ParamTypes.ENUMERATION:
              var enumValues = categoryParameter.EnumValuesList;
              // Whatever SelectWithIgnoreCaseAny returns against the category's enum values is
              // stored. A null or empty result drops the parameter at the check below.
              newVal = partParam.Value.SelectWithIgnoreCaseAny(enumValues);
              break;
            default:
              newVal = partParam.Value;
              break;
          }
          if (!string.IsNullOrEmpty(newVal))
          {
            var partParameter = new PartParameter()
            {
              PartCategoryParameter = categoryParameter,
              PartCategoryParameterID = categoryParameter.PartCategoryParameterID,
              Value = newVal
            };
            DbPart.Parameters.Add(partParameter);
          }
        }
      }
    }

    /// <summary>
    /// Needs DbPart from ConvertToDbPart. Binds the manufacturer, package and storage-location
    /// fields to the root's database lists, adds the package-category filter field, and subscribes
    /// to error changes before validating so ErrorCount reflects the first validation.
    /// </summary>
    public void ConvertToFormGroup(ImportPartCategoryRoot importPartCategoryRoot)
    {
      PartFormGroup = Dto2Model.CreateFormGroup(DbPart);

      FormField manufacturerIdFormField = PartFormGroup.Properties["ManufacturerID"] as FormField;
      manufacturerIdFormField.ComboItemsSource = importPartCategoryRoot.DbPartsManufacturers;
      manufacturerIdFormField.ComboSelectedValuePath = "ManufacturerID";
      manufacturerIdFormField.ComboDisplayMemberPath = "ComboName";

      var packageCategoryId = PackageCategory.DEFAULT_PACKAGE_CATEGORY_ID;
      var packageList = importPartCategoryRoot.DbPartsPackages;
      // Only a real package gives a starting filter. For example, PackageID 7 whose list entry has
      // PackageCategoryID 3 starts the filter at 3. The default package, or an ID missing from the
      // list, leaves the default category, which shows every package.
      if (DbPart.PackageID> Model.Package.DEFAULT_PACKAGE_ID)
      {
        packageCategoryId = packageList?.FirstOrDefault(p => p.PackageID == DbPart.PackageID)?.PackageCategoryID ?? packageCategoryId;
      }
      _packageCategoryIdFormField = Dto2Model.CreateFormElement(packageCategoryId) as FormField;
      PartFormGroup.Properties.Add("PackageCategoryID", _packageCategoryIdFormField);
      _packageCategoryIdFormField.ComboItemsSource = importPartCategoryRoot.DbPartsPackageCategories;
      _packageCategoryIdFormField.ComboSelectedValuePath = "PackageCategoryID";
      _packageCategoryIdFormField.ComboDisplayMemberPath = "ComboName";

      _packageCategoryIdFormField.FieldValueChanged += PackageCategoryId_FieldValueChanged;

      _packageCategoryIdFormField.LabelText = "LabelPartPackageFilter".GetResourceText();
      _packageIdFormField = PartFormGroup.Properties["PackageID"] as FormField;
      _packageIdFormField.ComboSelectedValuePath = "PackageID";
      _packageIdFormField.ComboDisplayMemberPath = "ComboName";

      // Subscribed before the package list view is built. The view comes from
      // UpdatePackageListAndView and is not assigned to ComboItemsSource above.
      _packageIdFormField.FieldValueChanged += PackageId_FieldValueChanged;

      UpdatePackageListAndView(packageList);

      _mountingFormField = PartFormGroup.Properties["Mounting"] as FormField;

      FormField storageLocationIdFormField = PartFormGroup.Properties["StorageLocationID"] as FormField;
      storageLocationIdFormField.ComboItemsSource = importPartCategoryRoot.DbPartsStorageLocations;
      storageLocationIdFormField.ComboSelectedValuePath = "StorageLocationID";
      storageLocationIdFormField.ComboDisplayMemberPath = "ComboName";

      // Mounting is editable only while PackageID is the default package. Otherwise it follows the
      // chosen package through PackageId_FieldValueChanged.
      PartFormGroup.AddEditableCondition(nameof(DbPart.Mounting), nameof(DbPart.PackageID), FormConditionOperator.Equal, new string[] { Model.Package.DEFAULT_PACKAGE_ID.ToString() });

      foreach (FormElement formElement in PartFormGroup.Properties.Values)
      {
        // Covers every field, including the added PackageCategoryID field.
        formElement.ErrorsChanged += Element_ErrorsChanged;
      }

      PartFormGroup.Validate();

      PartParametersFormGroup = PageUtil.CreatePartParametersFormGroup(DatabaseContext.ImportInstance, DbPart);

      PartParametersFormGroup.Validate();
    }

    public void ConvertBackToDbPart()
    {
      // Copies the edited form values onto DbPart, then saves the parameter form through the
      // import database context.
      Model2Dto.SetDto(DbPart, PartFormGroup);
      PageUtil.SaveParamsFormGroup(DatabaseContext.ImportInstance, DbPart, PartParametersFormGroup);
    }

    /// <summary>
    /// Make combo box list filterable. Otherwise editing it with combo box's Text property
    /// does not work.
    /// </summary>
    /// <param name="packageList"></param>
    private void UpdatePackageListAndView(List<Model.Package> packageList)
    {
      // Replaces any earlier view source. Source_Filter reads _packageCategoryIdFormField, so that
      // field must exist before Refresh runs.
      _packageViewSource = new CollectionViewSource()
      {
        Source = packageList
      };
      _packageViewSource.Filter += Source_Filter;
      _packageIdFormField.ComboItemsSource = _packageViewSource.View;
      _packageViewSource.View.Refresh();
    }

    private CollectionViewSource _packageViewSource;

    /// <summary>
    /// Called when package ID of part changes (when package category ID changes, too)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args">FilterEventArgs, typed EventArgs so that reflecting over ImportPart (JSON import) loads no WPF type.</param>
    private void Source_Filter(object sender, EventArgs args)
    {
      // Keeps the default package visible under any filter, so ValidatePackageId can always fall
      // back to it. With the default category selected, all packages pass. Otherwise only packages
      // whose PackageCategoryID equals the filter pass.
      FilterEventArgs e = (FilterEventArgs)args;
      int filt = _packageCategoryIdFormField.GetValue();
      Package p = e.Item as Package;
      if(p.PackageID == Model.Package.DEFAULT_PACKAGE_ID)
      {
        e.Accepted = true;
        return;
      }
      if (filt == PackageCategory.DEFAULT_PACKAGE_CATEGORY_ID)
      {
        e.Accepted = true;
        return;
      }
      if (p.PackageCategoryID == filt)
      {
        e.Accepted = true;
        return;
      }
      e.Accepted = false;
    }

    private void PackageCategoryId_FieldValueChanged(object sender, PropertyChangedEventArgs e)
    {
      // Re-runs Source_Filter with the new category, then checks that the selected package is
      // still visible.
      _packageViewSource.View.Refresh();
      ValidatePackageId();
    }

    private void ValidatePackageId()
    {
      // Searches only the filtered view. A package hidden by the new category is not found, and
      // the selection resets to the default package. A visible package is set again with its own
      // ID.
      var package = _packageViewSource.View.Cast<Model.Package>().FirstOrDefault(p => p.PackageID == _packageIdFormField.GetValue());
      if (package == null)
      {
        // no filter match, set to default
        _packageIdFormField.SetValue(Model.Package.DEFAULT_PACKAGE_ID);
      }
      else
      {
        _packageIdFormField.SetValue(package.PackageID);
      }
    }

    /// <summary>
    /// Sets mounting type according to package chosen.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PackageId_FieldValueChanged(object sender, PropertyChangedEventArgs e)
    {
      // prevent from recursing into a loop
      _packageCategoryIdFormField.FieldValueChanged -= PackageCategoryId_FieldValueChanged;
      // Only a real package (ID above the default) changes mounting. The package is looked up in
      // the unfiltered source list, so a hidden package still supplies its mounting.
      var ff = sender as FormField<int>;
      if (ff.FieldValue> Model.Package.DEFAULT_PACKAGE_ID)
      {
        var plist = _packageViewSource?.Source as List<Package>;
        Package? package = plist?.FirstOrDefault(p => p.PackageID == ff.FieldValue);
        if (package != null)
        {
          _mountingFormField.SetValue(package.Mounting);
        }
      }
      _packageCategoryIdFormField.FieldValueChanged += PackageCategoryId_FieldValueChanged;
    }

    /// <summary>
    /// Recounts from scratch on every change, so ErrorCount equals the current total errors on
    /// PartFormGroup fields.
    /// </summary>
    private void Element_ErrorsChanged(object? sender, DataErrorsChangedEventArgs e)
    {
      int errorCount = 0;
      foreach (FormElement formElement in PartFormGroup.Properties.Values)
      {
        errorCount += formElement.ValidationErrors.Count;
      }
      ErrorCount = errorCount;
    }
  }
}
