using System.Collections.Generic;

namespace MyParts.Model
{
    #region ** データベースアップデート用アセット **

    /// <summary>
    /// データベースアップデート用アセットクラス
    /// </summary>
    public partial class DatabaseUpdateAssets
    {
        ///////////////////////////////////////////////////////////////////////

        #region ■ データベースバージョンアップ

        /// <summary>
        /// v1.1.1.0用追加パッケージ
        /// </summary>
        /// <param name="context">アクセス先のデータベースコンテキスト</param>
        private static void AddPackages_v110(DatabaseContext context)
        {
            // パッケージ区分の追加
            List<PackageCategory> cList = new List<PackageCategory>();
            // Both new categories go into one list and are handed over in a single call. Each
            // carries only localisation keys, strings starting with "@", and no literal name.
            cList.Add(new PackageCategory()
            {
                NameKey = "@DbPackageCategoryNameOpto",
                DescriptionKey = "@DbPackageCategoryDescOpto"
            });
            cList.Add(new PackageCategory()
            {
                NameKey = "@DbPackageCategoryNameSOJ",
                DescriptionKey = "@DbPackageCategoryDescSOJ"
            });
            // Categories are handed over before any AddPackages call below. The
            // "@DbPackageCategoryNameOpto" and "@DbPackageCategoryNameSOJ" arguments passed later
            // are the same strings as the NameKey values set here, so keep this call ahead of
            // them.
            AddPackageCategories(cList);

            // FujiElectricパッケージの追加
            IList<Package> fujiElectric = new List<Package>();
            fujiElectric.Add(new Package()
            {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 7.5,
                BodySize = "10.0 x 4.0 x 9.0",
                Name = "DSA-1", Alias = "",
                DescriptionKey = "@DbPackageDescDiode",
                ImagePath = "Package\\DSA-1_image.png",
                DimensionPath = "Package\\DSA-1_dimension.png"
            });
            // Pin count and pitch match DSA-1; only BodySize and the file names differ. BodySize
            // is free text of three numbers joined by " x ", stored as is and not parsed here.
            fujiElectric.Add(new Package()
            {
                Mounting = Mounts.THT,
                PinCount = 2,
                PinPitch = 7.5,
                BodySize = "13.0 x 6.0 x 14.0",
                Name = "DSA-2",
                Alias = "",
                DescriptionKey = "@DbPackageDescDiode",
                ImagePath = "Package\\DSA-2_image.png",
                DimensionPath = "Package\\DSA-2_dimension.png"
            });
            // "@DbPackageCategoryNameDO" is not one of the two keys added at the start of this
            // method.
            AddPackages("@DbPackageCategoryNameDO", fujiElectric);

            // OptoelectronicsDevicesパッケージの追加
            IList<Package> optoelectronicsDevices = new List<Package>();
            // The four DIP-nS entries share pitch, width, height and description key. Only pin
            // count and the first BodySize figure change: 4.6, 7.3, 9.7 and 19.8 for 4, 6, 8 and
            // 16 pins.
            optoelectronicsDevices.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 4,
                PinPitch = 2.54,
                BodySize = "4.6 x 6.5 x 3.5",
                Name = "DIP-4S",
                Alias = "",
                DescriptionKey = "@DbPackageDescOptoGullWings",
                ImagePath = "Package\\DIP-4S_image.png",
                DimensionPath = "Package\\DIP-4S_dimension.png"
            });
            optoelectronicsDevices.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 6,
                PinPitch = 2.54,
                BodySize = "7.3 x 6.5 x 3.5",
                Name = "DIP-6S",
                Alias = "",
                DescriptionKey = "@DbPackageDescOptoGullWings",
                ImagePath = "Package\\DIP-6S_image.png",
                DimensionPath = "Package\\DIP-6S_dimension.png"
            });
            optoelectronicsDevices.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 8,
                PinPitch = 2.54,
                BodySize = "9.7 x 6.5 x 3.5",
                Name = "DIP-8S",
                Alias = "",
                DescriptionKey = "@DbPackageDescOptoGullWings",
                ImagePath = "Package\\DIP-8S_image.png",
                DimensionPath = "Package\\DIP-8S_dimension.png"
            });
            optoelectronicsDevices.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 16,
                PinPitch = 2.54,
                BodySize = "19.8 x 6.5 x 3.5",
                Name = "DIP-16S",
                Alias = "",
                DescriptionKey = "@DbPackageDescOptoGullWings",
                ImagePath = "Package\\DIP-16S_image.png",
                DimensionPath = "Package\\DIP-16S_dimension.png"
            });
            // The MFP entries share "@DbPackageDescOptoMFP" and a height of 2.0, but their pitch
            // is not uniform. MFP-4FP and MFP-4L use 2.54 and the rest use 1.27, so pitch cannot
            // be read from the name prefix.
            optoelectronicsDevices.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 4,
                PinPitch = 1.27,
                BodySize = "2.85 x 4.4 x 2.0",
                Name = "MFP-4",
                Alias = "",
                DescriptionKey = "@DbPackageDescOptoMFP",
                ImagePath = "Package\\MFP-4_image.png",
                DimensionPath = "Package\\MFP-4_dimension.png"
            });
            optoelectronicsDevices.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 4,
                PinPitch = 2.54,
                BodySize = "3.85 x 4.4 x 2.0",
                Name = "MFP-4FP",
                Alias = "",
                DescriptionKey = "@DbPackageDescOptoMFP",
                ImagePath = "Package\\MFP-4FP_image.png",
                DimensionPath = "Package\\MFP-4FP_dimension.png"
            });
            optoelectronicsDevices.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 4,
                PinPitch = 2.54,
                BodySize = "4.1 x 7.5 x 2.0",
                Name = "MFP-4L",
                Alias = "",
                DescriptionKey = "@DbPackageDescOptoMFP",
                ImagePath = "Package\\MFP-4L_image.png",
                DimensionPath = "Package\\MFP-4L_dimension.png"
            });
            optoelectronicsDevices.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 5,
                PinPitch = 1.27,
                BodySize = "4.9 x 4.6 x 2.0",
                Name = "MFP-5",
                Alias = "",
                DescriptionKey = "@DbPackageDescOptoMFP",
                ImagePath = "Package\\MFP-5_image.png",
                DimensionPath = "Package\\MFP-5_dimension.png"
            });
            // This BodySize string is the same as MFP-4L's, "4.1 x 7.5 x 2.0"; only PinCount and
            // PinPitch tell the two apart.
            optoelectronicsDevices.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 5,
                PinPitch = 1.27,
                BodySize = "4.1 x 7.5 x 2.0",
                Name = "MFP-5L",
                Alias = "",
                DescriptionKey = "@DbPackageDescOptoMFP",
                ImagePath = "Package\\MFP-5L_image.png",
                DimensionPath = "Package\\MFP-5L_dimension.png"
            });
            optoelectronicsDevices.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 16,
                PinPitch = 1.27,
                BodySize = "10.6 x 4.4 x 2.0",
                Name = "MFP-16",
                Alias = "",
                DescriptionKey = "@DbPackageDescOptoMFP",
                ImagePath = "Package\\MFP-16_image.png",
                DimensionPath = "Package\\MFP-16_dimension.png"
            });
            // This entry goes into the same batch as the DIP and MFP entries but has its own
            // description key, so one category batch can mix description keys.
            optoelectronicsDevices.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 8,
                PinPitch = 1.27,
                BodySize = "4.9 x 3.9 x 3.2",
                Name = "SOIC-8H",
                Alias = "",
                DescriptionKey = "@DbPackageDescOptoSOIC",
                ImagePath = "Package\\SOIC-8H_image.png",
                DimensionPath = "Package\\SOIC-8H_dimension.png"
            });
            // The key passed here equals the NameKey of the first category built at the top of
            // this method, so all eleven entries above go into that new category.
            AddPackages("@DbPackageCategoryNameOpto", optoelectronicsDevices);

            // Shinkoパッケージの追加
            IList<Package> shinko = new List<Package>();
            // The SOJ entries share a pitch of 1.27, a width of 10.2 and a height of 2.9. Body
            // length grows with pin count, from 18.5 at 28 pins to 28.7 at 44 pins.
            shinko.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 28,
                PinPitch = 1.27,
                BodySize = "18.5 x 10.2 x 2.9",
                Name = "SOJ-28",
                Alias = "",
                DescriptionKey = "@DbPackageDescSOJ",
                ImagePath = "Package\\SOJ-28_image.png",
                DimensionPath = "Package\\SOJ-28_dimension.png"
            });
            shinko.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 32,
                PinPitch = 1.27,
                BodySize = "21.1 x 10.2 x 2.9",
                Name = "SOJ-32",
                Alias = "",
                DescriptionKey = "@DbPackageDescSOJ",
                ImagePath = "Package\\SOJ-32_image.png",
                DimensionPath = "Package\\SOJ-32_dimension.png"
            });
            shinko.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 36,
                PinPitch = 1.27,
                BodySize = "23.6 x 10.2 x 2.9",
                Name = "SOJ-36",
                Alias = "",
                DescriptionKey = "@DbPackageDescSOJ",
                ImagePath = "Package\\SOJ-36_image.png",
                DimensionPath = "Package\\SOJ-36_dimension.png"
            });
            shinko.Add(new Package()
            {
                Mounting = Mounts.SMD,
                PinCount = 44,
                PinPitch = 1.27,
                BodySize = "28.7 x 10.2 x 2.9",
                Name = "SOJ-44",
                Alias = "",
                DescriptionKey = "@DbPackageDescSOJ",
                ImagePath = "Package\\SOJ-44_image.png",
                DimensionPath = "Package\\SOJ-44_dimension.png"
            });
            // The last batch uses the second category key created at the start of this method.
            // Nothing in this method calls SaveChanges itself.
            AddPackages("@DbPackageCategoryNameSOJ", shinko);

        }

        /// <summary>
        /// v1.1.1.0用追加製造元
        /// </summary>
        /// <param name="context">アクセス先のデータベースコンテキスト</param>
        private static bool AddManufacturers_v110(DatabaseContext context)
        {
            // All manufacturers are collected first and submitted together in the final
            // AddManufacturers call. Nothing is handed over while the list is still being built.
            List<Manufacturer> mList = new List<Manufacturer>();
            // In every entry, LogoPath and ICLogoPath are the Name with spaces turned into
            // underscores, plus "_logo.png" or "_ic.png" under "Manufacturer". A Name that already
            // has a hyphen keeps it in the file names. DescriptionKey is "@DbManufacturerDesc"
            // followed by the Name with spaces and hyphens removed, with one entry below as an
            // exception.
            mList.Add(new Manufacturer()
            {
                Name = "Advanced Linear Devices",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescAdvancedLinearDevices",
                URL = "http://www.aldinc.com/",
                LogoPath = "Manufacturer\\Advanced_Linear_Devices_logo.png",
                ICLogoPath = "Manufacturer\\Advanced_Linear_Devices_ic.png"
            });
            // A missing web address is stored as the empty string, not null, and ShortName works
            // the same way. Code reading either field sees "" when no value was given.
            mList.Add(new Manufacturer()
            {
                Name = "BBC",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescBBC",
                URL = "",
                LogoPath = "Manufacturer\\BBC_logo.png",
                ICLogoPath = "Manufacturer\\BBC_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Broadcom",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescBroadcom",
                URL = "https://www.broadcom.com/",
                LogoPath = "Manufacturer\\Broadcom_logo.png",
                ICLogoPath = "Manufacturer\\Broadcom_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Catalyst",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescCatalyst",
                URL = "http://www.catsemi.com/",
                LogoPath = "Manufacturer\\Catalyst_logo.png",
                ICLogoPath = "Manufacturer\\Catalyst_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Cypress",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescCypress",
                URL = "https://www.cypress.com/",
                LogoPath = "Manufacturer\\Cypress_logo.png",
                ICLogoPath = "Manufacturer\\Cypress_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Fuji Electric",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescFujiElectric",
                URL = "https://www.fujielectric.com/",
                LogoPath = "Manufacturer\\Fuji_Electric_logo.png",
                ICLogoPath = "Manufacturer\\Fuji_Electric_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Fujitsu",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescFujitsu",
                URL = "http://www.fujitsu.com/",
                LogoPath = "Manufacturer\\Fujitsu_logo.png",
                ICLogoPath = "Manufacturer\\Fujitsu_ic.png"
            });
            // One of the few entries with a ShortName. The abbreviation sits beside the full Name
            // and does not replace it, and URL is empty here as well.
            mList.Add(new Manufacturer()
            {
                Name = "General Instrument",
                ShortName = "GI",
                DescriptionKey = "@DbManufacturerDescGeneralInstrument",
                URL = "",
                LogoPath = "Manufacturer\\General_Instrument_logo.png",
                ICLogoPath = "Manufacturer\\General_Instrument_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "General Semiconductor",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescGeneralSemiconductor",
                URL = "http://www.gensemi.com/",
                LogoPath = "Manufacturer\\General_Semiconductor_logo.png",
                ICLogoPath = "Manufacturer\\General_Semiconductor_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "GoldStar",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescGoldStar",
                URL = "",
                LogoPath = "Manufacturer\\GoldStar_logo.png",
                ICLogoPath = "Manufacturer\\GoldStar_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Integrated Device Technology",
                ShortName = "IDT",
                DescriptionKey = "@DbManufacturerDescIntegratedDeviceTechnology",
                URL = "http://www.idt.com/",
                LogoPath = "Manufacturer\\Integrated_Device_Technology_logo.png",
                ICLogoPath = "Manufacturer\\Integrated_Device_Technology_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Integrated Silicon Solution",
                ShortName = "ISSI",
                DescriptionKey = "@DbManufacturerDescIntegratedSiliconSolution",
                URL = "http://www.issi.com/",
                LogoPath = "Manufacturer\\Integrated_Silicon_Solution_logo.png",
                ICLogoPath = "Manufacturer\\Integrated_Silicon_Solution_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Korea Electronics",
                ShortName = "KEC",
                DescriptionKey = "@DbManufacturerDescKoreaElectronics",
                URL = "http://www.kec.co.kr/",
                LogoPath = "Manufacturer\\Korea_Electronics_logo.png",
                ICLogoPath = "Manufacturer\\Korea_Electronics_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Micronas",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescMicronas",
                URL = "https://www.micronas.tdk.com/",
                LogoPath = "Manufacturer\\Micronas_logo.png",
                ICLogoPath = "Manufacturer\\Micronas_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Microsemi",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescMicrosemi",
                URL = "http://www.microchip.com/",
                LogoPath = "Manufacturer\\Microsemi_logo.png",
                ICLogoPath = "Manufacturer\\Microsemi_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Mini-Circuits",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescMiniCircuits",
                URL = "http://www.minicircuits.com/",
                LogoPath = "Manufacturer\\Mini-Circuits_logo.png",
                ICLogoPath = "Manufacturer\\Mini-Circuits_ic.png"
            });
            // Here the DescriptionKey suffix has an extra word that the Name does not, so
            // description keys cannot be rebuilt from Name alone.
            mList.Add(new Manufacturer()
            {
                Name = "Mitel",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescMitelSemiconductor",
                URL = "http://www.mitelsemi.com/",
                LogoPath = "Manufacturer\\Mitel_logo.png",
                ICLogoPath = "Manufacturer\\Mitel_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Mospec",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescMospec",
                URL = "http://www.mospec.com.tw/",
                LogoPath = "Manufacturer\\Mospec_logo.png",
                ICLogoPath = "Manufacturer\\Mospec_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "RCA",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescRCA",
                URL = "",
                LogoPath = "Manufacturer\\RCA_logo.png",
                ICLogoPath = "Manufacturer\\RCA_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Sharp",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescSharp",
                URL = "https://global.sharp/products/device/",
                LogoPath = "Manufacturer\\Sharp_logo.png",
                ICLogoPath = "Manufacturer\\Sharp_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Telefunken",
                ShortName = "TFK",
                DescriptionKey = "@DbManufacturerDescTelefunken",
                URL = "",
                LogoPath = "Manufacturer\\Telefunken_logo.png",
                ICLogoPath = "Manufacturer\\Telefunken_ic.png"
            });
            mList.Add(new Manufacturer()
            {
                Name = "Tesla",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescTesla",
                URL = "https://www.tesla-electronics.eu/en/",
                LogoPath = "Manufacturer\\Tesla_logo.png",
                ICLogoPath = "Manufacturer\\Tesla_ic.png"
            });
            // The bool from AddManufacturers is returned to the caller unchanged. This method adds
            // no result of its own and does not touch context.
            return AddManufacturers(mList);
        }

        ///////////////////////////////////////////////////////////////////////

        /// <summary>
        /// v1.0.0.0用デフォルトレコード
        /// </summary>
        /// <remarks>データベースが最初に生成されただけでは何も参照するデータが存在しないため、Idが0のデフォルトレコードを用意します。</remarks>
        /// <param name="context">アクセス先のデータベースコンテキスト</param>
        private static void AddDefaultRecords_v100(DatabaseContext context)
        {
            // Manufacturer
            Manufacturer unknownManufacturer = new Model.Manufacturer()
            {
                NameKey = "@DbManufacturerNameUnknown",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescUnknown",
                URL = "",
                LogoPath = "",
                ICLogoPath = ""
            };
            // Default records use NameKey instead of a literal Name, and every path and URL here
            // is empty. The manufacturer is added on its own because nothing else built below
            // refers to it.
            context.Manufacturers.Add(unknownManufacturer);

            // PackageCategory
            PackageCategory unknownPackageCategory = new Model.PackageCategory()
            {
                NameKey = "@DbPackageCategoryNameUnknown",
                DescriptionKey = "@DbPackageCategoryDescUnknown"
            };

            // Package
            Package unknownPackage = new Model.Package()
            {
                PackageCategory = unknownPackageCategory,
                Mounting = Mounts.UNKNOWN,
                PinCount = 0,
                PinPitch = null,
                NameKey = "@DbPackageNameUnknown",
                DescriptionKey = "@DbPackageDescUnknown",
                ImagePath = "Package\\Unknown_image.png"
            };
            context.Packages.Add(unknownPackage);

            // StorageLocation
            rootLocation = new StorageLocation()
            {
                IsGroup = true,
                NameKey = "@DbStorageLocationNameRoot",
                DescriptionKey = "@DbStorageLocationDescRoot"
            };
            // rootLocation is assigned to a field, not a local, so the root instance stays
            // reachable by other members after this method returns. The unknown location hangs
            // under it through ParentLocation, and only the root sets IsGroup.
            StorageLocation unknownStorageLocation = new Model.StorageLocation()
            {
                ParentLocation = rootLocation,
                NameKey = "@DbStorageLocationNameUnknown",
                DescriptionKey = "@DbStorageLocationDescUnknown"
            };
            // The root is added before the unknown location that refers to it. Both are added
            // explicitly, even though the child already holds a reference to the root.
            context.StorageLocations.Add(rootLocation);
            context.StorageLocations.Add(unknownStorageLocation);

            // PartCategory
            rootPartCategory = new PartCategory()
            {
                IsGroup = true,
                NameKey = "@DbPartCategoryNameRoot",
                DescriptionKey = "@DbPartCategoryDescRoot"
            };
            // Like rootLocation, rootPartCategory is kept in a field. No child part category is
            // built here, so the root is the only part category this method adds.
            context.PartCategories.Add(rootPartCategory);

            // One SaveChanges at the end commits all records added in this method together. Until
            // it runs, the objects above exist only in the context.
            context.SaveChanges();
        }

        ///////////////////////////////////////////////////////////////////////
        #endregion
    }

    #endregion
}
