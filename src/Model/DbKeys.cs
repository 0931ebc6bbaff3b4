/*
 * Holds one public const string per database text key, grouped by the kind of row they label:
 * manufacturer descriptions, package categories and packages, part categories, and part category
 * parameters. The class has no state and no methods. Because every member is const, the compiler
 * copies each value into every assembly that reads it, so a changed value reaches that assembly
 * only after it is rebuilt. Each value is "@Db", then a group word such as "ManufacturerDesc",
 * then a suffix. Since the group word is part of the value, equal suffixes in different groups
 * still give different keys; for example the Quartz package category name and the Quartz part
 * category name differ.
 */
namespace MyParts.Model
{
    /// <summary>
    /// Keys of the database texts that the asset update steps seed into NameKey and
    /// DescriptionKey. Each value is a key of the database-text resources with a leading "@";
    /// the update steps also look categories, parameters and package categories up by these
    /// values, so a value must not change once it has been seeded.
    /// </summary>
    public static class DbKeys
    {
        // Manufacturer descriptions.
        public const string MANUFACTURER_DESC_CENTRAL_SEMICONDUCTOR = "@DbManufacturerDescCentralSemiconductor";
        public const string MANUFACTURER_DESC_COMSET_SEMICONDUCTOR = "@DbManufacturerDescComsetSemiconductor";
        /// <summary>
        /// The value keeps the suffix "ELNA" in upper case, while ZETEX below becomes "Zetex".
        /// Write a new value from the resource key itself rather than deriving it from the
        /// constant's casing.
        /// </summary>
        public const string MANUFACTURER_DESC_ELNA = "@DbManufacturerDescELNA";
        public const string MANUFACTURER_DESC_FENGHUA = "@DbManufacturerDescFenghua";
        public const string MANUFACTURER_DESC_HITACHI = "@DbManufacturerDescHitachi";
        public const string MANUFACTURER_DESC_INCHANGE = "@DbManufacturerDescInchange";
        public const string MANUFACTURER_DESC_MICRO_COMMERCIAL_COMPONENTS = "@DbManufacturerDescMicroCommercialComponents";
        public const string MANUFACTURER_DESC_MULTICOMP = "@DbManufacturerDescMulticomp";
        public const string MANUFACTURER_DESC_NEW_JERSEY_SEMICONDUCTOR = "@DbManufacturerDescNewJerseySemiconductor";
        public const string MANUFACTURER_DESC_OHMITE = "@DbManufacturerDescOhmite";
        public const string MANUFACTURER_DESC_POWEREX = "@DbManufacturerDescPowerex";
        public const string MANUFACTURER_DESC_POWER_INNOVATIONS = "@DbManufacturerDescPowerInnovations";
        public const string MANUFACTURER_DESC_SHINY_SPACE = "@DbManufacturerDescShinySpace";
        public const string MANUFACTURER_DESC_YANGJIE = "@DbManufacturerDescYangjie";
        public const string MANUFACTURER_DESC_ZETEX = "@DbManufacturerDescZetex";
        public const string MANUFACTURER_DESC_ZILOG = "@DbManufacturerDescZilog";

        // Package category names.
        public const string PACKAGE_CATEGORY_NAME_QUARTZ = "@DbPackageCategoryNameQuartz";
        /// <summary>
        /// This value differs from PART_CATEGORY_NAME_RESISTOR only in "Package" versus "Part".
        /// They are separate keys, so passing one where the other is meant looks up a different
        /// text.
        /// </summary>
        public const string PACKAGE_CATEGORY_NAME_RESISTOR = "@DbPackageCategoryNameResistor";
        /// <summary>
        /// The underscore between TO and PLASTIC drops out of the value and TO stays upper case,
        /// giving "TOPlastic"; PACKAGE_DESC_TO_PLASTIC_5PIN follows the same rule.
        /// </summary>
        public const string PACKAGE_CATEGORY_NAME_TO_PLASTIC = "@DbPackageCategoryNameTOPlastic";

        // Package descriptions.
        public const string PACKAGE_DESC_QUARTZ = "@DbPackageDescQuartz";
        /// <summary>
        /// The four-digit suffix keeps its leading zero, "0623". A value built by formatting the
        /// integer 623 would lack the zero and name a different key.
        /// </summary>
        public const string PACKAGE_DESC_RESISTOR_MOF_0623 = "@DbPackageDescResistorMOF0623";
        public const string PACKAGE_DESC_RESISTOR_MOF_0932 = "@DbPackageDescResistorMOF0932";
        public const string PACKAGE_DESC_RESISTOR_MOF_1145 = "@DbPackageDescResistorMOF1145";
        public const string PACKAGE_DESC_RESISTOR_MOF_1550 = "@DbPackageDescResistorMOF1550";
        public const string PACKAGE_DESC_RESISTOR_MOF_1765 = "@DbPackageDescResistorMOF1765";
        public const string PACKAGE_DESC_RESISTOR_MOF_2485 = "@DbPackageDescResistorMOF2485";
        public const string PACKAGE_DESC_RESISTOR_WW_10W = "@DbPackageDescResistorWW10W";
        public const string PACKAGE_DESC_RESISTOR_WW_15W = "@DbPackageDescResistorWW15W";
        public const string PACKAGE_DESC_RESISTOR_WW_20W = "@DbPackageDescResistorWW20W";
        /// <summary>
        /// Constants are ordered as strings, not by number, so 3W, 5W and 7W come after 10W, 15W
        /// and 20W.
        /// </summary>
        public const string PACKAGE_DESC_RESISTOR_WW_3W = "@DbPackageDescResistorWW3W";
        public const string PACKAGE_DESC_RESISTOR_WW_5W = "@DbPackageDescResistorWW5W";
        public const string PACKAGE_DESC_RESISTOR_WW_7W = "@DbPackageDescResistorWW7W";
        public const string PACKAGE_DESC_TO_PLASTIC_5PIN = "@DbPackageDescTOPlastic5Pin";

        // Part category names.
        public const string PART_CATEGORY_NAME_4000 = "@DbPartCategoryName4000";
        public const string PART_CATEGORY_NAME_7400 = "@DbPartCategoryName7400";
        public const string PART_CATEGORY_NAME_8051 = "@DbPartCategoryName8051";
        public const string PART_CATEGORY_NAME_AVR = "@DbPartCategoryNameAVR";
        /// <summary>
        /// The three CAPACITOR_* names below share only a prefix with this one; nothing in the
        /// values links them to it.
        /// </summary>
        public const string PART_CATEGORY_NAME_CAPACITOR = "@DbPartCategoryNameCapacitor";
        public const string PART_CATEGORY_NAME_CAPACITOR_CERAMIC = "@DbPartCategoryNameCapacitorCeramic";
        public const string PART_CATEGORY_NAME_CAPACITOR_ELECTROLITIC = "@DbPartCategoryNameCapacitorElectrolitic";
        public const string PART_CATEGORY_NAME_CAPACITOR_FILM = "@DbPartCategoryNameCapacitorFilm";
        /// <summary>
        /// FIX_RESISTOR and RESISTOR are distinct keys with distinct values; one does not stand in
        /// for the other.
        /// </summary>
        public const string PART_CATEGORY_NAME_FIX_RESISTOR = "@DbPartCategoryNameFixResistor";
        public const string PART_CATEGORY_NAME_INDUCTOR = "@DbPartCategoryNameInductor";
        public const string PART_CATEGORY_NAME_MICROCONTROLLER = "@DbPartCategoryNameMicrocontroller";
        public const string PART_CATEGORY_NAME_MOSFET = "@DbPartCategoryNameMOSFET";
        public const string PART_CATEGORY_NAME_MSP = "@DbPartCategoryNameMSP";
        public const string PART_CATEGORY_NAME_PASSIVE = "@DbPartCategoryNamePassive";
        public const string PART_CATEGORY_NAME_PIC = "@DbPartCategoryNamePIC";
        public const string PART_CATEGORY_NAME_PIC24 = "@DbPartCategoryNamePIC24";
        public const string PART_CATEGORY_NAME_QUARTZ = "@DbPartCategoryNameQuartz";
        public const string PART_CATEGORY_NAME_RECTIFIER = "@DbPartCategoryNameRectifier";
        public const string PART_CATEGORY_NAME_RESISTOR = "@DbPartCategoryNameResistor";
        public const string PART_CATEGORY_NAME_SCHOTTKY = "@DbPartCategoryNameSchottky";
        /// <summary>
        /// STM32 sorts before STM8 because the character '3' comes before '8'.
        /// </summary>
        public const string PART_CATEGORY_NAME_STM32 = "@DbPartCategoryNameSTM32";
        public const string PART_CATEGORY_NAME_STM8 = "@DbPartCategoryNameSTM8";
        public const string PART_CATEGORY_NAME_SWITCH_DIODE = "@DbPartCategoryNameSwitchDiode";
        public const string PART_CATEGORY_NAME_TRANSFORMER = "@DbPartCategoryNameTransformer";

        // Part category descriptions.
        public const string PART_CATEGORY_DESC_8051 = "@DbPartCategoryDesc8051";
        /// <summary>
        /// Only 12 of the 24 part category names have a DESC partner here. 4000, 7400, CAPACITOR,
        /// MICROCONTROLLER, MOSFET, PASSIVE, QUARTZ, RECTIFIER, RESISTOR, SCHOTTKY, SWITCH_DIODE
        /// and TRANSFORMER have none.
        /// </summary>
        public const string PART_CATEGORY_DESC_AVR = "@DbPartCategoryDescAVR";
        public const string PART_CATEGORY_DESC_CAPACITOR_CERAMIC = "@DbPartCategoryDescCapacitorCeramic";
        public const string PART_CATEGORY_DESC_CAPACITOR_ELECTROLITIC = "@DbPartCategoryDescCapacitorElectrolitic";
        public const string PART_CATEGORY_DESC_CAPACITOR_FILM = "@DbPartCategoryDescCapacitorFilm";
        public const string PART_CATEGORY_DESC_FIX_RESISTOR = "@DbPartCategoryDescFixResistor";
        public const string PART_CATEGORY_DESC_INDUCTOR = "@DbPartCategoryDescInductor";
        public const string PART_CATEGORY_DESC_MSP = "@DbPartCategoryDescMSP";
        public const string PART_CATEGORY_DESC_PIC = "@DbPartCategoryDescPIC";
        public const string PART_CATEGORY_DESC_PIC24 = "@DbPartCategoryDescPIC24";
        public const string PART_CATEGORY_DESC_STM32 = "@DbPartCategoryDescSTM32";
        public const string PART_CATEGORY_DESC_STM8 = "@DbPartCategoryDescSTM8";

        // Part category parameter names.
        public const string PART_CATEGORY_PARAM_NAME_4000_CHANNELS = "@DbPartCategoryParamName4000Channels";
        public const string PART_CATEGORY_PARAM_NAME_4000_FUNCTION = "@DbPartCategoryParamName4000Function";
        public const string PART_CATEGORY_PARAM_NAME_4000_VCC = "@DbPartCategoryParamName4000Vcc";
        /// <summary>
        /// Parameter keys carry their category in the value, so 4000 and 7400 each have their own
        /// Channels, Function and Vcc keys instead of sharing one. Only 7400 adds Family.
        /// </summary>
        public const string PART_CATEGORY_PARAM_NAME_7400_CHANNELS = "@DbPartCategoryParamName7400Channels";
        public const string PART_CATEGORY_PARAM_NAME_7400_FAMILY = "@DbPartCategoryParamName7400Family";
        public const string PART_CATEGORY_PARAM_NAME_7400_FUNCTION = "@DbPartCategoryParamName7400Function";
        public const string PART_CATEGORY_PARAM_NAME_7400_VCC = "@DbPartCategoryParamName7400Vcc";
        /// <summary>
        /// The parameter group word need not match a category suffix: there is a Diode group here
        /// but no PART_CATEGORY_NAME_DIODE.
        /// </summary>
        public const string PART_CATEGORY_PARAM_NAME_DIODE_TRR = "@DbPartCategoryParamNameDiodeTrr";
        public const string PART_CATEGORY_PARAM_NAME_DIODE_UF = "@DbPartCategoryParamNameDiodeUf";
        public const string PART_CATEGORY_PARAM_NAME_MOSFET_LOGIC_LEVEL = "@DbPartCategoryParamNameMOSFETLogicLevel";
        public const string PART_CATEGORY_PARAM_NAME_QUARTZ_FREQUENCY = "@DbPartCategoryParamNameQuartzFrequency";
        public const string PART_CATEGORY_PARAM_NAME_QUARTZ_TYPE = "@DbPartCategoryParamNameQuartzType";
        public const string PART_CATEGORY_PARAM_NAME_TRANSFORMER_POWER = "@DbPartCategoryParamNameTransformerPower";
        /// <summary>
        /// The trailing digit is part of the key. Primary voltage, secondary voltage and secondary
        /// current each have keys 1 and 2 and no unnumbered form.
        /// </summary>
        public const string PART_CATEGORY_PARAM_NAME_TRANSFORMER_PRIMARY_VOLTAGE_1 = "@DbPartCategoryParamNameTransformerPrimaryVoltage1";
        public const string PART_CATEGORY_PARAM_NAME_TRANSFORMER_PRIMARY_VOLTAGE_2 = "@DbPartCategoryParamNameTransformerPrimaryVoltage2";
        public const string PART_CATEGORY_PARAM_NAME_TRANSFORMER_SECONDARY_CURRENT_1 = "@DbPartCategoryParamNameTransformerSecondaryCurrent1";
        public const string PART_CATEGORY_PARAM_NAME_TRANSFORMER_SECONDARY_CURRENT_2 = "@DbPartCategoryParamNameTransformerSecondaryCurrent2";
        public const string PART_CATEGORY_PARAM_NAME_TRANSFORMER_SECONDARY_VOLTAGE_1 = "@DbPartCategoryParamNameTransformerSecondaryVoltage1";
        public const string PART_CATEGORY_PARAM_NAME_TRANSFORMER_SECONDARY_VOLTAGE_2 = "@DbPartCategoryParamNameTransformerSecondaryVoltage2";

        // Part category parameter descriptions.
        public const string PART_CATEGORY_PARAM_DESC_DIODE_TRR = "@DbPartCategoryParamDescDiodeTrr";
        /// <summary>
        /// Of the 19 parameter names above, only DIODE_TRR, DIODE_UF and MOSFET_LOGIC_LEVEL have a
        /// DESC key in this class.
        /// </summary>
        public const string PART_CATEGORY_PARAM_DESC_DIODE_UF = "@DbPartCategoryParamDescDiodeUf";
        /// <summary>
        /// MOSFET stays upper case in the value, matching
        /// PART_CATEGORY_PARAM_NAME_MOSFET_LOGIC_LEVEL and PART_CATEGORY_NAME_MOSFET.
        /// </summary>
        public const string PART_CATEGORY_PARAM_DESC_MOSFET_LOGIC_LEVEL = "@DbPartCategoryParamDescMOSFETLogicLevel";
    }
}
