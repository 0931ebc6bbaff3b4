/*
 * Relays changes to manufacturers, package categories, packages, part categories, category
 * parameters, storage locations and parts through one shared instance. Code that changes an entity
 * calls the matching On...Deleted or On...Updated method with its id, which raises that entity
 * kind's event carrying the action type and id so subscribers can refresh. Both methods of a pair
 * raise the same event, so handlers must check the action type. The instance also keeps the most
 * recent package category filter.
 */
using MyParts.Model;
using System;
using System.Reflection;

namespace MyParts.Pages
{
    /// <summary>
    /// Manager for catching global action events such as manufacturer or package updates.
    /// </summary>
    public class GlobalActionManager
    {
        /// <summary>
        /// All seven delegates share one signature; a separate type per event lets subscribers
        /// attach only to the entity kinds they care about.
        /// </summary>
        public delegate void ManufacturerUpdatedEventHandler(object sender, GlobalActionEventArgs e);
        public delegate void PackageCategoryUpdatedEventHandler(object sender, GlobalActionEventArgs e);
        public delegate void PackageUpdatedEventHandler(object sender, GlobalActionEventArgs e);
        public delegate void PartCategoryParameterUpdatedEventHandler(object sender, GlobalActionEventArgs e);
        public delegate void PartCategoryUpdatedEventHandler(object sender, GlobalActionEventArgs e);
        public delegate void PartUpdatedEventHandler(object sender, GlobalActionEventArgs e);
        public delegate void StorageLocationUpdatedEventHandler(object sender, GlobalActionEventArgs e);

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Lazy creates the single instance on first access to Instance; its default mode is
        /// thread-safe, so concurrent first calls still build one.
        /// </summary>
        private static readonly Lazy<GlobalActionManager> _lazyInstance = new Lazy<GlobalActionManager>(() => new GlobalActionManager());

        public static GlobalActionManager Instance
        {
            get { return _lazyInstance.Value; }
        }

        /// <summary>
        /// Global filter for Packages per PackageCategory.
        /// Used in TabPackages and PackageManagementDialog individually
        /// </summary>
        public int RecentPackageCategoryFilter { get; set; } = PackageCategory.DEFAULT_PACKAGE_CATEGORY_ID;

        /// <summary>
        /// Private so Instance is the only way to get the manager; the debug line marks when that
        /// first access happens.
        /// </summary>
        private GlobalActionManager()
        {
            Log.Debug("GlobalActionManager ctor");
        }

        //
        // Manufacturer Actions
        //

        public event ManufacturerUpdatedEventHandler ManufacturerUpdated;

        /// <summary>
        /// The null-conditional invoke makes this a no-op when nothing is subscribed; otherwise
        /// handlers run synchronously on the caller's thread in subscription order, and an
        /// exception in one reaches the caller and skips the rest.
        /// </summary>
        public void OnManufacturerDeleted(int manufacturerId)
        {
            ManufacturerUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.Delete, manufacturerId));
        }

        /// <summary>
        /// Serves both newly created and changed manufacturers.
        /// </summary>
        public void OnManufacturerUpdated(int manufacturerId)
        {
            ManufacturerUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.CreateOrUpdate, manufacturerId));
        }

        //
        // PackageCategory Actions
        //

        public event PackageCategoryUpdatedEventHandler PackageCategoryUpdated;

        public void OnPackageCategoryDeleted(int packageCategoryId)
        {
            // Delete and CreateOrUpdate go out on this one shared event and differ only in the
            // action type.
            PackageCategoryUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.Delete, packageCategoryId));
        }

        public void OnPackageCategoryUpdated(int packageCategoryId)
        {
            PackageCategoryUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.CreateOrUpdate, packageCategoryId));
        }

        //
        // Package Actions
        //

        public event PackageUpdatedEventHandler PackageUpdated;

        /// <summary>
        /// Package changes raise PackageUpdated only; package category subscribers are not told, so
        /// a caller that also alters a category must call that method too.
        /// </summary>
        public void OnPackageDeleted(int packageId)
        {
            PackageUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.Delete, packageId));
        }

        public void OnPackageUpdated(int packageId)
        {
            PackageUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.CreateOrUpdate, packageId));
        }

        //
        // PartCategory Actions
        //

        public event PartCategoryUpdatedEventHandler PartCategoryUpdated;

        /// <summary>
        /// Deleting a part category raises only PartCategoryUpdated; its parameters and parts get
        /// no events of their own from here.
        /// </summary>
        public void OnPartCategoryDeleted(int partCategoryId)
        {
            PartCategoryUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.Delete, partCategoryId));
        }

        public void OnPartCategoryUpdated(int partCategoryId)
        {
            PartCategoryUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.CreateOrUpdate, partCategoryId));
        }

        //
        // PartCategoryParameter Actions
        //

        public event PartCategoryParameterUpdatedEventHandler PartCategoryParameterUpdated;

        public void OnPartCategoryParameterDeleted(int partCategoryParameterId)
        {
            PartCategoryParameterUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.Delete, partCategoryParameterId));
        }

        public void OnPartCategoryParameterUpdated(int partCategoryParameterId)
        {
            PartCategoryParameterUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.CreateOrUpdate, partCategoryParameterId));
        }

        //
        // StorageLocation Actions
        //

        public event StorageLocationUpdatedEventHandler StorageLocationUpdated;

        public void OnStorageLocationDeleted(int storageLocationId)
        {
            // For example, deleting storage location 7 sends Delete with id 7 to every
            // StorageLocationUpdated handler.
            StorageLocationUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.Delete, storageLocationId));
        }

        public void OnStorageLocationUpdated(int storageLocationId)
        {
            StorageLocationUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.CreateOrUpdate, storageLocationId));
        }

        //
        // Part Actions
        //

        public event PartUpdatedEventHandler PartUpdated;

        public void OnPartDeleted(int partId)
        {
            // Only the id is passed; handlers that need the part's data must load it themselves.
            PartUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.Delete, partId));
        }

        public void OnPartUpdated(int partId)
        {
            PartUpdated?.Invoke(this, new GlobalActionEventArgs(GlobalActionEventArgs.GlobalActionType.CreateOrUpdate, partId));
        }

    }
}
