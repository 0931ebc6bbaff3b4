/*
 * Holds one manufacturer name found in the import and the database manufacturer ID it is mapped
 * to. Changing ManufacturerID re-runs validation, so a missing choice shows as an error on that
 * property.
 */
using MCore.Model;
using MCore.Model.DtoAnnotations;
using MCore.Utils;
using MyParts.Model;
using System;
using System.Collections.Generic;

namespace MyParts.ExportImport
{
  public class ImportPartManufacturer : NotifyDataErrorInfoBase
  {
    /// <summary>
    /// Name of the manufacturer.
    /// </summary>
    public string Name { get; set; } = String.Empty;

    /// <summary>
    /// Combo source.
    /// </summary>
    [FormIgnore]
    public List<Manufacturer> ComboManufacturers { get; set; }

    /// <summary>
    /// Combo selected value path.
    /// </summary>
    [FormIgnore]
    public int? ManufacturerID
    {
      // The setter validates before notifying, so listeners see the error state for the new value.
      // The initial 0 has no error until the ID is set or validated.
      get => _manufacturerID;
      set
      {
        if (_manufacturerID!=value)
        {
          _manufacturerID = value;
          ValidateManufacturerId();
          OnPropertyChanged();
        }
      }
    }
    private int? _manufacturerID = 0;

    [FormIgnore]
    public bool PartManufacturerIdMappable { get; set; }

    /// <summary>
    /// Both null and 0 count as no manufacturer chosen.
    /// </summary>
    public void ValidateManufacturerId()
    {
      ClearErrors(nameof(ManufacturerID));
      if (ManufacturerID == null || ManufacturerID == 0)
      {
        AddError(nameof(ManufacturerID), "StatusImportSelectValidManufacturer".GetResourceText());
      }
    }
  }
}
