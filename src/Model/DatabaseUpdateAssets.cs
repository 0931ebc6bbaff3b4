/*
 * Seeds reference data into an electronic parts database in steps tagged by version: package
 * categories and packages, manufacturers, part categories and their parameters, and a root project
 * group. Most steps build lists of entity objects in code and pass each list, with a category
 * NameKey, to helpers such as AddPackageCategories, AddPackages, AddManufacturers,
 * AddPartCategories and AddPartCategoryParameters. Each key passed with a list must therefore
 * equal, character for character, the key stored for that category. AddPackages_v160 adds into the
 * resistor, quartz and plastic TO categories that AddPackages_v100 creates, so the 1.00 step has
 * to run before it. AddDefaultRecords_v170 queries the context and calls SaveChanges itself, and
 * AddPackages_v100 leaves the stored TO-92 package in the static packageTO92 field.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MyParts.Model {
    public partial class DatabaseUpdateAssets {
        /// <summary>
        /// These static fields start as null and are shared by every method of the partial class
        /// for the life of the process, so a method that reads one must run after the method that
        /// sets it.
        /// </summary>
        private static StorageLocation rootLocation = null;
        private static StorageLocation storageNPN = null;
        private static PartCategory rootPartCategory = null;
        /// <summary>
        /// Set at the end of AddPackages_v100 to the TO-92 row read back from the database, or to
        /// null when that lookup finds nothing. Being static, it keeps that value until it is
        /// assigned again, so any reader that runs before AddPackages_v100 sees null.
        /// </summary>
        private static Package packageTO92 = null;

        /// <summary>
        /// Version markers as long values whose number matches the method suffixes; for example
        /// ASSET_VERSION_V160 = 160 goes with AddPackages_v160, AddManufacturers_v160 and
        /// AddPartCategoryParameters_v160. The values rise in the same order as the steps, so a
        /// numeric comparison orders them: 100 &lt; 110 &lt; 120 &lt; 130 &lt; 160 &lt; 170.
        /// </summary>
        public const long ASSET_VERSION_V100 = 100L;
        public const long ASSET_VERSION_V110 = 110L;
        public const long ASSET_VERSION_V120 = 120L;
        public const long ASSET_VERSION_V130 = 130L;
        public const long ASSET_VERSION_V160 = 160L;
        /// <summary>
        /// V170 is the highest marker declared here and goes with AddDefaultRecords_v170.
        /// </summary>
        public const long ASSET_VERSION_V170 = 170L;

        /// <summary>
        /// Add 1.70.0.878 records: root project group (only if missing).
        /// 
        /// Parameters:
        ///     DatabaseContext context: DB context for storing data.
        /// </summary>
        private static void AddDefaultRecords_v170( DatabaseContext context ) {
            // Querying the DbSet goes to the database, so this lookup sees only rows that are
            // already saved, not Added entities still pending in this context. Calling Equals on
            // the literal keeps the lambda free of any call on a possibly null NameKey; a row
            // whose NameKey is null simply does not match.
            Project root = context.Projects
                .FirstOrDefault( pr =>
                    "@DbProjectNameRoot".Equals( pr.NameKey )
                );
            // A root is created only when none is found, so a second run after a successful one
            // finds the row, writes nothing and never adds a second root group.
            if( root == null ) {
                // IsGroup = true marks the new project as a group. NameKey must equal the literal
                // searched for above, or every later run would miss this row and add another root.
                root = new Project { IsGroup = true, NameKey = "@DbProjectNameRoot", DescriptionKey = "@DbProjectDescRoot" };
                context.Projects.Add( root );
                // The root is saved at once because the lookup above reads the database and would
                // not see an unsaved root on a repeated call. If saving throws, the exception
                // leaves the method. None of the other steps shown here call SaveChanges on the
                // context themselves.
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Add 1.60.0.716 part category parameters (only if missing).
        /// 
        /// Parameters:
        ///     DatabaseContext context: DB context for storing data.
        /// </summary>
        private static bool AddPartCategoryParameters_v160( DatabaseContext context ) {
            // Each block below fills a list for one part category and passes it with that
            // category's key. Two helpers are used. Entries for
            // UpdatePartCategoryParameterMetaIdOnly carry only NameKey and MetaSearchParamID, and
            // that call also gets a MetaSearchCategory. Entries for AddPartCategoryParameters also
            // carry DescriptionKey, ParamType and, for numbers, a Unit.
            List<PartCategoryParameter> paramList = new List<PartCategoryParameter>();

            // The 4000 block lists function, channels and VCC, each paired with its own
            // MetaSearchParam constant. The 7400 block below repeats these three with 7400
            // constants and adds a family entry in front.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_4000_FUNCTION,
                MetaSearchParamID = MetaSearchParam.DIGITAL_4000_FUNCTION,
            } );
            // Each NameKey constant in these blocks has exactly one MetaSearchParam counterpart
            // with the same suffix, for example CHANNELS here with DIGITAL_4000_CHANNELS. Adding a
            // parameter therefore means adding both constants together.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_4000_CHANNELS,
                MetaSearchParamID = MetaSearchParam.DIGITAL_4000_CHANNELS,
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_4000_VCC,
                MetaSearchParamID = MetaSearchParam.DIGITAL_4000_VCC
            } );
            // The 4000 category key and MetaSearchCategory.DIGITAL_4000 are passed together with
            // the three entries, so every entry in this list must use a DIGITAL_4000 parameter
            // constant.
            UpdatePartCategoryParameterMetaIdOnly( DbKeys.PART_CATEGORY_NAME_4000, paramList, MetaSearchCategory.DIGITAL_4000 );

            // A fresh list is made instead of clearing the old one, so the list object already
            // handed to the previous call keeps its three entries. Every later block follows the
            // same pattern.
            paramList = new List<PartCategoryParameter>();
            // The 7400 list has four entries, one more than the 4000 list: FAMILY first, then
            // function, channels and VCC with DIGITAL_7400 constants.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_7400_FAMILY,
                MetaSearchParamID = MetaSearchParam.DIGITAL_7400_FAMILY,
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_7400_FUNCTION,
                MetaSearchParamID = MetaSearchParam.DIGITAL_7400_FUNCTION,
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_7400_CHANNELS,
                MetaSearchParamID = MetaSearchParam.DIGITAL_7400_CHANNELS,
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_7400_VCC,
                MetaSearchParamID = MetaSearchParam.DIGITAL_7400_VCC
            } );
            // Passed with MetaSearchCategory.DIGITAL_7400, whose prefix matches the
            // MetaSearchParam constants of all four entries.
            UpdatePartCategoryParameterMetaIdOnly( DbKeys.PART_CATEGORY_NAME_7400, paramList, MetaSearchCategory.DIGITAL_7400 );

            paramList = new List<PartCategoryParameter>();
            // From here the entries are full parameter definitions: ParamType NUMBER with Unit
            // VOLT. The same NameKey and DescriptionKey (DIODE_UF) is used for the rectifier,
            // switch diode and SCHOTTKY categories. Only the category key and the
            // MetaSearchParamID (RECTIFIER_VF, SWITCH_VF, SCHOTTKY_VF) tell the three apart.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_DIODE_UF,
                DescriptionKey = DbKeys.PART_CATEGORY_PARAM_DESC_DIODE_UF,
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIODE_RECTIFIER_VF,
            } );
            // The rectifier category gets this one entry. It is passed to
            // AddPartCategoryParameters without a MetaSearchCategory argument, unlike the update
            // calls above.
            AddPartCategoryParameters( DbKeys.PART_CATEGORY_NAME_RECTIFIER, paramList );

            // The switch diode list starts with a UF entry that matches the rectifier one in every
            // property except its MetaSearchParamID, DIODE_SWITCH_VF.
            paramList = new List<PartCategoryParameter>();
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_DIODE_UF,
                DescriptionKey = DbKeys.PART_CATEGORY_PARAM_DESC_DIODE_UF,
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIODE_SWITCH_VF,
            } );
            // The TRR entry uses Unit NANOSEC while the UF entry above uses VOLT, so the switch
            // diode category gets two NUMBER entries with different units.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_DIODE_TRR,
                DescriptionKey = DbKeys.PART_CATEGORY_PARAM_DESC_DIODE_TRR,
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC,
                MetaSearchParamID = MetaSearchParam.DIODE_SWITCH_TRR,
            } );
            AddPartCategoryParameters( DbKeys.PART_CATEGORY_NAME_SWITCH_DIODE, paramList );

            // The third diode list again holds a single UF entry, this time tied to
            // DIODE_SCHOTTKY_VF and passed with the SCHOTTKY category key.
            paramList = new List<PartCategoryParameter>();
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_DIODE_UF,
                DescriptionKey = DbKeys.PART_CATEGORY_PARAM_DESC_DIODE_UF,
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIODE_SCHOTTKY_VF,
            } );
            AddPartCategoryParameters( DbKeys.PART_CATEGORY_NAME_SCHOTTKY, paramList );

            paramList = new List<PartCategoryParameter>();
            // The quartz entries carry only NameKey and MetaSearchParamID, so this block goes back
            // to the update helper rather than AddPartCategoryParameters.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_QUARTZ_TYPE,
                MetaSearchParamID = MetaSearchParam.PASSIVE_QUARTZ_TYPE
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_QUARTZ_FREQUENCY,
                MetaSearchParamID = MetaSearchParam.PASSIVE_QUARTZ_FREQUENCY
            } );
            // The meta category passed is PASSIVE_QUARTZ_AND_FILTER, while the part category key
            // is PART_CATEGORY_NAME_QUARTZ. This call is the only place in this code that pairs
            // the two.
            UpdatePartCategoryParameterMetaIdOnly( DbKeys.PART_CATEGORY_NAME_QUARTZ, paramList, MetaSearchCategory.PASSIVE_QUARTZ_AND_FILTER );

            paramList = new List<PartCategoryParameter>();
            // Seven transformer entries follow in this order: power, primary voltage 1 and 2, then
            // secondary voltage and current for index 1 and for index 2. Each NameKey constant
            // goes with the MetaSearchParam constant of the same role, for example
            // SECONDARY_CURRENT_1 with PASSIVE_TRANSFORMER_SECONDARY_I1.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_TRANSFORMER_POWER,
                MetaSearchParamID = MetaSearchParam.PASSIVE_TRANSFORMER_POWER
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_TRANSFORMER_PRIMARY_VOLTAGE_1,
                MetaSearchParamID = MetaSearchParam.PASSIVE_TRANSFORMER_PRIMARY_V1
            } );
            // The two primary entries differ only in the trailing 1 or 2 of both constants. That
            // index must match between NameKey and MetaSearchParamID.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_TRANSFORMER_PRIMARY_VOLTAGE_2,
                MetaSearchParamID = MetaSearchParam.PASSIVE_TRANSFORMER_PRIMARY_V2
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_TRANSFORMER_SECONDARY_VOLTAGE_1,
                MetaSearchParamID = MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_V1
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_TRANSFORMER_SECONDARY_CURRENT_1,
                MetaSearchParamID = MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_I1
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_TRANSFORMER_SECONDARY_VOLTAGE_2,
                MetaSearchParamID = MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_V2
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_TRANSFORMER_SECONDARY_CURRENT_2,
                MetaSearchParamID = MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_I2
            } );
            // Passed with MetaSearchCategory.PASSIVE_TRANSFORMER and the seven entries built
            // above.
            UpdatePartCategoryParameterMetaIdOnly( DbKeys.PART_CATEGORY_NAME_TRANSFORMER, paramList, MetaSearchCategory.PASSIVE_TRANSFORMER );

            paramList = new List<PartCategoryParameter>();
            // The MOSFET entry has ParamType BOOLEAN and sets no Unit, unlike the NUMBER entries
            // above, which each name one.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_MOSFET_LOGIC_LEVEL,
                DescriptionKey = DbKeys.PART_CATEGORY_PARAM_DESC_MOSFET_LOGIC_LEVEL,
                ParamType = ParamTypes.BOOLEAN,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_LOGIC_LEVEL
            } );
            // The bool returned to the caller comes from this MOSFET call alone. The results of
            // the earlier AddPartCategoryParameters and update calls are not combined into it.
            return AddPartCategoryParameters( DbKeys.PART_CATEGORY_NAME_MOSFET, paramList );
        }

        /// <summary>
        /// Add 1.00 package categories and packages: the basic through-hole and SMD packages of a
        /// new inventory. The later steps add their packages into the DO, polarised capacitor,
        /// quartz, resistor and TO plastic categories created here, so this step must run first.
        /// It also keeps the TO-92 package in packageTO92 for the demo part of
        /// AddPartCategories_v100.
        /// 
        /// Parameters:
        ///     DatabaseContext context: Database context for accessing stored data.
        /// </summary>
        private static void AddPackages_v100( DatabaseContext context ) {
            // The categories are stored first, because AddPackages finds the category of each list
            // by its NameKey.
            List<PackageCategory> categoryList = new List<PackageCategory> {
                new PackageCategory { NameKey = DbKeys.PACKAGE_CATEGORY_NAME_TO_PLASTIC, DescriptionKey = "@DbPackageCategoryDescTOPlastic" },
                new PackageCategory { NameKey = "@DbPackageCategoryNameTOMetal", DescriptionKey = "@DbPackageCategoryDescTOMetal" },
                new PackageCategory { NameKey = "@DbPackageCategoryNameTOSMD", DescriptionKey = "@DbPackageCategoryDescTOSMD" },
                new PackageCategory { NameKey = "@DbPackageCategoryNameSOT", DescriptionKey = "@DbPackageCategoryDescSOT" },
                new PackageCategory { NameKey = "@DbPackageCategoryNameDO", DescriptionKey = "@DbPackageCategoryDescDO" },
                new PackageCategory { NameKey = "@DbPackageCategoryNameDIP", DescriptionKey = "@DbPackageCategoryDescDIP" },
                new PackageCategory { NameKey = "@DbPackageCategoryNameSO", DescriptionKey = "@DbPackageCategoryDescSO" },
                new PackageCategory { NameKey = "@DbPackageCategoryNamePLCC", DescriptionKey = "@DbPackageCategoryDescPLCC" },
                new PackageCategory { NameKey = "@DbPackageCategoryNameQFP", DescriptionKey = "@DbPackageCategoryDescQFP" },
                new PackageCategory { NameKey = "@DbPackageCategoryNameQFN", DescriptionKey = "@DbPackageCategoryDescQFN" },
                new PackageCategory { NameKey = DbKeys.PACKAGE_CATEGORY_NAME_RESISTOR, DescriptionKey = "@DbPackageCategoryDescResistor" },
                new PackageCategory { NameKey = "@DbPackageCategoryNameCapacitor", DescriptionKey = "@DbPackageCategoryDescCapacitor" },
                new PackageCategory { NameKey = "@DbPackageCategoryNameCapacitorPolarised", DescriptionKey = "@DbPackageCategoryDescCapacitorPolarised" },
                new PackageCategory { NameKey = DbKeys.PACKAGE_CATEGORY_NAME_QUARTZ, DescriptionKey = "@DbPackageCategoryDescQuartz" },
            };
            // The 14 categories are passed in one call before any package list. Each NameKey must
            // match the first argument of its AddPackages call below. Three use DbKeys constants
            // (TO plastic, resistor, quartz), the same constants AddPackages_v160 passes, so those
            // keys are defined once for both steps. The other eleven are literals repeated at
            // their AddPackages calls.
            AddPackageCategories( categoryList );

            // Packages are matched by Name within their category, so every Name is unique here.
            // PinPitch is in millimetres and BodySize is "length x width x height" in millimetres.
            IList<Package> lst;

            // Plastic transistor outlines. TO-92 is the package of the demo part.
            lst = new List<Package> {
                new Package { Mounting = Mounts.THT, PinCount = 3, PinPitch = 1.27, BodySize = "4.8 x 4.8 x 3.8", Name = "TO-92", Alias = "TO-226AA, SOT-54", DescriptionKey = "@DbPackageDescTOPlastic", ImagePath = @"Package\TO-92_image.png", DimensionPath = @"Package\TO-92_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 3, PinPitch = 2.29, BodySize = "11.0 x 7.8 x 2.7", Name = "TO-126", Alias = "SOT-32, TO-225AA", DescriptionKey = "@DbPackageDescTOPlastic", ImagePath = @"Package\TO-126_image.png", DimensionPath = @"Package\TO-126_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 3, PinPitch = 2.54, BodySize = "15.7 x 10.0 x 4.4", Name = "TO-220", Alias = "TO-220AB, SOT-78", DescriptionKey = "@DbPackageDescTOPlastic", ImagePath = @"Package\TO-220_image.png", DimensionPath = @"Package\TO-220_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 3, PinPitch = 2.54, BodySize = "15.8 x 10.2 x 4.7", Name = "TO-220F", Alias = "TO-220FP, ITO-220, TO-220IS", DescriptionKey = "@DbPackageDescTOPlasticIsolated", ImagePath = @"Package\TO-220F_image.png", DimensionPath = @"Package\TO-220F_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 3, PinPitch = 5.45, BodySize = "20.9 x 15.8 x 5.0", Name = "TO-247", Alias = "TO-247AC, TO-247-3", DescriptionKey = "@DbPackageDescTOPlastic", ImagePath = @"Package\TO-247_image.png", DimensionPath = @"Package\TO-247_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 3, PinPitch = 5.45, BodySize = "20.0 x 15.6 x 4.8", Name = "TO-3P", Alias = "TO-3PN, SC-65", DescriptionKey = "@DbPackageDescTOPlastic", ImagePath = @"Package\TO-3P_image.png", DimensionPath = @"Package\TO-3P_dimension.png" },
            };
            // Six plastic outlines. The pitches are lead spacings in millimetres; for example 2.54
            // mm is 0.1 inch and 1.27 mm is 0.05 inch. TO-220 and TO-220F share pin count and
            // pitch but differ in body size and DescriptionKey, with the F variant using the
            // isolated description key.
            AddPackages( DbKeys.PACKAGE_CATEGORY_NAME_TO_PLASTIC, lst );

            // Metal can transistor outlines. TO-3 and TO-66 have two pins; the case is the third
            // terminal.
            lst = new List<Package> {
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 10.92, BodySize = "39.0 x 25.5 x 8.0", Name = "TO-3", Alias = "TO-204AA", DescriptionKey = "@DbPackageDescTOMetalPower", ImagePath = @"Package\TO-3_image.png", DimensionPath = @"Package\TO-3_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 5.08, BodySize = "31.8 x 17.8 x 7.0", Name = "TO-66", Alias = "TO-213AA", DescriptionKey = "@DbPackageDescTOMetalPower", ImagePath = @"Package\TO-66_image.png", DimensionPath = @"Package\TO-66_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 3, PinPitch = 1.27, BodySize = "5.8 x 5.8 x 5.3", Name = "TO-18", Alias = "TO-206AA", DescriptionKey = "@DbPackageDescTOMetal", ImagePath = @"Package\TO-18_image.png", DimensionPath = @"Package\TO-18_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 3, PinPitch = 2.54, BodySize = "9.4 x 9.4 x 6.6", Name = "TO-39", Alias = "TO-205AD, TO-5", DescriptionKey = "@DbPackageDescTOMetal", ImagePath = @"Package\TO-39_image.png", DimensionPath = @"Package\TO-39_dimension.png" },
            };
            // The category key is a literal here and must stay identical to the copy in the list
            // passed to AddPackageCategories above. If only one copy is changed, these four
            // packages are passed with a key that the category list never stores.
            AddPackages( "@DbPackageCategoryNameTOMetal", lst );

            // Surface-mount power transistor packages. The tab counts as the third pin.
            lst = new List<Package> {
                new Package { Mounting = Mounts.SMD, PinCount = 3, PinPitch = 2.29, BodySize = "6.6 x 6.1 x 2.3", Name = "TO-252", Alias = "DPAK, SC-63", DescriptionKey = "@DbPackageDescTOSMD", ImagePath = @"Package\TO-252_image.png", DimensionPath = @"Package\TO-252_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 3, PinPitch = 2.54, BodySize = "10.2 x 9.2 x 4.5", Name = "TO-263", Alias = "D2PAK, DDPAK", DescriptionKey = "@DbPackageDescTOSMD", ImagePath = @"Package\TO-263_image.png", DimensionPath = @"Package\TO-263_dimension.png" },
            };
            // Two surface-mount power outlines: TO-252 with pitch 2.29 and TO-263 with pitch 2.54,
            // both stored with PinCount 3.
            AddPackages( "@DbPackageCategoryNameTOSMD", lst );

            // Small-outline transistor packages.
            lst = new List<Package> {
                new Package { Mounting = Mounts.SMD, PinCount = 3, PinPitch = 0.95, BodySize = "2.9 x 1.3 x 1.0", Name = "SOT-23", Alias = "TO-236AB, SOT-23-3", DescriptionKey = "@DbPackageDescSOT", ImagePath = @"Package\SOT-23_image.png", DimensionPath = @"Package\SOT-23_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 5, PinPitch = 0.95, BodySize = "2.9 x 1.6 x 1.1", Name = "SOT-23-5", Alias = "SOT-25, SOT-753", DescriptionKey = "@DbPackageDescSOT", ImagePath = @"Package\SOT-23-5_image.png", DimensionPath = @"Package\SOT-23-5_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 6, PinPitch = 0.95, BodySize = "2.9 x 1.6 x 1.1", Name = "SOT-23-6", Alias = "SOT-26, SOT-457", DescriptionKey = "@DbPackageDescSOT", ImagePath = @"Package\SOT-23-6_image.png", DimensionPath = @"Package\SOT-23-6_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 3, PinPitch = 0.65, BodySize = "2.0 x 1.25 x 0.95", Name = "SOT-323", Alias = "SC-70", DescriptionKey = "@DbPackageDescSOT", ImagePath = @"Package\SOT-323_image.png", DimensionPath = @"Package\SOT-323_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 3, PinPitch = 1.5, BodySize = "4.5 x 2.5 x 1.5", Name = "SOT-89", Alias = "SC-62, TO-243AA", DescriptionKey = "@DbPackageDescSOT", ImagePath = @"Package\SOT-89_image.png", DimensionPath = @"Package\SOT-89_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 4, PinPitch = 2.3, BodySize = "6.5 x 3.5 x 1.6", Name = "SOT-223", Alias = "SC-73, TO-261AA", DescriptionKey = "@DbPackageDescSOT", ImagePath = @"Package\SOT-223_image.png", DimensionPath = @"Package\SOT-223_dimension.png" },
            };
            // SOT-23-5 and SOT-23-6 share pitch 0.95 and body 2.9 x 1.6 x 1.1, and differ only in
            // PinCount and Name. SOT-223 is the only entry in this list with four pins.
            AddPackages( "@DbPackageCategoryNameSOT", lst );

            // Diode outlines. For two-terminal SMD packages PinPitch is the body length, as for the
            // other chip packages.
            lst = new List<Package> {
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 7.62, BodySize = "4.0 x 1.9 x 1.9", Name = "DO-35", Alias = "DO-204AH, SOD-27", DescriptionKey = "@DbPackageDescDiode", ImagePath = @"Package\DO-35_image.png", DimensionPath = @"Package\DO-35_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 10.16, BodySize = "5.2 x 2.7 x 2.7", Name = "DO-41", Alias = "DO-204AL", DescriptionKey = "@DbPackageDescDiode", ImagePath = @"Package\DO-41_image.png", DimensionPath = @"Package\DO-41_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 12.7, BodySize = "7.0 x 3.5 x 3.5", Name = "DO-15", Alias = "DO-204AC", DescriptionKey = "@DbPackageDescDiode", ImagePath = @"Package\DO-15_image.png", DimensionPath = @"Package\DO-15_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 15.24, BodySize = "9.5 x 5.3 x 5.3", Name = "DO-201AD", Alias = "DO-201, DO-27", DescriptionKey = "@DbPackageDescDiode", ImagePath = @"Package\DO-201AD_image.png", DimensionPath = @"Package\DO-201AD_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 3.5, BodySize = "3.5 x 1.5 x 1.5", Name = "SOD-80", Alias = "MiniMELF, LL-34, DO-213AA", DescriptionKey = "@DbPackageDescDiodeSMD", ImagePath = @"Package\SOD-80_image.png", DimensionPath = @"Package\SOD-80_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 2.7, BodySize = "2.7 x 1.6 x 1.1", Name = "SOD-123", Alias = "", DescriptionKey = "@DbPackageDescDiodeSMD", ImagePath = @"Package\SOD-123_image.png", DimensionPath = @"Package\SOD-123_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 1.7, BodySize = "1.7 x 1.25 x 0.9", Name = "SOD-323", Alias = "SC-76", DescriptionKey = "@DbPackageDescDiodeSMD", ImagePath = @"Package\SOD-323_image.png", DimensionPath = @"Package\SOD-323_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 4.3, BodySize = "4.3 x 2.6 x 2.3", Name = "DO-214AC", Alias = "SMA", DescriptionKey = "@DbPackageDescDiodeSMD", ImagePath = @"Package\DO-214AC_image.png", DimensionPath = @"Package\DO-214AC_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 4.6, BodySize = "4.6 x 3.6 x 2.3", Name = "DO-214AA", Alias = "SMB", DescriptionKey = "@DbPackageDescDiodeSMD", ImagePath = @"Package\DO-214AA_image.png", DimensionPath = @"Package\DO-214AA_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 7.0, BodySize = "7.0 x 5.9 x 2.3", Name = "DO-214AB", Alias = "SMC", DescriptionKey = "@DbPackageDescDiodeSMD", ImagePath = @"Package\DO-214AB_image.png", DimensionPath = @"Package\DO-214AB_dimension.png" },
            };
            // The DO category mixes THT and SMD outlines. For the THT ones PinPitch is the lead
            // span and exceeds the body length; for example DO-41 has 10.16 against a 5.2 body,
            // and DO-201AD has 15.24 against 9.5.
            AddPackages( "@DbPackageCategoryNameDO", lst );

            // Dual in-line packages. A "W" suffix marks the 600 mil wide variant, which the meta
            // search also looks for.
            lst = new List<Package> {
                new Package { Mounting = Mounts.THT, PinCount = 4, PinPitch = 2.54, BodySize = "4.6 x 6.5 x 3.5", Name = "DIP-4", Alias = "PDIP-4, DIL-4", DescriptionKey = "@DbPackageDescDIP", ImagePath = @"Package\DIP-4_image.png", DimensionPath = @"Package\DIP-4_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 6, PinPitch = 2.54, BodySize = "7.3 x 6.5 x 3.5", Name = "DIP-6", Alias = "PDIP-6, DIL-6", DescriptionKey = "@DbPackageDescDIP", ImagePath = @"Package\DIP-6_image.png", DimensionPath = @"Package\DIP-6_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 8, PinPitch = 2.54, BodySize = "9.8 x 6.4 x 3.3", Name = "DIP-8", Alias = "PDIP-8, DIL-8", DescriptionKey = "@DbPackageDescDIP", ImagePath = @"Package\DIP-8_image.png", DimensionPath = @"Package\DIP-8_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 14, PinPitch = 2.54, BodySize = "19.3 x 6.4 x 3.3", Name = "DIP-14", Alias = "PDIP-14, DIL-14", DescriptionKey = "@DbPackageDescDIP", ImagePath = @"Package\DIP-14_image.png", DimensionPath = @"Package\DIP-14_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 16, PinPitch = 2.54, BodySize = "19.3 x 6.4 x 3.3", Name = "DIP-16", Alias = "PDIP-16, DIL-16", DescriptionKey = "@DbPackageDescDIP", ImagePath = @"Package\DIP-16_image.png", DimensionPath = @"Package\DIP-16_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 18, PinPitch = 2.54, BodySize = "22.9 x 6.4 x 3.3", Name = "DIP-18", Alias = "PDIP-18, DIL-18", DescriptionKey = "@DbPackageDescDIP", ImagePath = @"Package\DIP-18_image.png", DimensionPath = @"Package\DIP-18_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 20, PinPitch = 2.54, BodySize = "26.2 x 6.4 x 3.3", Name = "DIP-20", Alias = "PDIP-20, DIL-20", DescriptionKey = "@DbPackageDescDIP", ImagePath = @"Package\DIP-20_image.png", DimensionPath = @"Package\DIP-20_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 24, PinPitch = 2.54, BodySize = "31.8 x 6.4 x 3.3", Name = "DIP-24", Alias = "PDIP-24, DIL-24", DescriptionKey = "@DbPackageDescDIP", ImagePath = @"Package\DIP-24_image.png", DimensionPath = @"Package\DIP-24_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 28, PinPitch = 2.54, BodySize = "35.0 x 7.3 x 3.3", Name = "DIP-28", Alias = "PDIP-28, DIL-28", DescriptionKey = "@DbPackageDescDIP", ImagePath = @"Package\DIP-28_image.png", DimensionPath = @"Package\DIP-28_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 24, PinPitch = 2.54, BodySize = "31.8 x 13.7 x 4.0", Name = "DIP-24W", Alias = "PDIP-24W, DIL-24W", DescriptionKey = "@DbPackageDescDIPWide", ImagePath = @"Package\DIP-24W_image.png", DimensionPath = @"Package\DIP-24W_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 28, PinPitch = 2.54, BodySize = "36.8 x 13.7 x 4.0", Name = "DIP-28W", Alias = "PDIP-28W, DIL-28W", DescriptionKey = "@DbPackageDescDIPWide", ImagePath = @"Package\DIP-28W_image.png", DimensionPath = @"Package\DIP-28W_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 40, PinPitch = 2.54, BodySize = "52.3 x 13.7 x 4.0", Name = "DIP-40W", Alias = "DIP-40, PDIP-40, DIL-40", DescriptionKey = "@DbPackageDescDIPWide", ImagePath = @"Package\DIP-40W_image.png", DimensionPath = @"Package\DIP-40W_dimension.png" },
            };
            // All twelve DIP entries use pitch 2.54. Narrow bodies are 6.4 wide (6.5 for DIP-4 and
            // DIP-6, 7.3 for DIP-28) and the W bodies are 13.7 wide. DIP-40 is stored only as
            // DIP-40W, with the plain name in its Alias. Body length does not identify a pin
            // count: DIP-14 and DIP-16 are both 19.3.
            AddPackages( "@DbPackageCategoryNameDIP", lst );

            // Small-outline packages, named "SO-<pins>" as the meta search builds them; "W" marks
            // the 300 mil wide body.
            lst = new List<Package> {
                new Package { Mounting = Mounts.SMD, PinCount = 8, PinPitch = 1.27, BodySize = "4.9 x 3.9 x 1.5", Name = "SO-8", Alias = "SOIC-8", DescriptionKey = "@DbPackageDescSO", ImagePath = @"Package\SO-8_image.png", DimensionPath = @"Package\SO-8_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 14, PinPitch = 1.27, BodySize = "8.7 x 3.9 x 1.5", Name = "SO-14", Alias = "SOIC-14", DescriptionKey = "@DbPackageDescSO", ImagePath = @"Package\SO-14_image.png", DimensionPath = @"Package\SO-14_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 16, PinPitch = 1.27, BodySize = "9.9 x 3.9 x 1.5", Name = "SO-16", Alias = "SOIC-16", DescriptionKey = "@DbPackageDescSO", ImagePath = @"Package\SO-16_image.png", DimensionPath = @"Package\SO-16_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 16, PinPitch = 1.27, BodySize = "10.3 x 7.5 x 2.4", Name = "SO-16W", Alias = "SOIC-16W", DescriptionKey = "@DbPackageDescSOWide", ImagePath = @"Package\SO-16W_image.png", DimensionPath = @"Package\SO-16W_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 20, PinPitch = 1.27, BodySize = "12.8 x 7.5 x 2.4", Name = "SO-20W", Alias = "SOIC-20W, SOIC-20", DescriptionKey = "@DbPackageDescSOWide", ImagePath = @"Package\SO-20W_image.png", DimensionPath = @"Package\SO-20W_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 24, PinPitch = 1.27, BodySize = "15.4 x 7.5 x 2.4", Name = "SO-24W", Alias = "SOIC-24W, SOIC-24", DescriptionKey = "@DbPackageDescSOWide", ImagePath = @"Package\SO-24W_image.png", DimensionPath = @"Package\SO-24W_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 28, PinPitch = 1.27, BodySize = "17.9 x 7.5 x 2.4", Name = "SO-28W", Alias = "SOIC-28W, SOIC-28", DescriptionKey = "@DbPackageDescSOWide", ImagePath = @"Package\SO-28W_image.png", DimensionPath = @"Package\SO-28W_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 8, PinPitch = 0.65, BodySize = "3.0 x 3.0 x 1.1", Name = "MSOP-8", Alias = "", DescriptionKey = "@DbPackageDescMSOP", ImagePath = @"Package\MSOP-8_image.png", DimensionPath = @"Package\MSOP-8_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 8, PinPitch = 0.65, BodySize = "3.0 x 4.4 x 1.2", Name = "TSSOP-8", Alias = "", DescriptionKey = "@DbPackageDescTSSOP", ImagePath = @"Package\TSSOP-8_image.png", DimensionPath = @"Package\TSSOP-8_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 14, PinPitch = 0.65, BodySize = "5.0 x 4.4 x 1.2", Name = "TSSOP-14", Alias = "", DescriptionKey = "@DbPackageDescTSSOP", ImagePath = @"Package\TSSOP-14_image.png", DimensionPath = @"Package\TSSOP-14_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 16, PinPitch = 0.65, BodySize = "5.0 x 4.4 x 1.2", Name = "TSSOP-16", Alias = "", DescriptionKey = "@DbPackageDescTSSOP", ImagePath = @"Package\TSSOP-16_image.png", DimensionPath = @"Package\TSSOP-16_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 20, PinPitch = 0.65, BodySize = "6.5 x 4.4 x 1.2", Name = "TSSOP-20", Alias = "", DescriptionKey = "@DbPackageDescTSSOP", ImagePath = @"Package\TSSOP-20_image.png", DimensionPath = @"Package\TSSOP-20_dimension.png" },
            };
            // Twelve entries with two pitches: 1.27 for the SO names and 0.65 for MSOP and TSSOP.
            // No narrow SO-20, SO-24 or SO-28 is listed, and those W entries carry the plain SOIC
            // name in their Alias; for example SO-20W has SOIC-20.
            AddPackages( "@DbPackageCategoryNameSO", lst );

            // Plastic leaded chip carriers.
            lst = new List<Package> {
                new Package { Mounting = Mounts.SMD, PinCount = 20, PinPitch = 1.27, BodySize = "9.0 x 9.0 x 4.4", Name = "PLCC-20", Alias = "", DescriptionKey = "@DbPackageDescPLCC", ImagePath = @"Package\PLCC-20_image.png", DimensionPath = @"Package\PLCC-20_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 28, PinPitch = 1.27, BodySize = "11.5 x 11.5 x 4.4", Name = "PLCC-28", Alias = "", DescriptionKey = "@DbPackageDescPLCC", ImagePath = @"Package\PLCC-28_image.png", DimensionPath = @"Package\PLCC-28_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 32, PinPitch = 1.27, BodySize = "14.0 x 11.4 x 3.3", Name = "PLCC-32", Alias = "", DescriptionKey = "@DbPackageDescPLCC", ImagePath = @"Package\PLCC-32_image.png", DimensionPath = @"Package\PLCC-32_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 44, PinPitch = 1.27, BodySize = "16.6 x 16.6 x 4.4", Name = "PLCC-44", Alias = "", DescriptionKey = "@DbPackageDescPLCC", ImagePath = @"Package\PLCC-44_image.png", DimensionPath = @"Package\PLCC-44_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 68, PinPitch = 1.27, BodySize = "24.2 x 24.2 x 4.4", Name = "PLCC-68", Alias = "", DescriptionKey = "@DbPackageDescPLCC", ImagePath = @"Package\PLCC-68_image.png", DimensionPath = @"Package\PLCC-68_dimension.png" },
            };
            // All five PLCC entries use pitch 1.27 and an empty Alias. PLCC-32 is the only one
            // with a rectangular body, 14.0 x 11.4.
            AddPackages( "@DbPackageCategoryNamePLCC", lst );

            // Quad flat packages.
            lst = new List<Package> {
                new Package { Mounting = Mounts.SMD, PinCount = 32, PinPitch = 0.8, BodySize = "7.0 x 7.0 x 1.0", Name = "TQFP-32", Alias = "", DescriptionKey = "@DbPackageDescTQFP", ImagePath = @"Package\TQFP-32_image.png", DimensionPath = @"Package\TQFP-32_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 44, PinPitch = 0.8, BodySize = "10.0 x 10.0 x 1.0", Name = "TQFP-44", Alias = "", DescriptionKey = "@DbPackageDescTQFP", ImagePath = @"Package\TQFP-44_image.png", DimensionPath = @"Package\TQFP-44_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 64, PinPitch = 0.5, BodySize = "10.0 x 10.0 x 1.0", Name = "TQFP-64", Alias = "", DescriptionKey = "@DbPackageDescTQFP", ImagePath = @"Package\TQFP-64_image.png", DimensionPath = @"Package\TQFP-64_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 100, PinPitch = 0.5, BodySize = "14.0 x 14.0 x 1.0", Name = "TQFP-100", Alias = "", DescriptionKey = "@DbPackageDescTQFP", ImagePath = @"Package\TQFP-100_image.png", DimensionPath = @"Package\TQFP-100_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 48, PinPitch = 0.5, BodySize = "7.0 x 7.0 x 1.4", Name = "LQFP-48", Alias = "", DescriptionKey = "@DbPackageDescLQFP", ImagePath = @"Package\LQFP-48_image.png", DimensionPath = @"Package\LQFP-48_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 64, PinPitch = 0.5, BodySize = "10.0 x 10.0 x 1.4", Name = "LQFP-64", Alias = "", DescriptionKey = "@DbPackageDescLQFP", ImagePath = @"Package\LQFP-64_image.png", DimensionPath = @"Package\LQFP-64_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 100, PinPitch = 0.5, BodySize = "14.0 x 14.0 x 1.4", Name = "LQFP-100", Alias = "", DescriptionKey = "@DbPackageDescLQFP", ImagePath = @"Package\LQFP-100_image.png", DimensionPath = @"Package\LQFP-100_dimension.png" },
            };
            // For a given body, pitch falls as pin count rises: TQFP-44 and TQFP-64 share a 10.0 x
            // 10.0 body but use 0.8 and 0.5. LQFP-64 and LQFP-100 have the same footprints as
            // TQFP-64 and TQFP-100 and differ only in height, 1.4 against 1.0.
            AddPackages( "@DbPackageCategoryNameQFP", lst );

            // Quad flat no-lead packages. PinCount does not include the exposed pad.
            lst = new List<Package> {
                new Package { Mounting = Mounts.SMD, PinCount = 16, PinPitch = 0.5, BodySize = "3.0 x 3.0 x 0.9", Name = "QFN-16", Alias = "VQFN-16", DescriptionKey = "@DbPackageDescQFN", ImagePath = @"Package\QFN-16_image.png", DimensionPath = @"Package\QFN-16_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 20, PinPitch = 0.5, BodySize = "4.0 x 4.0 x 0.9", Name = "QFN-20", Alias = "VQFN-20", DescriptionKey = "@DbPackageDescQFN", ImagePath = @"Package\QFN-20_image.png", DimensionPath = @"Package\QFN-20_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 24, PinPitch = 0.5, BodySize = "4.0 x 4.0 x 0.9", Name = "QFN-24", Alias = "VQFN-24", DescriptionKey = "@DbPackageDescQFN", ImagePath = @"Package\QFN-24_image.png", DimensionPath = @"Package\QFN-24_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 32, PinPitch = 0.5, BodySize = "5.0 x 5.0 x 0.9", Name = "QFN-32", Alias = "VQFN-32", DescriptionKey = "@DbPackageDescQFN", ImagePath = @"Package\QFN-32_image.png", DimensionPath = @"Package\QFN-32_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 48, PinPitch = 0.5, BodySize = "7.0 x 7.0 x 0.9", Name = "QFN-48", Alias = "VQFN-48", DescriptionKey = "@DbPackageDescQFN", ImagePath = @"Package\QFN-48_image.png", DimensionPath = @"Package\QFN-48_dimension.png" },
            };
            // All five QFN entries use pitch 0.5 and height 0.9. Each Alias is the Name with a V
            // in front; for example QFN-32 has VQFN-32.
            AddPackages( "@DbPackageCategoryNameQFN", lst );

            // Leaded resistor bodies (DIN size code) and SMD chip resistors, named "RES-<size
            // code>" as the meta search builds them.
            lst = new List<Package> {
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 5.08, BodySize = "3.6 x 1.6 x 1.6", Name = "RES-0204", Alias = "", DescriptionKey = "@DbPackageDescResistor0204", ImagePath = @"Package\RES-0204_image.png", DimensionPath = @"Package\RES-0204_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 10.16, BodySize = "6.3 x 2.5 x 2.5", Name = "RES-0207", Alias = "", DescriptionKey = "@DbPackageDescResistor0207", ImagePath = @"Package\RES-0207_image.png", DimensionPath = @"Package\RES-0207_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 1.0, BodySize = "1.0 x 0.5 x 0.35", Name = "RES-0402", Alias = "R0402", DescriptionKey = "@DbPackageDescResistorSMD0402", ImagePath = @"Package\RES-0402_image.png", DimensionPath = @"Package\RES-0402_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 1.6, BodySize = "1.6 x 0.8 x 0.45", Name = "RES-0603", Alias = "R0603", DescriptionKey = "@DbPackageDescResistorSMD0603", ImagePath = @"Package\RES-0603_image.png", DimensionPath = @"Package\RES-0603_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 2.0, BodySize = "2.0 x 1.25 x 0.5", Name = "RES-0805", Alias = "R0805", DescriptionKey = "@DbPackageDescResistorSMD0805", ImagePath = @"Package\RES-0805_image.png", DimensionPath = @"Package\RES-0805_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 3.2, BodySize = "3.2 x 1.6 x 0.55", Name = "RES-1206", Alias = "R1206", DescriptionKey = "@DbPackageDescResistorSMD1206", ImagePath = @"Package\RES-1206_image.png", DimensionPath = @"Package\RES-1206_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 3.2, BodySize = "3.2 x 2.5 x 0.55", Name = "RES-1210", Alias = "R1210", DescriptionKey = "@DbPackageDescResistorSMD1210", ImagePath = @"Package\RES-1210_image.png", DimensionPath = @"Package\RES-1210_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 5.0, BodySize = "5.0 x 2.5 x 0.6", Name = "RES-2010", Alias = "R2010", DescriptionKey = "@DbPackageDescResistorSMD2010", ImagePath = @"Package\RES-2010_image.png", DimensionPath = @"Package\RES-2010_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 6.4, BodySize = "6.4 x 3.2 x 0.6", Name = "RES-2512", Alias = "R2512", DescriptionKey = "@DbPackageDescResistorSMD2512", ImagePath = @"Package\RES-2512_image.png", DimensionPath = @"Package\RES-2512_dimension.png" },
            };
            // Nine resistor packages, two leaded and seven SMD. For the SMD entries the four
            // digits are an imperial size code, and the body follows it in millimetres: 0805 gives
            // 2.0 x 1.25 and 1206 gives 3.2 x 1.6. 1206 and 1210 share length and PinPitch 3.2 and
            // differ in width. AddPackages_v160 adds its resistor packages under this same key.
            AddPackages( DbKeys.PACKAGE_CATEGORY_NAME_RESISTOR, lst );

            // Non-polarised capacitors. SMD chips are named "MLCC-<size code>" as the meta search
            // builds them.
            lst = new List<Package> {
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 1.0, BodySize = "1.0 x 0.5 x 0.5", Name = "MLCC-0402", Alias = "C0402", DescriptionKey = "@DbPackageDescCapacitorMLCC", ImagePath = @"Package\MLCC-0402_image.png", DimensionPath = @"Package\MLCC-0402_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 1.6, BodySize = "1.6 x 0.8 x 0.8", Name = "MLCC-0603", Alias = "C0603", DescriptionKey = "@DbPackageDescCapacitorMLCC", ImagePath = @"Package\MLCC-0603_image.png", DimensionPath = @"Package\MLCC-0603_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 2.0, BodySize = "2.0 x 1.25 x 1.25", Name = "MLCC-0805", Alias = "C0805", DescriptionKey = "@DbPackageDescCapacitorMLCC", ImagePath = @"Package\MLCC-0805_image.png", DimensionPath = @"Package\MLCC-0805_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 3.2, BodySize = "3.2 x 1.6 x 1.6", Name = "MLCC-1206", Alias = "C1206", DescriptionKey = "@DbPackageDescCapacitorMLCC", ImagePath = @"Package\MLCC-1206_image.png", DimensionPath = @"Package\MLCC-1206_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 3.2, BodySize = "3.2 x 2.5 x 2.5", Name = "MLCC-1210", Alias = "C1210", DescriptionKey = "@DbPackageDescCapacitorMLCC", ImagePath = @"Package\MLCC-1210_image.png", DimensionPath = @"Package\MLCC-1210_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 2.54, BodySize = "4.0 x 2.5 x 5.0", Name = "CAP-CER-2.54", Alias = "", DescriptionKey = "@DbPackageDescCapacitorCeramic", ImagePath = @"Package\CAP-CER-2.54_image.png", DimensionPath = @"Package\CAP-CER-2.54_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 5.08, BodySize = "5.0 x 3.0 x 5.5", Name = "CAP-CER-5.08", Alias = "", DescriptionKey = "@DbPackageDescCapacitorCeramic", ImagePath = @"Package\CAP-CER-5.08_image.png", DimensionPath = @"Package\CAP-CER-5.08_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 5.0, BodySize = "7.2 x 2.5 x 6.5", Name = "CAP-FILM-5", Alias = "", DescriptionKey = "@DbPackageDescCapacitorFilm", ImagePath = @"Package\CAP-FILM-5_image.png", DimensionPath = @"Package\CAP-FILM-5_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 7.5, BodySize = "10.0 x 4.0 x 9.0", Name = "CAP-FILM-7.5", Alias = "", DescriptionKey = "@DbPackageDescCapacitorFilm", ImagePath = @"Package\CAP-FILM-7.5_image.png", DimensionPath = @"Package\CAP-FILM-7.5_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 10.0, BodySize = "13.0 x 4.0 x 9.5", Name = "CAP-FILM-10", Alias = "", DescriptionKey = "@DbPackageDescCapacitorFilm", ImagePath = @"Package\CAP-FILM-10_image.png", DimensionPath = @"Package\CAP-FILM-10_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 15.0, BodySize = "18.0 x 5.0 x 11.0", Name = "CAP-FILM-15", Alias = "", DescriptionKey = "@DbPackageDescCapacitorFilm", ImagePath = @"Package\CAP-FILM-15_image.png", DimensionPath = @"Package\CAP-FILM-15_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 22.5, BodySize = "26.5 x 7.0 x 16.5", Name = "CAP-FILM-22.5", Alias = "", DescriptionKey = "@DbPackageDescCapacitorFilm", ImagePath = @"Package\CAP-FILM-22.5_image.png", DimensionPath = @"Package\CAP-FILM-22.5_dimension.png" },
            };
            // Twelve entries. Five are MLCC chips whose Alias is the size code with C in place of
            // "MLCC-" (MLCC-0603 has C0603). The rest are leaded ceramic and film bodies whose
            // Name ends in their PinPitch; for example CAP-FILM-7.5 has PinPitch 7.5 and
            // CAP-CER-5.08 has 5.08.
            AddPackages( "@DbPackageCategoryNameCapacitor", lst );

            // Electrolytic capacitors (diameter x height in the name) and tantalum beads.
            lst = new List<Package> {
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 2.0, BodySize = "5.0 x 5.0 x 11.0", Name = "CAP-EL-5x11", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolytic", ImagePath = @"Package\CAP-EL-5x11_image.png", DimensionPath = @"Package\CAP-EL-5x11_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 2.5, BodySize = "6.3 x 6.3 x 11.0", Name = "CAP-EL-6.3x11", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolytic", ImagePath = @"Package\CAP-EL-6.3x11_image.png", DimensionPath = @"Package\CAP-EL-6.3x11_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 3.5, BodySize = "8.0 x 8.0 x 11.5", Name = "CAP-EL-8x11.5", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolytic", ImagePath = @"Package\CAP-EL-8x11.5_image.png", DimensionPath = @"Package\CAP-EL-8x11.5_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 5.0, BodySize = "10.0 x 10.0 x 16.0", Name = "CAP-EL-10x16", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolytic", ImagePath = @"Package\CAP-EL-10x16_image.png", DimensionPath = @"Package\CAP-EL-10x16_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 5.0, BodySize = "10.0 x 10.0 x 20.0", Name = "CAP-EL-10x20", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolytic", ImagePath = @"Package\CAP-EL-10x20_image.png", DimensionPath = @"Package\CAP-EL-10x20_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 5.0, BodySize = "13.0 x 13.0 x 21.0", Name = "CAP-EL-13x21", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolytic", ImagePath = @"Package\CAP-EL-13x21_image.png", DimensionPath = @"Package\CAP-EL-13x21_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 7.5, BodySize = "16.0 x 16.0 x 25.0", Name = "CAP-EL-16x25", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolytic", ImagePath = @"Package\CAP-EL-16x25_image.png", DimensionPath = @"Package\CAP-EL-16x25_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 1.0, BodySize = "4.3 x 4.3 x 5.4", Name = "CAP-EL-SMD-4x5.4", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolyticSMD", ImagePath = @"Package\CAP-EL-SMD-4x5.4_image.png", DimensionPath = @"Package\CAP-EL-SMD-4x5.4_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 1.5, BodySize = "5.3 x 5.3 x 5.4", Name = "CAP-EL-SMD-5x5.4", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolyticSMD", ImagePath = @"Package\CAP-EL-SMD-5x5.4_image.png", DimensionPath = @"Package\CAP-EL-SMD-5x5.4_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 2.2, BodySize = "6.6 x 6.6 x 5.4", Name = "CAP-EL-SMD-6.3x5.4", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolyticSMD", ImagePath = @"Package\CAP-EL-SMD-6.3x5.4_image.png", DimensionPath = @"Package\CAP-EL-SMD-6.3x5.4_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 2.2, BodySize = "6.6 x 6.6 x 7.7", Name = "CAP-EL-SMD-6.3x7.7", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolyticSMD", ImagePath = @"Package\CAP-EL-SMD-6.3x7.7_image.png", DimensionPath = @"Package\CAP-EL-SMD-6.3x7.7_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 3.1, BodySize = "8.3 x 8.3 x 10.0", Name = "CAP-EL-SMD-8x10", Alias = "", DescriptionKey = "@DbPackageDescCapacitorElectrolyticSMD", ImagePath = @"Package\CAP-EL-SMD-8x10_image.png", DimensionPath = @"Package\CAP-EL-SMD-8x10_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 2.54, BodySize = "4.5 x 3.0 x 7.5", Name = "TANTALUM-RAD-2.54", Alias = "", DescriptionKey = "@DbPackageDescCapacitorTantalumBead", ImagePath = @"Package\TANTALUM-RAD-2.54_image.png", DimensionPath = @"Package\TANTALUM-RAD-2.54_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 5.08, BodySize = "6.0 x 3.5 x 9.0", Name = "TANTALUM-RAD-5.08", Alias = "", DescriptionKey = "@DbPackageDescCapacitorTantalumBead", ImagePath = @"Package\TANTALUM-RAD-5.08_image.png", DimensionPath = @"Package\TANTALUM-RAD-5.08_dimension.png" },
            };
            // Electrolytic names give diameter x height: CAP-EL-6.3x11 has body 6.3 x 6.3 x 11.0.
            // For the SMD ones the stored body is wider than the name says; CAP-EL-SMD-6.3x5.4 is
            // 6.6 x 6.6 x 5.4, so BodySize cannot be derived from Name. The two tantalum entries
            // end in their PinPitch, as the film ones do.
            AddPackages( "@DbPackageCategoryNameCapacitorPolarised", lst );

            // Crystals and oscillators.
            lst = new List<Package> {
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 4.88, BodySize = "11.05 x 4.65 x 13.46", Name = "HC-49U", Alias = "HC-49/U, HC49U", DescriptionKey = "@DbPackageDescQuartz", ImagePath = @"Package\HC-49U_image.png", DimensionPath = @"Package\HC-49U_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 4.88, BodySize = "11.05 x 4.65 x 3.5", Name = "HC-49S", Alias = "HC-49/S, HC-49/US, HC49S", DescriptionKey = "@DbPackageDescQuartz", ImagePath = @"Package\HC-49S_image.png", DimensionPath = @"Package\HC-49S_dimension.png" },
                new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch = 9.5, BodySize = "11.4 x 4.8 x 4.3", Name = "HC-49SMD", Alias = "HC-49/US-SMD, HC49SMD", DescriptionKey = "@DbPackageDescQuartz", ImagePath = @"Package\HC-49SMD_image.png", DimensionPath = @"Package\HC-49SMD_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch = 1.2, BodySize = "3.0 x 3.0 x 8.3", Name = "TC38", Alias = "", DescriptionKey = "@DbPackageDescQuartz", ImagePath = @"Package\TC38_image.png", DimensionPath = @"Package\TC38_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 4, PinPitch = 7.62, BodySize = "13.2 x 13.2 x 5.1", Name = "OSC-DIP-8", Alias = "", DescriptionKey = "@DbPackageDescOscillator", ImagePath = @"Package\OSC-DIP-8_image.png", DimensionPath = @"Package\OSC-DIP-8_dimension.png" },
                new Package { Mounting = Mounts.THT, PinCount = 4, PinPitch = 15.24, BodySize = "20.8 x 13.2 x 5.1", Name = "OSC-DIP-14", Alias = "", DescriptionKey = "@DbPackageDescOscillator", ImagePath = @"Package\OSC-DIP-14_image.png", DimensionPath = @"Package\OSC-DIP-14_dimension.png" },
            };
            // The quartz category gets six entries here and two more from AddPackages_v160. The
            // number in OSC-DIP-8 and OSC-DIP-14 is not their PinCount, which is 4 for both.
            // HC-49U and HC-49S share pitch 4.88 and the first two body sizes and differ only in
            // height, 13.46 against 3.5.
            AddPackages( DbKeys.PACKAGE_CATEGORY_NAME_QUARTZ, lst );

            // AddPackages inserts a package only when its Name is new in the category, so the stored
            // TO-92 row is read back rather than trusting the object created above. The demo part is
            // linked to it, and the part is saved by the same context.
            packageTO92 = context.Packages
                .Include( p => p.DbTextList )
                .Where( p => p.PackageCategory.NameKey == DbKeys.PACKAGE_CATEGORY_NAME_TO_PLASTIC )
                .ToList()
                .FirstOrDefault( p => "TO-92".Equals( p.Name ) );
            // The query above loads every package of the TO plastic category with its DbTextList,
            // and only then picks TO-92 in memory. The Name match is therefore the .NET ordinal,
            // case-sensitive string comparison rather than the database's. The result is null when
            // no stored package in that category has exactly this Name.
            if( packageTO92 == null ) {
                // A missing package is logged instead of thrown, so the step still finishes and
                // packageTO92 stays null for any later reader.
                Log.Warn( "AddPackages_v100: TO-92 package not found, the demo part gets no package." );
            }
        }

        /// <summary>
        /// Adds packages to three categories that AddPackages_v100 creates: thirteen resistor
        /// bodies, two crystal holders and two plastic TO outlines. Each list is passed with a
        /// DbKeys category constant. Every Package sets the same nine properties as the 1.00
        /// entries, written one per line.
        /// </summary>
        private static void AddPackages_v160( DatabaseContext context ) {
            // One list holds every resistor package of this step: six RES-MOF bodies first, then
            // seven RES-WW ones.
            IList<Package> packageList = new List<Package>();
            // PinPitch is the lead span and grows with body length across the RES-MOF entries,
            // from 10.0 for the 6.3 body to 30 for the 24.5 body.
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 10.0,
                BodySize = "6.3 x 2.3 x 2.3",
                Name = "RES-MOF0623",
                Alias = "KNP025",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_MOF_0623,
                ImagePath = @"Package\RES-MOF0623_image.png",
                DimensionPath = @"Package\RES-MOF0623_dimension.png"
            } );
            // RES-MOF0932 lists two aliases separated by a comma and a space, the form every
            // multi-alias entry in this code uses.
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 12.5,
                BodySize = "9.0 x 3.2 x 3.2",
                Name = "RES-MOF0932",
                Alias = "KNP050, KNP1WS",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_MOF_0932,
                ImagePath = @"Package\RES-MOF0932_image.png",
                DimensionPath = @"Package\RES-MOF0932_dimension.png"
            } );
            // PinPitch 15 is an integer literal converted implicitly to the floating-point
            // property, the same as 15.0. The values 20, 25, 30, 40, 50 and 65 below work the same
            // way.
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 15,
                BodySize = "11.5 x 4.5 x 4.5",
                Name = "RES-MOF1145",
                Alias = "KNP100, KNP2WS, KNP1W",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_MOF_1145,
                ImagePath = @"Package\RES-MOF1145_image.png",
                DimensionPath = @"Package\RES-MOF1145_dimension.png"
            } );
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 20,
                BodySize = "15.5 x 5.0 x 5.0",
                Name = "RES-MOF1550",
                Alias = "KNP200, KNP3WS, KNP2W",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_MOF_1550,
                ImagePath = @"Package\RES-MOF1550_image.png",
                DimensionPath = @"Package\RES-MOF1550_dimension.png"
            } );
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 25,
                BodySize = "17.5 x 6.0 x 6.0",
                Name = "RES-MOF1765",
                Alias = "KNP300, KNP5WS, KNP3W",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_MOF_1765,
                ImagePath = @"Package\RES-MOF1765_image.png",
                DimensionPath = @"Package\RES-MOF1765_dimension.png"
            } );
            // RES-MOF2485 is the largest RES-MOF body, 24.5 x 8.0, with pitch 30, the same pitch
            // as RES-WW-5WS after it.
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 30,
                BodySize = "24.5 x 8.0 x 8.0",
                Name = "RES-MOF2485",
                Alias = "KNP500, KNP7WS, KNP5W",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_MOF_2485,
                ImagePath = @"Package\RES-MOF2485_image.png",
                DimensionPath = @"Package\RES-MOF2485_dimension.png"
            } );
            // RES-WW-5WS and RES-WW-5W are separate packages with different bodies, 25.0 x 6.0 x
            // 6.0 against 22.0 x 9.5 x 9.0, so their Names must stay distinct. This entry uses a
            // literal DescriptionKey, while the other RES-WW entries use DbKeys constants.
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 30,
                BodySize = "25.0 x 6.0 x 6.0",
                Name = "RES-WW-5WS",
                Alias = "SQP-5WS",
                DescriptionKey = "@DbPackageDescResistorWW5W",
                ImagePath = @"Package\RES-WW-5WS_image.png",
                DimensionPath = @"Package\RES-WW-5WS_dimension.png"
            } );
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 25,
                BodySize = "22.0 x 8.0 x 8.0",
                Name = "RES-WW-3W",
                Alias = "CRL3W, SQP-3, SQP300, NSP300",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_WW_3W,
                ImagePath = @"Package\RES-WW-3W_image.png",
                DimensionPath = @"Package\RES-WW-3W_dimension.png"
            } );
            // RES-WW-3W and RES-WW-5W share pitch 25 and length 22.0, and differ in cross-section:
            // 8.0 x 8.0 against 9.5 x 9.0.
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 25,
                BodySize = "22.0 x 9.5 x 9.0",
                Name = "RES-WW-5W",
                Alias = "CRL5W, SQP-5, SQP500, NSP500",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_WW_5W,
                ImagePath = @"Package\RES-WW-5W_image.png",
                DimensionPath = @"Package\RES-WW-5W_dimension.png"
            } );
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 40,
                BodySize = "35.0 x 9.5 x 9.0",
                Name = "RES-WW-7W",
                Alias = "CRL7W, SQP-7, SQP700, NSP700",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_WW_7W,
                ImagePath = @"Package\RES-WW-7W_image.png",
                DimensionPath = @"Package\RES-WW-7W_dimension.png"
            } );
            // RES-WW-10W and RES-WW-15W share length 48.0 and pitch 50, and differ only in
            // cross-section: 9.5 x 9.0 against 12.5 x 12.5.
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 50,
                BodySize = "48.0 x 9.5 x 9.0",
                Name = "RES-WW-10W",
                Alias = "CRWL10W, SQP-10, SQP10A, NSP10A",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_WW_10W,
                ImagePath = @"Package\RES-WW-10W_image.png",
                DimensionPath = @"Package\RES-WW-10W_dimension.png"
            } );
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 50,
                BodySize = "48.0 x 12.5 x 12.5",
                Name = "RES-WW-15W",
                Alias = "CRWL15W, SQP-15, SQP15A, NSP15A",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_WW_15W,
                ImagePath = @"Package\RES-WW-15W_image.png",
                DimensionPath = @"Package\RES-WW-15W_dimension.png"
            } );
            // RES-WW-20W has the longest body in this step, 60.0, and the largest pitch, 65.
            packageList.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 65,
                BodySize = "60.0 x 12.5 x 12.5",
                Name = "RES-WW-20W",
                Alias = "CRWL20W, SQP-20, SQP20A, NSP20A",
                DescriptionKey = DbKeys.PACKAGE_DESC_RESISTOR_WW_20W,
                ImagePath = @"Package\RES-WW-20W_image.png",
                DimensionPath = @"Package\RES-WW-20W_dimension.png"
            } );
            // All thirteen are passed with the resistor key constant that AddPackages_v100 also
            // uses, so they share a category with the nine resistor packages of the 1.00 step.
            AddPackages( DbKeys.PACKAGE_CATEGORY_NAME_RESISTOR, packageList );

            // A separate list for the quartz category. Both entries use
            // DbKeys.PACKAGE_DESC_QUARTZ, whereas the 1.00 crystal entries use a literal
            // description key.
            IList<Package> packageListQuartz = new List<Package>();
            // HC51-U is longer and taller than HC-49U from the 1.00 list: body 18.85 x 8.59 x
            // 19.56 and pitch 12.34, against 11.05 x 4.65 x 13.46 and 4.88.
            packageListQuartz.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 12.34,
                BodySize = "18.85 x 8.59 x 19.56",
                Name = "HC51-U",
                Alias = "",
                DescriptionKey = DbKeys.PACKAGE_DESC_QUARTZ,
                ImagePath = @"Package\HC51-U_image.png",
                DimensionPath = @"Package\HC51-U_dimension.png"
            } );
            // TC26 sits beside TC38 from the 1.00 list: body 2.0 x 2.0 x 6.2 and pitch 1.10,
            // against 3.0 x 3.0 x 8.3 and 1.2.
            packageListQuartz.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 1.10,
                BodySize = "2.0 x 2.0 x 6.2",
                Name = "TC26",
                Alias = "",
                DescriptionKey = DbKeys.PACKAGE_DESC_QUARTZ,
                ImagePath = @"Package\TC26_image.png",
                DimensionPath = @"Package\TC26_dimension.png"
            } );
            // Passed with the same quartz key constant as the 1.00 crystal list.
            AddPackages( DbKeys.PACKAGE_CATEGORY_NAME_QUARTZ, packageListQuartz );

            // Two additions to the plastic TO category, which already holds the six outlines of
            // the 1.00 step, including TO-92.
            IList<Package> packageListTOPlastic = new List<Package>();
            // TO-220-5 keeps the TO-220 body, 15.7 x 10.0 x 4.4, but places five pins at pitch 1.7
            // instead of three at 2.54. It has its own Name and is a separate package from TO-220.
            packageListTOPlastic.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 5,
                PinPitch = 1.7,
                BodySize = "15.7 x 10.0 x 4.4",
                Name = "TO-220-5",
                Alias = "TO-220AB-5L, PENTAWATT",
                DescriptionKey = DbKeys.PACKAGE_DESC_TO_PLASTIC_5PIN,
                ImagePath = @"Package\TO-220-5_image.png",
                DimensionPath = @"Package\TO-220-5_dimension.png"
            } );
            // TO-247PLUS shares PinCount 3 and pitch 5.45 with TO-247 and has a slightly longer
            // body, 21.0 x 15.8 against 20.9 x 15.8. It reuses the literal description key of the
            // 1.00 plastic TO entries.
            packageListTOPlastic.Add( new Package {
                Mounting = Mounts.THT,
                PinCount = 3,
                PinPitch = 5.45,
                BodySize = "21.0 x 15.8 x 5.0",
                Name = "TO-247PLUS",
                Alias = "TO-247-3-PLUS",
                DescriptionKey = "@DbPackageDescTOPlastic",
                ImagePath = @"Package\TO-247PLUS_image.png",
                DimensionPath = @"Package\TO-247PLUS_dimension.png"
            } );
            AddPackages( DbKeys.PACKAGE_CATEGORY_NAME_TO_PLASTIC, packageListTOPlastic );
        }

        /// <summary>
        /// Add 1.60.0.0 manufacturers: ELNA, Fenghua, Shiny-Space, Yangjie.
        /// 
        /// Parameters:
        ///     DatabaseContext context: Database context for accessing stored data.
        /// </summary>
        private static bool AddManufacturers_v160( DatabaseContext context ) {
            // Four manufacturers, each with the same six properties as in AddManufacturers_v130.
            // All four leave ShortName as an empty string and give both a logo path and an IC logo
            // path.
            List<Manufacturer> manFacList = new List<Manufacturer>();
            // The four Names here contain no spaces, so each file name is the Name itself followed
            // by _logo.png or _ic.png under Manufacturer\.
            manFacList.Add( new Manufacturer {
                Name = "ELNA",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_ELNA,
                URL = @"https://www.elna.co.jp/en/",
                LogoPath = @"Manufacturer\ELNA_logo.png",
                ICLogoPath = @"Manufacturer\ELNA_ic.png"
            } );
            manFacList.Add( new Manufacturer {
                Name = "Fenghua",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_FENGHUA,
                URL = @"https://www.fenghua.com/",
                LogoPath = @"Manufacturer\Fenghua_logo.png",
                ICLogoPath = @"Manufacturer\Fenghua_ic.png"
            } );
            manFacList.Add( new Manufacturer {
                Name = "Shiny-Space",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_SHINY_SPACE,
                URL = @"https://www.shinyspace.com/",
                LogoPath = @"Manufacturer\Shiny-Space_logo.png",
                ICLogoPath = @"Manufacturer\Shiny-Space_ic.png"
            } );
            manFacList.Add( new Manufacturer {
                Name = "Yangjie",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_YANGJIE,
                URL = @"https://www.21yangjie.com/en/",
                LogoPath = @"Manufacturer\Yangjie_logo.png",
                ICLogoPath = @"Manufacturer\Yangjie_ic.png"
            } );
            // The result of AddManufacturers is returned unchanged as this step's bool.
            return AddManufacturers( manFacList );
        }

        /// <summary>
        /// Add 1.30.0.0 manufacturers: Central Semiconductor, Comset Semiconductor, Hitachi, Inchange, Micro Commercial Components,
        /// Multicomp, New Jersey Semiconductor, Ohmite, Powerex, Power Innovations, Zetex, Zilog.
        /// 
        /// Parameters:
        ///     DatabaseContext context: Database context for accessing stored data.
        /// </summary>
        private static bool AddManufacturers_v130( DatabaseContext context ) {
            // Twelve manufacturers. Two carry a non-empty ShortName, and one has no IC logo path.
            List<Manufacturer> manFacList = new List<Manufacturer>();
            // Each file name is built from the Name with spaces turned into underscores; a
            // two-word Name "A B" would give Manufacturer\A_B_logo.png and
            // Manufacturer\A_B_ic.png.
            manFacList.Add( new Manufacturer {
                Name = "Central Semiconductor",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_CENTRAL_SEMICONDUCTOR,
                URL = @"https://www.centralsemi.com/",
                LogoPath = @"Manufacturer\Central_Semiconductor_logo.png",
                ICLogoPath = @"Manufacturer\Central_Semiconductor_ic.png"
            } );
            manFacList.Add( new Manufacturer {
                Name = "Comset Semiconductor",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_COMSET_SEMICONDUCTOR,
                URL = @"https://comsetsemi.com/en/",
                LogoPath = @"Manufacturer\Comset_Semiconductor_logo.png",
                ICLogoPath = @"Manufacturer\Comset_Semiconductor_ic.png"
            } );
            manFacList.Add( new Manufacturer {
                Name = "Hitachi",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_HITACHI,
                URL = @"https://www.renesas.com/en",
                LogoPath = @"Manufacturer\Hitachi_logo.png",
                ICLogoPath = @"Manufacturer\Hitachi_ic.png"
            } );
            // This is one of only two entries in this list with a non-empty ShortName; the other
            // ten use an empty string.
            manFacList.Add( new Manufacturer {
                Name = "Inchange",
                ShortName = "ISC",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_INCHANGE,
                URL = @"http://www.iscsemi.cn/en/",
                LogoPath = @"Manufacturer\Inchange_logo.png",
                ICLogoPath = @"Manufacturer\Inchange_ic.png"
            } );
            manFacList.Add( new Manufacturer {
                Name = "Micro Commercial Components",
                ShortName = "MCC",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_MICRO_COMMERCIAL_COMPONENTS,
                URL = @"https://www.mccsemi.com/",
                LogoPath = @"Manufacturer\Micro_Commercial_Components_logo.png",
                ICLogoPath = @"Manufacturer\Micro_Commercial_Components_ic.png"
            } );
            // ICLogoPath is null here, the only such entry in either manufacturer list, so a
            // reader of ICLogoPath gets null for this record.
            manFacList.Add( new Manufacturer {
                Name = "Multicomp",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_MULTICOMP,
                URL = @"https://multicomp-pro.com/",
                LogoPath = @"Manufacturer\Multicomp_logo.png",
                ICLogoPath = null
            } );
            manFacList.Add( new Manufacturer {
                Name = "New Jersey Semiconductor",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_NEW_JERSEY_SEMICONDUCTOR,
                URL = @"https://njsemi.com/",
                LogoPath = @"Manufacturer\New_Jersey_Semiconductor_logo.png",
                ICLogoPath = @"Manufacturer\New_Jersey_Semiconductor_ic.png"
            } );
            manFacList.Add( new Manufacturer {
                Name = "Ohmite",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_OHMITE,
                URL = @"https://www.ohmite.com/",
                LogoPath = @"Manufacturer\Ohmite_logo.png",
                ICLogoPath = @"Manufacturer\Ohmite_ic.png"
            } );
            manFacList.Add( new Manufacturer {
                Name = "Powerex",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_POWEREX,
                URL = @"https://www.pwrx.com/",
                LogoPath = @"Manufacturer\Powerex_logo.png",
                ICLogoPath = @"Manufacturer\Powerex_ic.png"
            } );
            manFacList.Add( new Manufacturer {
                Name = "Power Innovations",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_POWER_INNOVATIONS,
                URL = @"https://bourns.com/",
                LogoPath = @"Manufacturer\Power_Innovations_logo.png",
                ICLogoPath = @"Manufacturer\Power_Innovations_ic.png"
            } );
            manFacList.Add( new Manufacturer {
                Name = "Zetex",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_ZETEX,
                URL = @"https://www.diodes.com/",
                LogoPath = @"Manufacturer\Zetex_logo.png",
                ICLogoPath = @"Manufacturer\Zetex_ic.png"
            } );
            manFacList.Add( new Manufacturer {
                Name = "Zilog",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_ZILOG,
                URL = @"https://zilog.com/",
                LogoPath = @"Manufacturer\Zilog_logo.png",
                ICLogoPath = @"Manufacturer\Zilog_ic.png"
            } );
            // As in the 1.60 step, the helper's result is this method's result.
            return AddManufacturers( manFacList );
        }

        /// <summary>
        /// Add 1.20.0.0 part categories: 8051, AVR, MSP, PIC, PIC24, STM8, STM32, Capacitor Ceramic, Film, Electrolitic, Inductor, Resistor.
        /// 
        /// Parameters:
        ///     DatabaseContext context: Database context for accessing stored data.
        /// </summary>
        private static bool AddPartCategories_v120( DatabaseContext context ) {
            // Four AddPartCategories calls follow, each with a category key as first argument and
            // a list of new categories. Every entry sets NameKey, DescriptionKey and
            // MetaSearchCategoryID from constants with a matching suffix, for example
            // PART_CATEGORY_NAME_AVR, PART_CATEGORY_DESC_AVR and MCU_AVR.
            IList<PartCategory> list = new List<PartCategory>();
            // The first seven entries are microcontroller families. Each MCU_ constant is paired
            // with the part category constants of the same suffix, so a mismatch would tie a
            // category to another family's meta id.
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_8051,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_8051,
                MetaSearchCategoryID = MetaSearchCategory.MCU_8051
            } );
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_AVR,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_AVR,
                MetaSearchCategoryID = MetaSearchCategory.MCU_AVR
            } );
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_MSP,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_MSP,
                MetaSearchCategoryID = MetaSearchCategory.MCU_MSP
            } );
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_PIC,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_PIC,
                MetaSearchCategoryID = MetaSearchCategory.MCU_PIC
            } );
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_PIC24,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_PIC24,
                MetaSearchCategoryID = MetaSearchCategory.MCU_PIC24
            } );
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_STM8,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_STM8,
                MetaSearchCategoryID = MetaSearchCategory.MCU_STM8
            } );
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_STM32,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_STM32,
                MetaSearchCategoryID = MetaSearchCategory.MCU_STM32
            } );
            // All seven go in one call with the microcontroller key.
            AddPartCategories( DbKeys.PART_CATEGORY_NAME_MICROCONTROLLER, list );

            // Three capacitor kinds. The ELECTROLITIC suffix appears in the NameKey,
            // DescriptionKey and MetaSearchCategoryID constants alike, so all three must be kept
            // in step.
            list = new List<PartCategory>();
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_CAPACITOR_CERAMIC,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_CAPACITOR_CERAMIC,
                MetaSearchCategoryID = MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC
            } );
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_CAPACITOR_FILM,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_CAPACITOR_FILM,
                MetaSearchCategoryID = MetaSearchCategory.PASSIVE_CAPACITOR_FILM
            } );
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_CAPACITOR_ELECTROLITIC,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_CAPACITOR_ELECTROLITIC,
                MetaSearchCategoryID = MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC
            } );
            // The three capacitor entries go with PART_CATEGORY_NAME_CAPACITOR.
            AddPartCategories( DbKeys.PART_CATEGORY_NAME_CAPACITOR, list );

            // The inductor is the only entry in its list and is passed with
            // PART_CATEGORY_NAME_PASSIVE.
            list = new List<PartCategory>();
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_INDUCTOR,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_INDUCTOR,
                MetaSearchCategoryID = MetaSearchCategory.PASSIVE_INDUCTOR
            } );
            AddPartCategories( DbKeys.PART_CATEGORY_NAME_PASSIVE, list );

            // The fixed resistor entry uses MetaSearchCategory.PASSIVE_RESISTOR and is passed with
            // PART_CATEGORY_NAME_RESISTOR.
            list = new List<PartCategory>();
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_FIX_RESISTOR,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_FIX_RESISTOR,
                MetaSearchCategoryID = MetaSearchCategory.PASSIVE_RESISTOR
            } );
            // Only this last call's result is returned; the bools from the three earlier
            // AddPartCategories calls are not combined into it.
            return AddPartCategories( DbKeys.PART_CATEGORY_NAME_RESISTOR, list );
        }
    }
}
