/*
 * Checks the shared rules that turn a found part's text into catalogue data. Each category case
 * first gets a category from the description and part name, then reads parameters for that
 * category. The parameters are flattened to strings with Format so that a whole ordered list can
 * be compared at once. The remaining tests check part-name matching per search mode, similarity of
 * parameter ids across categories, the common parent category of own parts, and package names read
 * from descriptions.
 */
using System.Collections.Generic;
using System.Linq;
using MyParts.MetaSearch;
using MyParts.Model;
using MyParts.Pages;
using MyParts.WebScraping;
using Xunit;

namespace MyParts.Tests
{
    /// <summary>
    /// The rules every meta source applies to a found part: category and parameters (with their
    /// unit parsers) from a description, the part-name match per search mode, the package name.
    /// </summary>
    public class MetaSearchUtilTests
    {
        /// <summary>
        /// Each case gives a description, a part name, the expected category and the expected
        /// parameters in order, formatted by Format. Values come out normalised: 100mA gives 0.1 A,
        /// 1/4W gives 0.25 W, and 2KB SRAM gives 2048 B while 32KB Flash stays 32 kB. For
        /// 1.47/4.41W the larger figure, 4.41 W, is expected. hFE=1000 yields no HFE entry, while
        /// hFE=110-800 yields a RANGE. A description with no part data expects NONE and an empty
        /// list.
        /// </summary>
        [Theory]
        [InlineData("NPN Silicon Transistor 45V 100mA 500mW hFE=110-800 300MHz", "BC547", MetaSearchCategory.TRANSISTOR_BJT, new[] { "TRANSISTOR_BJT_MATERIAL=Si", "TRANSISTOR_BJT_POLARITY=NPN", "TRANSISTOR_BJT_PD_MAX=0.5 W", "TRANSISTOR_BJT_IC_MAX=0.1 A", "TRANSISTOR_BJT_UCE=45 V", "TRANSISTOR_BJT_HFE=110..800 RANGE", "TRANSISTOR_BJT_FT=300 MHz" })]
        [InlineData("NPN Silicon Transistor 45V 100mA 500mW hFE=1000 300MHz", "BC517", MetaSearchCategory.TRANSISTOR_BJT, new[] { "TRANSISTOR_BJT_MATERIAL=Si", "TRANSISTOR_BJT_POLARITY=NPN", "TRANSISTOR_BJT_PD_MAX=0.5 W", "TRANSISTOR_BJT_IC_MAX=0.1 A", "TRANSISTOR_BJT_UCE=45 V", "TRANSISTOR_BJT_FT=300 MHz" })]
        [InlineData("NPN Silicon Transistor 45V 100mA 1.47/4.41W 300MHz", "BC337", MetaSearchCategory.TRANSISTOR_BJT, new[] { "TRANSISTOR_BJT_MATERIAL=Si", "TRANSISTOR_BJT_POLARITY=NPN", "TRANSISTOR_BJT_PD_MAX=4.41 W", "TRANSISTOR_BJT_IC_MAX=0.1 A", "TRANSISTOR_BJT_UCE=45 V", "TRANSISTOR_BJT_FT=300 MHz" })]
        [InlineData("N-Channel Power MOSFET 100V 33A 130W 44mOhm", "IRF540N", MetaSearchCategory.TRANSISTOR_MOSFET, new[] { "TRANSISTOR_MOSFET_CHANNEL=N-Channel", "TRANSISTOR_MOSFET_UDS=100 V", "TRANSISTOR_MOSFET_ID_MAX=33 A", "TRANSISTOR_MOSFET_PD_MAX=130 W", "TRANSISTOR_MOSFET_RDS_ON=0.044 Ohm" })]
        [InlineData("Small Signal Switching Diode 100V 200mA Vf=1V 4ns", "1N4148", MetaSearchCategory.DIODE_SWITCH, new[] { "DIODE_SWITCH_URRM=100 V", "DIODE_SWITCH_IF=0.2 A", "DIODE_SWITCH_VF=1 V", "DIODE_SWITCH_TRR=4 ns" })]
        [InlineData("Sensitive Gate SCR 400V 0.8A IGT 200uA", "MCR100-6", MetaSearchCategory.TRIGGER_SCR, new[] { "TRIGGER_SCR_UDRM=400 V", "TRIGGER_SCR_IGT=0.2 mA", "TRIGGER_SCR_IT_RMS=0.8 A" })]
        [InlineData("Dual Low Power Operational Amplifier ±16V 3V to 32V 1MHz", "LM358", MetaSearchCategory.ANALOG_OPAMP, new[] { "ANALOG_OPAMP_CHANNELS=2", "ANALOG_OPAMP_DOUBLE_VCC=16 V", "ANALOG_OPAMP_SINGLE_VCC=3..32 V RANGE", "ANALOG_OPAMP_BW=1 MHz" })]
        [InlineData("Operational Amplifier 1MHz 300 V ms", "UA741", MetaSearchCategory.ANALOG_OPAMP, new[] { "ANALOG_OPAMP_SLEW_RATE=0.3 V/μs", "ANALOG_OPAMP_BW=1 MHz" })]
        [InlineData("Positive Voltage Regulator 5V Vin 35V 1.5A", "LM7805", MetaSearchCategory.ANALOG_LINEAR_REGULATOR, new[] { "ANALOG_LINEAR_REGULATOR_POLARITY=Positive", "ANALOG_LINEAR_REGULATOR_VIN=35 V", "ANALOG_LINEAR_REGULATOR_VOUT=5 V", "ANALOG_LINEAR_REGULATOR_IOUT=1.5 A" })]
        [InlineData("Step-Down Switching Regulator Vin 40V 3A 150kHz", "LM2596S-ADJ", MetaSearchCategory.ANALOG_SWITCHED_REGULATOR, new[] { "ANALOG_SWITCHED_REGULATOR_TOPOLOGY=Step-Down", "ANALOG_SWITCHED_REGULATOR_VIN=40 V", "ANALOG_SWITCHED_REGULATOR_VOUT=ADJ", "ANALOG_SWITCHED_REGULATOR_IOUT=3 A", "ANALOG_SWITCHED_REGULATOR_FSW=150 kHz" })]
        [InlineData("Precision Shunt Voltage Reference 2.5V 15mA 0.1%", "LM4040", MetaSearchCategory.ANALOG_VOLTAGE_REFERENCE, new[] { "ANALOG_VOLTAGE_REFERENCE_VOUT=2.5 V", "ANALOG_VOLTAGE_REFERENCE_IOUT=15 mA", "ANALOG_VOLTAGE_REFERENCE_TOLERANCE=0.1 %" })]
        [InlineData("8-BIT Microcontroller 32KB Flash 2KB SRAM 1KB EEPROM 20MHz 1.8-5.5V 8 Channel ADC", "ATMEGA328P", MetaSearchCategory.MCU_AVR, new[] { "MCU_AVR_VCC=1.8..5.5 V RANGE", "MCU_AVR_CLOCK=20 MHz", "MCU_AVR_FLASH=32 kB", "MCU_AVR_SRAM=2048 B", "MCU_AVR_EEPROM=1024 B", "MCU_AVR_ADC=8" })]
        [InlineData("8-BIT Microcontroller 2048 Bytes Flash 128 Bytes SRAM 20MHz", "ATTINY25", MetaSearchCategory.MCU_AVR, new[] { "MCU_AVR_CLOCK=20 MHz", "MCU_AVR_FLASH=2 kB", "MCU_AVR_SRAM=128 B" })]
        [InlineData("DDR3 SDRAM 1 Gbit 1.5V", "MT41K128M8", MetaSearchCategory.DIGITAL_MEMORY_RAM, new[] { "DIGITAL_MEMORY_RAM_TYPE=DRAM", "DIGITAL_MEMORY_RAM_CAPACITY=1 Gbit", "DIGITAL_MEMORY_RAM_VCC=1.5 V LTE" })]
        [InlineData("CAP CER 0.1µF 50V X7R 10% 0805", "CL21B104KBCNNNC", MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC, new[] { "PART_NUMBER=100 nF", "PASSIVE_CAPACITOR_CERAMIC_DIELECTRIC=X7R", "PASSIVE_CAPACITOR_CERAMIC_VOLTAGE_DC=50 V", "PASSIVE_CAPACITOR_CERAMIC_TOLERANCE=10 %" })]
        [InlineData("Film Capacitor 100nF 275VAC 10% X2", "B32922C3104K", MetaSearchCategory.PASSIVE_CAPACITOR_FILM, new[] { "PART_NUMBER=100 nF", "PASSIVE_CAPACITOR_FILM_VOLTAGE_AC=275 V", "PASSIVE_CAPACITOR_FILM_TOLERANCE=10 %", "PASSIVE_CAPACITOR_FILM_SAFETY=X2" })]
        [InlineData("Metal Film Resistor 4.7k Ohm 1% 1/4W", "MFR25-4K7", MetaSearchCategory.PASSIVE_RESISTOR, new[] { "PART_NUMBER=4.7 kOhm", "PASSIVE_RESISTOR_POWER=0.25 W", "PASSIVE_RESISTOR_TOLERANCE=1 %" })]
        [InlineData("Power Inductor 4.7uH 3A 25mOhm 20%", "SRR1260-4R7Y", MetaSearchCategory.PASSIVE_INDUCTOR, new[] { "PART_NUMBER=4.7 uH", "PASSIVE_INDUCTOR_TYPE=Power", "PASSIVE_INDUCTOR_CURRENT=3 A", "PASSIVE_INDUCTOR_RESISTANCE=0.025 Ohm", "PASSIVE_INDUCTOR_TOLERANCE=20 %" })]
        [InlineData("Linear Data book 1990", "LM358", MetaSearchCategory.NONE, new string[0])]
        public void DescriptionGivesCategoryAndParameters(string description, string partName, MetaSearchCategory category, string[] parameters)
        {
            // Collects parameters in the order the parameter step appends them.
            var found = new List<MetaPartParameter>();
            MetaSearchCategory foundCategory = MetaSearchUtil.GetCategoryFromDescription(description, partName);
            // Passes the detected category rather than the expected one, so a wrong category also
            // shows up as wrong parameters.
            MetaSearchUtil.GetParametersFromDescription(found, foundCategory, description, partName);

            Assert.Equal(category, foundCategory);
            // Assert.Equal on two sequences compares them element by element, so the order and
            // count of parameters are both part of the expectation.
            Assert.Equal(parameters, found.Select(Format));
        }

        /// <summary>"Id=Value[..Value2][ Unit][ Type]", the type only when it is not MAX.</summary>
        internal static string Format(MetaPartParameter p)
        {
            // The hFE case traces as Id TRANSISTOR_BJT_HFE, Value 110, Value2 800, no unit and
            // type RANGE, which formats to "TRANSISTOR_BJT_HFE=110..800 RANGE". A MAX parameter
            // with unit V formats to "...=45 V" with no type.
            return p.Id + "=" + p.Value + (p.Value2 != null ? ".." + p.Value2 : "") + (string.IsNullOrEmpty(p.Unit) ? "" : " " + p.Unit)
                + (p.Type == MetaPartParameter.MetaPartParameterType.MAX ? "" : " " + p.Type);
        }

        /// <summary>
        /// The result is the matched name or null. Exact matching ignores case but not a trailing
        /// suffix: LM358N does not match LM358. In START_WITH mode the hyphen in LM-317 still
        /// matches LM317T. A non-breaking hyphen in the part name returns the name with a plain
        /// hyphen. A null part name gives null.
        /// </summary>
        [Theory]
        [InlineData("LM358", "lm358", SearchMode.EXACT_MATCH, "LM358")]
        [InlineData("LM358N", "LM358", SearchMode.EXACT_MATCH, null)]
        [InlineData("LM317T", "LM-317", SearchMode.START_WITH, "LM317T")]
        [InlineData("BC547B", "547b", SearchMode.END_WITH, "BC547B")]
        [InlineData("BC547B", "BC547", SearchMode.END_WITH, null)]
        [InlineData("1N4148W-7-F", "4148", SearchMode.CONTAIN, "1N4148W-7-F")]
        [InlineData("LM\u2011358", "LM-358", SearchMode.EXACT_MATCH, "LM-358")]
        [InlineData(null, "LM358", SearchMode.CONTAIN, null)]
        public void CheckPartNameMatchFollowsSearchMode(string partName, string search, SearchMode mode, string expected)
        {
            // Each expected value is either the returned name or null for no match.
            Assert.Equal(expected, MetaSearchUtil.CheckPartNameMatch(partName, search, mode));
        }

        /// <summary>
        /// SRAM ids of the 8051 and MSP categories, and IOUT of a linear regulator against a
        /// voltage reference, are expected not to match. EEPROM of the MSP and AVR categories is
        /// expected to match.
        /// </summary>
        [Theory]
        [InlineData(MetaSearchParam.MCU_8051_SRAM, MetaSearchParam.MCU_MSP_SRAM, false)]
        [InlineData(MetaSearchParam.ANALOG_LINEAR_REGULATOR_IOUT, MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_IOUT, false)]
        [InlineData(MetaSearchParam.MCU_MSP_EEPROM, MetaSearchParam.MCU_AVR_EEPROM, true)]
        public void FoundParameterMapsOnlyToCategoryParameterOfSameUnit(MetaSearchParam assigned, MetaSearchParam found, bool similar)
        {
            // The first argument is the parameter assigned to the category and the second is the
            // one found by a source.
            Assert.Equal(similar, MetaSearchParamUtil.IsMetaParamIdMatchOrSimilar(assigned, found));
        }

        [Fact]
        public void OwnPartsOpenInTheirNearestCommonCategory()
        {
            // The root category uses the fixed ROOT_PART_CATEGORY_ID. The child ids 20 and 21 only
            // need to be distinct from it and from each other.
            var root = new PartCategory { PartCategoryID = PartCategory.ROOT_PART_CATEGORY_ID };
            var diodes = new PartCategory { PartCategoryID = 20, ParentCategory = root };
            var zener = new PartCategory { PartCategoryID = 21, ParentCategory = diodes };

            // One part sits in diodes and one in its child zener, so the nearest category holding
            // both is diodes, not the root.
            int id = PageUtil.GetDistinctParentCategoryId(new[] { new Part { PartCategory = diodes }, new Part { PartCategory = zener } });

            Assert.Equal(diodes.PartCategoryID, id);
        }

        /// <summary>
        /// Package names are normalised and depend on the category. SOT23 becomes SOT-23, an 8-pin
        /// SOIC becomes SO-8, and DIP8 becomes DIP-8. The size 0805 becomes MLCC-0805 for a ceramic
        /// capacitor. A tantalum Case B becomes TANTALUM-SMD-B-3528.
        /// </summary>
        [Theory]
        [InlineData("NPN transistor TO-92", MetaSearchCategory.TRANSISTOR_BJT, "TO-92")]
        [InlineData("Switching diode SOT23", MetaSearchCategory.DIODE_SWITCH, "SOT-23")]
        [InlineData("Dual op amp, 8-pin SOIC", MetaSearchCategory.ANALOG_OPAMP, "SO-8")]
        [InlineData("Dual op amp DIP8", MetaSearchCategory.ANALOG_OPAMP, "DIP-8")]
        [InlineData("CAP CER 100nF 50V X7R 0805", MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC, "MLCC-0805")]
        [InlineData("Metal film resistor 0309", MetaSearchCategory.PASSIVE_RESISTOR, "RES-MOF0932")]
        [InlineData("Tantalum capacitor 10uF 16V Case B", MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC, "TANTALUM-SMD-B-3528")]
        public void PackageNameFromDescription(string description, MetaSearchCategory category, string package)
        {
            Assert.Equal(package, MetaSearchUtil.GetPackageNameFromDescription(description, category));
        }
    }
}
