using MCore.Model;
using MCore.Model.DtoAnnotations;
using MCore.Utils;
using MyParts.Model;
using System;
using System.Collections.Generic;

namespace MyParts.ExportImport
{
  /// <summary>
  /// Storage location which might be new or taken from combo box.
  /// </summary>
  public class ImportPartStorageLocation : NotifyDataErrorInfoBase
  {
    /// <summary>
    /// Name of the storage location.
    /// </summary>
    public string Name { get; set; } = String.Empty;

    private bool _createNew;
    public bool CreateNew
    {
      get { return _createNew; }
      set { SetProperty(ref _createNew, value); }
    }

    /// <summary>
    /// Combo source.
    /// </summary>
    [FormIgnore]
    public List<StorageLocation> ComboStorageLocations { get; set; }

    /// <summary>
    /// Combo selected value path.
    /// </summary>
    [FormIgnore]
    public int? StorageLocationID
    {
      get => _storageLocationID;
      set
      {
        // Unlike the manufacturer and package setters, this setter does not validate. Errors
        // change only when ValidateStorageLocationId is called.
        if (_storageLocationID != value)
        {
          _storageLocationID = value;
          OnPropertyChanged();
        }
      }
    }
    /// <summary>
    /// Starts at 0, which validation rejects.
    /// </summary>
    private int? _storageLocationID = 0;

    [FormIgnore]
    public bool PartStorageLocationIdMappable { get; set; }

    public void ValidateStorageLocationId()
    {
      ClearErrors(nameof(StorageLocationID));
      // Null and 0 both mean no storage location chosen.
      if (StorageLocationID == null || StorageLocationID == 0)
      {
        AddError(nameof(StorageLocationID), "StatusImportSelectValidStorageLocation".GetResourceText());
      }
    }
  }
}
