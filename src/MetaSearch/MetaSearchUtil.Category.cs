/*
 * Assigns a MetaSearchCategory to a part from its free-text description and its part number
 * (partType), using one long cascade where the first match wins. The description is first turned
 * into a padded string with its punctuation replaced, so that keywords written with surrounding
 * spaces act as whole-word tests. Part-number prefixes and regular expressions then pick out
 * microcontroller families and 4000- or 7400-series logic before most description keywords are
 * looked at. After that, keyword groups run in a fixed order, and many are wrapped in exclusion
 * guards that stop one family's words from claiming another family's parts.
 * MetaSearchCategory.NONE is returned when no group claims the part.
 */
using System;
using System.Text.RegularExpressions;

using MCore.Utils;

using MetaSearchCategory = MyParts.Model.MetaSearchCategory;

namespace MyParts.MetaSearch
{
	public static partial class MetaSearchUtil
	{
		/// <summary>
		/// Each branch returns at once, so the position of a group decides the result whenever a
		/// description fits more than one group. Moving a block changes how parts are classified. A
		/// null description is allowed and yields only whitespace to search. If partType is null
		/// and the StringUtil prefix tests neither match nor throw, the Regex.Match calls in the
		/// logic checks throw ArgumentNullException, so callers should pass a non-null part type.
		/// </summary>
		public static MetaSearchCategory GetCategoryFromDescription(string description, string partType)
		{
			// Brackets, slashes, dots, commas and similar characters are each replaced one-for-one
			// rather than removed, and the Unicode minus is turned into an ASCII hyphen so
			// hyphenated keywords still match. The leading space lets a keyword with a leading
			// space match at the very start. For example, "Zener diode, 5.1V" becomes text
			// beginning " Zener diode", which contains " Zener ". With a null description the ?.
			// chain yields null, and the concatenation then holds only the padding.
			string paddedDescription = " " + description?.Replace("(", StringUtil.STR_SPACE)?.Replace(")", StringUtil.STR_SPACE)?.Replace(">", StringUtil.STR_SPACE)?.Replace("/", StringUtil.STR_SPACE)?.Replace(".", StringUtil.STR_SPACE)?.Replace(",", StringUtil.STR_SPACE)?.Replace(":", StringUtil.STR_SPACE)?.Replace(";", StringUtil.STR_SPACE)?.Replace("=", StringUtil.STR_SPACE)?.Replace("<", StringUtil.STR_SPACE)?.Replace(">", StringUtil.STR_SPACE)?.Replace("&", StringUtil.STR_SPACE)?.Replace("?", StringUtil.STR_SPACE)?.Replace("−", "-") + StringUtil.STR_SPACE;

			// MCU (partType first letters)
			if (StringUtil.StartsWithIgnoreCaseAny(partType, new string[] { "AT80", "AT89", "MS51" }) || StringUtil.ContainsIgnoreCaseAny(partType, new string[] { "89C5", "89C105", "89C205", "89C405", "89S5", "80C51" }) || StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " 8051 ", " 80C51 ", " 89C51 ", " 8052 ", " 80C51 ", " FlashFlex51 " }))
			{
				// Any one of the three tests is enough: a partType prefix, a partType fragment
				// found anywhere in it, or a core name standing as a whole word in the
				// description.
				return MetaSearchCategory.MCU_8051;
			}
			else if (StringUtil.StartsWithIgnoreCaseAny(partType, new string[] { "AT90", "ATtiny", "ATmega", "ATxmega", "AVR16", "AVR32", "AVR64" }))
			{
				// The partType tests are checked before any description keyword, so a part such as
				// "ATmega328P" is an AVR even if its description mentions Flash, EEPROM or an ADC.
				return MetaSearchCategory.MCU_AVR;
			}
			else if (StringUtil.StartsWithIgnoreCaseAny(partType, new string[] { "MSP430" }))
			{
				return MetaSearchCategory.MCU_MSP;
			}
			else if (StringUtil.StartsWithIgnoreCaseAny(partType, new string[] { "PIC10", "PIC12", "PIC14", "PIC16", "PIC17", "PIC18", "rfPIC12" }))
			{
				return MetaSearchCategory.MCU_PIC;
			}
			else if (StringUtil.StartsWithIgnoreCaseAny(partType, new string[] { "PIC24", "dsPIC" }))
			{
				return MetaSearchCategory.MCU_PIC24;
			}
			else if (StringUtil.StartsWithIgnoreCaseAny(partType, new string[] { "STM8A", "STM8L", "STM8S" }))
			{
				return MetaSearchCategory.MCU_STM8;
			}
			else if (StringUtil.StartsWithIgnoreCaseAny(partType, new string[] { "STM32" }))
			{
				return MetaSearchCategory.MCU_STM32;
			}
			// Digital
			else if ((new Regex(@"(?:CD40|CD45|CD145|HEF40|HEF45|HEF47|HCF40|HEF45)(?:[0-9]{2,3})", RegexOptions.IgnoreCase).Match(partType).Success) && !StringUtil.ContainsIgnoreCase(paddedDescription, "ZENER"))
			{
				return MetaSearchCategory.DIGITAL_4000;
			}
			else if (new Regex(@"MC(?:140|144|145)(?:[0-9]{2,})", RegexOptions.IgnoreCase).Match(partType).Success)
			{
				return MetaSearchCategory.DIGITAL_4000;
			}
			else if (new Regex(@"(?:SN|M|DM)(?:54|64|74|84)(?:[A-Z]{0,4})(?:[0-9]{2,})", RegexOptions.IgnoreCase).Match(partType).Success)
			{
				return MetaSearchCategory.DIGITAL_7400;
			}
			else if (new Regex(@"(?:54|64|74|84)(?:H|L|S|LS|F|ALS|AS|C|HC|HCT|HCS|VHC|VHCT|AC|ACT|ACQ|ACTQ|ABT|LVCE|LVT|LVQ|LV|LVC|ALVC|VCX|LCX|LVX|AUP|G|AUC|FCT|BCT|FBT|FB|GTL|GTLP|CBT|FST|LBTLV|ALB|LPT|AVC|ALVT|AHCV|AXC|LXC)(?:[0-9]{2,})", RegexOptions.IgnoreCase).Match(partType).Success)
			{
				return MetaSearchCategory.DIGITAL_7400;
			}
			else if (new Regex(@"(?:54|64|74|84)(?:[0-9]{2})PC", RegexOptions.IgnoreCase).Match(partType).Success)
			{
				return MetaSearchCategory.DIGITAL_7400;
			}
			else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Data book ", " Selection guide ", " Cross reference ", " Datasheets and more ", " Guide " }))
			{
				return MetaSearchCategory.NONE;
			}
			else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " RTC", " Real Time Clock", " Real-time clock", " Real Time Event Recorder", " Real-Time Event Recorder", " Timekeeping ", " Timekeeper ", " RC Timer " }))
			{
				return MetaSearchCategory.DIGITAL_RTC;
			}

			// Memory keywords are skipped for microcontrollers. For example, " 8-bit
			// Microcontroller with 8K Flash" contains " Microcontroller", so its " Flash" never
			// makes it a memory part.
			if (!StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " MCU ", " Microcontroller", " GOLD FLASH ", " PRECI ", " FLASH Au ", " FLASHER " }))
			{
				// Digital - Memory
				if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Serial EEPROM", " Serial E2PROM", " Serial FLASH", "Serial + EEPROM", " SERIAL ELECTRICALLY ERASABLE PROM" }))
				{
					return MetaSearchCategory.DIGITAL_MEMORY_SERIAL_EEPROM;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " EEPROM", " E2PROM", " FLASH" }))
				{
					// A bus name or a clock frequency marks the memory as serial. "KHZ " and "MHZ
					// " have no leading space, so "400kHz" followed by a space matches. For
					// example, "64K EEPROM, I2C" contains " EEPROM" and " I2C", so it is serial.
					// Without any bus word, the same memory is parallel.
					if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " I2C", " I 2 C ", " TWI", " 1-Wire", " 1 Wire", " one Wire", " 2-Wire", " 2 Wire", " two Wire", " 3-Wire", " 3 Wire", " three Wire", " SPI", " Microwire", "KHZ ", "MHZ " }))
					{
						return MetaSearchCategory.DIGITAL_MEMORY_SERIAL_EEPROM;
					}
					else
					{
						return MetaSearchCategory.DIGITAL_MEMORY_PARALLEL_EEPROM;
					}
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " PROM ", " EPROM", " UVEPROM", " UV-EPROM", " OTP-EPROM", " Programmable ROM", " Erasable CMOS PROM", " Erasable PROM", " UV Erasable and Programmable CMOS ROM", "ELECTRICALLY PROGRAMMABLE CMOS ROM", " One Time PROM", "UV Eraseable CMOS PROM" }))
				{
					return MetaSearchCategory.DIGITAL_MEMORY_EPROM;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " RAM", " SRAM", " DRAM", " SDRAM", " PSRAM" }))
				{
					return MetaSearchCategory.DIGITAL_MEMORY_RAM;
				}
			}

			// This runs after the memory block, so an I2C or SPI serial EEPROM has already
			// returned as memory. Unpadded keywords such as "Transceiver" and "bus control" also
			// match inside longer words.
			if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " RS232", " RS-232", " RS 232", " RS422", " RS-422", " RS 422", " RS485", " RS-485", " RS 485", " EIA232", " EIA-232", " EIA 232", " EIA422", " EIA-422", " EIA 422", " EIA485", " EIA-485", " EIA 485", " Drivers Receiver", " Drivers-Receiver", " Drivers and Receiver", " Driver Receiver", " Driver-Receiver", " Driver and Receiver", "Transceiver", " TXRX ", " Repeater", " Digital Isolator", " DGTL ISO", " Digital Isolater", " USB Controller", " USB CNTRLR", " USB Peripheral Controller", "USB Billboard Controller", " Ethernet Controller", " ETHERNET CNTRLR", " CAN Controller", " CAN CNTRLR", " Interface - Controller", " UART", " USART", " Redriver", "bus control", "bus perip", "LINE DRIVER ", "LINE RECEIVER ", "PERIPHERAL DRIVER " }))
			{
				return MetaSearchCategory.DIGITAL_INTERFACE;
			}
			// Analog
			else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { "Sensor", " Detector", " Thermometer", " IC THERM", " Current transformer", " Accelerometer", " Hall IC", " Hall-Effect", " PRESSURE " }))
			{
				return MetaSearchCategory.ANALOG_SENSOR;
			}

			// A microcontroller description often lists an on-chip " ADC" or " DAC". This guard
			// stops such a part from being taken for a converter or digipot.
			if (!StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " MCU ", " Microcontroller" }))
			{
				if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Digital Pot", "Digitally Controlled Potentiometer", " DCPs ", " Digital Potentiometer", " DigiPOT " }))
				{
					return MetaSearchCategory.ANALOG_DIGIPOT;
				}
				else if (StringUtil.ContainsIgnoreCase(paddedDescription, " DIGITALLY CONTROLLED ") && StringUtil.ContainsIgnoreCase(paddedDescription, "POTENTIOMETER "))
				{
					return MetaSearchCategory.ANALOG_DIGIPOT;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Analog-to-Digital ", " A D Converter", " A-D Converter", " AD Converter", " Sigma - Delta ", " Analog to Digital ", " ADC", "Resolver-to-Digital", " R D Converter", " R-D Converter", " RD Converter", "Resolver to Digital", "analog   digital" }))
				{
					return MetaSearchCategory.ANALOG_ADC;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Digital-to-Analog ", " D A Converter", " D-A Converter", " DA Converter", " Digital to Analog ", " DAC", " MDAC" }))
				{
					return MetaSearchCategory.ANALOG_DAC;
				}
			}

			// Triac, SCR and thyristor descriptions are kept out of this gate-driver branch even
			// when they mention a driver.
			if (!StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Triac", " SCR", " Thyristor" }) && StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " MOSFET Driver", " MOSFET DRVR ", " IGBT GATE DRIVER", " IGBT Driver", " SIDE DRIVER", "BRIDGE DRIVER", " 3-PHASE DRIVER", " 3 Phase Driver", " Power Driver", "Side Driver", "Gate Driver", "MOSFET DRIVER" }))
			{
				return MetaSearchCategory.ANALOG_MOSFET_DRIVER;
			}

			// Zener descriptions such as "Voltage regulator diode" are kept out of the regulator
			// checks, so they can reach the diode block below. Inside, references come before
			// SMPS, then switching, then linear regulators. So "Step-Down Voltage Regulator"
			// returns switched through " Step-Down " before " Regulator" could make it linear.
			if (!StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Zener ", " Voltage regulator diode" }))
			{
				if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Voltage reference", " REG SHUNT ", " Shunt regulator", " Reference diode", " Volt reference", " Precision reference", " Shunt reference", " programmable reference", " Reference source", " V-REF " }))
				{
					return MetaSearchCategory.ANALOG_VOLTAGE_REFERENCE;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " SMPS ", " Primary Switch", "offline switcher", " off line converter", " high voltage converter", " flyback ", " AC DC Converter", "Pulse Width Modulation Control Circuit", " PWM Control Circuit", "PULSE-WIDTH-MODULATION CONTROL CIRCUIT", "Pulse-Width-Modulation Controller", "Pulse Width Modulation Controller", "Pwm Control Circuit", "Pwm  Control Circuit", " Switch off-line", " off-line switcher", " offline sw ", " Off-Line PWM ", " PWM CTRL ", " PWM CURRENT MODE CTRL " }))
				{
					return MetaSearchCategory.ANALOG_SMPS_CONTROLLER;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Buck Regulator", " Boost Regulator", " SWITCHING REGULATOR", " SIMPLE SWITCHER ", " Step-Down ", " Step Down ", " Step-Up ", " Step up ", "DC-to-DC Converter", "DC-DC Converter", "DC to DC Converter", "DC DC Converter", " Multi-topology ", " DC DC Switching", " PWM Controller", "dc dc controller", "dc-dc controller", " SWITCH VOLT REG ", " DC-DC CONV", " STEP-UP-DOWN ", " PWM VOLT REG ", " STEP-DOW" }))
				{
					return MetaSearchCategory.ANALOG_SWITCHED_REGULATOR;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { "Low Dropout", " LDO ", " ULDO ", " REG LIN ", " REG STANDARD LIN ", " REG LDO ", " Voltage reg", " Regulator", " Regulater", "Linear Regulator", "Adjustable Regulator", "Fixed Regulator", "3-terminal regulator", "3 terminal regulator", " VOLT REG ", " VOLT REGNEG " }))
				{
					return MetaSearchCategory.ANALOG_LINEAR_REGULATOR;
				}
			}

			// Optoelectronic - Other
			if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " optocoupler", " photocoupler", " OPTICALLY COUPLED ISOLATOR", " Optoisolator", " Optoelectronic coupling element ", " Photo Triac", " Photo Coupler", " Photon coupled isolator ", " optically coupled ", " OPTOCOULERS ", " HIGH SPEED COUPLER", " IRED   PHOTO", "Light Emitting Diode and NPN Silicon Phototransistor", " Phototriac coupler ", " photorelay ", " TRANSISTOR OUTPUT SOLID STATE RELAY ", " OPTOCOUPL" }))
			{
				return MetaSearchCategory.OPTO_OPTOCOUPLER;
			}

			// MOSFET
			if (!StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " OP-AMP ", " OP Amps ", " Op Amp ", " OP-AMPS ", " opamp ", " opamps ", " Operational Amplifier", " Operaional Amplifier", " JFET Amplifier", " Controller ", " Controllers ", " Regulator ", " Regulators ", " Driver ", " Drivers ", " DRVR ", " IC ", " DRIVE " }))
			{
				if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " IGBT ", " IGBTs ", " HVIGBT ", " HVIGBTs ", " Insulated Gate Bipolar Transistor ", " Insulated Gate Bipolar Transistors ", " IGBT-IPM ", " IGBTMOD " }))
				{
					return MetaSearchCategory.TRANSISTOR_IGBT;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " JFET ", " JFETs ", "J-FET", " Junction FET ", " Junction FETs ", " Junction Field-Effect Transistor ", " Junction Field-Effect Transistors ", " N-FET-J" }))
				{
					return MetaSearchCategory.TRANSISTOR_JFET;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " MOSFET ", " MOSFETs ", " MOS FET ", " MOS FETs ", " MOS-FET ", " MOS-FETs ", " DMOS FET ", " DMOS FETs ", " MESFET ", " MESFETs ", " E-FET ", " E-FETs ", " Power FET ", " Power FETs ", " Field-Effect Transistor ", " Field-Effect Transistors ", " Field Effect Transistor ", " Field Effect Transistors ", " PowerMOS ", " MOS Power Transistor ", " POWER MOS TRANSISTOR ", " MOSPOWER ", " POWER MOS ", " HEXFET ", " TrenchMOS ", " POWERMOSFET ", " FET Transistor", " D-MOS Transistor", " DMOS Transistor", " SIPMOS ", " N-CHANNEL ENHANCEMENT MODE TRANSISTOR", " TMOS FET ", " Field Efffect Transistor", " N-channel FET ", " D-MOS intermediate level FET ", " N-POWERFET", " P-POWERFET", " N+P-POWERFET", " N-FET", " P-FET" }))
				{
					return MetaSearchCategory.TRANSISTOR_MOSFET;
				}
			}

			// Other thyristors
			if (!StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Driver ", " Drivers ", " Optoisolator ", " Optoisolators ", " Unijunction ", " UJT ", " SSR " }))
			{
				if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " DIAC ", " DIACS ", " Trigger diode ", " Trigger diodes " }))
				{
					return MetaSearchCategory.TRIGGER_DIAC;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Triac ", " Triacs ", " bidirectional triode thyristor ", " bidirectional triode thyristors ", " bidirectional thyristor ", " bidirectional thyristors ", " SiliconTriacs " }))
				{
					return MetaSearchCategory.TRIGGER_TRIAC;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " SCR ", " SCRs ", " Thyristor ", " Thyristors ", " Silicon controlled rectifier ", " Silicon controlled rectifiers " }))
				{
					return MetaSearchCategory.TRIGGER_SCR;
				}
			}

			// Other transistors
			if (!StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Transistor Array", " Darlington array", " Arrays ", " DRIVE", " SSR " }))
			{
				// UJT comes before BJT because a unijunction description usually also contains "
				// Transistor ", which would otherwise make it a BJT.
				if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " UJT ", " UJTs ", " Unijuction ", " Unijunction ", " Unijonction ", " Univunction ", " UNIJUNC " }))
				{
					return MetaSearchCategory.TRANSISTOR_UJT;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " BJT ", " BJTs ", " Bipolar Transistor ", " Bipolar Transistors ", " Transistor ", " Transistors ", " Epitaxial PlanarTransistors ", " Power Transitors ", " PlanarTransistors ", " VCEO ", " NPN ", " NPN-UNI ", " NPN-HV ", " NPN-POWER ", " NPN-DARL ", " NPN-DARL-POWER ", " NPN-UNI-DUAL ", " NPN-HV-POWER-SWITCH ", " PNP ", " PNP-UNI ", " PNP-HV ", " PNP-POWER ", " PNP-DARL ", " PNP-DARL-POWER ", " PNP-UNI-DUAL ", " PNP-HV-POWER-SWITCH ", " NPN+PNP ", " NPN+NPN ", " NPN+PNP-UNI ", " NPN+NPN-UNI " }))
				{
					return MetaSearchCategory.TRANSISTOR_BJT;
				}
			}

			// Diode
			if (!StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Driver ", " PWM ", " Controller ", " Motor ", " Converter ", " SSR " }))
			{
				if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " bridge rectifier ", " bridge rectifiers ", " rectifier bridge ", " rectifier bridges ", " single phase bridge ", " THREE PHASE BRIDGE ", " THREE PHASE CONTROLLED BRIDGE ", " 3 Phase Bridge ", " RECTIFIERMODULE ", " Single - Phase Silicon Bridge ", " SINGLE-PHASE SILICON BRIDGE ", " FULL-WAVE BRIDGE ", " bridge in a ", " single-phase bridge ", " single-phase bridges ", " single- phase bridge ", " single- phase bridges ", " Silicon-Bridge Rectifiers ", " bridge rectifer ", " RECT BRIDGE ", " BRIDGE RECT " }))
				{
					return MetaSearchCategory.DIODE_BRIDGE;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Switching diode", " Diode Switching ", " Schottky Barrier Diodes for General Purpose Applications ", " Schottky Barrier Switching Diode", "SMALL SIGNAL SCHOTTKY DIODE", "SMALL SIGNAL SCHOTTKY BARRIER RECTIFIER", " diodes for extreme speed switching ", " Small Signal Diode", " Small-Signal Diode" }))
				{
					return MetaSearchCategory.DIODE_SWITCH;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Diode Schottky ", " Diodes Schottky ", " Schottky Diode", " SCHOTTKY RECTIFIER", " SCHOTTKY  RECTIFIER", " SCHOTTKY RECTIERS ", " Schottky Discrete Diode", " Schottky Common Cathode Diode", " Schottky Common Anode Diode", " SCHOTTKY BARRIER RECTIFIER", " Rectifier Schottky", "Schottky-Rectifier", " Schottky Barrier Diode", " Schottky DISCR", "SCHOTTKY CENTER TAP RECTIFIER", " shottky barrier rectifier ", " SCHOTTKY BARRIER ", " DIODE ARRAY SCHOTTKY ", " Rectifier  Schottky ", " Schottky Die ", " DIODE ARRAY SCHOTKY ", " Super Barrier Rectifier ", " RECT.SCH. ", " MIXER SCH ", " MIXER DIODE " }))
				{
					return MetaSearchCategory.DIODE_SCHOTTKY;
				}
				else if (StringUtil.ContainsIgnoreCase(paddedDescription, " Schottky ") && StringUtil.ContainsIgnoreCase(paddedDescription, " Rectifier "))
				{
					return MetaSearchCategory.DIODE_SCHOTTKY;
				}
				else if (StringUtil.ContainsIgnoreCase(paddedDescription, " SHOTTKY ") && StringUtil.ContainsIgnoreCase(paddedDescription, " DIO "))
				{
					return MetaSearchCategory.DIODE_SCHOTTKY;
				}
				else if (StringUtil.ContainsIgnoreCase(paddedDescription, " Diode") && StringUtil.ContainsIgnoreCase(paddedDescription, " SBD "))
				{
					return MetaSearchCategory.DIODE_SCHOTTKY;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " TVS ", " TVSs ", " Transient Voltage Suppressor", " Transient Suppressor", " TransientSuppressor", " Voltage Suppressor", " TRANSIL", " 1500W ", " 1500 Watt ", "PEAK CLAMP", "diode-tvs" }))
				{
					return MetaSearchCategory.DIODE_TVS;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Zener diode", " Zeners ", " Voltage regulator diode", " Diodes Zener ", " Zener ", " Zenners ", " Voltage regulator diode", "Z-Diode", "Diode-zener", "Zener-diode" }))
				{
					return MetaSearchCategory.DIODE_ZENER;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Diode ", " Diodes ", " ultra fast recovery rectifier ", " RECTIFIER ", " RECTIFIERS ", " Si-Rectifier", " RECT. ", " PIN DIO " }))
				{
					return MetaSearchCategory.DIODE_RECTIFIER;
				}
			}

			// Digital, processor and bit-width words keep logic and MCU parts out of the amplifier
			// tests. The "Amplifiers and Comparators" exclusion stops such a description from
			// returning early here.
			if (!StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " MCU ", " Microcontroller", " DSP ", " Processor", " Magnitude ", " bit ", " digital ", " 4-bit ", " 8-bit ", " Identity ", " Registered ", "Amplifiers and Comparators" }))
			{
				if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " audio power amplifier", " audio amp ", " audio amplifier", " power amplifier", " power  amplifier", " amp aud ", " amp audio ", " stereo amplifier", " hi fi amplifier ", " car radio amplifier ", " Audio Power Amp ", " Class-AB amplifier ", " AUDIO PWR AMP " }))
				{
					return MetaSearchCategory.ANALOG_AUDIO_AMP;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Comparator", " Voltage comparator", " Differential Comparator" }))
				{
					return MetaSearchCategory.ANALOG_COMPARATOR;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " OPAMP ", " OP-AMP", " OP Amp", " OP-AMP", " opamp ", " opamps ", " Operational Amplifier", " Operaional Amplifier", " OP ", " JFET Amplifier", " Instrumentation ", " INSTR " }))
				{
					return MetaSearchCategory.ANALOG_OPAMP;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " transistor array", " darlington array", " darlington sink driver", " PERIPHERAL DRIVER ARRAYS " }))
				{
					return MetaSearchCategory.ANALOG_TRANSISTOR_ARRAY;
				}
			}

			// Passive
			if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Capacitor", " CAP ", "-CAP ARRAY ", " Capacitance ", " Snap-In", " SNAP IN ", " KONDENSATOR ", "Hybrid Polymer", "Polymer Aluminum" }))
			{
				// Ceramic is tested first, so a description that names a ceramic dielectric code
				// is ceramic even if it also carries an electrolytic word.
				if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Ceramic", " CER ", " C0G ", " COG ", " NP0 ", " NPO ", " U2J ", " X5R ", " X6S ", " X6T ", " X7R ", " X7S ", " X7T ", " X7U ", " X8G ", " X8L ", " X8M ", " X8R ", " Y5V ", " Z5U ", " X5S " }))
				{
					return MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Electrolytic", " ELECT ", " Aluminum", " ALUM ", " ALU ", " Tantalum ", " TANT ", " Polymer ", " Hybrid ", " Niobium ", " Electric ", " Supercap", " SUPER ", " Double Layer ", " Double-Layer ", " EDLC ", " Snap-In", " SNAP " }))
				{
					return MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC;
				}
				else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Film", " FILM ", " X1 ", " X2 ", " Y1 ", " Y2 " }))
				{
					return MetaSearchCategory.PASSIVE_CAPACITOR_FILM;
				}
			}

			// Inductors are tested before resistors, so a description carrying both " IND " and "
			// RES " is an inductor.
			if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Inductor", " IND ", " Choke", " Coil", " Ferrite Bead", " Chip Bead" }))
			{
				return MetaSearchCategory.PASSIVE_INDUCTOR;
			}
			else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " Resistor", " RES " }))
			{
				return MetaSearchCategory.PASSIVE_RESISTOR;
			}
			else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " QUARZ ", " QUARTZ ", " RF FILTER ", " SAW FILTER ", "MHz FILTER", " SAW RESONATOR ", " CER.RESONATOR ", " RESONATOR ", " OSCILLATOR ", " OSC " }))
			{
				return MetaSearchCategory.PASSIVE_QUARTZ_AND_FILTER;
			}
			else if (StringUtil.ContainsIgnoreCaseAny(paddedDescription, new string[] { " TRANSFORMER ", " TRANSFORMERS " }))
			{
				return MetaSearchCategory.PASSIVE_TRANSFORMER;
			}
			// This is reached when every group failed. With a null description it is the result
			// unless a partType test matched earlier.
			return MetaSearchCategory.NONE;
		}
	}
}
