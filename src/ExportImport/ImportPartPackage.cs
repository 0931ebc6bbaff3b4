using MCore.Model;
using MCore.Model.DtoAnnotations;
using MCore.Utils;
using MyParts.Model;
using System;
using System.Collections.Generic;

namespace MyParts.ExportImport
{
  /// <summary>
  /// Package which might be new or taken from combo box.
  /// </summary>
  public class ImportPartPackage : NotifyDataErrorInfoBase
  {
    /// <summary>
    /// Name of the package.
    /// </summary>
    public string Name { get; set; } = String.Empty;

    /// <summary>
    /// Combo source.
    /// </summary>
    [FormIgnore]
    public List<Package> ComboPackages { get; set; }

    /// <summary>
    /// Combo selected value path.
    /// </summary>
    [FormIgnore]
    public int? PackageID
    {
      get => _packageID;
      set
      {
        // Validation and notification run only on a real change, so assigning the same value does
        // not revalidate.
        if (_packageID != value)
        {
          _packageID = value;
          ValidatePackageId();
          OnPropertyChanged();
        }
      }
    }
    /// <summary>
    /// Starts at 0, which validation rejects. The error appears only after a change or an explicit
    /// ValidatePackageId.
    /// </summary>
    private int? _packageID = 0;

    /// <summary>
    /// The new package.
    /// </summary>
    [FormIgnore]
    public Package Package { get; set; }

    [FormIgnore]
    public bool PartPackageIdMappable { get; set; }

    public void ValidatePackageId()
    {
      ClearErrors(nameof(PackageID));
      // Null and 0 both mean no package chosen.
      if(PackageID==null || PackageID==0)
      {
        AddError(nameof(PackageID), "StatusImportSelectValidPackage".GetResourceText());
      }
    }
  }
}
