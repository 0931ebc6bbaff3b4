namespace MyParts.Pages;

/// <summary>
/// Serves as an input object to start the Add package dialog for
/// the selected mount, if any.
/// </summary>
public class TabInputAddPackage
{

#region Properties

  /// <summary>
  /// Mount preselected in the add dialog. It is null when none is chosen.
  /// </summary>
  public Model.Mounts Mount { get; set; }


  /// <summary>
  /// Starts at the default package category unless the caller sets another.
  /// </summary>
  public int PackageCategoryId { get; set; } = Model.PackageCategory.DEFAULT_PACKAGE_CATEGORY_ID;


#endregion

}
