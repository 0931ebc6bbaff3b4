/*
 * Keeps one shared, read-only table that pairs each listed MetaSearchCategory value with display
 * parameters whose text comes from a localization resource. Each entry passes its resource key as
 * the string made by nameof on a Localization member, so the key is just that member's name, for
 * example "MetaSearchCategoryDIODE_TVS". A misspelled or removed member therefore stops the build
 * instead of failing at run time. The entries are gathered by a builder through
 * collection-initializer Add calls. ToReadOnly then freezes them into the single static field,
 * which is built once when the class is first used.
 */
using MCore.Utils;

namespace MyParts.Model
{
    /// <summary>
    /// Holds no state besides the one table, so code that needs a category's display parameters can
    /// look them up here instead of deriving them from the enum name. A new MetaSearchCategory
    /// value gets display parameters here only if a line for it is added to the initializer, and
    /// that line needs a matching Localization member.
    /// </summary>
    public static class MetaSearchCategoryUtil
    {
        /// <summary>
        /// Entries are grouped by the prefix of the enum name, with NONE first: analog, diode,
        /// transistor, trigger, opto, digital, MCU, passive. Most keys are "MetaSearchCategory"
        /// plus the enum member name. ANALOG_DIGIPOT is the exception: it uses the Localization
        /// member MetaSearchCategoryANALOG_DIGITAL_POTMETER, so any change made by matching that
        /// name pattern has to handle this line separately. Because the field is static readonly,
        /// the instance produced by ToReadOnly is the only one ever stored in it.
        /// </summary>
        public static readonly EnumValueToDisplayParamsDictionary MetaSearchCategoryDisplayParams =
            new EnumValueToDisplayParamsDictionary.Builder
            {
                { MetaSearchCategory.NONE, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryNONE)) },
                { MetaSearchCategory.ANALOG_AUDIO_AMP, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_AUDIO_AMP)) },
                { MetaSearchCategory.ANALOG_COMPARATOR, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_COMPARATOR)) },
                { MetaSearchCategory.ANALOG_OPAMP, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_OPAMP)) },
                { MetaSearchCategory.ANALOG_TRANSISTOR_ARRAY, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_TRANSISTOR_ARRAY)) },
                { MetaSearchCategory.ANALOG_LINEAR_REGULATOR, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_LINEAR_REGULATOR)) },
                { MetaSearchCategory.ANALOG_VOLTAGE_REFERENCE, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_VOLTAGE_REFERENCE)) },
                { MetaSearchCategory.ANALOG_SMPS_CONTROLLER, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_SMPS_CONTROLLER)) },
                { MetaSearchCategory.ANALOG_SWITCHED_REGULATOR, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_SWITCHED_REGULATOR)) },
                { MetaSearchCategory.ANALOG_MOSFET_DRIVER, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_MOSFET_DRIVER)) },
                { MetaSearchCategory.ANALOG_ADC, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_ADC)) },
                { MetaSearchCategory.ANALOG_DAC, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_DAC)) },
                { MetaSearchCategory.ANALOG_DIGIPOT, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_DIGITAL_POTMETER)) },
                { MetaSearchCategory.ANALOG_SENSOR, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryANALOG_SENSOR)) },
                { MetaSearchCategory.DIODE_BRIDGE, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIODE_BRIDGE)) },
                { MetaSearchCategory.DIODE_RECTIFIER, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIODE_RECTIFIER)) },
                { MetaSearchCategory.DIODE_SWITCH, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIODE_SWITCH)) },
                { MetaSearchCategory.DIODE_SCHOTTKY, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIODE_SCHOTTKY)) },
                { MetaSearchCategory.DIODE_TVS, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIODE_TVS)) },
                { MetaSearchCategory.DIODE_ZENER, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIODE_ZENER)) },
                { MetaSearchCategory.TRANSISTOR_BJT, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryTRANSISTOR_BJT)) },
                { MetaSearchCategory.TRANSISTOR_IGBT, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryTRANSISTOR_IGBT)) },
                { MetaSearchCategory.TRANSISTOR_JFET, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryTRANSISTOR_JFET)) },
                { MetaSearchCategory.TRANSISTOR_MOSFET, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryTRANSISTOR_MOSFET)) },
                { MetaSearchCategory.TRANSISTOR_UJT, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryTRANSISTOR_UJT)) },
                { MetaSearchCategory.TRIGGER_DIAC, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryTRIGGER_DIAC)) },
                { MetaSearchCategory.TRIGGER_SCR, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryTRIGGER_SCR)) },
                { MetaSearchCategory.TRIGGER_TRIAC, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryTRIGGER_TRIAC)) },
                { MetaSearchCategory.OPTO_OPTOCOUPLER, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryOPTO_OPTOCOUPLER)) },
                { MetaSearchCategory.DIGITAL_INTERFACE, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIGITAL_INTERFACE)) },
                { MetaSearchCategory.DIGITAL_MEMORY_EPROM, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIGITAL_MEMORY_EPROM)) },
                { MetaSearchCategory.DIGITAL_MEMORY_PARALLEL_EEPROM, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIGITAL_MEMORY_PARALLEL_EEPROM)) },
                { MetaSearchCategory.DIGITAL_MEMORY_RAM, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIGITAL_MEMORY_RAM)) },
                { MetaSearchCategory.DIGITAL_MEMORY_SERIAL_EEPROM, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIGITAL_MEMORY_SERIAL_EEPROM)) },
                { MetaSearchCategory.DIGITAL_RTC, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIGITAL_RTC)) },
                { MetaSearchCategory.DIGITAL_4000, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIGITAL_4000)) },
                { MetaSearchCategory.DIGITAL_7400, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryDIGITAL_7400)) },
                { MetaSearchCategory.MCU_8051, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryMCU_8051)) },
                { MetaSearchCategory.MCU_AVR, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryMCU_AVR)) },
                { MetaSearchCategory.MCU_MSP, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryMCU_MSP)) },
                { MetaSearchCategory.MCU_PIC, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryMCU_PIC)) },
                { MetaSearchCategory.MCU_PIC24, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryMCU_PIC24)) },
                { MetaSearchCategory.MCU_STM8, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryMCU_STM8)) },
                { MetaSearchCategory.MCU_STM32, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryMCU_STM32)) },
                { MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryPASSIVE_CAPACITOR_CERAMIC)) },
                { MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryPASSIVE_CAPACITOR_ELECTROLITIC)) },
                { MetaSearchCategory.PASSIVE_CAPACITOR_FILM, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryPASSIVE_CAPACITOR_FILM)) },
                { MetaSearchCategory.PASSIVE_INDUCTOR, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryPASSIVE_INDUCTOR)) },
                { MetaSearchCategory.PASSIVE_RESISTOR, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryPASSIVE_RESISTOR)) },
                { MetaSearchCategory.PASSIVE_QUARTZ_AND_FILTER, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryPASSIVE_QUARTZ_AND_FILTER)) },
                { MetaSearchCategory.PASSIVE_TRANSFORMER, EnumDisplayParams.FromResourceText(nameof(Localization.MetaSearchCategoryPASSIVE_TRANSFORMER)) },
            }.ToReadOnly();
    }
}
