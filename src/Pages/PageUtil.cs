/*
 * Static helpers that load entity lists from a DatabaseContext for tree views and combo boxes,
 * build form groups, and show the part, package, manufacturer, settings and about dialogs through
 * the shared DialogManager. Tree loaders fetch root rows with their children, sort each level by
 * name in memory, and select and expand the first root; combo loaders sort by name and move the
 * default entry to index 0. CreatePartParametersFormGroup turns stored parameter strings into
 * typed form elements keyed by NameKey, and SaveParamsFormGroup reads those same keys back into
 * strings, so the two must be used as a pair. Load or save failures are logged and shown as an
 * error toast instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MCore.GuiElements;
using MCore.GuiElements.Common;
using MCore.GuiElements.Util;
using static MCore.Icons.FontIcon;
using MCore.Model;
using MCore.Model.FormElements;
using MCore.Model.Transform;
using MCore.Startup;
using MCore.Utils;
using MCore.Workspace;
using MyParts.MetaSearch;
using MyParts.Model;
using MyParts.Model.Enums;

namespace MyParts.Pages
{
	public static class PageUtil
	{
		/// <summary>
		/// Tab id prefix for an existing part; OpenEditPartTab appends the part's attachment
		/// subdirectory, so each part maps to one tab id.
		/// </summary>
		public const string TAB_ID_PART_PREFIX = "Part/";
		/// <summary>
		/// Tab id prefix for a part that is not yet saved; OpenEditPartTab appends a temp
		/// attachment subdirectory.
		/// </summary>
		public const string TAB_ID_NEWPART_PREFIX = "NewPart/";

		/// <summary>
		/// One logger shared by every helper, named after this class through reflection on the
		/// current method's declaring type.
		/// </summary>
		private static readonly IGuiLog Log = GuiLog.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Returns the root storage locations with each level sorted by Name, the first root
		/// selected and expanded, and the default location moved to the front of that root's
		/// children. On a failed query it shows an error toast and returns null.
		/// </summary>
		public static List<StorageLocation> ReloadStorageLocationTreeView(DatabaseContext? db)
		{
			List<StorageLocation>? storageLocationsTreeList = null;

			try
			{
				// The Where and Include run in the database; OrderBy comes after ToList, so
				// sorting uses in-memory string comparison.
				storageLocationsTreeList = db!.StorageLocations
					.Where(c => c.ParentLocation == null)
					.Include(x => x.ChildLocations)
					.ToList()
					.OrderBy(c => c.Name)
					.ToList();

				foreach (StorageLocation location in storageLocationsTreeList)
				{
					SortStorageLocationChildren(location);
				}

				// First() throws on an empty result; the catch below then shows a toast, and
				// because the list was already assigned the method returns it empty.
				StorageLocation? firstItem = storageLocationsTreeList?.First();
				if (firstItem != null)
				{
					firstItem.IsSelected = true;
					firstItem.IsExpanded = true;
					// Only the first root's direct children are searched for the default location;
					// deeper levels keep plain name order.
					StorageLocation? locationDefault = firstItem.ChildLocations?.FirstOrDefault(p => p.StorageLocationID == StorageLocation.DEFAULT_STORAGE_LOCATION_ID);
					if (locationDefault != null)
					{
						// Remove then Insert at 0 moves the default entry to the top, e.g. [Bin,
						// Default, Shelf] becomes [Default, Bin, Shelf]. The IList cast works
						// because SortStorageLocationChildren has already replaced ChildLocations
						// with a List.
						firstItem.ChildLocations!.Remove(locationDefault);
						(firstItem.ChildLocations as IList)?.Insert(0, locationDefault);
					}
				}
			}
			catch(Exception exc)
			{
				ShowNotificationToastError(exc, "StatusStorageLocationLoadUnsuccessful", null);
			}

			return storageLocationsTreeList!;
		}

		/// <summary>
		/// Depth-first: replaces each ChildLocations collection with a new List ordered by Name,
		/// then recurses into the reordered children.
		/// </summary>
		private static void SortStorageLocationChildren(StorageLocation location)
		{
			if (location.ChildLocations != null)
			{
				location.ChildLocations = location.ChildLocations.OrderBy(m => m.Name).ToList();

				foreach (StorageLocation child in location.ChildLocations)
				{
					SortStorageLocationChildren(child);
				}
			}
		}

		/// <summary>
		/// Depth-first search for the given ID. On a match it sets IsSelected and raises
		/// PropertyChanged itself; each ancestor on the way back is marked expanded, so the path to
		/// the match opens. Example: Root &gt; Shelf &gt; Bin with Bin's ID selects Bin and expands
		/// Shelf and Root. Earlier selections are not cleared, and the first match in iteration
		/// order wins.
		/// </summary>
		public static StorageLocation? SelectAndExpandStorageLocation(ICollection<StorageLocation>? storageLocations, int storageLocationID)
		{
			if (storageLocations == null)
			{
				return null;
			}

			foreach (StorageLocation storageLocation in storageLocations)
			{
				if (storageLocation.StorageLocationID == storageLocationID)
				{
					storageLocation.IsSelected = true;
					storageLocation.OnPropertyChanged(nameof(StorageLocation.IsSelected));
					return storageLocation;
				}

				StorageLocation? childResult = SelectAndExpandStorageLocation(storageLocation.ChildLocations, storageLocationID);
				if (childResult != null)
				{
					storageLocation.IsExpanded = true;
					storageLocation.OnPropertyChanged(nameof(StorageLocation.IsExpanded));
					return childResult;
				}
			}

			return null;
		}

		/// <summary>
		/// Combo source for storage locations: every location is loaded, groups (IsGroup) are
		/// dropped, the rest are sorted by ComboName, and the default location is moved to index 0.
		/// On failure a toast is shown and the list as far as it got is returned, or null if the
		/// query itself failed.
		/// </summary>
		public static List<StorageLocation> GetComboStorageLocations(DatabaseContext? db)
		{
			List<StorageLocation>? locations = null;

			try
			{
				locations = db!.StorageLocations.Include(x => x.ChildLocations).ToList();
				locations = locations?.Where(c => !c.IsGroup).OrderBy(c => c.ComboName).ToList();

				StorageLocation? locationDefault = locations?.FirstOrDefault(p => p.StorageLocationID == StorageLocation.DEFAULT_STORAGE_LOCATION_ID);
				if (locationDefault != null)
				{
					locations!.Remove(locationDefault);
					locations.Insert(0, locationDefault);
				}
			}
			catch (Exception exc)
			{
				ShowNotificationToastError(exc, "StatusStorageLocationLoadUnsuccessful", null);
			}

			return locations!;
		}

		/// <summary>
		/// Names of the direct children of one parent location, used to check a new name against
		/// its siblings. An ID of zero or less returns an empty list without querying. AsNoTracking
		/// keeps these rows out of the context's change tracker.
		/// </summary>
		public static List<string> GetStorageLocationListForValidation(DatabaseContext? db, int parentLocationID)
		{
			List<string> storageLocationList = new List<string>();

			try
			{
				if(parentLocationID > 0)
				{
					storageLocationList = db!.StorageLocations.AsNoTracking()
						.Where(p => p.ParentLocation != null && p.ParentLocation.StorageLocationID == parentLocationID)
						.ToList()
						.Select(p => p.Name)
						.ToList();
				}
			}
			catch (Exception exc)
			{
				ShowNotificationToastError(exc, "StatusStorageLocationLoadUnsuccessful", null);
			}

			return storageLocationList;
		}

		/// <summary>
		/// Opens the stock-level dialog for part, filling the manufacturer, package and storage
		/// location combos (ID as value, ComboName as text). Save validates first and keeps the
		/// dialog open with a validation toast on errors; otherwise it writes the form back into
		/// part and calls db.SaveChanges. SaveChanges only writes what db tracks, so the edits are
		/// stored when part belongs to db. A null part shows nothing.
		/// </summary>
		public static void ShowEditPartStockLevel(Part? part, DatabaseContext? db, Action? onUpdate)
		{
			if (part == null) return;

			FormGroup editPartFormGroup = Dto2Model.CreateFormGroup(part);

			FormField? comboManufacturers = editPartFormGroup.Properties[nameof(Part.ManufacturerID)] as FormField;
			comboManufacturers!.ComboItemsSource = PageUtil.GetComboManufacturers(db);
			comboManufacturers.ComboSelectedValuePath = nameof(Manufacturer.ManufacturerID);
			comboManufacturers.ComboDisplayMemberPath = nameof(Manufacturer.ComboName);

			FormField? comboPackages = editPartFormGroup.Properties[nameof(Part.PackageID)] as FormField;
			comboPackages!.ComboItemsSource = PageUtil.GetComboPackages(db);
			comboPackages.ComboSelectedValuePath = nameof(Package.PackageID);
			comboPackages.ComboDisplayMemberPath = nameof(Package.ComboName);

			FormField? comboStorageLocations = editPartFormGroup.Properties[nameof(Part.StorageLocationID)] as FormField;
			comboStorageLocations!.ComboItemsSource = PageUtil.GetComboStorageLocations(db);
			comboStorageLocations!.ComboSelectedValuePath = nameof(StorageLocation.StorageLocationID);
			comboStorageLocations!.ComboDisplayMemberPath = nameof(StorageLocation.ComboName);

			EditPartStorageForm editPartStorageForm = new EditPartStorageForm(editPartFormGroup)
			{
				PackageImagePath = part.Package?.FullImagePath,
			};

			// Left button cancels and right button saves; only the right button gets a handler
			// here.
			var dialog = DialogManager.Instance.ShowCustomDialog(
				StringUtil.GetResourceText("TitleEditPartStockLevel"),
				null,
				StringUtil.GetResourceText("DialogButtonCancel"),
				StringUtil.GetResourceText("DialogButtonSave"),
				editPartStorageForm);

			dialog.ButtonRightEvent += (o, s) =>
			{
				int errorCount = editPartFormGroup.Validate();
				if (errorCount > 0)
				{
					DialogManager.Instance.ShowNotificationToastValError();
					return;
				}

				try
				{
					Log.Debug("Save new/edited part: " + part.Name);
					// The form is copied into the entity before SaveChanges; reversing the order
					// would save the old values.
					Model2Dto.SetDto(part, editPartFormGroup);
					db!.SaveChanges();
					dialog.Close();
					ShowNotificationToastSuccess("StatusStorageLocationStockLevelSaved", part.Name);

					// Announces the changed part ID so other views showing this part can refresh.
					GlobalActionManager.Instance.OnPartUpdated(part.PartID);
				}
				catch (Exception exc)
				{
					ShowNotificationToastError(exc, "StatusStorageLocationStockLevelSaveUnsuccessful", part.Name);
				}

				// Runs after both a successful and a failed save, but not when validation stopped
				// the save.
				onUpdate?.Invoke();
			};
		}

		/// <summary>
		/// Same loading pattern as the storage location tree, for projects: roots with children,
		/// name order at every level, first root selected and expanded. An empty table leads to a
		/// toast from First() and an empty list; a failed query returns null.
		/// </summary>
		public static List<Project> ReloadProjectTreeView(DatabaseContext? db)
		{
			List<Project>? projectTreeList = null;

			try
			{
				projectTreeList = db!.Projects
					.Where(c => c.ParentProject == null)
					.Include(x => x.ChildProjects)
					.ToList()
					.OrderBy(c => c.Name)
					.ToList();

				foreach (Project project in projectTreeList)
				{
					SortProjectChildren(project);
				}

				Project? firstItem = projectTreeList?.First();
				if (firstItem != null)
				{
					firstItem.IsSelected = true;
					firstItem.IsExpanded = true;
				}
			}
			catch(Exception exc)
			{
				ShowNotificationToastError(exc, "StatusProjectLoadUnsuccessful", null);
			}

			return projectTreeList!;
		}

		/// <summary>
		/// Recursively replaces each ChildProjects collection with a List sorted by Name.
		/// </summary>
		private static void SortProjectChildren(Project project)
		{
			if (project.ChildProjects != null)
			{
				project.ChildProjects = project.ChildProjects.OrderBy(m => m.Name).ToList();

				foreach (Project child in project.ChildProjects)
				{
					SortProjectChildren(child);
				}
			}
		}

		/// <summary>
		/// Deletes the project's image file and each attachment file from the given subdirectory,
		/// then the subdirectory itself; the files go first so the directory is emptied before it
		/// is removed. A null project does nothing.
		/// </summary>
		public static void RemoveAllProjectAttachments(Project? project, string attachemntSubdir)
		{
			if (project == null) return;

			if (!string.IsNullOrEmpty(project.ProjectImageFileName))
			{
				AssetManager.RemoveAttachment(AttachmentPlace.ProjectAttachment, attachemntSubdir, project.ProjectImageFileName!);
			}
			if (project.Attachments != null)
			{
				foreach (ProjectAttachment projectAttachment in project.Attachments)
				{
					AssetManager.RemoveAttachment(AttachmentPlace.ProjectAttachment, attachemntSubdir, projectAttachment.FileName);
				}
			}

			AssetManager.RemoveAttachmentBaseDir(AttachmentPlace.ProjectAttachment, attachemntSubdir);
		}

		/// <summary>
		/// Names of the direct children of one parent project for sibling-name validation; an ID of
		/// zero or less gives an empty list.
		/// </summary>
		public static List<string> GetProjectListForValidation(DatabaseContext? db, int parentProjectID)
		{
			List<string> projectList = new List<string>();

			try
			{
				if (parentProjectID > 0)
				{
					projectList = db!.Projects.AsNoTracking()
						.Where(p => p.ParentProject != null && p.ParentProject.ProjectID == parentProjectID)
						.ToList()
						.Select(p => p.Name)
						.ToList();
				}
			}
			catch (Exception exc)
			{
				ShowNotificationToastError(exc, "StatusProjectLoadUnsuccessful", null);
			}

			return projectList;
		}

		/// <summary>
		/// Builds the message from a resource key and up to two parameters. A non-empty param2
		/// selects the two-argument form even when param is empty; otherwise a non-empty param
		/// selects the one-argument form. The message is logged as an error with the exception, or
		/// as a warning when exc is null, and is always shown as an error toast.
		/// </summary>
		public static void ShowNotificationToastError(Exception? exc, string messageId, string? param = null, string? param2=null)
		{
			string message;
			if (!string.IsNullOrEmpty(param2))
			{
				message = StringUtil.GetResourceText(messageId, param!, param2!);
			}
			else if (!string.IsNullOrEmpty(param))
			{
				message = StringUtil.GetResourceText(messageId, param!);
			}
			else
			{
				message = StringUtil.GetResourceText(messageId);
			}

			if (exc != null)
			{
				Log.Error("EXCEPTION: " + message, exc);
			}
			else
			{
				Log.Warn(message);
			}

			DialogManager.Instance.ShowNotificationToast(
				NotificationToast.NotificationType.Error,
				StringUtil.GetResourceText("ToastHeaderError"),
				message,
				FontIconType.None);
		}

		/// <summary>
		/// Resource text with an optional single parameter, logged at info level and shown as a
		/// success toast; an empty param uses the text without arguments.
		/// </summary>
		public static void ShowNotificationToastSuccess(string messageId, string? param = null)
		{
			string message;
			if (string.IsNullOrEmpty(param))
			{
				message = StringUtil.GetResourceText(messageId);
			}
			else
			{
				message = StringUtil.GetResourceText(messageId, param!);
			}

			Log.Info(message);

			DialogManager.Instance.ShowNotificationToast(
				NotificationToast.NotificationType.Success,
				StringUtil.GetResourceText("ToastHeaderSuccess"),
				message,
				FontIconType.None);
		}

		/// <summary>
		/// Part category tree: roots with children, sorted by Name at every level, first root
		/// selected and expanded. With no categories, First() throws, a toast is shown and the
		/// empty list is returned.
		/// </summary>
		public static List<PartCategory> ReloadCategoryTreeView(DatabaseContext? db)
		{
			List<PartCategory>? categoryTreeList = null;

			try
			{
				categoryTreeList = db!.PartCategories
					.Where(c => c.ParentCategory == null)
					.Include(x => x.ChildCategories)
					.ToList();

				categoryTreeList = categoryTreeList?.OrderBy(pc => pc.Name).ToList();

				foreach (PartCategory category in categoryTreeList)
				{
					SortCategoryChildren(category);
				}

				PartCategory? firstItem = categoryTreeList!.First();
				if (firstItem != null)
				{
					firstItem.IsSelected = true;
					firstItem.IsExpanded = true;
				}
			}
			catch(Exception exc)
			{
				ShowNotificationToastError(exc, "StatusPartCategoryLoadUnsuccessful", null);
			}

			return categoryTreeList!;
		}

		/// <summary>
		/// Recursively replaces each ChildCategories collection with a List sorted by Name.
		/// </summary>
		private static void SortCategoryChildren(PartCategory category)
		{
			if (category.ChildCategories != null)
			{
				category.ChildCategories = category.ChildCategories.OrderBy(m => m.Name).ToList();

				foreach (PartCategory child in category.ChildCategories)
				{
					SortCategoryChildren(child);
				}
			}
		}

		/// <summary>
		/// Same depth-first search as SelectAndExpandStorageLocation, except that a matched
		/// category which is a group is also expanded, so its own children become visible.
		/// </summary>
		public static PartCategory? SelectAndExpandPartCategory(ICollection<PartCategory>? partCategories, int partCategoryID)
		{
			if (partCategories == null)
			{
				return null;
			}

			foreach (PartCategory category in partCategories)
			{
				if (category.PartCategoryID == partCategoryID)
				{
					category.IsSelected = true;
					category.OnPropertyChanged(nameof(PartCategory.IsSelected));
					if (category.IsGroup)
					{
						category.IsExpanded = true;
						category.OnPropertyChanged(nameof(PartCategory.IsExpanded));
					}
					return category;
				}

				PartCategory? childResult = SelectAndExpandPartCategory(category.ChildCategories, partCategoryID);
				if (childResult != null)
				{
					category.IsExpanded = true;
					category.OnPropertyChanged(nameof(PartCategory.IsExpanded));
					return childResult;
				}
			}

			return null;
		}

		/// <summary>
		/// Combo source of assignable part categories: all categories are loaded, groups are
		/// removed, and the rest are sorted by ComboName. Returns null when the startup manager
		/// reports no database access or when the query fails.
		/// </summary>
		public static List<PartCategory>? GetComboPartCategories(DatabaseContext? db)
		{
			if (false == StartupManager.Instance.HasDatabaseAccess)
			{
				return null;
			}

			List<PartCategory>? categories = null;

			try
			{
				categories = db!.PartCategories
					.Include(x => x.ChildCategories)
					.ToList();
				categories = categories?.Where(c => !c.IsGroup).OrderBy(c => c.ComboName).ToList();
			}
			catch(Exception exc)
			{
				ShowNotificationToastError(exc, "StatusPartCategoryLoadUnsuccessful", null);
			}

			return categories;
		}

		/// <summary>
		/// Parameters defined for one category, in query order. Returns null when there is no
		/// database access, when the ID is 0, or when the query fails.
		/// </summary>
		public static List<PartCategoryParameter>? GetPartCategoryParameters(DatabaseContext? db, int partCategoryId)
		{
			if (false == StartupManager.Instance.HasDatabaseAccess)
			{
				return null;
			}

			if (partCategoryId == 0)
			{
				return null;
			}

			List<PartCategoryParameter>? catParams = null;

			try
			{
				catParams = db!.PartCategoryParameters.Where(cp => cp.PartCategoryID == partCategoryId).ToList();
			}
			catch(Exception exc)
			{
				ShowNotificationToastError(exc, "StatusPartCategoryParameterLoadUnsuccessful", null);
			}
			return catParams;
		}

		/// <summary>
		/// Manufacturers sorted by Name, with the default manufacturer moved to the front, e.g.
		/// [Acme, Default, Zeta] becomes [Default, Acme, Zeta]. Returns null without database
		/// access or when the query fails.
		/// </summary>
		public static List<Manufacturer>? GetComboManufacturers(DatabaseContext? db)
		{
			if (false == StartupManager.Instance.HasDatabaseAccess)
			{
				return null;
			}

			List<Manufacturer>? manufacturers = null;

			try
			{
				manufacturers = db!.Manufacturers.ToList().OrderBy(c => c.Name).ToList();
				Manufacturer? manufacturerDefault = manufacturers?.FirstOrDefault(m => m.ManufacturerID == Manufacturer.DEFAULT_MANUFACTURER_ID);
				if (manufacturerDefault != null)
				{
					manufacturers!.Remove(manufacturerDefault);
					manufacturers.Insert(0, manufacturerDefault);
				}
			}
			catch(Exception exc)
			{
				ShowNotificationToastError(exc, "StatusManufacturerLoadUnsuccessful", null);
			}

			return manufacturers;
		}

		/// <summary>
		/// Package categories sorted by Name with the default category first. There is no database
		/// access check here, so a missing context ends in the catch and returns null.
		/// </summary>
		public static List<PackageCategory>? GetComboPackageCategories(DatabaseContext? db)
		{
			List<PackageCategory>? packageCategories = null;

			try
			{
				packageCategories = db!.PackageCategories.ToList().OrderBy(c => c.Name).ToList();
				PackageCategory? packageCategoryDefault = packageCategories?.FirstOrDefault(p => p.PackageCategoryID == PackageCategory.DEFAULT_PACKAGE_CATEGORY_ID);
				if (packageCategoryDefault != null)
				{
					packageCategories!.Remove(packageCategoryDefault);
					packageCategories.Insert(0, packageCategoryDefault);
				}
			}
			catch(Exception exc)
			{
				ShowNotificationToastError(exc, "StatusPackageCategoryLoadUnsuccessful", null);
			}

			return packageCategories;
		}

		/// <summary>
		/// Packages sorted by Name with the default package first; returns null without database
		/// access or after a failed query.
		/// </summary>
		public static List<Package>? GetComboPackages(DatabaseContext? db)
		{
			if (false == StartupManager.Instance.HasDatabaseAccess)
			{
				return null;
			}

			List<Package>? packages = null;

			try
			{
				packages = db!.Packages.ToList().OrderBy(c => c.Name).ToList();
				Package? packageDefault = packages?.FirstOrDefault(p => p.PackageID == Package.DEFAULT_PACKAGE_ID);
				if (packageDefault != null)
				{
					packages!.Remove(packageDefault);
					packages.Insert(0, packageDefault);
				}
			}
			catch(Exception exc)
			{
				ShowNotificationToastError(exc, "StatusPackageLoadUnsuccessful", null);
			}

			return packages;
		}

		/// <summary>
		/// Turns a comma-separated list into an enum combo source in which each trimmed value is
		/// both key and display text, e.g. "SMD, THT" gives keys "SMD" and "THT". A null or empty
		/// string gives the shared empty dictionary.
		/// </summary>
		public static EnumStringToDisplayParamsDictionary GetPartEnumParamDisplayParam(string? enumValues)
		{
			if (string.IsNullOrEmpty(enumValues))
			{
				return EnumStringToDisplayParamsDictionary.Empty;
			}

			string[] enumValueList = StringUtil.SplitAndTrim(enumValues, StringUtil.CH_COMMA);
			EnumStringToDisplayParamsDictionary.Builder enumValuesBuilder = new EnumStringToDisplayParamsDictionary.Builder();
			foreach (string enumValue in enumValueList)
			{
				enumValuesBuilder.Add(enumValue, new EnumDisplayParams(enumValue));
			}
			return enumValuesBuilder.ToReadOnly();
		}

		/// <summary>
		/// Names of all part categories, whatever their parent; returns null when the query fails.
		/// </summary>
		public static List<string>? GetPartCategoryListForValidation(DatabaseContext? db)
		{
			List<string>? list = null;
			try
			{
				list = db!.PartCategories.AsNoTracking().ToList()?.Select(p => p.Name).ToList();
			}
			catch(Exception exc)
			{
				ShowNotificationToastError(exc, "StatusPartCategoryLoadUnsuccessful", null);
			}
			return list;
		}

		/// <summary>
		/// Deletes each attachment file of the part, then the attachment subdirectory. The
		/// directory removal runs even when part is null.
		/// </summary>
		public static void RemoveAllPartsAttachments(Part? part, string attachemntSubdir)
		{
			if (part != null)
			{
				if (part.Attachments != null)
				{
					foreach (PartAttachment partAttachment in part.Attachments)
					{
						AssetManager.RemoveAttachment(AttachmentPlace.PartAttachment, attachemntSubdir, partAttachment.FileName);
					}
				}
			}

			AssetManager.RemoveAttachmentBaseDir(AttachmentPlace.PartAttachment, attachemntSubdir);
		}

		/// <summary>
		/// Shows the package's dimension image in a 1250 by 600 image dialog titled with the
		/// package name; a null package shows nothing.
		/// </summary>
		public static void ShowPackageDimensionDrawing(Package? package)
		{
			if (package != null)
			{
				string title = StringUtil.GetResourceText("TitlePackageDimension", package.Name!);
				string? path = package.FullDimensionPath;
				ImageUtil.ShowImageDialog(title, path, 1250d, 600d);
			}
		}

		/// <summary>
		/// Shows package details in a close-only dialog. Alias is hidden when empty and PinPitch
		/// when empty or "0". The package category's name and description are added as extra
		/// elements under string keys, and an empty description is hidden. PinPitch and body size
		/// are shown in millimetres. For the default package, PinCount and Mounting are hidden.
		/// </summary>
		public static void ShowPackageDetailsDialog(Package? package)
		{
			if (package == null) return;

			FormGroup editPackageFormGroup = Dto2Model.CreateFormGroup(package);
			editPackageFormGroup.AddVisibilityCondition(nameof(Package.Alias), nameof(Package.Alias), FormConditionOperator.NotEqual, string.Empty);
			editPackageFormGroup.AddVisibilityCondition(nameof(Package.PinPitch), nameof(Package.PinPitch), FormConditionOperator.NotEqual, string.Empty, "0");

			string? packageCategoryName = package?.PackageCategory.Name ?? string.Empty;
			FormElement packageCategory = Dto2Model.CreateFormElement(packageCategoryName);
			editPackageFormGroup.Properties["PackageCategoryName"] = packageCategory;

			string? packageCategoryDescription = package?.PackageCategory.Description ?? string.Empty;
			FormElement packageCategoryDesc = Dto2Model.CreateFormElement(packageCategoryDescription);
			editPackageFormGroup.Properties["PackageCategoryDescription"] = packageCategoryDesc;

			if (string.IsNullOrEmpty(packageCategoryDescription))
			{
				packageCategoryDesc.IsVisible = false;
			}

			FormField pinPitch = (FormField)editPackageFormGroup.Properties[nameof(Package.PinPitch)];
			pinPitch.UnitText = StringUtil.GetResourceText("LabelMillimeter");

			FormGroup bodySize = (FormGroup)editPackageFormGroup.Properties[nameof(Package.BodySizeObj)];
			bodySize.UnitText = StringUtil.GetResourceText("LabelMillimeter");

			FormField mounting = (FormField)editPackageFormGroup.Properties[nameof(Package.Mounting)];
			// The mounting combo binds to dictionary entries, so the value is the entry's Key and
			// the text is the display params' Text.
			mounting.ComboItemsSource = MountsUtil.MountsDisplayParams;
			mounting.ComboSelectedValuePath = "Key";
			mounting.ComboDisplayMemberPath = "Value.Text";

			if (package!.PackageID == Package.DEFAULT_PACKAGE_ID)
			{
				editPackageFormGroup.Properties[nameof(Package.PinCount)].IsVisible = false;
				editPackageFormGroup.Properties[nameof(Package.Mounting)].IsVisible = false;
			}

			// The image's full path is resolved only when the package has an image path; otherwise
			// the view gets null.
			var image = package.ImagePath != null ? AssetManager.GetAssetFullPath(package.ImagePath) : null;

			PackageDetailsView packageDetailsView = new PackageDetailsView(editPackageFormGroup)
			{
				Package = package,
				PackageImagePath = image
			};

			DialogManager.Instance.ShowCustomDialog(
				StringUtil.GetResourceText("TitlePackageDetails"),
				null,
				null,
				StringUtil.GetResourceText("DialogButtonClose"),
				packageDetailsView);
		}

		/// <summary>
		/// Shows manufacturer details in a close-only dialog: ShortName is hidden when empty, and
		/// the URL field is hidden for the default manufacturer. The URL is also passed to the view
		/// separately.
		/// </summary>
		public static void ShowManufacturerDetailsDialog(Manufacturer? manufacturer)
		{
			if (manufacturer == null) return;

			FormGroup editManufacturerFormGroup = Dto2Model.CreateFormGroup(manufacturer);
			editManufacturerFormGroup.AddVisibilityCondition(nameof(Manufacturer.ShortName), nameof(Manufacturer.ShortName), FormConditionOperator.NotEqual, string.Empty);

			if (manufacturer!.ManufacturerID == Manufacturer.DEFAULT_MANUFACTURER_ID)
			{
				editManufacturerFormGroup.Properties[nameof(Manufacturer.URL)].IsVisible = false;
			}

			ManufacturerDetailsView manufacturerDetailsView = new ManufacturerDetailsView(editManufacturerFormGroup, manufacturer.URL)
			{
				LogoPath = manufacturer.FullLogoPath,
                ICLogoPath = manufacturer.FullICLogoPath
            };

			DialogManager.Instance.ShowCustomDialog(
				StringUtil.GetResourceText("TitleManufacturerDetails"),
				null,
				null,
				StringUtil.GetResourceText("DialogButtonClose"),
				manufacturerDetailsView);
		}

		/// <summary>
		/// The language choices (settings dialog, first start): one entry for each available text
		/// language; the display name is read from the resource key "Language_" plus the language key.
		/// </summary>
		public static EnumStringToDisplayParamsDictionary GetLanguageDisplayParams()
		{
			var builder = new EnumStringToDisplayParamsDictionary.Builder();
			foreach (string key in StartupManager.Instance.CoreTextCustomization.GetKeys())
			{
				string displayName = StringUtil.GetResourceText("Language_" + key);
				builder[key] = new EnumDisplayParams(
					FontIconType.None,
					displayName,
					EnumColor.Black,
					true,
					null);
			}
			return builder.ToReadOnly();
		}

		/// <summary>
		/// Builds the settings dialog from the live SettingsHolder. Tab strip and table appearance
		/// fields write into the holder on every change, so Cancel and Close call LoadSettings to
		/// discard them. Language and display-format changes only update local preview values until
		/// Save. Save validates, copies the form into the holder, closes the dialog, and then
		/// either goes through the language change path or saves directly.
		/// </summary>
		public static void ShowSettingsDialog(string? selectedTab=null)
		{
			SettingsView? settingsView = null;
			// Preview culture and format source start from the current settings; the field
			// handlers below change these captured locals and never the holder.
			System.Globalization.CultureInfo tempCultureInfo = SettingsManager.Instance.GetFromLanguageCultureInfo();
			DisplayFormatsSource tempFormatsSource = SettingsManager.Instance.SettingsHolder.DisplayFormatsSource;

			FormGroup settingsFormGroup = Dto2Model.CreateFormGroup(SettingsManager.Instance.SettingsHolder);

			FormField? tabStripLocationFormField = settingsFormGroup.Properties[nameof(SettingsHolder.GeneralTabStripLocation)] as FormField;
			tabStripLocationFormField!.ComboItemsSource = TabStripLocationUtil.TabStripLocationParams;
			// Each of these handlers copies the new value into the live holder right away, which
			// applies the change before Save.
			tabStripLocationFormField!.FieldValueChanged += (s, o) =>
			{
				var settings = SettingsManager.Instance.SettingsHolder;
				settings.GeneralTabStripLocation = tabStripLocationFormField.GetValue();
			};

			FormField? useAlternateColorsFormField = settingsFormGroup.Properties[nameof(SettingsHolder.TableUseAlternateColors)] as FormField;
			useAlternateColorsFormField!.FieldValueChanged += (s, o) =>
			{
				var settings = SettingsManager.Instance.SettingsHolder;
				settings.TableUseAlternateColors = useAlternateColorsFormField.GetValue();
			};

			FormField? useHeaderSeparatorLineFormField = settingsFormGroup.Properties[nameof(SettingsHolder.TableUseHeaderSeparatorRow)] as FormField;
			useHeaderSeparatorLineFormField!.FieldValueChanged += (s, o) =>
			{
				var settings = SettingsManager.Instance.SettingsHolder;
				settings.TableUseHeaderSeparatorRow = useHeaderSeparatorLineFormField.GetValue();
			};

			FormField? borderModeFormField = settingsFormGroup.Properties[nameof(SettingsHolder.TableBorderMode)] as FormField;
			borderModeFormField!.FieldValueChanged += (s, o) =>
			{
				var settings = SettingsManager.Instance.SettingsHolder;
				settings.TableBorderMode = borderModeFormField.GetValue();
			};

			FormField? rowSeparatorModeFormField = settingsFormGroup.Properties[nameof(SettingsHolder.TableRowSeparatorMode)] as FormField;
			rowSeparatorModeFormField!.FieldValueChanged += (s, o) =>
			{
				var settings = SettingsManager.Instance.SettingsHolder;
				settings.TableRowSeparatorMode = rowSeparatorModeFormField.GetValue();
			};

			FormField? languageFormField = settingsFormGroup.Properties[nameof(SettingsHolder.RegionalLanguage)] as FormField;
			languageFormField!.ComboItemsSource = GetLanguageDisplayParams();
			// The handler reads settingsView through the closure; it is assigned further down,
			// before the dialog can raise any change. A null key leaves the preview as it is.
			languageFormField!.FieldValueChanged += (s, o) =>
			{
				string languageKey = languageFormField.GetValue()!;

				if (languageKey != null)
				{
					tempCultureInfo = StartupManager.Instance.CoreTextCustomization.GetCulture(languageKey);
					settingsView!.SetExampleCulture(tempCultureInfo, tempFormatsSource);
				}
			};

			FormField? displayFormatsSourceFormField = settingsFormGroup.Properties[nameof(SettingsHolder.DisplayFormatsSource)] as FormField;
			displayFormatsSourceFormField!.ComboItemsSource = DisplayFormatsSourceUtil.DisplayFormatsSourceDisplayParams;
			displayFormatsSourceFormField!.FieldValueChanged += (s, o) =>
			{
				// Only the preview is updated; the holder gets the new source when Save runs
				// Model2Dto.SetDto.
				tempFormatsSource = displayFormatsSourceFormField.GetValue();
				settingsView!.SetExampleCulture(tempCultureInfo, tempFormatsSource);
			};

			settingsView = new SettingsView(settingsFormGroup, selectedTab);

			// Initial preview with the starting culture and format source, before any field has
			// changed.
			settingsView.SetExampleCulture(tempCultureInfo, tempFormatsSource);

			FormField startupPageField = (FormField)settingsFormGroup.Properties[nameof(SettingsHolder.GeneralStartupPage)];
			startupPageField.ComboItemsSource = SettingsManager.SettingsGeneralStartupPageParams;

			FormField attachmentsInitialFitField = (FormField)settingsFormGroup.Properties[nameof(SettingsHolder.GeneralAttachmentsInitialFit)];
			attachmentsInitialFitField.ComboItemsSource = AttachmentsFitModeUtil.AttachmentsFitModeParams;

			var dialog = DialogManager.Instance.ShowCustomDialog(
				StringUtil.GetResourceText("TitleSettings"),
				null,
				StringUtil.GetResourceText("DialogButtonCancel"),
				StringUtil.GetResourceText("DialogButtonSave"),
				settingsView,
				null,
				1000d);
			// Vertical scrolling is turned off for this 1000-wide dialog.
			dialog.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

			dialog.ButtonRightEvent += (o, s) =>
			{
				var errorCount = settingsFormGroup.Validate();
				if (errorCount > 0)
				{
					DialogManager.Instance.ShowNotificationToastValError();
				}
				else
				{
					Model2Dto.SetDto(SettingsManager.Instance.SettingsHolder, settingsFormGroup);

					dialog.Close();

					// A language or format source edit requires the tab-reopening path, which
					// saves the settings itself; it is queued through DispatcherUtil after the
					// dialog has closed. Any other change is saved directly.
					if (languageFormField.IsEdited || displayFormatsSourceFormField.IsEdited)
					{
						DispatcherUtil.Execute(() => {
							SetLanguageFromSettingsDialog();
						});
					}
					else
					{
						SaveSettingsFromSettingsDialog();
					}
				}
			};

			dialog.ButtonLeftEvent += (s, o) =>
			{
				// Reloading the stored settings undoes the live changes that the field handlers
				// wrote into the holder.
				SettingsManager.Instance.LoadSettings();
				dialog.Close();
			};

			dialog.ButtonCloseEvent += (s, o) =>
			{
				SettingsManager.Instance.LoadSettings();
				dialog.Close();
			};
		}

		/// <summary>
		/// Writes the holder to storage and shows a success toast, or logs the error and shows an
		/// error toast when saving throws.
		/// </summary>
		private static void SaveSettingsFromSettingsDialog()
		{
			try
			{
				SettingsManager.Instance.SaveSettings();
				ShowNotificationToastSuccess("StatusSettingsSaved", null);
			}
			catch (Exception exc)
			{
				ShowNotificationToastError(exc, "StatusSetttingsSaveUnsuccessful", null);
			}
		}

		/// <summary>
		/// Force-closes every tab, switches the app language, saves the settings, and then reopens
		/// the closed tabs in their old order. Each tab is inserted after the one reopened before
		/// it, starting after the dashboard. Part edit tabs are rebuilt through OpenEditPartTab as
		/// plain edit tabs with all add and duplicate flags off; other tabs go through
		/// ShowOptionalTab, keeping whether they can be closed. Finally the tab reported in
		/// firstTabId is selected.
		/// </summary>
		private static void ChangeLanguageAndReopenAllTabs(string key)
		{
			List<MSimpleTabItem> reopenTabs = WorkspaceManager.Instance.ForceCloseAllTab(out string? firstTabId)!;

			SettingsManager.Instance.ChangeAppLanguage(key);
			SaveSettingsFromSettingsDialog();

			string previousTabId = App.TAB_ID_DASHBOARD;
			foreach (var tab in reopenTabs)
			{
				if (tab is PartEditTabItem partEditTabItem)
				{
					Log.Info("Reopen part tab: " + tab.TabId);
					OpenEditPartTab(previousTabId, partEditTabItem.Part, false, false, null, null, null, false, false);
				}
				else
				{
					Log.Info("Reopen optional tab: " + tab.TabId);
					WorkspaceManager.Instance.ShowOptionalTab(tab.TabId, null, tab.IsClosable, false);
				}
				// The next reopened tab goes after this one, so the original order is kept.
				previousTabId = tab.TabId!;
			}

			WorkspaceManager.Instance.SelectTabById(firstTabId!);
		}

		/// <summary>
		/// Applies the language already copied into the holder. When any open tab is in edit mode,
		/// it first asks for confirmation because every tab will be closed. Continue runs the
		/// change; Cancel or Close reload the stored settings, which drops every value Save copied
		/// into the holder, because SaveSettings has not run on this path.
		/// </summary>
		private static void SetLanguageFromSettingsDialog()
		{
			string key = SettingsManager.Instance.SettingsHolder.RegionalLanguage!;
			var isAnyTabEditMode = WorkspaceManager.Instance.MainTabControl.Items.Cast<MSimpleTabItem>().Any(tab => tab.IsEditMode);
			if (isAnyTabEditMode)
			{
				var dialog = DialogManager.Instance.ShowConfirmationDialog(
					StringUtil.GetResourceText("TitleConfirmation"),
					StringUtil.GetResourceText("MessageSettingCloseAllTabsForLanguageChange"),
					StringUtil.GetResourceText("DialogButtonCancel"),
					StringUtil.GetResourceText("DialogButtonContinue"));

				dialog.ButtonRightEvent += (s, o) =>
				{
					dialog.Close();
					ChangeLanguageAndReopenAllTabs(key);
				};

				dialog.ButtonLeftEvent += (s, o) =>
				{
					SettingsManager.Instance.LoadSettings();
					dialog.Close();
				};

				dialog.ButtonCloseEvent += (s, o) =>
				{
					SettingsManager.Instance.LoadSettings();
					dialog.Close();
				};
			}
			else
			{
				ChangeLanguageAndReopenAllTabs(key);
			}
		}

		/// <summary>
		/// Shows the about view in a 765-wide, close-only dialog with vertical scrolling off;
		/// selectedTab is passed to the view.
		/// </summary>
		public static void ShowAboutDialog(string? selectedTab = null)
		{
			AboutView aboutView = new AboutView(selectedTab);
			var dialog = DialogManager.Instance.ShowCustomDialog(
				StringUtil.GetResourceText("TitleAbout"),
				null,
				null,
				StringUtil.GetResourceText("DialogButtonClose"),
				aboutView,
				null,
				765d);
			dialog.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
		}

		/// <summary>
		/// Stretches the form vertically and shows it in a 1000-wide, close-only dialog. The window
		/// is returned so the caller can attach its own handlers.
		/// </summary>
		public static DialogWindow ShowManagePartCategoryParametersDialog(ManagePartCategoryParametersForm content)
		{
			string title = StringUtil.GetResourceText("TitleManagePartCategoryParameters");
			content.VerticalAlignment = VerticalAlignment.Stretch;
			return DialogManager.Instance.ShowCustomDialog(
				title,
				null,
				null,
				StringUtil.GetResourceText("DialogButtonClose"),
				content,
				null,
				1000d);
		}

		/// <summary>
		/// Opens or focuses a part edit tab. Existing parts get "Part/" plus their attachment
		/// subdirectory, and an open tab with that ID is selected instead of creating a second one.
		/// Any add, duplicate, meta-search or distributor-search flag marks the part as new: it
		/// gets "NewPart/" plus a temp subdirectory, is never deduplicated, and opens in edit mode.
		/// Only addPart and duplicatePart change the title; the two search flags alone keep
		/// "TitleEditPart".
		/// </summary>
		public static void OpenEditPartTab(string insertAfterTabId, Part? part, bool addPart = false, bool duplicatePart = false, PartCategory? addPartCategory = null, IList<MetaPartDatasheet>? addPartDatasheetList = null, IList<MetaPartImage>? addPartImageList = null, bool addFromMetaSearch = false, bool addFromDistributorSearch = false, string? tempAttachmentSubdir = null)
		{
			bool isNewPart = addPart || duplicatePart || addFromMetaSearch || addFromDistributorSearch;
			string tabId;
			if (isNewPart)
			{
				tabId = TAB_ID_NEWPART_PREFIX + AssetManager.GetAttachmentTempSubdir();
			}
			else
			{
				tabId = TAB_ID_PART_PREFIX + AssetManager.GetPartAttachmentSubdir(part!);
			}
			if (false == isNewPart)
			{
				if (WorkspaceManager.Instance.SelectTabById(tabId) != null) return;
			}

			var title = StringUtil.GetResourceText("TitleEditPart");

			if (addPart)
			{
				title = StringUtil.GetResourceText("TitleAddNewPart");
				// With addPart and no part, a new Part is created; category, defaults, description
				// and NEW condition are filled only when addPartCategory is given.
				if (part == null)
				{
					part = new Part();
					if (addPartCategory != null)
					{
						part.PartCategoryID = addPartCategory.PartCategoryID;
						part.ManufacturerID = Manufacturer.DEFAULT_MANUFACTURER_ID;
						part.PackageID = Package.DEFAULT_PACKAGE_ID;
						part.StorageLocationID = StorageLocation.DEFAULT_STORAGE_LOCATION_ID;
						part.Description = addPartCategory.Description;
						part.Condition = Conditions.NEW;
					}
				}
			}
			else if (duplicatePart)
			{
				title = StringUtil.GetResourceText("TitleDuplicatePart");
			}

			Log.Info("Open Edit part tab: " + part!.Name);

			PartEditTabItem partTabItem = new PartEditTabItem(addPart, duplicatePart, addPartDatasheetList, addPartImageList, addFromMetaSearch, addFromDistributorSearch, tempAttachmentSubdir)
			{
				TabId = tabId,
				OpenedFromTabId = insertAfterTabId,
				TabIcon = FontIconType.Material_Memory,
				TabIconSize = 12,
				Title = title,
				Part = part,
				IsClosable = true,
				IsSelected = true,
				IsEditMode = isNewPart,
			};

			// The tab is placed right after insertAfterTabId; IsSelected is set on it above.
			WorkspaceManager.Instance.InsertAfter(insertAfterTabId, partTabItem);
		}

		/// <summary>
		/// Builds one form element for each parameter of the part's category, filled from the
		/// part's stored value for that parameter ID. Strings that do not parse give empty fields.
		/// Each element gets the parameter's name as label and its description as tooltip, and is
		/// stored under NameKey, the key SaveParamsFormGroup reads.
		/// </summary>
		public static FormGroup CreatePartParametersFormGroup(DatabaseContext? db, Part? part)
		{
			FormGroup partParameterFormGroup = new FormGroup();

			List<PartParameter> partParams = part?.Parameters?.ToList() ?? new List<PartParameter>();

			// Uses the loaded category's parameters ordered by ID; when the part has no loaded
			// category or parameter list, it falls back to a database query in query order.
			List<PartCategoryParameter>? categoryParams = part?.PartCategory?.Parameters?.OrderBy(cp => cp.PartCategoryParameterID)?.ToList()?? GetPartCategoryParameters(db, part!.PartCategoryID);
			if (categoryParams != null)
			{
				foreach (PartCategoryParameter catParam in categoryParams)
				{
					string? partValue = null;

					PartParameter?  partParam = partParams.FirstOrDefault(p => p.PartCategoryParameterID == catParam.PartCategoryParameterID);
					if (partParam != null)
					{
						partValue = partParam.Value;
					}

					FormElement formElement;
					switch (catParam.ParamType)
					{
						case ParamTypes.NUMBER:
							// Numbers are parsed culture-invariant: "4.7" gives 4.7, and "abc" or
							// null gives an empty field.
							formElement = new FormField<double?>(DoubleUtil.TryParseInvariant(partValue, out double result) ? result : null);
							break;
						case ParamTypes.MIN_MAX_RANGE:
							formElement = Dto2Model.CreateFormGroup(MinMaxRange.Parse(partValue));
							break;
						case ParamTypes.MIN_TYP_MAX:
							formElement = Dto2Model.CreateFormGroup(MinTypMax.Parse(partValue));
							break;
						case ParamTypes.BOOLEAN:
							// bool.TryParse accepts "True" or "false" regardless of case; anything
							// else leaves the field null.
							formElement = new FormField<bool?>(bool.TryParse(partValue, out bool resultBoolen) ? resultBoolen : null, false);
							break;
						case ParamTypes.DATE:
							System.Nullable<System.DateTime> dateResult = null;
							// Dates must match DATE_PATTERN exactly; a value that does not match
							// gives an empty date field.
							if (DateTime.TryParseExact(partValue, PartCategoryParameter.DATE_PATTERN, null, System.Globalization.DateTimeStyles.None, out DateTime result1))
							{
								dateResult = result1;
							}
							formElement = new FormField<DateTime?>(dateResult);
							break;
						case ParamTypes.DIMENSION:
							// A dimension is a MinTypMax read with the dimension separator and
							// tagged with the dimension subtype, shown in millimetres unless the
							// unit below replaces it.
							formElement = Dto2Model.CreateFormGroup(MinTypMax.Parse(partValue, MinTypMax.DIMENSION_SEPARATOR));
							formElement.SubType = MinTypMax.DIMENSION_SUBTYPE;
							formElement.UnitText = StringUtil.GetResourceText("LabelMillimeter");
							break;
						default:
							// Text and enumeration fields take the stored value, with the
							// parameter's default value as the second argument.
							formElement = new FormField<string>(partValue, catParam.DefaultValue);
							if (catParam.ParamType == ParamTypes.ENUMERATION)
							{
								(formElement as FormField)!.ComboItemsSource = GetPartEnumParamDisplayParam(catParam.EnumValues);
								(formElement as FormField)!.ComboDisplayMemberPath = "Value.Text";
								(formElement as FormField)!.ComboSelectedValuePath = nameof(KeyValuePair<string, EnumDisplayParams>.Key);
							}
							break;
					}

					formElement.LabelText = catParam.Name;
					formElement.ToolTip = catParam.Description;
					// This runs after the switch, so a parameter unit other than NONE replaces the
					// millimetre text set for dimensions.
					if (catParam.Unit != Units.NONE)
                    {
                        formElement.UnitText = UnitsUtil.UnitsDisplayParams.GetDisplayText(catParam.Unit);
                    }

					partParameterFormGroup.Properties.Add(catParam.NameKey, formElement);
				}
			}

			return partParameterFormGroup;
		}

		/// <summary>
		/// Reverse of CreatePartParametersFormGroup: reads each category parameter's element by
		/// NameKey, turns it back into a string, and updates the matching PartParameter or adds a
		/// new one. Empty fields are stored as null values; no row is removed. The changes stay on
		/// part until the caller saves the context.
		/// </summary>
		public static void SaveParamsFormGroup(DatabaseContext? db, Part? part, FormGroup? partParameterFormGroup)
		{
			Log.Debug("Save part parameters form group.");

			if (part!.Parameters == null)
			{
				part.Parameters = new List<PartParameter>();
			}

			ICollection<PartParameter>? partParams = part.Parameters;

			// Unlike the builder, this list is not sorted; order does not matter because elements
			// are found by key.
			List<PartCategoryParameter>? categoryParams = part.PartCategory?.Parameters?.ToList() ?? GetPartCategoryParameters(db, part.PartCategoryID);

			if (categoryParams != null)
			{
				foreach (PartCategoryParameter catParam in categoryParams)
				{
					string partValue = null;

					FormField? minValue = null;
					FormField? typValue = null;
					FormField? maxValue = null;

					FormElement formElement = partParameterFormGroup.Properties[catParam.NameKey];
					switch (catParam.ParamType)
					{
						case ParamTypes.NUMBER:
							FormField fieldObject = formElement as FormField;
							double? numberObject = fieldObject.GetValue();
							// Written culture-invariant, matching the invariant parse used when
							// building the form.
							partValue = numberObject != null ? DoubleUtil.ToStringInvariant(numberObject.Value) : null;
							break;
						case ParamTypes.MIN_MAX_RANGE:
							minValue = ((MCore.Model.FormElements.FormGroup)formElement).Properties["Min"] as FormField;
							maxValue = ((MCore.Model.FormElements.FormGroup)formElement).Properties["Max"] as FormField;
							MinMaxRange minMaxObject = new MinMaxRange
							{
								Min = minValue.GetValue(),
								Max = maxValue.GetValue()
							};
							// Serialized by the same type whose Parse read the value when the form
							// was built.
							partValue = minMaxObject.ToString();
							break;
						case ParamTypes.MIN_TYP_MAX:
							minValue = ((MCore.Model.FormElements.FormGroup)formElement).Properties["Min"] as FormField;
							typValue = ((MCore.Model.FormElements.FormGroup)formElement).Properties["Typ"] as FormField;
							maxValue = ((MCore.Model.FormElements.FormGroup)formElement).Properties["Max"] as FormField;
							MinTypMax minTypMaxObject = new MinTypMax
							{
								Min = minValue.GetValue(),
								Typ = typValue.GetValue(),
								Max = maxValue.GetValue()
							};
							partValue = minTypMaxObject.ToString();
							break;
						case ParamTypes.BOOLEAN:
							FormField booleanFormField = formElement as FormField;
							bool? nullableBooleanObject = booleanFormField.GetValue();
							// bool.ToString writes "True" or "False", which bool.TryParse reads
							// back.
							partValue = nullableBooleanObject?.ToString();
							break;
						case ParamTypes.DATE:
							FormField dateFormField = formElement as FormField;
							System.Nullable<DateTime> nulableDateObject = dateFormField.GetValue();
							// Written with DATE_PATTERN, the same pattern the builder parses with
							// TryParseExact.
							partValue = nulableDateObject?.ToString(PartCategoryParameter.DATE_PATTERN);
							break;
						case ParamTypes.DIMENSION:
							minValue = ((MCore.Model.FormElements.FormGroup)formElement).Properties["Min"] as FormField;
							typValue = ((MCore.Model.FormElements.FormGroup)formElement).Properties["Typ"] as FormField;
							maxValue = ((MCore.Model.FormElements.FormGroup)formElement).Properties["Max"] as FormField;
							MinTypMax dimensionObject = new MinTypMax
							{
								Min = minValue.GetValue(),
								Typ = typValue.GetValue(),
								Max = maxValue.GetValue(),
								Separator = MinTypMax.DIMENSION_SEPARATOR,
							};
							partValue = dimensionObject.ToString();
							break;
						default:
							FormField formField = formElement as FormField;
							partValue = formField.GetValue()?.ToString();
							break;
					}

					// Matched by category parameter ID, so each category parameter has at most one
					// value written per save.
					PartParameter partParam = partParams.FirstOrDefault(p => p.PartCategoryParameterID == catParam.PartCategoryParameterID);
					if (partParam != null)
					{
						partParam.Value = partValue;
					}
					else
					{
						PartParameter newParam = new PartParameter()
						{
							PartCategoryParameterID = catParam.PartCategoryParameterID,
							Value = partValue
						};
						partParams.Add(newParam);
					}
				}
			}
		}

		/// <summary>
		/// A file on disk passes when it exists and has at least 4 bytes. A PDF must also start
		/// with the ASCII bytes "%PDF", the PDF header; other types get no content check.
		/// </summary>
		public static bool IsFileValid(string fullPath, AttachmentType type)
		{
			if (!File.Exists(fullPath)) return false;

			FileInfo fileInfo = new FileInfo(fullPath);
			if (fileInfo.Length < 4) return false;

			if (type == AttachmentType.PDF)
			{
				using (FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read))
				{
					byte[] buffer = new byte[4];
					fs.Read(buffer, 0, 4);
					string DataAsString = Encoding.ASCII.GetString(buffer);
					if (!"%PDF".Equals(DataAsString)) return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Same rule for data in memory: null or fewer than 4 bytes fails, and PDF data must start
		/// with "%PDF".
		/// </summary>
		public static bool IsFileValid(byte[]? fileData, AttachmentType type)
		{
			if (fileData == null) return false;

			if (fileData.Length < 4) return false;

			if (type == AttachmentType.PDF)
			{
				string DataAsString = Encoding.ASCII.GetString(fileData, 0, 4);
				if (!"%PDF".Equals(DataAsString)) return false;
			}

			return true;
		}

		/// <summary>
		/// Finds the nearest category shared by all parts: while more than one distinct category
		/// remains, the deepest ones are replaced by their parents. A null parent marks a root, and if the set ends
		/// as a single null, the root category ID is returned. Example: parts in A/B and A/C give
		/// A.
		/// </summary>
		public static int GetDistinctParentCategoryId(ICollection<Part>? parts)
		{
			// A null collection or an empty one (no categories, so the loop is skipped) returns
			// the root category ID.
			if (parts is null) return PartCategory.ROOT_PART_CATEGORY_ID;

			var distinctCategories = parts?.Select(p => p.PartCategory).Distinct().ToList();
			while (distinctCategories?.Count > 1)
			{
				// Only the deepest categories move up each round, so different branches meet at
				// the same level. Example: parts in A/B/C and A/D have depths 2 and 1; round one
				// gives {B, D}, and round two gives {A}, so A's ID is returned.
				int maxDepth = distinctCategories!.Max(c => GetCategoryDepth(c));
				distinctCategories = distinctCategories?.Select(c =>
				{
					if (GetCategoryDepth(c) < maxDepth)
					{
						return c;
					}
					if (c?.ParentCategory is null)
					{
						// A root category whose level is reached becomes null, e.g. parts under
						// roots X and Y end as {null} and give the root category ID.
						return null;
					}
					return c.ParentCategory;
				}).Distinct().ToList();
			}

			int result = PartCategory.ROOT_PART_CATEGORY_ID;
			if (distinctCategories?.Count == 1 && distinctCategories[0] != null)
			{
				result = distinctCategories[0]!.PartCategoryID;
			}

			return result;
		}

		/// <summary>
		/// Waits until every search source's task has ended. A faulted or cancelled task does not
		/// throw here: the caller marks it failed when it reads the results.
		/// </summary>
		public static async Task AwaitSearchTasks(IEnumerable<Task> tasks)
		{
			try
			{
				// Awaiting WhenAll rethrows only the first inner exception, so a single message is
				// logged even when several sources failed; cancellation arrives here as an
				// exception too.
				await Task.WhenAll(tasks);
			}
			catch (Exception ex)
			{
				Log.Info("Search source ended without result: " + ex.Message);
			}
		}

		/// <summary>
		/// Counts parent links: a root gives 0, its child 1, and a null category -1, so a part
		/// without a category counts as shallower than any root.
		/// </summary>
		private static int GetCategoryDepth(PartCategory? category)
		{
			int depth = -1;
			while (category != null)
			{
				depth++;
				category = category.ParentCategory;
			}
			return depth;
		}
	}
}
