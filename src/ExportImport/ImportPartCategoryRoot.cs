/*
 * Root of the import tree. It holds the top-level import categories with a three-state check box,
 * and the name-to-ID mapping lists used by ImportPart.ConvertToDbPart. It also holds the database
 * lists that fill the part form combos, and a database transaction. Checking the root cascades
 * down to the child categories, and VerifyCheckState derives the root's state back up from them.
 * Validate and ValidateParts total the results of the child categories.
 */
using MCore.Model;
using MCore.Model.DtoAnnotations;
using MCore.Utils;
using MyParts.Model;
using System.Collections.Generic;

namespace MyParts.ExportImport
{
  public class ImportPartCategoryRoot : NotifyPropertyBase
  {
    public string Name { get; set; } = "DbPartCategoryNameRoot".GetResourceText();

    public string SourceDirectory { get; set; }

    public List<ImportPartCategory> ChildCategories { get; set; } = new List<ImportPartCategory>();

    private bool? _isChecked = true;
    [FormIgnore]
    public bool? IsChecked
    {
      get { return _isChecked; }
      set
      {
        SetIsChecked(value, true);
      }
    }

    /// <summary>
    /// Set value for caller and cascade for children.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="updateChildren"></param>
    public void SetIsChecked(bool? value, bool updateChildren)
    {
      // The early return on an unchanged value also skips the cascade and the change notification.
      // A null (mixed) value is stored but never pushed down to children.
      if (value == _isChecked)
      {
        return;
      }
      _isChecked = value;
      if (updateChildren && _isChecked.HasValue && ChildCategories != null)
      {
        foreach (ImportPartCategory childNode in ChildCategories)
        {
          childNode.SetIsChecked(_isChecked, true, false);
        }
      }
      OnPropertyChanged(nameof(IsChecked));
    }

    /// <summary>
    /// Sets the root from its children without cascading back down. Children that all agree give
    /// their shared value; any difference gives null. For example, [true, true, false] gives null.
    /// An empty list also gives null.
    /// </summary>
    public void VerifyCheckState()
    {
      if (ChildCategories == null)
      {
        return;
      }
      bool? state = null;
      for (int i = 0; i < ChildCategories.Count; i++)
      {
        var current = ChildCategories[i].IsChecked;
        if (i == 0)
        {
          state = current;
        }
        else if (state != current)
        {
          state = null;
          break;
        }
      }
      SetIsChecked(state, false);
    }

    [FormIgnore]
    public bool? IsExpanded { get; set; } = true;

    public bool HasErrors
    {
      get
      {
        foreach (var cat in ChildCategories)
        {
          if (cat.HasErrors)
          {
            return true;
          }
        }
        return false;
      }
    }

    /// <summary>
    /// Validates each child's category ID, then raises HasErrors so bound views read it again.
    /// </summary>
    public void Validate()
    {
      foreach (var cat in ChildCategories)
      {
        cat.ValidateCategoryId();
      }
      OnPropertyChanged(nameof(HasErrors));
    }

    /// <summary>
    /// Total of the error counts returned by each child category's ValidateParts.
    /// </summary>
    public int ValidateParts()
    {
      int errorCount = 0;
      foreach (var cat in ChildCategories)
      {
        errorCount += cat.ValidateParts();
      }
      return errorCount;
    }

    public List<ImportPartManufacturer> ImportManufacturers { get; set; }
    public List<ImportPartPackage> ImportPackages { get; set; }
    public List<ImportPartStorageLocation> ImportStorageLocations { get; set; }

    public List<PartCategory> DbPartCategories {  get; set; }

    /// <summary>
    /// Manufacturers from import data base.
    /// </summary>
    public List<Manufacturer> DbPartsManufacturers { get; set; }

    /// <summary>
    /// Package categories from import data base.
    /// </summary>
    public List<PackageCategory> DbPartsPackageCategories { get; set; }

    /// <summary>
    /// Packages from import data base.
    /// </summary>
    public List<Package> DbPartsPackages { get; set; }

    /// <summary>
    /// Storage locations from import data base.
    /// </summary>
    public List<StorageLocation> DbPartsStorageLocations { get; set; }

    public System.Data.Entity.DbContextTransaction Transaction { get; set; }

    private readonly Dictionary<string, List<string>> _errorsByPropertyName = new();
  }
}
