/*
 * Seeds and upgrades the reference data in the database in version steps. UpdateAssets reads the
 * stored asset version and runs, in ascending order, every step block whose constant is above it.
 * Each block calls Add… methods that write through the shared DatabaseContext singleton. The
 * generic helpers at the end are upserts: they load the existing rows once, match each incoming
 * entity by a key field, insert the unmatched ones, copy selected fields onto the matched ones,
 * then save. Once any block has run, the stored asset version is set to the v1.70 constant and the
 * settings are persisted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using MyParts.Pages;

namespace MyParts.Model
{
    public partial class DatabaseUpdateAssets
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Inserts five named statistics counters and saves at once. It does not look for existing
        /// counters with these names first.
        /// </summary>
        private static void AddStatCounters_v100(DatabaseContext context)
        {
            var statCounters = new List<StatCounter>();
            statCounters.Add(new StatCounter() { Name = "PartMetaSearchCount" });
            statCounters.Add(new StatCounter() { Name = "PartMetaSearchResults" });
            statCounters.Add(new StatCounter() { Name = "PartMetaSearchPartCreated" });
            statCounters.Add(new StatCounter() { Name = "MarkingCodeSearchCount" });
            statCounters.Add(new StatCounter() { Name = "MarkingCodeSearchResults" });
            context.StatCounters.AddRange(statCounters);

            context.SaveChanges();
        }

        /// <summary>
        /// Inserts the default settings rows and saves them. Every value is stored as a string, so
        /// booleans and enum values are written by their ToString text.
        /// </summary>
        private static void AddSettings_v100(DatabaseContext context)
        {
            // Defaults only
            bool initialLangSelected = false;
            bool initialLicenseAccepted = false;

            var settings = new List<Setting>();
            // Enum settings are stored by member name, so renaming one of these enum members
            // changes the stored text.
            settings.Add(new Setting() { Name = "General.StartupPage", Value = App.TAB_ID_DASHBOARD });
            settings.Add(new Setting() { Name = "General.TabStripLocation", Value = TabStripLocation.Top.ToString() });
            settings.Add(new Setting() { Name = "General.AttachmentInitialFit", Value = AttachmentsFitMode.FitHeight.ToString() });

            settings.Add(new Setting() { Name = "Table.UseAlternateColors", Value = false.ToString() });
            settings.Add(new Setting() { Name = "Table.UseHeaderSeparatorRow", Value = false.ToString() });
            settings.Add(new Setting() { Name = "Table.BorderMode", Value = MCore.GuiElements.Common.MDataGridBorderMode.Outside.ToString() });
            settings.Add(new Setting() { Name = "Table.RowSeparatorMode", Value = MCore.GuiElements.Common.MDataGridRowSeparatorMode.Inside.ToString() });

            settings.Add(new Setting() { Name = "Regional.Language", Value = "en" });
            settings.Add(new Setting() { Name = "Regional.DisplayFormats", Value = DisplayFormatsSource.FromSelectedLanguage.ToString() });

            // DbTextVersion starts at DateTime.MinValue in round-trip ("o") invariant form.
            // InitializeDatabaseTexts then treats any customization version later than MinValue as
            // newer and imports the texts on the first run.
            settings.Add(new Setting() { Name = "Internal.DbTextVersion", Value = DateTime.MinValue.ToString("o", System.Globalization.CultureInfo.InvariantCulture) });
            settings.Add(new Setting() { Name = "Internal.InitialLangSelected", Value = initialLangSelected.ToString() });
            settings.Add(new Setting() { Name = "Internal.InitialLicenseAccepted", Value = initialLicenseAccepted.ToString() });

            context.Settings.AddRange(settings);

            context.SaveChanges();
        }

        /// <summary>
        /// Returns false only when an exception reaches its own catch, otherwise true. Each block
        /// is skipped once the stored version reaches its constant, so calling this on every start
        /// does little when nothing is pending. The shown helpers catch their own errors and return
        /// false. Those return values are ignored here, so a failed helper neither stops later
        /// steps nor prevents the version bump.
        /// </summary>
        public static bool UpdateAssets()
        {
            try
            {
                DatabaseContext context = DatabaseContext.Instance;

                bool update = false;

                // A missing setting reads as 0.
                long assetVersion = SettingsManager.Instance.GetLongValue("Internal.DbAssetVersion", 0);
                // The category count guards the v1.00 seeding. A database that already has part
                // categories skips the initial assets even when its stored version is below v1.00,
                // while the later blocks still run.
                int catCount = DatabaseContext.Instance.PartCategories.Count();

                // Version 1.00

                if (assetVersion < ASSET_VERSION_V100 && catCount == 0)
                {
                    Log.Info("UpdateAssets: Add v1.00 initial assets");
                    // Settings are added and then reloaded into SettingsManager before the
                    // remaining seed steps, so the in-memory settings reflect the rows just saved.
                    AddDefaultRecords_v100(context);
                    AddSettings_v100(context);
                    SettingsManager.Instance.LoadSettings();
                    AddManufacturers_v100(context);
                    AddPackages_v100(context);
                    AddStorageLocations_v100(context);
                    AddPartCategories_v100(context);
                    AddStatCounters_v100(context);
                    update = true;
                }

                // Version 1.10

                if (assetVersion < ASSET_VERSION_V110)
                {
                    // Blocks are cumulative. For example, a database stored at the v1.10 constant
                    // skips this block and the v1.00 block, but runs v1.20 and every later block.
                    Log.Info("UpdateAssets: Add v1.10 assets");
                    AddPartCategories_v110(context);
                    AddPartCategoryParameters_v110(context);
                    AddPackages_v110(context);
                    AddManufacturers_v110(context);
                    update = true;
                }

                // Version 1.20

                if (assetVersion < ASSET_VERSION_V120)
                {
                    Log.Info("UpdateAssets: Add v1.20 assets");
                    DataMigrationBefore_v120(context);
                    AddPartCategories_v120(context);
                    AddPartCategoryParameters_v120(context);
                    AddPackages_v120(context);
                    AddManufacturers_v120(context);
                    update = true;
                }

                if (assetVersion < ASSET_VERSION_V130)
                {
                    Log.Info("UpdateAssets: Add v1.30 assets");
                    AddManufacturers_v130(context);
                    update = true;
                }

                if (assetVersion < ASSET_VERSION_V160)
                {
                    Log.Info("UpdateAssets: Add v1.60 assets");
                    AddPartCategoryParameters_v160(context);
                    AddPackages_v160(context);
                    AddManufacturers_v160(context);
                    update = true;
                }

                if (assetVersion < ASSET_VERSION_V170)
                {
                    Log.Info("UpdateAssets: Add v1.70 assets");
                    AddDefaultRecords_v170(context);
                    update = true;
                }

                // The version is written only when some block ran, and always as the v1.70
                // constant, the highest one checked here. Adding a later block means raising this
                // value too; otherwise that block's condition stays true and it runs on every
                // call.
                if (update)
                {
                    Log.Debug("UpdateAssets: Asset update done.");
                    SettingsManager.Instance.SetLongValue("Internal.DbAssetVersion", ASSET_VERSION_V170);
                    SettingsManager.Instance.SaveSettings();
                }
                else
                {
                    Log.Debug("UpdateAssets: Already up to date.");
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception reaching here leaves the changes already saved by earlier steps in
                // place but the stored version unchanged, so the next call re-runs the blocks from
                // the old version. The exception details are not logged.
                Log.Warn("Cannot update assets.");
                return false;
            }
        }

        /// <summary>
        /// Upserts child categories under the category whose NameKey equals parentKey. A null or
        /// unknown parentKey returns false without changes, so top-level categories cannot be added
        /// through this method. Matched children get their description, group flag and meta-search
        /// id copied; unmatched ones are attached to the parent and added. Returns true after
        /// SaveChanges, or false on any exception.
        /// </summary>
        private static bool AddPartCategories(string parentKey, IList<PartCategory> newPartCategories)
        {
            try
            {
                PartCategory parentCategory = parentKey == null ? null : DatabaseContext.Instance.PartCategories.FirstOrDefault(pc => pc.NameKey == parentKey);
                if (parentCategory == null)
                {
                    Log.Warn("Cannot find parent category: " + parentKey);
                    return false;
                }

                // Children are loaded once before the loop, so categories added in this call are
                // invisible to later iterations; two inputs with the same NameKey both get
                // inserted. Matching is exact and case-sensitive, and children with a null NameKey
                // never match.
                IList<PartCategory> partCategories = DatabaseContext.Instance.PartCategories.Where(pc => pc.ParentCategory != null && pc.ParentCategory.PartCategoryID == parentCategory.PartCategoryID).ToList();
                foreach (PartCategory newPartCategory in newPartCategories)
                {
                    PartCategory existingPartCategory = partCategories.FirstOrDefault(pc => pc.NameKey != null && pc.NameKey.Equals(newPartCategory.NameKey));
                    if (existingPartCategory == null)
                    {
                        Log.Debug("Add part category: " + newPartCategory.NameKey);
                        newPartCategory.ParentCategory = parentCategory;
                        DatabaseContext.Instance.PartCategories.Add(newPartCategory);
                    }
                    else
                    {
                        Log.Debug("Update part category: " + newPartCategory.NameKey);
                        existingPartCategory.NameKey = newPartCategory.NameKey;
                        existingPartCategory.DescriptionKey = newPartCategory.DescriptionKey;
                        existingPartCategory.IsGroup = newPartCategory.IsGroup;
                        existingPartCategory.MetaSearchCategoryID = newPartCategory.MetaSearchCategoryID;
                    }
                }

                DatabaseContext.Instance.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Log.Warn("Cannot part categories: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Works like AddPartCategories, but for the parameters of the category named categoryKey.
        /// Parameters are matched by NameKey within that category. New ones are inserted with both
        /// the navigation property and PartCategoryID set. Matched ones get their type, unit, enum
        /// values, default value, description and meta-search id overwritten.
        /// </summary>
        private static bool AddPartCategoryParameters(string categoryKey, IList<PartCategoryParameter> newPartCategoryParamters)
        {
            try
            {
                PartCategory category = categoryKey == null ? null : DatabaseContext.Instance.PartCategories.FirstOrDefault(pc => pc.NameKey == categoryKey);
                if (category == null)
                {
                    Log.Warn("Cannot find part category: " + categoryKey);
                    return false;
                }

                // The existing parameters are read once, so duplicate NameKeys in the input list
                // are all inserted rather than merged.
                IList<PartCategoryParameter> partCategoryParameters = DatabaseContext.Instance.PartCategoryParameters.Where(pcp => pcp.PartCategoryID == category.PartCategoryID).ToList();
                foreach (var newPartCategoryParameter in newPartCategoryParamters)
                {
                    PartCategoryParameter existingPartCategoryParameter = partCategoryParameters.FirstOrDefault(pcp => pcp.NameKey != null && pcp.NameKey.Equals(newPartCategoryParameter.NameKey));
                    if (existingPartCategoryParameter == null)
                    {
                        Log.Debug("Add part category parameter: " + newPartCategoryParameter.NameKey);
                        newPartCategoryParameter.PartCategory = category;
                        newPartCategoryParameter.PartCategoryID = category.PartCategoryID;
                        DatabaseContext.Instance.PartCategoryParameters.Add(newPartCategoryParameter);
                    }
                    else
                    {
                        Log.Debug("Update part category parameter: " + newPartCategoryParameter.NameKey);
                        existingPartCategoryParameter.NameKey = newPartCategoryParameter.NameKey;
                        existingPartCategoryParameter.DescriptionKey = newPartCategoryParameter.DescriptionKey;
                        existingPartCategoryParameter.ParamType = newPartCategoryParameter.ParamType;
                        existingPartCategoryParameter.Unit = newPartCategoryParameter.Unit;
                        existingPartCategoryParameter.EnumValues = newPartCategoryParameter.EnumValues;
                        existingPartCategoryParameter.DefaultValue = newPartCategoryParameter.DefaultValue;
                        existingPartCategoryParameter.MetaSearchParamID = newPartCategoryParameter.MetaSearchParamID;
                    }
                }

                DatabaseContext.Instance.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Log.Warn("Cannot add/update part categories: " + e.Message);
            }
            return false;
        }
        /// <summary>
        /// Re-links the category named categoryKey to metaCategory and copies only
        /// MetaSearchParamID onto its existing parameters matched by NameKey. Unlike the add
        /// helpers it never inserts: an unmatched parameter is logged and skipped, and all other
        /// fields of the passed parameters are ignored.
        /// </summary>
        private static bool UpdatePartCategoryParameterMetaIdOnly(string categoryKey, IList<PartCategoryParameter> newPartCategoryParamters, MetaSearchCategory metaCategory)
        {
            try
            {
                PartCategory category = categoryKey == null ? null : DatabaseContext.Instance.PartCategories.FirstOrDefault(pc => pc.NameKey == categoryKey);
                if (category == null)
                {
                    Log.Warn("Cannot find part category: " + categoryKey);
                    return false;
                }
                // The category's meta id changes even if no parameter matches; it is saved by the
                // SaveChanges below.
                category.MetaSearchCategoryID = metaCategory;

                IList<PartCategoryParameter> partCategoryParameters = DatabaseContext.Instance.PartCategoryParameters.Where(pcp => pcp.PartCategoryID == category.PartCategoryID).ToList();
                foreach (var newPartCategoryParameter in newPartCategoryParamters)
                {
                    PartCategoryParameter existingPartCategoryParameter = partCategoryParameters.FirstOrDefault(pcp => pcp.NameKey != null && pcp.NameKey.Equals(newPartCategoryParameter.NameKey));
                    if (existingPartCategoryParameter != null)
                    {
                        Log.Debug("Update part category paramter metaId: " + newPartCategoryParameter.NameKey);
                        existingPartCategoryParameter.MetaSearchParamID = newPartCategoryParameter.MetaSearchParamID;
                    }
                    else
                    {
                        Log.Warn("Update part category paramter metaId failed, original not found: " + newPartCategoryParameter.NameKey);
                    }
                }

                DatabaseContext.Instance.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Log.Warn("Cannot update part categories metaId: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Upserts package categories across the whole table, matched by NameKey. A match only gets
        /// its DescriptionKey refreshed. With no parent lookup, it returns false only when the
        /// query or the save throws.
        /// </summary>
        private static bool AddPackageCategories(IList<PackageCategory> newPackageCategories)
        {
            try
            {
                IList<PackageCategory> packageCategories = DatabaseContext.Instance.PackageCategories.ToList();

                foreach (var newPackageCategory in newPackageCategories)
                {
                    PackageCategory existingPackageCategory = packageCategories.FirstOrDefault(pc => pc.NameKey != null && pc.NameKey.Equals(newPackageCategory.NameKey));
                    if (existingPackageCategory == null)
                    {
                        Log.Debug("Add package category: " + newPackageCategory.NameKey);
                        DatabaseContext.Instance.PackageCategories.Add(newPackageCategory);
                    }
                    else
                    {
                        Log.Debug("Update package category: " + newPackageCategory.NameKey);
                        existingPackageCategory.NameKey = newPackageCategory.NameKey;
                        existingPackageCategory.DescriptionKey = newPackageCategory.DescriptionKey;
                    }
                }

                DatabaseContext.Instance.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Log.Warn("Cannot add packages: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Upserts packages within the category named categoryKey. Unlike the category helpers,
        /// matching uses Name rather than NameKey, so a package keeps its row while its NameKey and
        /// other fields are overwritten. A package with the same Name in a different category is
        /// not matched, and a new row is added here.
        /// </summary>
        private static bool AddPackages(string categoryKey, IList<Package> newPackages)
        {
            try
            {
                PackageCategory category = categoryKey == null ? null : DatabaseContext.Instance.PackageCategories.FirstOrDefault(pc => pc.NameKey == categoryKey);
                if (category == null)
                {
                    Log.Warn("Cannot find category: " + categoryKey);
                    return false;
                }

                IList<Package> packages = DatabaseContext.Instance.Packages.Where(p => p.PackageCategoryID == category.PackageCategoryID).ToList();

                foreach (var newPackage in newPackages)
                {
                    Package existingPackage = packages.FirstOrDefault(p => p.Name != null && p.Name.Equals(newPackage.Name));
                    if (existingPackage == null)
                    {
                        Log.Debug("Add package: " + newPackage.Name);
                        newPackage.PackageCategory = category;
                        newPackage.PackageCategoryID = category.PackageCategoryID;
                        DatabaseContext.Instance.Packages.Add(newPackage);
                    }
                    else
                    {
                        Log.Debug("Update package: " + newPackage.Name);
                        existingPackage.NameKey = newPackage.NameKey;
                        existingPackage.DescriptionKey = newPackage.DescriptionKey;
                        existingPackage.Alias = newPackage.Alias;
                        existingPackage.Mounting = newPackage.Mounting;
                        existingPackage.PinCount = newPackage.PinCount;
                        existingPackage.PinPitch = newPackage.PinPitch;
                        existingPackage.BodySize = newPackage.BodySize;
                        existingPackage.ImagePath = newPackage.ImagePath;
                        existingPackage.DimensionPath = newPackage.DimensionPath;
                    }
                }

                DatabaseContext.Instance.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Log.Warn("Cannot add packages: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Upserts manufacturers across the whole table, matched by exact Name. For a match, every
        /// listed field, including the URL and logo paths, is overwritten, so a null in the
        /// incoming object clears the stored value.
        /// </summary>
        private static bool AddManufacturers(IList<Manufacturer> newManufacturers)
        {
            try
            {
                IList<Manufacturer> manufacturers = DatabaseContext.Instance.Manufacturers.ToList();
                foreach (var newManufacturer in newManufacturers)
                {
                    Manufacturer existingManufacturer = manufacturers.FirstOrDefault(m => m.Name != null && m.Name.Equals(newManufacturer.Name));
                    if (existingManufacturer == null)
                    {
                        Log.Debug("Add manufacturer: " + newManufacturer.Name);
                        DatabaseContext.Instance.Manufacturers.Add(newManufacturer);
                    }
                    else
                    {
                        Log.Debug("Update manufacturer: " + newManufacturer.Name);
                        existingManufacturer.NameKey = newManufacturer.NameKey;
                        existingManufacturer.ShortName = newManufacturer.ShortName;
                        existingManufacturer.DescriptionKey = newManufacturer.DescriptionKey;
                        existingManufacturer.URL = newManufacturer.URL;
                        existingManufacturer.LogoPath = newManufacturer.LogoPath;
                        existingManufacturer.ICLogoPath = newManufacturer.ICLogoPath;
                    }
                }

                DatabaseContext.Instance.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Log.Warn("Cannot add manufacturers: " + e.Message);
            }
            return false;
        }

    }
}
