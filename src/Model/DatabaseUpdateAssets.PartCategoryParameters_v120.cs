/*
 * Defines the search parameters for thirteen part categories in a fixed order: a linear regulator,
 * seven microcontroller families, ceramic, film and electrolytic capacitors, an inductor and a
 * fixed resistor. For each category a fresh list of PartCategoryParameter objects is built. Each
 * entry carries a name key, a description key and a ParamTypes kind, plus, where needed, a unit, a
 * comma-separated enumeration string, a default value and a MetaSearchParamID. Each list is passed
 * with the category's name key to AddPartCategoryParameters. The method returns only what the
 * final call, for the fixed resistor category, returns.
 */
using MCore;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows;

namespace MyParts.Model {
	public partial class DatabaseUpdateAssets {
		/// <summary>
		/// Makes thirteen AddPartCategoryParameters calls in sequence. The results of the first
		/// twelve are discarded, so a false from an earlier category neither stops the later
		/// categories nor reaches the caller. Only the fixed resistor call decides the returned
		/// Boolean. Moving a block below the resistor block, or adding one there, would change
		/// which result is returned unless the return statement moves too.
		/// </summary>
		static Boolean AddPartCategoryParameters_v120( DatabaseContext context ) {
			// Starts as null and is reassigned to a new list at the top of every category block
			// before anything is added, so no block can see entries from a previous category.
			List<PartCategoryParameter> paramList = null;

			// Linear Regulator
			paramList = new List<PartCategoryParameter>();
			// BOOLEAN parameter: a yes/no flag with no unit or enumeration, linked to its own
			// meta-search ID.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameLinearRegulatorLDO", DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorLDO", ParamType = ParamTypes.BOOLEAN,
				MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_LDO } );
			// Two-value enumeration. DefaultValue "Positive" is spelled exactly like the first
			// entry in EnumValues, so the default names one of the offered choices.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameLinearRegulatorOutput", DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorOutput", ParamType = ParamTypes.ENUMERATION,
				EnumValues = "Positive,Negative", DefaultValue = "Positive", MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_POLARITY } );
			// Fixed output voltages are offered as enumeration text such as "3.3 V" rather than as
			// a NUMBER with a unit. The "ADJ" entry covers adjustable parts, whose span is held by
			// the separate Vadj range parameter below. No DefaultValue is set here.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameLinearRegulatorVo", DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorVo", ParamType = ParamTypes.ENUMERATION,
				EnumValues = "ADJ,1.2 V,1.5 V,1.8 V,2.5 V,2.8 V,3.0 V,3.3 V,4 V,5 V,6 V,8 V,9 V,10 V,12 V,15 V,18 V,20 V,24 V", MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT } );
			// MIN_MAX_RANGE in volts holds a lower and an upper bound rather than one value, which
			// fits the adjustable output span tied to the "ADJ" choice above.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameLinearRegulatorVadj", DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorVadj", ParamType = ParamTypes.MIN_MAX_RANGE,
				Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT_RANGE } );
			// Output current is a single NUMBER in amperes, unlike the input and adjustable
			// voltages, which are ranges.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameLinearRegulatorIo", DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorIo", ParamType = ParamTypes.NUMBER,
				Unit = Units.AMPER, MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_IOUT } );
			// Input voltage is also a MIN_MAX_RANGE in volts, with its own meta-search ID,
			// separate from the output range.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameLinearRegulatorVi", DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorVi", ParamType = ParamTypes.MIN_MAX_RANGE,
				Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_VIN } );
			// Hands the six linear regulator parameters to AddPartCategoryParameters under this
			// category key. The returned value is not kept.
			AddPartCategoryParameters( "@DbPartCategoryNameLinearRegulator", paramList );

			// 8051
			paramList = new List<PartCategoryParameter>();
			// All seven microcontroller blocks reuse the same eight name and description keys in
			// the same order: Vcc, Clock, Flash, SRAM, EEPROM, GPIO, ADC, PWM. They differ only in
			// the MetaSearchParamID family prefix and in some units. Vcc is a voltage range
			// because a supply span has two bounds.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerVcc", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerVcc", ParamType = ParamTypes.MIN_MAX_RANGE,
				Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.MCU_8051_VCC } );
			// Clock is one NUMBER in MHz, the same unit in every microcontroller block.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerClock", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerClock", ParamType = ParamTypes.NUMBER, Unit = Units.MHZ,
				MetaSearchParamID = MetaSearchParam.MCU_8051_CLOCK } );
			// Flash size is a NUMBER in KBYTES here and in every other microcontroller block.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerFlash", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerFlash", ParamType = ParamTypes.NUMBER,
				Unit = Units.KBYTES, MetaSearchParamID = MetaSearchParam.MCU_8051_FLASH } );
			// SRAM uses BYTES for the 8051 family, as in the AVR and PIC16 blocks. The MSP, PIC24,
			// STM8 and STM32 blocks use KBYTES instead, so values entered for the same name key
			// have different units depending on the category.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerSRAM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerSRAM", ParamType = ParamTypes.NUMBER,
				Unit = Units.BYTES, MetaSearchParamID = MetaSearchParam.MCU_8051_SRAM } );
			// EEPROM is in BYTES in all seven microcontroller blocks.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerEEPROM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerEEPROM", ParamType = ParamTypes.NUMBER,
				Unit = Units.BYTES, MetaSearchParamID = MetaSearchParam.MCU_8051_EEPROM } );
			// GPIO, ADC and PWM are set without a Unit, so they hold bare numbers.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerGPIO", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerGPIO", ParamType = ParamTypes.NUMBER,
				MetaSearchParamID = MetaSearchParam.MCU_8051_GPIO } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerADC", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerADC", ParamType = ParamTypes.NUMBER,
				MetaSearchParamID = MetaSearchParam.MCU_8051_ADC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerPWM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerPWM", ParamType = ParamTypes.NUMBER,
				MetaSearchParamID = MetaSearchParam.MCU_8051_PWM } );
			// Registers the eight 8051 parameters.
			AddPartCategoryParameters( "@DbPartCategoryName8051", paramList );

			// AVR
			paramList = new List<PartCategoryParameter>();
			// AVR block: the same keys, types and units as the 8051 block, including SRAM in
			// BYTES. Only the MCU_AVR_* meta-search IDs differ.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerVcc", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerVcc", ParamType = ParamTypes.MIN_MAX_RANGE, Unit = Units.VOLT,
				MetaSearchParamID = MetaSearchParam.MCU_AVR_VCC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerClock", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerClock", ParamType = ParamTypes.NUMBER, Unit = Units.MHZ,
				MetaSearchParamID = MetaSearchParam.MCU_AVR_CLOCK } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerFlash", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerFlash",
				ParamType = ParamTypes.NUMBER, Unit = Units.KBYTES, MetaSearchParamID = MetaSearchParam.MCU_AVR_FLASH } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerSRAM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerSRAM", ParamType = ParamTypes.NUMBER, Unit = Units.BYTES,
				MetaSearchParamID = MetaSearchParam.MCU_AVR_SRAM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerEEPROM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerEEPROM",
				ParamType = ParamTypes.NUMBER, Unit = Units.BYTES, MetaSearchParamID = MetaSearchParam.MCU_AVR_EEPROM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerGPIO", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerGPIO", ParamType = ParamTypes.NUMBER,
				MetaSearchParamID = MetaSearchParam.MCU_AVR_GPIO } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerADC", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerADC", ParamType = ParamTypes.NUMBER,
				MetaSearchParamID = MetaSearchParam.MCU_AVR_ADC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerPWM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerPWM", ParamType = ParamTypes.NUMBER,
				MetaSearchParamID = MetaSearchParam.MCU_AVR_PWM } );
			// Registers the eight AVR parameters.
			AddPartCategoryParameters( "@DbPartCategoryNameAVR", paramList );

			// MSP
			paramList = new List<PartCategoryParameter>();
			// MSP block, mapped to the MCU_MSP_* meta-search IDs.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerVcc", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerVcc",
				ParamType = ParamTypes.MIN_MAX_RANGE, Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.MCU_MSP_VCC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerClock", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerClock",
				ParamType = ParamTypes.NUMBER, Unit = Units.MHZ, MetaSearchParamID = MetaSearchParam.MCU_MSP_CLOCK } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerFlash", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerFlash",
				ParamType = ParamTypes.NUMBER, Unit = Units.KBYTES, MetaSearchParamID = MetaSearchParam.MCU_MSP_FLASH } );
			// Unlike the 8051, AVR and PIC16 blocks, SRAM here is in KBYTES.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerSRAM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerSRAM",
				ParamType = ParamTypes.NUMBER, Unit = Units.KBYTES, MetaSearchParamID = MetaSearchParam.MCU_MSP_SRAM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerEEPROM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerEEPROM",
				ParamType = ParamTypes.NUMBER, Unit = Units.BYTES, MetaSearchParamID = MetaSearchParam.MCU_MSP_EEPROM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerGPIO", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerGPIO",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_MSP_GPIO } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerADC", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerADC",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_MSP_ADC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerPWM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerPWM",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_MSP_PWM } );
			// Registers the eight MSP parameters.
			AddPartCategoryParameters( "@DbPartCategoryNameMSP", paramList );

			// PIC16
			paramList = new List<PartCategoryParameter>();
			// Block commented as PIC16. It uses the MCU_PIC_* meta-search IDs and is registered
			// under the category key "@DbPartCategoryNamePIC", not a PIC16-specific key. SRAM
			// stays in BYTES.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerVcc", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerVcc", ParamType = ParamTypes.MIN_MAX_RANGE,
				Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.MCU_PIC_VCC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerClock", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerClock",
				ParamType = ParamTypes.NUMBER, Unit = Units.MHZ, MetaSearchParamID = MetaSearchParam.MCU_PIC_CLOCK } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerFlash", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerFlash",
				ParamType = ParamTypes.NUMBER, Unit = Units.KBYTES, MetaSearchParamID = MetaSearchParam.MCU_PIC_FLASH } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerSRAM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerSRAM",
				ParamType = ParamTypes.NUMBER, Unit = Units.BYTES, MetaSearchParamID = MetaSearchParam.MCU_PIC_SRAM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerEEPROM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerEEPROM", ParamType = ParamTypes.NUMBER,
				Unit = Units.BYTES, MetaSearchParamID = MetaSearchParam.MCU_PIC_EEPROM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerGPIO", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerGPIO",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_PIC_GPIO } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerADC", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerADC", ParamType = ParamTypes.NUMBER,
				MetaSearchParamID = MetaSearchParam.MCU_PIC_ADC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerPWM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerPWM", ParamType = ParamTypes.NUMBER,
				MetaSearchParamID = MetaSearchParam.MCU_PIC_PWM } );
			// Registers the PIC parameters under the "@DbPartCategoryNamePIC" key.
			AddPartCategoryParameters( "@DbPartCategoryNamePIC", paramList );

			// PIC24
			paramList = new List<PartCategoryParameter>();
			// PIC24 block, mapped to the MCU_PIC24_* meta-search IDs. Unlike the PIC block above,
			// it stores SRAM in KBYTES.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerVcc", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerVcc",
				ParamType = ParamTypes.MIN_MAX_RANGE, Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.MCU_PIC24_VCC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerClock", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerClock",
				ParamType = ParamTypes.NUMBER, Unit = Units.MHZ, MetaSearchParamID = MetaSearchParam.MCU_PIC24_CLOCK } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerFlash", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerFlash",
				ParamType = ParamTypes.NUMBER, Unit = Units.KBYTES, MetaSearchParamID = MetaSearchParam.MCU_PIC24_FLASH } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerSRAM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerSRAM",
				ParamType = ParamTypes.NUMBER, Unit = Units.KBYTES, MetaSearchParamID = MetaSearchParam.MCU_PIC24_SRAM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerEEPROM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerEEPROM",
				ParamType = ParamTypes.NUMBER, Unit = Units.BYTES, MetaSearchParamID = MetaSearchParam.MCU_PIC24_EEPROM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerGPIO", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerGPIO",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_PIC24_GPIO } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerADC", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerADC",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_PIC24_ADC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerPWM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerPWM",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_PIC24_PWM } );
			// Registers the eight PIC24 parameters.
			AddPartCategoryParameters( "@DbPartCategoryNamePIC24", paramList );

			// STM8
			paramList = new List<PartCategoryParameter>();
			// STM8 block, mapped to the MCU_STM8_* meta-search IDs, with SRAM in KBYTES.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerVcc", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerVcc",
				ParamType = ParamTypes.MIN_MAX_RANGE, Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.MCU_STM8_VCC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerClock", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerClock", ParamType = ParamTypes.NUMBER,
				Unit = Units.MHZ, MetaSearchParamID = MetaSearchParam.MCU_STM8_CLOCK } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerFlash", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerFlash", ParamType = ParamTypes.NUMBER,
				Unit = Units.KBYTES, MetaSearchParamID = MetaSearchParam.MCU_STM8_FLASH } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerSRAM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerSRAM",
				ParamType = ParamTypes.NUMBER, Unit = Units.KBYTES, MetaSearchParamID = MetaSearchParam.MCU_STM8_SRAM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerEEPROM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerEEPROM",
				ParamType = ParamTypes.NUMBER, Unit = Units.BYTES, MetaSearchParamID = MetaSearchParam.MCU_STM8_EEPROM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerGPIO", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerGPIO",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_STM8_GPIO } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerADC", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerADC",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_STM8_ADC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerPWM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerPWM",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_STM8_PWM } );
			// Registers the eight STM8 parameters.
			AddPartCategoryParameters( "@DbPartCategoryNameSTM8", paramList );

			// STM32
			paramList = new List<PartCategoryParameter>();
			// STM32 block, mapped to the MCU_STM32_* meta-search IDs, with SRAM in KBYTES like
			// MSP, PIC24 and STM8.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerVcc", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerVcc",
				ParamType = ParamTypes.MIN_MAX_RANGE, Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.MCU_STM32_VCC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerClock", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerClock", ParamType = ParamTypes.NUMBER,
				Unit = Units.MHZ, MetaSearchParamID = MetaSearchParam.MCU_STM32_CLOCK } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerFlash", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerFlash", ParamType = ParamTypes.NUMBER,
				Unit = Units.KBYTES, MetaSearchParamID = MetaSearchParam.MCU_STM32_FLASH } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerSRAM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerSRAM",
				ParamType = ParamTypes.NUMBER, Unit = Units.KBYTES, MetaSearchParamID = MetaSearchParam.MCU_STM32_SRAM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerEEPROM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerEEPROM",
				ParamType = ParamTypes.NUMBER, Unit = Units.BYTES, MetaSearchParamID = MetaSearchParam.MCU_STM32_EEPROM } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerGPIO", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerGPIO",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_STM32_GPIO } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerADC", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerADC",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_STM32_ADC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameMicrocontrollerPWM", DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerPWM",
				ParamType = ParamTypes.NUMBER, MetaSearchParamID = MetaSearchParam.MCU_STM32_PWM } );
			// Registers the eight STM32 parameters.
			AddPartCategoryParameters( "@DbPartCategoryNameSTM32", paramList );

			////
			//// Sigurnosni kondenzatori
			////
			paramList = new List<PartCategoryParameter>();
			// Ceramic capacitor block. The dielectric is a four-entry enumeration. The entry "C0G
			// (NP0)" contains a space and parentheses but no comma, so it stays one choice in the
			// comma-separated list.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorCeramicDielectric", DescriptionKey = "@DbPartCategoryParamDescCapacitorCeramicDielectric",
				ParamType = ParamTypes.ENUMERATION, EnumValues = "C0G (NP0),X5R,X7R,Y5V", DefaultValue = "", MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_DIELECTRIC } );
			// DC and AC voltage ratings are two separate NUMBER parameters in volts, each with its
			// own meta-search ID, so they can be searched independently.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorCeramicVoltage", DescriptionKey = "@DbPartCategoryParamDescCapacitorCeramicVoltage",
				ParamType = ParamTypes.NUMBER, Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_VOLTAGE_DC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorCeramicVoltageAC", DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmVoltageAC",
				ParamType = ParamTypes.NUMBER, Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_VOLTAGE_AC } );
			// Tolerance is a NUMBER with the PERCENT unit.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorCeramicTolerance", DescriptionKey = "@DbPartCategoryParamDescCapacitorCeramicTolerance",
				ParamType = ParamTypes.NUMBER, Unit = Units.PERCENT, MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_TOLERANCE } );
			// Pitch is offered as fixed text choices such as "2.54 mm". No MetaSearchParamID is
			// set, so this entry gets only whatever default the PartCategoryParameter class gives
			// that property. The film and electrolytic pitch entries are set up the same way.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorCeramicPitch", DescriptionKey = "@DbPartCategoryParamDescCapacitorCeramicPitch",
				ParamType = ParamTypes.ENUMERATION, EnumValues = "2.5 mm,2.54 mm,5 mm,5.08 mm,7.5mm,10 mm", DefaultValue = "" } );
			// Safety class choices start with the dash entry, and DefaultValue is that same dash.
			// A part with no class chosen therefore starts on the first choice rather than on an X
			// or Y rating.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorCeramicSafety", DescriptionKey = "@DbPartCategoryParamDescCapacitorCeramicSafety",
				ParamType = ParamTypes.ENUMERATION, EnumValues = "—,X1,X2,X3,Y1,Y2,Y3", DefaultValue = "—", MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_SAFETY } );
			// Registers the six ceramic capacitor parameters.
			AddPartCategoryParameters( "@DbPartCategoryNameCapacitorCeramic", paramList );
			// Film capacitor block, started on a new list so the ceramic entries above are not
			// passed again.
			paramList = new List<PartCategoryParameter>();
			// Film dielectric is a two-choice enumeration.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorFilmDielectric", DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmDielectric",
				ParamType = ParamTypes.ENUMERATION, EnumValues = "Polyester,PP", DefaultValue = "", MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_FILM_DIELECTRIC } );
			// DC and AC voltage ratings for film capacitors, again as two separate NUMBER
			// parameters in volts.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorFilmVoltage", DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmVoltage",
				ParamType = ParamTypes.NUMBER, Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_FILM_VOLTAGE_DC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorFilmVoltageAC", DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmVoltageAC",
				ParamType = ParamTypes.NUMBER, Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_FILM_VOLTAGE_AC } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorFilmTolerance", DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmTolerance",
				ParamType = ParamTypes.NUMBER, Unit = Units.PERCENT, MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_FILM_TOLERANCE } );
			// Film pitch choices run from "5 mm" to "37.5 mm" and, like the ceramic pitch, carry
			// no MetaSearchParamID.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorFilmPitch", DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmPitch",
				ParamType = ParamTypes.ENUMERATION, EnumValues = "5 mm,5.08 mm,7.5mm,7.62mm,10 mm,12.5 mm,15 mm,17.5 mm,20 mm, 22.5 mm,25 mm,27.5 mm,37.5 mm", DefaultValue = "" } );
			// Uses the same safety class list and dash default as the ceramic block, but links to
			// the film meta-search ID.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorFilmSafety", DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmSafety",
				ParamType = ParamTypes.ENUMERATION, EnumValues = "—,X1,X2,X3,Y1,Y2,Y3", DefaultValue = "—", MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_FILM_SAFETY } );
			// DIMENSION parameter with no Unit and no MetaSearchParamID. The electrolytic block
			// instead stores its size as two separate NUMBER values in millimetres.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorFilmDimension", DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmDimension", ParamType = ParamTypes.DIMENSION } );
			// Registers the seven film capacitor parameters.
			AddPartCategoryParameters( "@DbPartCategoryNameCapacitorFilm", paramList );

			// Kondenzatori
			paramList = new List<PartCategoryParameter>();
			// Electrolytic block. The type enumeration has four choices, and DefaultValue
			// "Aluminium" names the first of them.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorElectroliticType", DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticType",
				ParamType = ParamTypes.ENUMERATION, EnumValues = "Aluminium, Tantalum, Polymer, Supercap", DefaultValue = "Aluminium", MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_TYPE } );
			// Rated voltage is a single NUMBER in volts. This block has no separate AC rating.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorElectroliticVoltage", DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticVoltage",
				ParamType = ParamTypes.NUMBER, Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_VOLTAGE } );
			// Maximum temperature is an enumeration of four fixed ratings rather than a NUMBER, so
			// only these listed values can be picked. The default "85 °C" is the lowest of them.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorElectroliticMaxTemp", DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticMaxTemp",
				ParamType = ParamTypes.ENUMERATION, EnumValues = "85 °C,105 °C,125 °C,175 °C", DefaultValue = "85 °C", MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_MAXTEMP } );
			// Pitch choices from "1.5 mm" to "10 mm", with no MetaSearchParamID, as for the other
			// capacitor pitches.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorElectroliticPitch", DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticPitch",
				ParamType = ParamTypes.ENUMERATION, EnumValues = "1.5 mm,2 mm,2.5 mm,2.54 mm,3.5 mm,5 mm,5.08 mm,7.5 mm,10 mm", DefaultValue = "" } );
			// Two-choice orientation. The default "Vertical" is the second entry, not the first.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorElectroliticOrientation", DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticOrientation",
				ParamType = ParamTypes.ENUMERATION, EnumValues = "Horizontal,Vertical", DefaultValue = "Vertical", MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_ORIENTATION } );
			// BOOLEAN flag for low-ESR parts.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorElectroliticLowESR", DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticLowESR",
				ParamType = ParamTypes.BOOLEAN, MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_LOWESR } );
			// Diameter and length are separate NUMBER parameters in millimetres, each with its own
			// meta-search ID, so either one can be searched alone.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorElectroliticDiameter", DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticDiameter",
				ParamType = ParamTypes.NUMBER, Unit = Units.MILLIMETER, MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_DIAMETER } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameCapacitorElectroliticLength", DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticLength",
				ParamType = ParamTypes.NUMBER, Unit = Units.MILLIMETER, MetaSearchParamID = MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_LENGTH } );
			// Registers the eight electrolytic capacitor parameters.
			AddPartCategoryParameters( "@DbPartCategoryNameCapacitorElectrolitic", paramList );

			// Coils
			paramList = new List<PartCategoryParameter>();
			// Inductor type is an enumeration of six choices, with "Power", the first entry, as
			// the default.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameInductorType", DescriptionKey = "@DbPartCategoryParamDescInductorType", ParamType = ParamTypes.ENUMERATION,
				EnumValues = "Power,RF,Ferrit Bead,Common Mode Choke,Current Transformer,Pulse Transformer", DefaultValue = "Power", MetaSearchParamID = MetaSearchParam.PASSIVE_INDUCTOR_TYPE } );
			// Current rating in amperes and winding resistance in ohms, each a single NUMBER.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameInductorCurrent", DescriptionKey = "@DbPartCategoryParamDescInductorCurrent", ParamType = ParamTypes.NUMBER,
				Unit = Units.AMPER, MetaSearchParamID = MetaSearchParam.PASSIVE_INDUCTOR_CURRENT } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameInductorResistance", DescriptionKey = "@DbPartCategoryParamDescInductorResistance", ParamType = ParamTypes.NUMBER,
				Unit = Units.OHM, MetaSearchParamID = MetaSearchParam.PASSIVE_INDUCTOR_RESISTANCE } );
			// Inductor tolerance in percent, as for the capacitors and resistors.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameInductorTolerance", DescriptionKey = "@DbPartCategoryParamDescInductorTolerance", ParamType = ParamTypes.NUMBER,
				Unit = Units.PERCENT, MetaSearchParamID = MetaSearchParam.PASSIVE_INDUCTOR_TOLERANCE } );
			// Registers the four inductor parameters.
			AddPartCategoryParameters( "@DbPartCategoryNameInductor", paramList );

			// Resistors
			paramList = new List<PartCategoryParameter>();
			// Fixed resistor type is an enumeration of five choices. The default "Metal film" is
			// the second choice, not the first.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameFixResistorType", DescriptionKey = "@DbPartCategoryParamDescFixResistorType", ParamType = ParamTypes.ENUMERATION,
				EnumValues = "Carbon film, Metal film, Metal oxid, Wire wound, Shunt", DefaultValue = "Metal film", MetaSearchParamID = MetaSearchParam.PASSIVE_RESISTOR_TYPE } );
			// Power rating is a NUMBER in watts.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameFixResistorPower", DescriptionKey = "@DbPartCategoryParamDescFixResistorPower", ParamType = ParamTypes.NUMBER,
				Unit = Units.WATT, MetaSearchParamID = MetaSearchParam.PASSIVE_RESISTOR_POWER } );
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameFixResistorTolerance", DescriptionKey = "@DbPartCategoryParamDescFixResistorTolerance", ParamType = ParamTypes.NUMBER,
				Unit = Units.PERCENT, MetaSearchParamID = MetaSearchParam.PASSIVE_RESISTOR_TOLERANCE } );
			// Maximum voltage is a NUMBER in volts.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameFixResistorMaxVoltage", DescriptionKey = "@DbPartCategoryParamDescFixResistorMaxVoltage", ParamType = ParamTypes.NUMBER,
				Unit = Units.VOLT, MetaSearchParamID = MetaSearchParam.PASSIVE_RESISTOR_VOLTAGE } );
			// Temperature coefficient uses the PPM_PER_CELSIUS unit, so a value such as 50 is
			// stored as 50 in that unit, not as a fraction.
			paramList.Add( new PartCategoryParameter() { NameKey = "@DbPartCategoryParamNameFixResistorTempco", DescriptionKey = "@DbPartCategoryParamDescFixResistorTempco", ParamType = ParamTypes.NUMBER,
				Unit = Units.PPM_PER_CELSIUS, MetaSearchParamID = MetaSearchParam.PASSIVE_RESISTOR_TEMP_CO } );
			// This last registration is the only one whose result is returned, so the method's
			// Boolean reflects the fixed resistor category alone.
			return AddPartCategoryParameters( "@DbPartCategoryNameFixResistor", paramList );
		}
	}
}
