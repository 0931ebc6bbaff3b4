/*
 * Pulls typed parameters out of free-text part descriptions for digital interface chips, memories,
 * RTCs, 4000 and 7400 logic, MCUs, capacitors and inductors, and appends each one to the caller's
 * list through AddParamToList. Each method tries keyword branches and, in a few places, a local
 * regex, then hands the current description to shared Parse helpers in a fixed order. Each
 * helper's returned string replaces the description, so what a later step sees depends on the
 * steps before it. The description is a string parameter, so these reassignments change only the
 * local copy and never the caller's text.
 */
using MCore.Utils;
using MyParts.Model;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using static MyParts.Model.MetaSearchParam;

namespace MyParts.MetaSearch
{
    public static partial class MetaSearchUtil
    {
        /// <summary>
        /// Extract parameters from description for digital interfaces.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersDigitalInterface(IList<MetaPartParameter> parameters, String description)
        {
            //Interface Function
            if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Digital Isolator", " DGTL ISO", " Digital Isolater" }))
            {
                // The keyword checks form an if/else-if chain, so only the first category that
                // matches is added. A description containing both " Digital Isolator" and "
                // Driver" yields only "Isolator". Each search term includes its leading space as
                // part of the text being looked for.
                AddParamToList(parameters, DIGITAL_INTERFACE_FUNCTION, "Isolator", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[]{ " Controller", " CNTRLR"}))
            {
                // Controller is tested before Driver, so "CAN Controller Driver" is classed as
                // "Controller", not "Driver".
                AddParamToList(parameters, DIGITAL_INTERFACE_FUNCTION, "Controller", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Driver", " DRVR" }))
            {
                // Reached only when no isolator or controller term matched earlier.
                AddParamToList(parameters, DIGITAL_INTERFACE_FUNCTION, "Driver", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Level" }))
            {
                // The single term " Level" covers any word that starts with "Level" after a space,
                // and every such match is recorded as "Level-Shifter".
                AddParamToList(parameters, DIGITAL_INTERFACE_FUNCTION, "Level-Shifter", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { "Transceiver", " Receiver", " Transmitter", " RS", " EIA", " TXRX" }))
            {
                // Here "Transceiver" has no leading space, unlike the other terms. " RS" and "
                // EIA" also put RS-232 and RS-485 parts in this category, but only when no earlier
                // term matched, so "RS-485 Driver" becomes "Driver".
                AddParamToList(parameters, DIGITAL_INTERFACE_FUNCTION, "Transceiver", null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //Interface Type
            if (StringUtil.ContainsIgnoreCaseAny(description, new[]{ " CAN"}))
            {
                // The interface-type chain is independent of the function chain above, and it is
                // also first-match. CAN is checked first, so a text that mentions both CAN and USB
                // gets only "CAN".
                AddParamToList(parameters, DIGITAL_INTERFACE_TYPE, "CAN", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Ethernet", " ETH " }))
            {
                // " ETH " needs spaces on both sides, so it does not fire on words that merely
                // begin with "ETH".
                AddParamToList(parameters, DIGITAL_INTERFACE_TYPE, "Ethernet", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " USB" }))
            {
                // Any word starting with "USB" after a space counts, e.g. " USB2.0".
                AddParamToList(parameters, DIGITAL_INTERFACE_TYPE, "USB", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " I2C", " TWI", " SMBus" }))
            {
                // TWI and SMBus spellings are folded into the single value "I2C".
                AddParamToList(parameters, DIGITAL_INTERFACE_TYPE, "I2C", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if(StringUtil.ContainsIgnoreCaseAny(description, new[] { " RS232", " RS-232", " RS 232", " EIA232", " EIA-232", " EIA 232" }))
            {
                // These are reached only when none of CAN, Ethernet, USB or I2C matched. The
                // hyphen, space and EIA spellings all give "RS232".
                AddParamToList(parameters, DIGITAL_INTERFACE_TYPE, "RS232", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " RS422", " RS-422", " RS 422", " EIA422", " EIA-422", " EIA 422", " RS485", " RS-485", " RS 485", " EIA485", " EIA-485", " EIA 485" }))
            {
                // RS-422 and RS-485 in every listed spelling share one combined value,
                // "RS422/RS485".
                AddParamToList(parameters, DIGITAL_INTERFACE_TYPE, "RS422/RS485", null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //Interface Channels
            description = ParseChannelCount(description, parameters, DIGITAL_INTERFACE_CHANNELS, false);

            //Interface Speed
            Match m = Regex.Match(description, " \\-?([.0-9]+)(?: |-)?([kKMG])?(bps|Bps|BPS|bits s|BITS S|Bits s|bit s|Bit s|BIT S|b s|B s|B S) ");
            // The speed regex needs a space before the number and a space after the unit. An
            // optional leading minus sits outside group 1, so it is dropped from the value. Group
            // 1 is the digits and dots, followed by an optional space or hyphen. Group 2 is an
            // optional k, K, M or G prefix, and then comes one of the listed unit spellings. For
            // example, " 1.5 Mbps " gives group 1 "1.5" and group 2 "M".
            double v;
            // If the number text does not parse, nothing is added and the matched text stays in
            // the description for the Vcc step.
            if (m.Success && m.Groups.Count >= 2 && DoubleUtil.TryParseInvariant(m.Groups[1].Value, out v))
            {
                // The whole match is replaced by a single space, so the neighbouring words stay
                // space-separated for the voltage parse that follows. Replace removes every
                // occurrence of that exact text.
                description = description.Replace(m.Groups[0].Value, " ");
                // Group 2 is empty when there is no prefix, and the comparison ignores case. Every
                // result is normalised to kbps.
                if (m.Groups.Count >= 3 && StringUtil.EqualsWithIgnoreCase("G", m.Groups[2].Value))
                {
                    // 1 G equals 1,000,000 k, so " 1 Gbps " is stored as "1000000" kbps.
                    AddParamToList(parameters, DIGITAL_INTERFACE_SPEED, DoubleUtil.ToStringInvariant(v * 1000000.0), "kbps", MetaPartParameter.MetaPartParameterType.MAX);
                }
                else if (m.Groups.Count >= 3 && StringUtil.EqualsWithIgnoreCase("M", m.Groups[2].Value))
                {
                    // 1 M equals 1,000 k, so " 12 Mbps " is stored as "12000" kbps.
                    AddParamToList(parameters, DIGITAL_INTERFACE_SPEED, DoubleUtil.ToStringInvariant(v * 1000.0), "kbps", MetaPartParameter.MetaPartParameterType.MAX);
                }
                else if (m.Groups.Count >= 3 && StringUtil.EqualsWithIgnoreCase("k", m.Groups[2].Value))
                {
                    // A kilo prefix, either k or K, is already in the target unit, so " 250 kbps "
                    // is stored as "250".
                    AddParamToList(parameters, DIGITAL_INTERFACE_SPEED, DoubleUtil.ToStringInvariant(v), "kbps", MetaPartParameter.MetaPartParameterType.MAX);
                }
                else
                {
                    // With no prefix the value is taken as bits per second and divided by 1000, so
                    // " 9600 bps " becomes "9.6" kbps. Every unit spelling, including "Bps" and "B
                    // s", is scaled this same way.
                    AddParamToList(parameters, DIGITAL_INTERFACE_SPEED, DoubleUtil.ToStringInvariant(v / 1000.0), "kbps", MetaPartParameter.MetaPartParameterType.MAX);
                }
            }

            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, DIGITAL_INTERFACE_VCC, NONE, NONE);
        }

        /// <summary>
        /// Extract parameters from description for digital EEPROM.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersDigitalMemoryEPROM(IList<MetaPartParameter> parameters, String description)
        {
            //EEPROM Type
            if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " UV ", "UV-Erasable" }))
            {
                // This is first-match: UV is checked before OTP. " UV " needs spaces on both
                // sides, while "UV-Erasable" has no leading space.
                AddParamToList(parameters, DIGITAL_MEMORY_EPROM_TYPE, "UV", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " OTP ", " One time" }))
            {
                // Reached only when no UV term is present. " One time" also matches longer words
                // that start with "time".
                AddParamToList(parameters, DIGITAL_MEMORY_EPROM_TYPE, "OTP", null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //EEPROM capacity
            description = ParseMemoryCapactity(description, parameters, DIGITAL_MEMORY_EPROM_CAPACITY, DIGITAL_MEMORY_EPROM_WORD_WIDE);

            //EEPROM READ time
            description = ParseMemoryAccessTime(description, parameters, DIGITAL_MEMORY_EPROM_READ_TIME);

            //Vcc Range
            description = ParseSingleVoltageMax(description, parameters, DIGITAL_MEMORY_EPROM_VCC, 100000);
        }

        /// <summary>
        /// Extract parameters from description for parallel interface EEPROM.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersDigitalMemoryParallelEEPROM(IList<MetaPartParameter> parameters, String description)
        {
            //EEPROM Type
            if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " EEPROM", " E2PROM" }))
            {
                // EEPROM is tested first, so a text that names both EEPROM and FLASH records
                // "EEPROM".
                AddParamToList(parameters, DIGITAL_MEMORY_PARALLEL_EEPROM_TYPE, "EEPROM", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " FLASH " }))
            {
                // Unlike the serial variant, " FLASH " here needs a trailing space, so
                // "FLASH-based" does not match.
                AddParamToList(parameters, DIGITAL_MEMORY_PARALLEL_EEPROM_TYPE, "FLASH", null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //EEPROM capacity
            description = ParseMemoryCapactity(description, parameters, DIGITAL_MEMORY_PARALLEL_EEPROM_CAPACITY, NONE);

            //EEPROM READ time
            description = ParseMemoryAccessTime(description, parameters, DIGITAL_MEMORY_PARALLEL_EEPROM_READ_TIME);

            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, DIGITAL_MEMORY_PARALLEL_EEPROM_VCC, NONE, NONE);
        }

        /// <summary>
        /// Extract parameters from description for digital RAM.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersDigitalMemoryRAM(IList<MetaPartParameter> parameters, String description)
        {
            //RAM Type
            if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " SRAM", " STATIC RAM" }))
            {
                // " SRAM" with its leading space does not occur inside " PSRAM", because the P
                // sits between the space and "SRAM". So " PSRAM" goes to the DRAM branch below.
                AddParamToList(parameters, DIGITAL_MEMORY_RAM_TYPE, "SRAM", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " DRAM ", " DYNAMIC RAM", " SDRAM", " PSRAM" }))
            {
                // " DRAM " needs spaces on both sides, while SDRAM and PSRAM are treated as DRAM.
                AddParamToList(parameters, DIGITAL_MEMORY_RAM_TYPE, "DRAM", null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //RAM capacity
            description = ParseMemoryCapactity(description, parameters, DIGITAL_MEMORY_RAM_CAPACITY, NONE);

            //RAM READ time
            description = ParseMemoryAccessTime(description, parameters, DIGITAL_MEMORY_RAM_READ_TIME);

            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, DIGITAL_MEMORY_RAM_VCC, NONE, NONE);
        }

        /// <summary>
        /// Extract parameters from description for serial interface EEPROMs.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersDigitalMemorySerialEEPROM(IList<MetaPartParameter> parameters, String description)
        {
            //EEPROM Type
            if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " EEPROM", " E2PROM" }))
            {
                // EEPROM wins over FLASH when both appear.
                AddParamToList(parameters, DIGITAL_MEMORY_SERIAL_EEPROM_TYPE, "EEPROM", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " FLASH" }))
            {
                // " FLASH" has no trailing space here, so any word starting with FLASH matches,
                // e.g. " FLASH-based".
                AddParamToList(parameters, DIGITAL_MEMORY_SERIAL_EEPROM_TYPE, "FLASH", null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //EEPROM capacity
            description = ParseMemoryCapactity(description, parameters, DIGITAL_MEMORY_SERIAL_EEPROM_CAPACITY, NONE);

            //Interface Type
            description = ParseInterface(description, parameters, DIGITAL_MEMORY_SERIAL_EEPROM_INTERFACE);

            //Interface speed
            description = ParseFrequencyMHz(description, parameters, DIGITAL_MEMORY_SERIAL_EEPROM_INTERFACE_SPEED);

            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, DIGITAL_MEMORY_SERIAL_EEPROM_VCC, NONE, NONE);
        }

        /// <summary>
        /// Extract parameters from description for digital RTC.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersDigitalRTC(IList<MetaPartParameter> parameters, String description)
        {
            // The word "serial" is removed, together with its leading space, before the interface
            // parse, so " I2C Serial RTC" becomes " I2C RTC". String.Replace is ordinal and
            // case-sensitive, which is why three casings are listed.
            description = description.Replace(" serial", "");
            // Second casing of the same removal.
            description = description.Replace(" Serial", "");
            // Only these three exact casings are removed; a mixed form such as " SeRiAl" stays in
            // the text.
            description = description.Replace(" SERIAL", "");

            //RTC Interface Type
            description = ParseInterface(description, parameters, DIGITAL_RTC_INTERFACE);

            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, DIGITAL_RTC_VCC, NONE, NONE);
        }

        /// <summary>
        /// Extract parameters from description or 4000 series ICs.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersDigital4000(IList<MetaPartParameter> parameters, String description)
        {
            // Function
            description = ParseDigitalFunction(description, parameters, DIGITAL_4000_FUNCTION);

            // Channel Count
            description = ParseChannelCount(description, parameters, DIGITAL_4000_CHANNELS, true);

            //Vcc Range
            ParseSingleVoltageRange(description, parameters, DIGITAL_4000_VCC, NONE, NONE);
        }

        /// <summary>
        /// Extract parameters from description or 7400 series ICs.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersDigital7400(IList<MetaPartParameter> parameters, String description, string partType)
        {
            // Family
            Match m = Regex.Match(partType, "(?:74|54)([a-zA-Z]{1,4})(?:[0-9]+)");
            // The family comes from the part type, not the description. It is the 1 to 4 letters
            // after the first "74" or "54" that are followed by digits: "SN74HC595" gives "HC" and
            // "74LS00" gives "LS". "7400" has no letters, so no family is added. Regex.Match
            // throws when partType is null.
            if (m.Success && m.Groups.Count == 2)
            {
                // The single capture group holds the letters, kept in their original case, so
                // "74hc00" yields "hc".
                string family = m.Groups[1].Value;
                // Only the family is stored. The function, channel and Vcc steps below still read
                // the description.
                AddParamToList(parameters, DIGITAL_7400_FAMILY, family, null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            // Function
            description = ParseDigitalFunction(description, parameters, DIGITAL_7400_FUNCTION);

            // Channel Count
            description = ParseChannelCount(description, parameters, DIGITAL_7400_CHANNELS, true);

            //Vcc Range
            ParseSingleVoltageRange(description, parameters, DIGITAL_7400_VCC, NONE, NONE);
        }

        /// <summary>
        /// Extract parameters from description for 8051 based MCUs.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersMcu8051(IList<MetaPartParameter> parameters, String description)
        {
            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, MCU_8051_VCC, NONE, NONE);

            //Clockfrequency
            description = ParseFrequencyMHz(description, parameters, MCU_8051_CLOCK);

            // Flash
            description = ParseMCUFlash(description, parameters, MCU_8051_FLASH);

            // Sram
            description = ParseMCURam(description, parameters, MCU_8051_SRAM, false);

            // EEPROM
            description = ParseMCUEeprom(description, parameters, MCU_8051_EEPROM);
        }

        /// <summary>
        /// Extract parameters from description for ATMEL AVR MCUs.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersMcuAVR(IList<MetaPartParameter> parameters, String description)
        {
            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, MCU_AVR_VCC, NONE, NONE);

            //Clockfrequency
            description = ParseFrequencyMHz(description, parameters, MCU_AVR_CLOCK);

            // Flash
            description = ParseMCUFlash(description, parameters, MCU_AVR_FLASH);

            // Sram
            description = ParseMCURam(description, parameters, MCU_AVR_SRAM, false);

            // EEPROM
            description = ParseMCUEeprom(description, parameters, MCU_AVR_EEPROM);

            // Remove AVR specific MCU notations
            description = description.Replace("8-BIT", "");

            // ADC Channels
            description = ParseChannelCount(description, parameters, MCU_AVR_ADC, false);
        }

        /// <summary>
        /// Extract parameters from description for Texas Instruments MSP MCUs.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersMcuMSP(IList<MetaPartParameter> parameters, String description)
        {
            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, MCU_MSP_VCC, NONE, NONE);

            //Clockfrequency
            description = ParseFrequencyMHz(description, parameters, MCU_MSP_CLOCK);

            // Flash
            description = ParseMCUFlash(description, parameters, MCU_MSP_FLASH);

            // Sram
            description = ParseMCURam(description, parameters, MCU_MSP_SRAM, true);

            // EEPROM
            description = ParseMCUEeprom(description, parameters, MCU_MSP_EEPROM);
        }

        /// <summary>
        /// Extract parameters from description for Microchip PIC MCUs.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersMcuPIC(IList<MetaPartParameter> parameters, String description, string partType)
        {
            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, MCU_PIC_VCC, NONE, NONE);

            //Clockfrequency
            description = ParseFrequencyMHz(description, parameters, MCU_PIC_CLOCK);

            // Flash
            description = ParseMCUFlash(description, parameters, MCU_PIC_FLASH, partType);

            // Sram
            description = ParseMCURam(description, parameters, MCU_PIC_SRAM, false);

            // EEPROM
            description = ParseMCUEeprom(description, parameters, MCU_PIC_EEPROM);

            // GPIO
            description = ParseMCUGpio(description, parameters, MCU_PIC_GPIO);
        }

        /// <summary>
        /// Extract parameters from description for Microchip PIC24 MCUs.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersMcuPIC24(IList<MetaPartParameter> parameters, String description, string partType)
        {
            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, MCU_PIC24_VCC, NONE, NONE);

            //Clockfrequency
            description = ParseFrequencyMHz(description, parameters, MCU_PIC24_CLOCK);

            // Flash
            description = ParseMCUFlash(description, parameters, MCU_PIC24_FLASH, partType);

            // Sram
            description = ParseMCURam(description, parameters, MCU_PIC24_SRAM, true);

            // EEPROM
            description = ParseMCUEeprom(description, parameters, MCU_PIC24_EEPROM);
        }

        /// <summary>
        /// Extract parameters from description for STMicroelectronics STM8 MCUs.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersMcuSTM8(IList<MetaPartParameter> parameters, String description)
        {
            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, MCU_STM8_VCC, NONE, NONE);

            //Clockfrequency
            description = ParseFrequencyMHz(description, parameters, MCU_STM8_CLOCK);

            // Flash
            description = ParseMCUFlash(description, parameters, MCU_STM8_FLASH);

            // Sram
            description = ParseMCURam(description, parameters, MCU_STM8_SRAM, true);

            // EEPROM
            description = ParseMCUEeprom(description, parameters, MCU_STM8_EEPROM);
        }

        /// <summary>
        /// Extract parameters from description for STMicroelectronics STM32 MCUs.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersMcuSTM32(IList<MetaPartParameter> parameters, String description)
        {
            //Vcc Range
            description = ParseSingleVoltageRange(description, parameters, MCU_STM32_VCC, NONE, NONE);

            //Clockfrequency
            description = ParseFrequencyMHz(description, parameters, MCU_STM32_CLOCK);

            // Flash
            description = ParseMCUFlash(description, parameters, MCU_STM32_FLASH);

            // Sram
            description = ParseMCURam(description, parameters, MCU_STM32_SRAM, true);

            // EEPROM
            description = ParseMCUEeprom(description, parameters, MCU_STM32_EEPROM);
        }

        /// <summary>
        /// Extract parameters from description for ceramic capacitors.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersCapacitorCeramic(IList<MetaPartParameter> parameters, String description)
        {
            //Capacitor value
            description = ParsePassiveCapacitancePartName(description, parameters);

            //Dielectric
            if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " C0G ", " NP0 ", " COG ", " NPO " }))
            {
                // The letter-O spellings COG and NPO are treated like C0G and NP0, and every one
                // of them is stored as "C0G (NP0)". This check does not stop the loop below, so a
                // second dielectric value can still be added.
                AddParamToList(parameters, PASSIVE_CAPACITOR_CERAMIC_DIELECTRIC, "C0G (NP0)", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            // The codes are tried in array order, and the loop stops at the first hit, so at most
            // one code from this list is added. Because X5R comes before X7R, a text containing
            // both " X7R " and " X5R " records "X5R".
            foreach (string diel in new[] { "U2J", "X5R", "X6S", "X6T", "X7R", "X7S", "X7T", "X7U", "X8G", "X8L", "X8M", "X8R", "Y5V", "Z5U", "X5S" })
            {
                // The code must have a space on both sides, so " X7R," or " X7R-" does not match.
                if (StringUtil.ContainsIgnoreCase(description, " " + diel + " "))
                {
                    // The code is stored exactly as it appears in the array, not as it is cased in
                    // the description.
                    AddParamToList(parameters, PASSIVE_CAPACITOR_CERAMIC_DIELECTRIC, diel, null, MetaPartParameter.MetaPartParameterType.MAX);
                    // The break limits the result to one code from the list.
                    break;
                }
            }

            //Voltage maximal
            description = ParseSingleVoltageMax(description, parameters, PASSIVE_CAPACITOR_CERAMIC_VOLTAGE_DC, 100000);

            //AC Voltage maximal
            description = ParseSingleVoltageAC(description, parameters, PASSIVE_CAPACITOR_CERAMIC_VOLTAGE_AC);

            //Capacitor value tolerance
            description = ParseTolerancePercent(description, parameters, PASSIVE_CAPACITOR_CERAMIC_TOLERANCE);

            //Safety
            description = ParsePassiveCapacitorSafety(description, parameters, PASSIVE_CAPACITOR_CERAMIC_SAFETY);
        }

        /// <summary>
        /// Extract parameters from description for electrolytic capacitors.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersCapacitorElectrolitic(IList<MetaPartParameter> parameters, String description)
        {
            // Value
            description = ParsePassiveCapacitancePartName(description, parameters);

            //Type
            if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Tantalum ", " TANT " }))
            {
                // First-match: Tantalum is checked first, so "Tantalum Polymer" records
                // "Tantalum".
                AddParamToList(parameters, PASSIVE_CAPACITOR_ELECTROLITIC_TYPE, "Tantalum", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Polymer ", " Hybrid ", " POLY ", " HYB " }))
            {
                // Hybrid parts are recorded as "Polymer".
                AddParamToList(parameters, PASSIVE_CAPACITOR_ELECTROLITIC_TYPE, "Polymer", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Supercap", " SUPER ", " Double Layer ", " Double-Layer "}))
            {
                // " Supercap" has no trailing space, so "Supercapacitor" also matches.
                AddParamToList(parameters, PASSIVE_CAPACITOR_ELECTROLITIC_TYPE, "Supercap", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Electrolytic", " Aluminum", " ALUM ", " ALU "}))
            {
                // This is the fallback branch, so " Electrolytic" applies only when none of the
                // earlier types matched. "Polymer Electrolytic" therefore records "Polymer". The
                // stored value is spelled "Aluminium".
                AddParamToList(parameters, PASSIVE_CAPACITOR_ELECTROLITIC_TYPE, "Aluminium", null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //Voltage maximal
            description = ParseSingleVoltageMax(description, parameters, PASSIVE_CAPACITOR_ELECTROLITIC_VOLTAGE, 100000);

            //Tolerance
            description = ParseTolerancePercent(description, parameters, PASSIVE_CAPACITOR_ELECTROLITIC_TOLERANCE);

            //Mounting orientaion
            if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " AXIAL " }))
            {
                // Axial parts are recorded as "Horizontal", and this is checked before the radial
                // terms.
                AddParamToList(parameters, PASSIVE_CAPACITOR_ELECTROLITIC_ORIENTATION, "Horizontal", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " RAD ", "RAD.", " RADIAL ", " Snap-in ", " Snap " }))
            {
                // "RAD." has no leading space, so it can match within a longer word. Snap-in parts
                // are counted as "Vertical".
                AddParamToList(parameters, PASSIVE_CAPACITOR_ELECTROLITIC_ORIENTATION, "Vertical", null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //Max temperature
            Match m = Regex.Match(description, " (?:\\+|Max )? ?([.0-9]+) ?(?:°|째)?C\\.?,? ");
            // The temperature regex needs a leading space, then an optional "+" or "Max " and an
            // optional space. It then reads the number in group 1 and accepts an optional space
            // and one optional character from the shown pair. After that come an uppercase "C", an
            // optional dot, an optional comma and a trailing space. For example, " +105°C " and "
            // Max 85 C, " both match.
            double v;
            // The pattern has one capture group, so a successful match has exactly two groups.
            if (m.Success && m.Groups.Count == 2 && DoubleUtil.TryParseInvariant(m.Groups[1].Value, out v))
            {
                // Removing the match keeps the temperature text away from the ESR check and the
                // size parse that follow.
                description = description.Replace(m.Groups[0].Value, " ");
                // The unit is built into the value string and the unit argument is null, so 105 is
                // stored as "105 °C".
                AddParamToList(parameters, PASSIVE_CAPACITOR_ELECTROLITIC_MAXTEMP, DoubleUtil.ToStringInvariant(v) + " °C", null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //Low ESR
            if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " LOW ESR", "LOW-ESR", " LOW IMP", "LOW-IMP" }))
            {
                // The flag is added as "True" only when a term is found, and nothing is added
                // otherwise. The matched text is not removed from the description.
                AddParamToList(parameters, PASSIVE_CAPACITOR_ELECTROLITIC_LOWESR, bool.TrueString, null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //Diameter, length
            description = ParsePassiveCapacitorDiameterLength(description, parameters, PASSIVE_CAPACITOR_ELECTROLITIC_DIAMETER, PASSIVE_CAPACITOR_ELECTROLITIC_LENGTH);
        }

        /// <summary>
        /// Extract parameters from description for film capacitors.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersCapacitorFilm(IList<MetaPartParameter> parameters, String description)
        {
            //Capacitor value
            description = ParsePassiveCapacitancePartName(description, parameters);

            //Dielectric
            if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " PP ", " Polypropylene " }))
            {
                AddParamToList(parameters, PASSIVE_CAPACITOR_FILM_DIELECTRIC, "PP", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Polyester " }))
            {
                AddParamToList(parameters, PASSIVE_CAPACITOR_FILM_DIELECTRIC, "Polyester", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Polyimide " }))
            {
                AddParamToList(parameters, PASSIVE_CAPACITOR_FILM_DIELECTRIC, "Polyimide", null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //Voltage maximal
            description = ParseSingleVoltageMax(description, parameters, PASSIVE_CAPACITOR_FILM_VOLTAGE_DC, 100000);

            //AC Voltage maximal
            description = ParseSingleVoltageAC(description, parameters, PASSIVE_CAPACITOR_FILM_VOLTAGE_AC);

            //Capacitor value tolerance
            description = ParseTolerancePercent(description, parameters, PASSIVE_CAPACITOR_FILM_TOLERANCE);

            //Safety
            description = ParsePassiveCapacitorSafety(description, parameters, PASSIVE_CAPACITOR_FILM_SAFETY);
        }

        /// <summary>
        /// Extract parameters from description for inductors.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="description"></param>
        private static void GetParametersInductor(IList<MetaPartParameter> parameters, String description)
        {
            //Inductance value
            description = ParsePassiveInductancePartName(description, parameters);

            //Type
            if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Power " }))
            {
                // First-match: " Power " is checked before RF, bead and choke, so a "Power" part
                // that is also a bead records "Power".
                AddParamToList(parameters, PASSIVE_INDUCTOR_TYPE, "Power", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " RF ", " VHF ", " UHF " }))
            {
                // VHF and UHF are recorded as "RF".
                AddParamToList(parameters, PASSIVE_INDUCTOR_TYPE, "RF", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Bead" }))
            {
                // " Bead" has no trailing space, so "Beads" also matches. The value is stored as
                // spelled here, "Ferrit Bead".
                AddParamToList(parameters, PASSIVE_INDUCTOR_TYPE, "Ferrit Bead", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, new[] { " Common Mode ", " CMC " }))
            {
                // This is the last branch; if no type term matched, no type parameter is added.
                AddParamToList(parameters, PASSIVE_INDUCTOR_TYPE, "Common Mode Choke", null, MetaPartParameter.MetaPartParameterType.MAX);
            }

            //Saturation Current
            description = ParseCurrentAmper(description, parameters, PASSIVE_INDUCTOR_CURRENT, false, null);

            //Resistance
            description = ParseResistanceOhm(description, parameters, PASSIVE_INDUCTOR_RESISTANCE);

            //Tolerance
            description = ParseTolerancePercent(description, parameters, PASSIVE_INDUCTOR_TOLERANCE);
        }
    }
}
