using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MyParts.Model {
    public partial class DatabaseUpdateAssets {
        /// <summary>
        /// These four static fields are shared by every upgrade step in this partial class, so a
        /// value set in one step stays visible to the steps that run after it.
        /// </summary>
        private static StorageLocation rootLocation = null;
        private static StorageLocation storageNPN = null;
        private static PartCategory rootPartCategory = null;
        private static Package packageTO92 = null;

        /// <summary>
        /// An asset version is the release number times 100, so release 1.70 is stored as 170.
        /// Versions must stay in ascending order so that a database can be compared against each
        /// step's threshold.
        /// </summary>
        public const long ASSET_VERSION_V100 = 100L;
        public const long ASSET_VERSION_V110 = 110L;
        public const long ASSET_VERSION_V120 = 120L;
        public const long ASSET_VERSION_V130 = 130L;
        public const long ASSET_VERSION_V160 = 160L;
        public const long ASSET_VERSION_V170 = 170L;

        /// <summary>
        /// Add 1.70.0.878 records: root project group (only if missing).
        /// 
        /// Parameters:
        ///     DatabaseContext context: DB context for storing data.
        /// </summary>
        private static void AddDefaultRecords_v170( DatabaseContext context ) {
            // The root group is found only by its NameKey, not by its ID. A row whose NameKey is
            // null never matches, so another root would be added next to it.
            Project root = context.Projects
                .FirstOrDefault( pr =>
                    "@DbProjectNameRoot".Equals( pr.NameKey )
                );
            // This check makes the step safe to run again: once a root exists, a second run
            // changes nothing.
            if( root == null ) {
                // IsGroup is true so that other projects can sit under the root. The name and
                // description are resource keys, not display text.
                root = new Project { IsGroup = true, NameKey = "@DbProjectNameRoot", DescriptionKey = "@DbProjectDescRoot" };
                context.Projects.Add( root );
                // Changes are saved at once, so the root exists in the database before this method
                // returns. Later work in the same upgrade can then query for it.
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
            // The list is grouped by target category. Each batch holds only the parameters for the
            // category named in the call that follows it.
            List<PartCategoryParameter> paramList = new List<PartCategoryParameter>();

            // These entries set only NameKey and MetaSearchParamID. The batch goes to an update
            // call, not an add call, so the other fields stay at their defaults here.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_4000_FUNCTION,
                MetaSearchParamID = MetaSearchParam.DIGITAL_4000_FUNCTION,
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_4000_CHANNELS,
                MetaSearchParamID = MetaSearchParam.DIGITAL_4000_CHANNELS,
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_4000_VCC,
                MetaSearchParamID = MetaSearchParam.DIGITAL_4000_VCC
            } );
            // The last argument links the 4000 category itself to its online search category,
            // along with the parameters in this batch.
            UpdatePartCategoryParameterMetaIdOnly( DbKeys.PART_CATEGORY_NAME_4000, paramList, MetaSearchCategory.DIGITAL_4000 );

            // A new list is made before each batch. Reusing the old list would send the previous
            // category's parameters to the next category as well.
            paramList = new List<PartCategoryParameter>();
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
            UpdatePartCategoryParameterMetaIdOnly( DbKeys.PART_CATEGORY_NAME_7400, paramList, MetaSearchCategory.DIGITAL_7400 );

            paramList = new List<PartCategoryParameter>();
            // This entry is a full parameter definition with a description, a type and a unit,
            // because it goes to the add call rather than the meta-ID update.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_DIODE_UF,
                DescriptionKey = DbKeys.PART_CATEGORY_PARAM_DESC_DIODE_UF,
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIODE_RECTIFIER_VF,
            } );
            // This batch is added to the rectifier category only. The same forward-voltage name
            // key is added again below for the switch and Schottky categories, each time with its
            // own MetaSearchParamID.
            AddPartCategoryParameters( DbKeys.PART_CATEGORY_NAME_RECTIFIER, paramList );

            paramList = new List<PartCategoryParameter>();
            // The forward-voltage NameKey is the same one used for rectifiers. Only
            // MetaSearchParamID differs, so each diode category keeps its own link to the online
            // search.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_DIODE_UF,
                DescriptionKey = DbKeys.PART_CATEGORY_PARAM_DESC_DIODE_UF,
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIODE_SWITCH_VF,
            } );
            // The reverse recovery time is stored in nanoseconds. Values entered for it must use
            // that unit to match the online search parameter.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_DIODE_TRR,
                DescriptionKey = DbKeys.PART_CATEGORY_PARAM_DESC_DIODE_TRR,
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC,
                MetaSearchParamID = MetaSearchParam.DIODE_SWITCH_TRR,
            } );
            AddPartCategoryParameters( DbKeys.PART_CATEGORY_NAME_SWITCH_DIODE, paramList );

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
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_QUARTZ_TYPE,
                MetaSearchParamID = MetaSearchParam.PASSIVE_QUARTZ_TYPE
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_QUARTZ_FREQUENCY,
                MetaSearchParamID = MetaSearchParam.PASSIVE_QUARTZ_FREQUENCY
            } );
            // The quartz category is linked to the combined quartz-and-filter search category. Its
            // parameters map to the PASSIVE_QUARTZ ones.
            UpdatePartCategoryParameterMetaIdOnly( DbKeys.PART_CATEGORY_NAME_QUARTZ, paramList, MetaSearchCategory.PASSIVE_QUARTZ_AND_FILTER );

            paramList = new List<PartCategoryParameter>();
            // The transformer has two primary and two secondary voltage slots, and a current for
            // each secondary. Each slot is its own parameter with its own search ID.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_TRANSFORMER_POWER,
                MetaSearchParamID = MetaSearchParam.PASSIVE_TRANSFORMER_POWER
            } );
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_TRANSFORMER_PRIMARY_VOLTAGE_1,
                MetaSearchParamID = MetaSearchParam.PASSIVE_TRANSFORMER_PRIMARY_V1
            } );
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
            // Only the meta IDs of existing transformer parameters are touched here; no new
            // transformer parameters are defined in this batch.
            UpdatePartCategoryParameterMetaIdOnly( DbKeys.PART_CATEGORY_NAME_TRANSFORMER, paramList, MetaSearchCategory.PASSIVE_TRANSFORMER );

            paramList = new List<PartCategoryParameter>();
            // A BOOLEAN parameter has no Unit. Unit is left unset on purpose, unlike the numeric
            // diode parameters above.
            paramList.Add( new PartCategoryParameter {
                NameKey = DbKeys.PART_CATEGORY_PARAM_NAME_MOSFET_LOGIC_LEVEL,
                DescriptionKey = DbKeys.PART_CATEGORY_PARAM_DESC_MOSFET_LOGIC_LEVEL,
                ParamType = ParamTypes.BOOLEAN,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_LOGIC_LEVEL
            } );
            // The value returned is the result of this MOSFET batch alone. The results of the
            // earlier calls in this method are not combined into it.
            return AddPartCategoryParameters( DbKeys.PART_CATEGORY_NAME_MOSFET, paramList );
        }

        /// <summary>
        /// The packages are grouped by package category. Each list is handed to AddPackages
        /// together with the name key of the category it belongs to.
        /// </summary>
        private static void AddPackages_v160( DatabaseContext context ) {
            IList<Package> packageList = new List<Package>();
            // PinPitch and BodySize use the same units for every package in this method. BodySize
            // is a text field of three "x"-separated numbers, not a parsed value.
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
            // The pin pitch is written as an integer literal here and is widened to the double
            // property, so 15 is stored as 15.0.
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
            // All resistor packages above go into one category in a single call.
            AddPackages( DbKeys.PACKAGE_CATEGORY_NAME_RESISTOR, packageList );

            // Each package category gets its own list variable, so the resistor list is not reused
            // for quartz packages.
            IList<Package> packageListQuartz = new List<Package>();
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
            // This quartz package has a pin pitch of 1.10 and a body height of 6.2. The order of
            // the three BodySize figures is the same as for the other packages.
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
            // Only the two quartz packages above go to the quartz package category.
            AddPackages( DbKeys.PACKAGE_CATEGORY_NAME_QUARTZ, packageListQuartz );

            IList<Package> packageListTOPlastic = new List<Package>();
            // PinCount is 5 here, unlike the 2- and 3-pin packages in this method. The 5-pin
            // description key is used for it.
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
            // Both TO plastic packages go into the same category.
            AddPackages( DbKeys.PACKAGE_CATEGORY_NAME_TO_PLASTIC, packageListTOPlastic );
        }

        /// <summary>
        /// Add 1.60.0.0 manufacturers: ELNA, Fenghua, Shiny-Space, Yangjie.
        /// 
        /// Parameters:
        ///     DatabaseContext context: Database context for accessing stored data.
        /// </summary>
        private static bool AddManufacturers_v160( DatabaseContext context ) {
            // Each manufacturer is matched by its Name, so Name must be unique among the records
            // added here.
            List<Manufacturer> manFacList = new List<Manufacturer>();
            // An empty ShortName means the manufacturer has no abbreviation. That is different
            // from a null value.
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
            // The result of this one batch call is what the method returns.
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
            List<Manufacturer> manFacList = new List<Manufacturer>();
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
            // The URL points to the site of another manufacturer, while Name stays "Hitachi".
            // Parts stay filed under this Name, whatever the URL is.
            manFacList.Add( new Manufacturer {
                Name = "Hitachi",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_HITACHI,
                URL = @"https://www.renesas.com/en",
                LogoPath = @"Manufacturer\Hitachi_logo.png",
                ICLogoPath = @"Manufacturer\Hitachi_ic.png"
            } );
            // This is one of the few entries with a ShortName. Code that shows manufacturers must
            // handle both empty and filled short names.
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
            // ICLogoPath is null only for this entry; every other manufacturer has an IC logo
            // path. Code that reads ICLogoPath must allow for null.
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
            // The URL points to another company's site. The record keeps its own Name, and that
            // Name is what it is matched and shown by.
            manFacList.Add( new Manufacturer {
                Name = "Power Innovations",
                ShortName = "",
                DescriptionKey = DbKeys.MANUFACTURER_DESC_POWER_INNOVATIONS,
                URL = @"https://bourns.com/",
                LogoPath = @"Manufacturer\Power_Innovations_logo.png",
                ICLogoPath = @"Manufacturer\Power_Innovations_ic.png"
            } );
            // The URL points to another company's site. The record keeps its own Name, and that
            // Name is what it is matched and shown by.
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
            return AddManufacturers( manFacList );
        }

        /// <summary>
        /// Add 1.20.0.0 part categories: 8051, AVR, MSP, PIC, PIC24, STM8, STM32, Capacitor Ceramic, Film, Electrolitic, Inductor, Resistor.
        /// 
        /// Parameters:
        ///     DatabaseContext context: Database context for accessing stored data.
        /// </summary>
        private static bool AddPartCategories_v120( DatabaseContext context ) {
            // New categories are grouped by parent. Each list is added under the parent category
            // whose name key is passed with it.
            IList<PartCategory> list = new List<PartCategory>();
            // Each new category carries a MetaSearchCategoryID, so it is linked to the online
            // search as soon as it is created.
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
            // The seven MCU families become children of the microcontroller category.
            AddPartCategories( DbKeys.PART_CATEGORY_NAME_MICROCONTROLLER, list );

            // A new list keeps the MCU categories from being added again under the capacitor
            // parent.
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
            // The three capacitor types become children of the capacitor category.
            AddPartCategories( DbKeys.PART_CATEGORY_NAME_CAPACITOR, list );

            list = new List<PartCategory>();
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_INDUCTOR,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_INDUCTOR,
                MetaSearchCategoryID = MetaSearchCategory.PASSIVE_INDUCTOR
            } );
            // The inductor goes directly under the passive category, not under its own parent.
            AddPartCategories( DbKeys.PART_CATEGORY_NAME_PASSIVE, list );

            list = new List<PartCategory>();
            list.Add( new PartCategory {
                NameKey = DbKeys.PART_CATEGORY_NAME_FIX_RESISTOR,
                DescriptionKey = DbKeys.PART_CATEGORY_DESC_FIX_RESISTOR,
                MetaSearchCategoryID = MetaSearchCategory.PASSIVE_RESISTOR
            } );
            // The fixed resistor goes under the resistor category. The method returns only the
            // result of this last call; the earlier AddPartCategories results are not kept.
            return AddPartCategories( DbKeys.PART_CATEGORY_NAME_RESISTOR, list );
        }
    }
}
