/*
 * Seeds the manufacturer table with a fixed catalogue of 102 electronic component makers.
 * AddManufacturers_v100 first builds every Manufacturer object in a local list. It then hands the
 * whole list to the context's Manufacturers set and commits with one SaveChanges call, so nothing
 * reaches the store until every object has been built. Each record pairs a display name with an
 * optional short name, a DescriptionKey string, a web address that may be empty, and two relative
 * image paths under the Manufacturer folder. The method keeps no state between calls and does not
 * look for rows that already exist.
 */
using System.Collections.Generic;
using MCore;

namespace MyParts.Model
{
    public partial class DatabaseUpdateAssets
    {

        /// <summary>
        /// The context is the only input. A null context does not fail until the AddRange step,
        /// after the whole list has been built, because nothing before that touches it. Being
        /// private and static, the method can only be called from inside DatabaseUpdateAssets and
        /// reads no instance state. It makes no existence or duplicate check, so the caller must
        /// run it once against a store that does not yet hold these names. A second run would stage
        /// all 102 records again.
        /// </summary>
        private static void AddManufacturers_v100(DatabaseContext context)
        { 
            // Records go into a plain in-memory list rather than straight onto the context. If
            // building any entry throws, the context is left untouched. The list is only appended
            // to and then passed whole to AddRange, so IList is all that is needed.
            IList<Manufacturer> items = new List<Manufacturer>();
            // Every entry uses the same six-property initializer, and the other fields are derived
            // from Name by fixed patterns. Both image paths are the folder prefix Manufacturer, a
            // backslash, and the name with spaces turned into underscores, ending in "_logo.png"
            // for LogoPath or "_ic.png" for ICLogoPath. DescriptionKey is "@DbManufacturerDesc"
            // followed by the name with spaces removed. Traced here, "Advanced Micro Devices"
            // gives "Advanced_Micro_Devices_logo.png" and
            // "@DbManufacturerDescAdvancedMicroDevices". A new entry has to match the real image
            // file names and key entries, whether or not they follow this pattern.
            items.Add(new Manufacturer() { 
                Name = "Advanced Micro Devices",
                ShortName = "AMD",
                DescriptionKey = "@DbManufacturerDescAdvancedMicroDevices",
                URL = "https://www.amd.com/",
                LogoPath = "Manufacturer\\Advanced_Micro_Devices_logo.png",
                ICLogoPath = "Manufacturer\\Advanced_Micro_Devices_ic.png"
            });
            // ShortName is an empty string here. Other entries, such as Alpha and Omega, use null,
            // and some carry a real abbreviation. All three forms occur in this list, so code that
            // reads ShortName has to treat both null and empty as "no short name".
            items.Add(new Manufacturer() { 
                Name = "Agilent",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescAgilent",
                URL = "http://www.semiconductor.agilent.com/",
                LogoPath = "Manufacturer\\Agilent_logo.png",
                ICLogoPath = "Manufacturer\\Agilent_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Allegro",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescAllegro",
                URL = "https://www.allegromicro.com/",
                LogoPath = "Manufacturer\\Allegro_logo.png",
                ICLogoPath = "Manufacturer\\Allegro_ic.png"
            });
            // The key does not simply drop the spaces: "Alpha and Omega" becomes "AlphaAndOmega",
            // with the joining word capitalised. The image paths keep the lowercase form,
            // "Alpha_and_Omega". The key and the two paths must each match their own targets
            // exactly, so none of them can be rebuilt from Name by a single rule.
            items.Add(new Manufacturer() { 
                Name = "Alpha and Omega",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescAlphaAndOmega",
                URL = "https://aosmd.com/",
                LogoPath = "Manufacturer\\Alpha_and_Omega_logo.png",
                ICLogoPath = "Manufacturer\\Alpha_and_Omega_ic.png"
            });
            // The abbreviation lives only in ShortName. Name keeps the full form, and neither the
            // key nor the image paths use the abbreviation. Here the files are named after "Analog
            // Devices", not "ADI".
            items.Add(new Manufacturer() { 
                Name = "Analog Devices",
                ShortName = "ADI",
                DescriptionKey = "@DbManufacturerDescAnalogDevices",
                URL = "https://www.analog.com/",
                LogoPath = "Manufacturer\\Analog_Devices_logo.png",
                ICLogoPath = "Manufacturer\\Analog_Devices_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Atmel",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescAtmel",
                URL = "http://www.atmel.com/",
                LogoPath = "Manufacturer\\Atmel_logo.png",
                ICLogoPath = "Manufacturer\\Atmel_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Avisor",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescAvisor",
                URL = "https://www.avisor.es/en/",
                LogoPath = "Manufacturer\\Avisor_logo.png",
                ICLogoPath = "Manufacturer\\Avisor_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "AVX",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescAVX",
                URL = "https://www.kyocera-avx.com/",
                LogoPath = "Manufacturer\\AVX_logo.png",
                ICLogoPath = "Manufacturer\\AVX_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Bourns",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescBourns",
                URL = "https://www.bourns.com/",
                LogoPath = "Manufacturer\\Bourns_logo.png",
                ICLogoPath = "Manufacturer\\Bourns_ic.png"
            });
            // Hyphens are treated differently by each field. The image paths keep them, as in
            // "Burr-Brown_logo.png", while DescriptionKey drops them, giving "BurrBrown". The URL
            // names the same host as the Texas Instruments entry but with a different scheme, so
            // URL values are neither unique nor normalised across entries.
            items.Add(new Manufacturer() { 
                Name = "Burr-Brown",
                ShortName = "BB",
                DescriptionKey = "@DbManufacturerDescBurrBrown",
                URL = "http://www.ti.com/",
                LogoPath = "Manufacturer\\Burr-Brown_logo.png",
                ICLogoPath = "Manufacturer\\Burr-Brown_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Cirrus Logic",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescCirrusLogic",
                URL = "http://www.cirrus.com/",
                LogoPath = "Manufacturer\\Cirrus_Logic_logo.png",
                ICLogoPath = "Manufacturer\\Cirrus_Logic_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Coilcraft",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescCoilcraft",
                URL = "https://www.coilcraft.com/",
                LogoPath = "Manufacturer\\Coilcraft_logo.png",
                ICLogoPath = "Manufacturer\\Coilcraft_ic.png"
            });
            // ShortName is free text, not computed from Name. "CDIL" has four letters, while
            // "Continental Device" has only two words. Nothing in this method checks ShortName
            // against Name.
            items.Add(new Manufacturer() { 
                Name = "Continental Device",
                ShortName = "CDIL",
                DescriptionKey = "@DbManufacturerDescContinentalDevice",
                URL = "https://www.cdil.com/",
                LogoPath = "Manufacturer\\Continental_Device_logo.png",
                ICLogoPath = "Manufacturer\\Continental_Device_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Dallas Semiconductor",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescDallasSemiconductor",
                URL = "http://www.maxim-ic.com/",
                LogoPath = "Manufacturer\\Dallas_Semiconductor_logo.png",
                ICLogoPath = "Manufacturer\\Dallas_Semiconductor_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "DC Components",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescDCComponents",
                URL = "https://www.dccomponents.com/",
                LogoPath = "Manufacturer\\DC_Components_logo.png",
                ICLogoPath = "Manufacturer\\DC_Components_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Diodes",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescDiodes",
                URL = "https://www.diodes.com/",
                LogoPath = "Manufacturer\\Diodes_logo.png",
                ICLogoPath = "Manufacturer\\Diodes_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Diotec",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescDiotec",
                URL = "https://diotec.com/",
                LogoPath = "Manufacturer\\Diotec_logo.png",
                ICLogoPath = "Manufacturer\\Diotec_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Epcos",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescEpcos",
                URL = "https://www.tdk-electronics.tdk.com/",
                LogoPath = "Manufacturer\\Epcos_logo.png",
                ICLogoPath = "Manufacturer\\Epcos_ic.png"
            });
            // The list is not strictly alphabetical. Eupec sits before Espressif, International
            // Rectifier follows Intersil, Nexperia follows Nippon Chemi-Con, and NTE Electronics
            // follows Nuvoton. Code that shows manufacturers in name order must sort them itself
            // rather than rely on this insertion order. This entry's URL string is also identical
            // to those of the Infineon and Siemens entries.
            items.Add(new Manufacturer() { 
                Name = "Eupec",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescEupec",
                URL = "http://www.infineon.com/",
                LogoPath = "Manufacturer\\Eupec_logo.png",
                ICLogoPath = "Manufacturer\\Eupec_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Espressif",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescEspressif",
                URL = "https://www.espressif.com/",
                LogoPath = "Manufacturer\\Espressif_logo.png",
                ICLogoPath = "Manufacturer\\Espressif_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Exar Corporation",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescExarCorporation",
                URL = "http://www.exar.com/",
                LogoPath = "Manufacturer\\Exar_Corporation_logo.png",
                ICLogoPath = "Manufacturer\\Exar_Corporation_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Fagor",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescFagor",
                URL = "https://www.fagorelectronica.com/en/",
                LogoPath = "Manufacturer\\Fagor_logo.png",
                ICLogoPath = "Manufacturer\\Fagor_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Fairchild Semiconductor",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescFairchildSemiconductor",
                URL = "http://www.fairchildsemi.com/",
                LogoPath = "Manufacturer\\Fairchild_Semiconductor_logo.png",
                ICLogoPath = "Manufacturer\\Fairchild_Semiconductor_ic.png"
            });
            // This entry has an empty-string URL rather than null. The same holds for the other
            // three entries without an address: Mikroelektronikai Vallalat, Temic and Tungsram.
            // For rows seeded here, a test for a missing address has to check for empty, not only
            // for null.
            items.Add(new Manufacturer() { 
                Name = "FerroCore",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescFerroCore",
                URL = "",
                LogoPath = "Manufacturer\\FerroCore_logo.png",
                ICLogoPath = "Manufacturer\\FerroCore_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Freescale Semiconductor",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescFreescaleSemiconductor",
                URL = "http://www.freescale.com/",
                LogoPath = "Manufacturer\\Freescale_Semiconductor_logo.png",
                ICLogoPath = "Manufacturer\\Freescale_Semiconductor_ic.png"
            });
            // This URL string is identical to the Teapo entry's. Several manufacturers can point
            // to one site, so URL cannot serve as an identifying key for a manufacturer.
            items.Add(new Manufacturer() { 
                Name = "G-Luxon",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescGLuxon",
                URL = "https://jamicon.teapo.com/en/",
                LogoPath = "Manufacturer\\G-Luxon_logo.png",
                ICLogoPath = "Manufacturer\\G-Luxon_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "HAHN",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescHAHN",
                URL = "https://hahn-trafo.com/",
                LogoPath = "Manufacturer\\HAHN_logo.png",
                ICLogoPath = "Manufacturer\\HAHN_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Harris Corporation",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescHarrisCorporation",
                URL = "http://www.harris.com/",
                LogoPath = "Manufacturer\\Harris_Corporation_logo.png",
                ICLogoPath = "Manufacturer\\Harris_Corporation_ic.png"
            });
            // The URL is character for character the same as Agilent's, another case of two
            // different Name values sharing one address. ShortName "HP" is one of the entries that
            // does carry an abbreviation.
            items.Add(new Manufacturer() { 
                Name = "Hewlett Packard",
                ShortName = "HP",
                DescriptionKey = "@DbManufacturerDescHewlettPackard",
                URL = "http://www.semiconductor.agilent.com/",
                LogoPath = "Manufacturer\\Hewlett_Packard_logo.png",
                ICLogoPath = "Manufacturer\\Hewlett_Packard_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Hitano",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescHitano",
                URL = "https://www.hitano.com.tw/",
                LogoPath = "Manufacturer\\Hitano_logo.png",
                ICLogoPath = "Manufacturer\\Hitano_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Holtek",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescHoltek",
                URL = "https://www.holtek.com.tw/",
                LogoPath = "Manufacturer\\Holtek_logo.png",
                ICLogoPath = "Manufacturer\\Holtek_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Honeywell",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescHoneywell",
                URL = "https://www.honeywell.com/",
                LogoPath = "Manufacturer\\Honeywell_logo.png",
                ICLogoPath = "Manufacturer\\Honeywell_ic.png"
            });
            // This URL ends in a page name rather than a bare site root. The URL field holds a
            // full address and cannot be assumed to end with a slash.
            items.Add(new Manufacturer() { 
                Name = "Indel",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescIndel",
                URL = "http://www.indel.pl/gb_index.html",
                LogoPath = "Manufacturer\\Indel_logo.png",
                ICLogoPath = "Manufacturer\\Indel_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Infineon",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescInfineon",
                URL = "http://www.infineon.com/",
                LogoPath = "Manufacturer\\Infineon_logo.png",
                ICLogoPath = "Manufacturer\\Infineon_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Intel",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescIntel",
                URL = "https://www.intel.com/",
                LogoPath = "Manufacturer\\Intel_logo.png",
                ICLogoPath = "Manufacturer\\Intel_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Intersil",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescIntersil",
                URL = "https://www.intersil.com/",
                LogoPath = "Manufacturer\\Intersil_logo.png",
                ICLogoPath = "Manufacturer\\Intersil_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "International Rectifier",
                ShortName = "IRF",
                DescriptionKey = "@DbManufacturerDescInternationalRectifier",
                URL = "http://www.irf.com/",
                LogoPath = "Manufacturer\\International_Rectifier_logo.png",
                ICLogoPath = "Manufacturer\\International_Rectifier_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "IXYS",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescIXYS",
                URL = "https://www.ixys.com/",
                LogoPath = "Manufacturer\\IXYS_logo.png",
                ICLogoPath = "Manufacturer\\IXYS_ic.png"
            });
            // The host here is the same as in the G-Luxon and Teapo entries, but without their
            // trailing language segment. Only G-Luxon and Teapo share an exactly equal string;
            // this one differs from both as raw text.
            items.Add(new Manufacturer() { 
                Name = "Jamicon",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescJamicon",
                URL = "https://jamicon.teapo.com/",
                LogoPath = "Manufacturer\\Jamicon_logo.png",
                ICLogoPath = "Manufacturer\\Jamicon_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Japan Radio",
                ShortName = "JRC",
                DescriptionKey = "@DbManufacturerDescJapanRadio",
                URL = "https://www.jrc.co.jp/en/",
                LogoPath = "Manufacturer\\Japan_Radio_logo.png",
                ICLogoPath = "Manufacturer\\Japan_Radio_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Kemet",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescKemet",
                URL = "https://www.kemet.com/",
                LogoPath = "Manufacturer\\Kemet_logo.png",
                ICLogoPath = "Manufacturer\\Kemet_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Kingbright",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescKingbright",
                URL = "https://www.kingbright.com/",
                LogoPath = "Manufacturer\\Kingbright_logo.png",
                ICLogoPath = "Manufacturer\\Kingbright_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Lattice",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescLattice",
                URL = "https://www.latticesemi.com/",
                LogoPath = "Manufacturer\\Lattice_logo.png",
                ICLogoPath = "Manufacturer\\Lattice_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Linear Technology",
                ShortName = "LT",
                DescriptionKey = "@DbManufacturerDescLinearTechnology",
                URL = "http://www.linear.com/",
                LogoPath = "Manufacturer\\Linear_Technology_logo.png",
                ICLogoPath = "Manufacturer\\Linear_Technology_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "LiteOn",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescLiteOn",
                URL = "https://www.liteon.com/en-us",
                LogoPath = "Manufacturer\\LiteOn_logo.png",
                ICLogoPath = "Manufacturer\\LiteOn_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "LittelFuse",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescLittelFuse",
                URL = "https://www.littelfuse.com/",
                LogoPath = "Manufacturer\\LittelFuse_logo.png",
                ICLogoPath = "Manufacturer\\LittelFuse_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Makrai",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescMakrai",
                URL = "https://makrai.hu/",
                LogoPath = "Manufacturer\\Makrai_logo.png",
                ICLogoPath = "Manufacturer\\Makrai_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Matsushita Electronics",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescMatsushitaElectronics",
                URL = "http://www.panasonic.co.jp/",
                LogoPath = "Manufacturer\\Matsushita_Electronics_logo.png",
                ICLogoPath = "Manufacturer\\Matsushita_Electronics_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Maxim",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescMaxim",
                URL = "http://www.maximintegrated.com/",
                LogoPath = "Manufacturer\\Maxim_logo.png",
                ICLogoPath = "Manufacturer\\Maxim_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "MaxLinear",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescMaxLinear",
                URL = "https://www.maxlinear.com/",
                LogoPath = "Manufacturer\\MaxLinear_logo.png",
                ICLogoPath = "Manufacturer\\MaxLinear_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Micrel",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescMicrel",
                URL = "https://www.micrel.com/",
                LogoPath = "Manufacturer\\Micrel_logo.png",
                ICLogoPath = "Manufacturer\\Micrel_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Microchip",
                ShortName = null,
                DescriptionKey = "@DbManufacturerDescMicrochip",
                URL = "https://www.microchip.com/",
                LogoPath = "Manufacturer\\Microchip_logo.png",
                ICLogoPath = "Manufacturer\\Microchip_ic.png"
            });
            // This record sets a ShortName but leaves URL empty, which shows that the optional
            // fields are filled independently of one another. Both image paths are still set, as
            // they are for every entry in the list.
            items.Add(new Manufacturer() { 
                Name = "Mikroelektronikai Vallalat",
                ShortName = "MEV",
                DescriptionKey = "@DbManufacturerDescMikroelektronikaiVallalat",
                URL = "",
                LogoPath = "Manufacturer\\Mikroelektronikai_Vallalat_logo.png",
                ICLogoPath = "Manufacturer\\Mikroelektronikai_Vallalat_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Mitsubishi",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescMitsubishi",
                URL = "https://www.mitsubishielectric.com/",
                LogoPath = "Manufacturer\\Mitsubishi_logo.png",
                ICLogoPath = "Manufacturer\\Mitsubishi_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Monolithic Power Systems",
                ShortName = "MPS",
                DescriptionKey = "@DbManufacturerDescMonolithicPowerSystems",
                URL = "http://www.monolithicpower.com/",
                LogoPath = "Manufacturer\\Monolithic_Power_Systems_logo.png",
                ICLogoPath = "Manufacturer\\Monolithic_Power_Systems_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Motorola",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescMotorola",
                URL = "http://www.motorola.com/",
                LogoPath = "Manufacturer\\Motorola_logo.png",
                ICLogoPath = "Manufacturer\\Motorola_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Murata",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescMurata",
                URL = "https://www.murata.com/",
                LogoPath = "Manufacturer\\Murata_logo.png",
                ICLogoPath = "Manufacturer\\Murata_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Myrra",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescMyrra",
                URL = "https://myrra.com/",
                LogoPath = "Manufacturer\\Myrra_logo.png",
                ICLogoPath = "Manufacturer\\Myrra_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "National Semiconductor",
                ShortName = "NS",
                DescriptionKey = "@DbManufacturerDescNationalSemiconductor",
                URL = "http://www.national.com/",
                LogoPath = "Manufacturer\\National_Semiconductor_logo.png",
                ICLogoPath = "Manufacturer\\National_Semiconductor_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "NEC",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescNEC",
                URL = "https://www.nec.com/en/",
                LogoPath = "Manufacturer\\NEC_logo.png",
                ICLogoPath = "Manufacturer\\NEC_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Nichicon",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescNichicon",
                URL = "https://www.nichicon.co.jp/english/",
                LogoPath = "Manufacturer\\Nichicon_logo.png",
                ICLogoPath = "Manufacturer\\Nichicon_ic.png"
            });
            // A worked example of both rules. "Nippon Chemi-Con" gives the key
            // "@DbManufacturerDescNipponChemiCon", with the space and hyphen dropped. It gives the
            // image name "Nippon_Chemi-Con_ic.png", with the space turned into an underscore and
            // the hyphen kept.
            items.Add(new Manufacturer() { 
                Name = "Nippon Chemi-Con",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescNipponChemiCon",
                URL = "https://www.chemi-con.co.jp/en/",
                LogoPath = "Manufacturer\\Nippon_Chemi-Con_logo.png",
                ICLogoPath = "Manufacturer\\Nippon_Chemi-Con_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Nexperia",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescNexperia",
                URL = "https://www.nexperia.com/",
                LogoPath = "Manufacturer\\Nexperia_logo.png",
                ICLogoPath = "Manufacturer\\Nexperia_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Nuvoton",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescNuvoton",
                URL = "http://www.nuvoton.com/",
                LogoPath = "Manufacturer\\Nuvoton_logo.png",
                ICLogoPath = "Manufacturer\\Nuvoton_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "NTE Electronics",
                ShortName = "NTE",
                DescriptionKey = "@DbManufacturerDescNTEElectronics",
                URL = "https://www.nteinc.com/",
                LogoPath = "Manufacturer\\NTE_Electronics_logo.png",
                ICLogoPath = "Manufacturer\\NTE_Electronics_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "NXP Semiconductors",
                ShortName = "NXP",
                DescriptionKey = "@DbManufacturerDescNXPSemiconductors",
                URL = "https://www.nxp.com/",
                LogoPath = "Manufacturer\\NXP_Semiconductors_logo.png",
                ICLogoPath = "Manufacturer\\NXP_Semiconductors_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Omron",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescOmron",
                URL = "https://components.omron.com/",
                LogoPath = "Manufacturer\\Omron_logo.png",
                ICLogoPath = "Manufacturer\\Omron_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Onsemi",
                ShortName = "ON",
                DescriptionKey = "@DbManufacturerDescOnsemi",
                URL = "https://onsemi.com/",
                LogoPath = "Manufacturer\\Onsemi_logo.png",
                ICLogoPath = "Manufacturer\\Onsemi_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Panasonic",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescPanasonic",
                URL = "https://industrial.panasonic.com/",
                LogoPath = "Manufacturer\\Panasonic_logo.png",
                ICLogoPath = "Manufacturer\\Panasonic_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "PanJit",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescPanJit",
                URL = "https://www.panjit.com.tw/",
                LogoPath = "Manufacturer\\PanJit_logo.png",
                ICLogoPath = "Manufacturer\\PanJit_ic.png"
            });
            // The host matches the NXP Semiconductors entry's, but this URL uses http where that
            // one uses https. Compared as raw strings, the two addresses are different.
            items.Add(new Manufacturer() { 
                Name = "Philips Semiconductors",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescPhilipsSemiconductors",
                URL = "http://www.nxp.com/",
                LogoPath = "Manufacturer\\Philips_Semiconductors_logo.png",
                ICLogoPath = "Manufacturer\\Philips_Semiconductors_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Piher",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescPiher",
                URL = "https://www.piher.net/",
                LogoPath = "Manufacturer\\Piher_logo.png",
                ICLogoPath = "Manufacturer\\Piher_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Power Integrations",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescPowerIntegrations",
                URL = "https://www.power.com/",
                LogoPath = "Manufacturer\\Power_Integrations_logo.png",
                ICLogoPath = "Manufacturer\\Power_Integrations_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Renesas",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescRenesas",
                URL = "https://www.renesas.com/",
                LogoPath = "Manufacturer\\Renesas_logo.png",
                ICLogoPath = "Manufacturer\\Renesas_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "ROHM",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescROHM",
                URL = "http://www.rohm.com/",
                LogoPath = "Manufacturer\\ROHM_logo.png",
                ICLogoPath = "Manufacturer\\ROHM_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Rubycon",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescRubycon",
                URL = "https://www.rubycon.co.jp/en/",
                LogoPath = "Manufacturer\\Rubycon_logo.png",
                ICLogoPath = "Manufacturer\\Rubycon_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Samsung",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescSamsung",
                URL = "https://semiconductor.samsung.com/",
                LogoPath = "Manufacturer\\Samsung_logo.png",
                ICLogoPath = "Manufacturer\\Samsung_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Samwha",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescSamwha",
                URL = "http://www.samwha.com/",
                LogoPath = "Manufacturer\\Samwha_logo.png",
                ICLogoPath = "Manufacturer\\Samwha_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "SanKen",
                ShortName = "SK",
                DescriptionKey = "@DbManufacturerDescSanKen",
                URL = "https://www.sanken-ele.co.jp/en/",
                LogoPath = "Manufacturer\\SanKen_logo.png",
                ICLogoPath = "Manufacturer\\SanKen_ic.png"
            });
            // This address names the same site as the Onsemi entry apart from the www prefix. As
            // raw strings the two differ, so a plain equality test will not group them.
            items.Add(new Manufacturer() { 
                Name = "SANYO",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescSANYO",
                URL = "https://www.onsemi.com/",
                LogoPath = "Manufacturer\\SANYO_logo.png",
                ICLogoPath = "Manufacturer\\SANYO_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Semikron",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescSemikron",
                URL = "https://www.semikron-danfoss.com/",
                LogoPath = "Manufacturer\\Semikron_logo.png",
                ICLogoPath = "Manufacturer\\Semikron_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Semtech",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescSemtech",
                URL = "http://www.semtech.com/",
                LogoPath = "Manufacturer\\Semtech_logo.png",
                ICLogoPath = "Manufacturer\\Semtech_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Siemens",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescSiemens",
                URL = "http://www.infineon.com/",
                LogoPath = "Manufacturer\\Siemens_logo.png",
                ICLogoPath = "Manufacturer\\Siemens_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Silicon Laboratories",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescSiliconLaboratories",
                URL = "http://www.silabs.com/",
                LogoPath = "Manufacturer\\Silicon_Laboratories_logo.png",
                ICLogoPath = "Manufacturer\\Silicon_Laboratories_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "STMicroelectronics",
                ShortName = "ST",
                DescriptionKey = "@DbManufacturerDescSTMicroelectronics",
                URL = "https://www.st.com/",
                LogoPath = "Manufacturer\\STMicroelectronics_logo.png",
                ICLogoPath = "Manufacturer\\STMicroelectronics_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Taiwan Semiconductor",
                ShortName = "TSC",
                DescriptionKey = "@DbManufacturerDescTaiwanSemiconductor",
                URL = "https://www.taiwansemi.com/",
                LogoPath = "Manufacturer\\Taiwan_Semiconductor_logo.png",
                ICLogoPath = "Manufacturer\\Taiwan_Semiconductor_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Talema",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescTalema",
                URL = "https://talema.com/",
                LogoPath = "Manufacturer\\Talema_logo.png",
                ICLogoPath = "Manufacturer\\Talema_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "TDK",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescTDK",
                URL = "http://www.tsc.tdk.com/",
                LogoPath = "Manufacturer\\TDK_logo.png",
                ICLogoPath = "Manufacturer\\TDK_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "TE Connectivity",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescTEConnectivity",
                URL = "https://www.te.com/",
                LogoPath = "Manufacturer\\TE_Connectivity_logo.png",
                ICLogoPath = "Manufacturer\\TE_Connectivity_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Teapo",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescTeapo",
                URL = "https://jamicon.teapo.com/en/",
                LogoPath = "Manufacturer\\Teapo_logo.png",
                ICLogoPath = "Manufacturer\\Teapo_ic.png"
            });
            // Both ShortName and URL are empty strings here. For this manufacturer, only Name,
            // DescriptionKey and the two image paths carry data.
            items.Add(new Manufacturer() { 
                Name = "Temic",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescTemic",
                URL = "",
                LogoPath = "Manufacturer\\Temic_logo.png",
                ICLogoPath = "Manufacturer\\Temic_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Texas Instruments",
                ShortName = "TI",
                DescriptionKey = "@DbManufacturerDescTexasInstruments",
                URL = "https://www.ti.com/",
                LogoPath = "Manufacturer\\Texas_Instruments_logo.png",
                ICLogoPath = "Manufacturer\\Texas_Instruments_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Toshiba",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescToshiba",
                URL = "https://toshiba.semicon-storage.com/",
                LogoPath = "Manufacturer\\Toshiba_logo.png",
                ICLogoPath = "Manufacturer\\Toshiba_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Tungsram",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescTungsram",
                URL = "",
                LogoPath = "Manufacturer\\Tungsram_logo.png",
                ICLogoPath = "Manufacturer\\Tungsram_ic.png"
            });
            // DescriptionKey breaks the name pattern here. It is built from the short form,
            // "@DbManufacturerDescVAC", not from "Vacuumschmelze", while both image paths still
            // use the full name. Any lookup of this key has to use it exactly as written.
            items.Add(new Manufacturer() { 
                Name = "Vacuumschmelze",
                ShortName = "VAC",
                DescriptionKey = "@DbManufacturerDescVAC",
                URL = "https://www.vacuumschmelze.com/",
                LogoPath = "Manufacturer\\Vacuumschmelze_logo.png",
                ICLogoPath = "Manufacturer\\Vacuumschmelze_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Viking",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescViking",
                URL = "https://www.viking.com.tw/",
                LogoPath = "Manufacturer\\Viking_logo.png",
                ICLogoPath = "Manufacturer\\Viking_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Vishay",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescVishay",
                URL = "https://www.vishay.com/",
                LogoPath = "Manufacturer\\Vishay_logo.png",
                ICLogoPath = "Manufacturer\\Vishay_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Vitrohm",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescVitrohm",
                URL = "http://www.vitrohm.com/",
                LogoPath = "Manufacturer\\Vitrohm_logo.png",
                ICLogoPath = "Manufacturer\\Vitrohm_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Walsin",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescWalsin",
                URL = "https://www.passivecomponent.com/",
                LogoPath = "Manufacturer\\Walsin_logo.png",
                ICLogoPath = "Manufacturer\\Walsin_ic.png"
            });
            items.Add(new Manufacturer() { 
                Name = "Wima",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescWima",
                URL = "https://www.wima.de/en/",
                LogoPath = "Manufacturer\\Wima_logo.png",
                ICLogoPath = "Manufacturer\\Wima_ic.png"
            });
            // Name and both image paths contain the non-ASCII letter ü, while DescriptionKey
            // spells it as plain "Wurth". The image files must exist under the exact accented
            // names, and the key lookup must use the unaccented form.
            items.Add(new Manufacturer() { 
                Name = "Würth",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescWurth",
                URL = "https://www.we-online.com/en/components/",
                LogoPath = "Manufacturer\\Würth_logo.png",
                ICLogoPath = "Manufacturer\\Würth_ic.png"
            });
            // The catalogue ends with this entry. Every object added to items before AddRange is
            // saved, and nothing after this point adds to the list.
            items.Add(new Manufacturer() { 
                Name = "Yageo",
                ShortName = "",
                DescriptionKey = "@DbManufacturerDescYageo",
                URL = "https://www.yageo.com/",
                LogoPath = "Manufacturer\\Yageo_logo.png",
                ICLogoPath = "Manufacturer\\Yageo_ic.png"
            });
            // All 102 objects are staged on the context's Manufacturers set in one call; nothing
            // is written to the store yet. This is the first place the method touches the context,
            // so a null context fails here, with the list already built.
            context.Manufacturers.AddRange(items);
            // SaveChanges must come after AddRange, since only staged objects are written; all
            // records are committed in one call. If the save throws, the exception goes straight
            // to the caller, because this method catches nothing.
            context.SaveChanges();
        }
    }
}
