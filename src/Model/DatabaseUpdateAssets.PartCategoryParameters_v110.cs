/*
 * Registers the parameter definitions for eighteen part categories, from regulators and converters
 * through optocouplers, LEDs and interfaces to memories. For each category the method builds a
 * fresh list of PartCategoryParameter objects and hands it, with the category's name key, to
 * AddPartCategoryParameters. Each parameter has a name key, a description key and a ParamType.
 * Depending on that type it may also have a Unit, a comma-separated EnumValues string, a
 * DefaultValue and a MetaSearchParamID. The categories are handled one after another in the order
 * written, and the only state they share is the reused local list variable. The boolean returned
 * to the caller comes from the last category's call alone.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MyParts.Model
{
    public partial class DatabaseUpdateAssets
    {

        /// <summary>
        /// Runs AddPartCategoryParameters eighteen times in sequence and returns only the final
        /// result, the one for the serial EEPROM category. The boolean results of the seventeen
        /// earlier calls are not checked, so a false from any of them does not change what this
        /// method returns. Nothing here catches exceptions, so an exception from any call ends the
        /// method and skips every category after it.
        /// </summary>
        private static bool AddPartCategoryParameters_v110(DatabaseContext context)
        {
            // This variable is given a new List before each category. Because of that, items from
            // one category are never carried into the next, and no list already passed to
            // AddPartCategoryParameters is changed afterwards.
            IList<PartCategoryParameter> parameters;

            // linear regulator
            parameters = new List<PartCategoryParameter>();
            // A BOOLEAN parameter sets neither Unit nor EnumValues. The ADC differential flag
            // further down follows the same pattern.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameLinearRegulatorLDO",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorLDO",
                ParamType = ParamTypes.BOOLEAN,
                MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_LDO
            });
            // An ENUMERATION takes its choices from the comma-separated EnumValues string. The
            // default here, Positive, is the first choice in the list. The same holds for every
            // DefaultValue set in this method, so when editing a list, keep the default spelled
            // exactly like one of its entries.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameLinearRegulatorOutput",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorOutput",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Positive,Negative",
                DefaultValue = "Positive",
                MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_POLARITY
            });
            // The entry ADJ sits first, next to the fixed output voltages. The adjustable span
            // itself is recorded in the MIN_MAX_RANGE parameter that follows. No DefaultValue is
            // set, so no choice is preselected by this definition.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameLinearRegulatorVo",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorVo",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "ADJ,1.2 V,1.5 V,1.8 V,2.5 V,2.8 V,3.0V,3.3 V,4 V,5 V,6 V,8 V,9 V,10 V,12 V,15 V,18 V,20 V,24 V",
                MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT
            });
            // A MIN_MAX_RANGE holds a span with a unit, unlike a NUMBER, which holds a single
            // value. Every NUMBER and MIN_MAX_RANGE parameter in this method sets a Unit, and no
            // ENUMERATION does.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameLinearRegulatorVadj",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorVadj",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT_RANGE
            });
            // Output current is a single NUMBER in AMPER. The voltage reference and optocoupler
            // categories give their currents in MILLIAMPER, so the scale of a current differs
            // between categories.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameLinearRegulatorIo",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorIo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_IOUT
            });
            // The input voltage is a MIN_MAX_RANGE in VOLT, the same type and unit as the
            // adjustable output span above.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameLinearRegulatorVi",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorVi",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_LINEAR_REGULATOR_VIN
            });
            // The first argument is the category's name key, and the list goes to the category it
            // names. The boolean this call returns is not used.
            AddPartCategoryParameters("@DbPartCategoryNameLinearRegulator", parameters);

            // switched regulator
            parameters = new List<PartCategoryParameter>();
            // The default Step-Down is the first entry of the list, as with the other defaults in
            // this method.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorTopology",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorTopology",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Step-Down, Step-Up, Step-Up/Down,Other",
                DefaultValue = "Step-Down",
                MetaSearchParamID = MetaSearchParam.ANALOG_SWITCHED_REGULATOR_TOPOLOGY
            });
            // This is a shorter set of fixed outputs than the linear regulator's. It again starts
            // with ADJ and sets no default.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorVo",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorVo",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues =  "ADJ,2.5 V,3.3 V,5 V,12 V,15 V,24 V",
                MetaSearchParamID = MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VOUT
            });
            // The adjustable output span for switched regulators, matching the linear regulator's
            // but tied to its own MetaSearchParamID.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorVadj",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorVadj",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VOUT_RANGE
            });
            // Output current is a single NUMBER in AMPER, the same unit as the linear regulator's.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorIo",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorIo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.ANALOG_SWITCHED_REGULATOR_IOUT
            });
            // The input voltage span in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorVi",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorVi",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VIN
            });
            // Switching frequency is a MIN_MAX_RANGE in KHZ. The SMPS controller below uses the
            // same type and unit for its frequency, under a different MetaSearchParamID.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorFsw",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorFsw",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.KHZ,
                MetaSearchParamID = MetaSearchParam.ANALOG_SWITCHED_REGULATOR_FSW
            });
            // Registers the six switched-regulator parameters under their category key. The result
            // of this call is not used.
            AddPartCategoryParameters("@DbPartCategoryNameSwitchedRegulator", parameters);

            // voltage reference
            parameters = new List<PartCategoryParameter>();
            // The reference output voltage is a single NUMBER in VOLT. The regulators above give
            // their fixed outputs as an enumeration instead.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameReferenceVo",
                DescriptionKey = "@DbPartCategoryParamDescReferenceVo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_VOUT
            });
            // This current is in MILLIAMPER, so a value of 10 here stands for a tenth of the scale
            // that 0.01 would in the regulators' AMPER fields.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameReferenceIo",
                DescriptionKey = "@DbPartCategoryParamDescReferenceIo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MILLIAMPER,
                MetaSearchParamID = MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_IOUT
            });
            // The adjustable output span of a reference, as a MIN_MAX_RANGE in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameReferenceVadj",
                DescriptionKey = "@DbPartCategoryParamDescReferenceVadj",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_VOUT_RANGE
            });
            // Tolerance is a single NUMBER in PERCENT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameReferenceTolerance",
                DescriptionKey = "@DbPartCategoryParamDescReferenceTolerance",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.PERCENT,
                MetaSearchParamID = MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_TOLERANCE
            });
            // Registers the four reference parameters. The result of this call is not used.
            AddPartCategoryParameters("@DbPartCategoryNameReference", parameters);

            // smps controller
            parameters = new List<PartCategoryParameter>();
            // Output power is a single NUMBER in WATT. It is the only WATT parameter in this
            // method.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSMPSPo",
                DescriptionKey = "@DbPartCategoryParamDescSMPSPo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.WATT,
                MetaSearchParamID = MetaSearchParam.ANALOG_SMPS_CONTROLLER_POUT
            });
            // The controller's input voltage span in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSMPSVi",
                DescriptionKey = "@DbPartCategoryParamDescSMPSVi",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_SMPS_CONTROLLER_VIN
            });
            // The switching frequency span in KHZ, like the switched regulator's.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSMPSFsw",
                DescriptionKey = "@DbPartCategoryParamDescSMPSFsw",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.KHZ,
                MetaSearchParamID = MetaSearchParam.ANALOG_SMPS_CONTROLLER_FSW
            });
            // Registers the three SMPS controller parameters.
            AddPartCategoryParameters("@DbPartCategoryNameSMPS", parameters);

            // mosfet driver
            parameters = new List<PartCategoryParameter>();
            // The driver configurations are offered without a DefaultValue.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameMOSFETDriverType",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETDriverType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Low-Side,High-Side,Half-Bridge,Full-Bridge,3-Phase-Bridge",
                MetaSearchParamID = MetaSearchParam.ANALOG_MOSFET_DRIVER_TYPE
            });
            // The channel counts are listed as strings, and the default "1" is the first entry.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameMOSFETDriverChannels",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETDriverChannels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,3,4,6",
                DefaultValue = "1",
                MetaSearchParamID = MetaSearchParam.ANALOG_MOSFET_DRIVER_CHANNELS
            });
            // The supply voltage is a span in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameMOSFETDriverVcc",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETDriverVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_MOSFET_DRIVER_VCC
            });
            // Unlike Vcc just above, this voltage is a single NUMBER rather than a range.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameMOSFETDriverVs",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETDriverVs",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_MOSFET_DRIVER_VS
            });
            // The driver's output current is in AMPER.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameMOSFETDriverIo",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETDriverIo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.ANALOG_MOSFET_DRIVER_IOUT
            });
            // Registers the five MOSFET driver parameters.
            AddPartCategoryParameters("@DbPartCategoryNameMOSFETDriver", parameters);

            // adc
            parameters = new List<PartCategoryParameter>();
            // The same choices "1,2,4,8" and the same default "1" are used for the DAC and digipot
            // channels further down.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameADCChannels",
                DescriptionKey = "@DbPartCategoryParamDescADCChannels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,4,8",
                DefaultValue = "1",
                MetaSearchParamID = MetaSearchParam.ANALOG_ADC_CHANNELS
            });
            // Each resolution is a label that carries its unit text, such as "12 Bits", because
            // ENUMERATION parameters here have no Unit. The ADC list starts at 8 Bits.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameADCResolution",
                DescriptionKey = "@DbPartCategoryParamDescADCResolution",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "8 Bits,10 Bits,12 Bits,14 Bits,16 Bits,18 Bits,20 Bits,22 Bits,24 Bits",
                MetaSearchParamID = MetaSearchParam.ANALOG_ADC_RESOLUTION
            });
            // Conversion speed is a single NUMBER in KSAMPLE_PER_SECOND, the same unit the DAC
            // speed uses.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameADCSpeed",
                DescriptionKey = "@DbPartCategoryParamDescADCSpeed",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.KSAMPLE_PER_SECOND,
                MetaSearchParamID = MetaSearchParam.ANALOG_ADC_SPEED
            });
            // This list contains 1-Wire, which the DAC and digipot interface lists do not.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameADCInterface",
                DescriptionKey = "@DbPartCategoryParamDescADCInterface",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Parallel,Serial,I2C,SPI,1-Wire",
                MetaSearchParamID = MetaSearchParam.ANALOG_ADC_INTERFACE
            });
            // The ADC supply voltage span in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameADCVcc",
                DescriptionKey = "@DbPartCategoryParamDescADCVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_ADC_VCC
            });
            // A yes/no flag. Like the LDO flag at the top, it has no unit and no choices.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameADCDifferential",
                DescriptionKey = "@DbPartCategoryParamDescADCDifferential",
                ParamType = ParamTypes.BOOLEAN,
                MetaSearchParamID = MetaSearchParam.ANALOG_ADC_DIFFERENTIAL
            });
            // Registers the six ADC parameters.
            AddPartCategoryParameters("@DbPartCategoryNameADC", parameters);

            // dac
            parameters = new List<PartCategoryParameter>();
            // Same channel choices and default as the ADC.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameDACChannels",
                DescriptionKey = "@DbPartCategoryParamDescDACChannels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,4,8",
                DefaultValue = "1",         
                MetaSearchParamID = MetaSearchParam.ANALOG_DAC_CHANNELS
            });
            // The DAC resolutions start at 6 Bits, two steps lower than the ADC list.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameDACResolution",
                DescriptionKey = "@DbPartCategoryParamDescDACResolution",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "6 Bits,8 Bits,10 Bits,12 Bits,14 Bits,16 Bits,18 Bits,20 Bits,22 Bits,24 Bits",     
                MetaSearchParamID = MetaSearchParam.ANALOG_DAC_RESOLUTION
            });
            // The DAC speed is in KSAMPLE_PER_SECOND, like the ADC's.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameDACSpeed",
                DescriptionKey = "@DbPartCategoryParamDescDACSpeed",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.KSAMPLE_PER_SECOND,       
                MetaSearchParamID = MetaSearchParam.ANALOG_DAC_SPEED
            });
            // The DAC interface choices are four labels, without 1-Wire.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameDACInterface",
                DescriptionKey = "@DbPartCategoryParamDescDACInterface",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Parallel,Serial,I2C,SPI",     
                MetaSearchParamID = MetaSearchParam.ANALOG_DAC_INTERFACE
            });
            // The DAC supply voltage span in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameDACVcc",
                DescriptionKey = "@DbPartCategoryParamDescDACVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,       
                MetaSearchParamID = MetaSearchParam.ANALOG_DAC_VCC
            });
            // Registers the five DAC parameters.
            AddPartCategoryParameters("@DbPartCategoryNameDAC", parameters);

            // digipot
            parameters = new List<PartCategoryParameter>();
            // Same channel choices and default as the ADC and DAC.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameDigipotChannels",
                DescriptionKey = "@DbPartCategoryParamDescDigipotChannels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,4,8",
                DefaultValue = "1",  
                MetaSearchParamID = MetaSearchParam.ANALOG_DIGIPOT_CHANNELS
            });
            // The position counts are stored as enumeration labels, so they are picked from this
            // list rather than entered as free numbers.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameDigipotPositions",
                DescriptionKey = "@DbPartCategoryParamDescDigipotPositions",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "32,64,100,128,256,512,1024",
                MetaSearchParamID = MetaSearchParam.ANALOG_DIGIPOT_POSITIONS
            });
            // The digipot interface choices are the same four labels as the DAC's.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameDigipotInterface",
                DescriptionKey = "@DbPartCategoryParamDescDigipotInterface",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Parallel,Serial,I2C,SPI", 
                MetaSearchParamID = MetaSearchParam.ANALOG_DIGIPOT_INTERFACE
            });
            // The digipot supply voltage span in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameDigipotVcc",
                DescriptionKey = "@DbPartCategoryParamDescDigipotVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,      
                MetaSearchParamID = MetaSearchParam.ANALOG_DIGIPOT_VCC
            });
            // Resistance is a single NUMBER in KILOOHM, so 10 here means ten kilo-ohms.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameDigipotResistance",
                DescriptionKey = "@DbPartCategoryParamDescDigipotResistance",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.KILOOHM,
                MetaSearchParamID = MetaSearchParam.ANALOG_DIGIPOT_RESISTANCE
            });
            // Registers the five digipot parameters.
            AddPartCategoryParameters("@DbPartCategoryNameDigipot", parameters);

            // sensor
            parameters = new List<PartCategoryParameter>();
            // The kinds of sensor are listed without a default. One entry, "RH + Temp.", is a
            // combined label.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSensorType",
                DescriptionKey = "@DbPartCategoryParamDescSensorType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Temperature,RH,RH + Temp.,Pressure,Gas,Current,Magnetic,Motion,Light",
                MetaSearchParamID = MetaSearchParam.ANALOG_SENSOR_TYPE
            });
            // The sensor interface list includes Analog alongside the bus types.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSensorInterface",
                DescriptionKey = "@DbPartCategoryParamDescSensorInterface",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Analog,I2C,SPI,1-Wire",
                MetaSearchParamID = MetaSearchParam.ANALOG_SENSOR_INTERFACE
            });
            // This entry reuses the MiscDigitalVcc name and description keys, the same keys as the
            // misc category below, but it is tied to ANALOG_SENSOR_VCC. Editing either key's text
            // affects both categories.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameMiscDigitalVcc",
                DescriptionKey = "@DbPartCategoryParamDescMiscDigitalVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_SENSOR_VCC
            });
            // Registers the three sensor parameters.
            AddPartCategoryParameters("@DbPartCategoryNameSensor", parameters);

            // optocoupler
            parameters = new List<PartCategoryParameter>();
            // The optocoupler channel counts set no DefaultValue, unlike the ADC, DAC and digipot
            // channel lists.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameOptocouplerChannel",
                DescriptionKey = "@DbPartCategoryParamDescOptocouplerChannel",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,4",
                MetaSearchParamID = MetaSearchParam.OPTO_OPTOCOUPLER_CHANNELS
            });
            // The choices are split on commas, so no label may contain a comma of its own. The
            // parenthesized descriptions here avoid commas for that reason.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameOptocouplerOutputType",
                DescriptionKey = "@DbPartCategoryParamDescOptocouplerOutputType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Transistor, Darlington, Photo FET, Logic (CMOS), Logic (TTL), Logic (Open collector), MOSFET driver (Push-Pull), MOSFET driver (Photovoltaic), Triac driver (Random), Triac driver (Zero cross), Analog (Photo diode), Analog (Isolation amplifier)",
                MetaSearchParamID = MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_TYPE
            });
            // The output voltage is a single NUMBER in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameOptocouplerOutputVoltage",
                DescriptionKey = "@DbPartCategoryParamDescOptocouplerOutputVoltage",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_VOLTAGE
            });
            // The output current is in MILLIAMPER, the same scale as the voltage reference
            // current.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameOptocouplerOutputCurrent",
                DescriptionKey = "@DbPartCategoryParamDescOptocouplerOutputCurrent",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MILLIAMPER,
                MetaSearchParamID = MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_CURRENT
            });
            // Registers the four optocoupler parameters.
            AddPartCategoryParameters("@DbPartCategoryNameOptocoupler", parameters);

            // LED
            parameters = new List<PartCategoryParameter>();
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameLEDShape",
                DescriptionKey = "@DbPartCategoryParamDescLEDShape",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "○\uFE0E 3 mm, ○\uFE0E 3.5 mm, ○\uFE0E 5 mm, ○\uFE0E 8 mm, ○\uFE0E 10 mm, ◻ 5x2 mm, ◻ 5x2.5 mm, ◻ 5x5 mm, △ 5.35x5.35 mm"
            });
            // Registers the single LED parameter, the only one-item list in this method besides
            // the misc category.
            AddPartCategoryParameters("@DbPartCategoryNameLED", parameters);

            // interface
            parameters = new List<PartCategoryParameter>();
            // The interface functions are offered without a default.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameInterfaceFunction",
                DescriptionKey = "@DbPartCategoryParamDescInterfaceFunction",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Controller,Driver,Isolator,Level-Shifter,Transceiver",
                MetaSearchParamID = MetaSearchParam.DIGITAL_INTERFACE_FUNCTION
            });
            // The bus types end with an Other entry for anything not listed.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameInterfaceType",
                DescriptionKey = "@DbPartCategoryParamDescInterfaceType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "CAN,Ethernet,I2C,RS232,RS422/RS485,USB,Other",
                MetaSearchParamID = MetaSearchParam.DIGITAL_INTERFACE_TYPE
            });
            // These channel counts include 3, 5 and 6, unlike the power-of-two lists used for the
            // converters, and no default is set.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameInterfaceChannels",
                DescriptionKey = "@DbPartCategoryParamDescInterfaceChannels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,3,4,5,6,8",
                MetaSearchParamID = MetaSearchParam.DIGITAL_INTERFACE_CHANNELS
            });
            // Speed is a single NUMBER in KBIT_PER_SECOND.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameInterfaceSpeed",
                DescriptionKey = "@DbPartCategoryParamDescInterfaceSpeed",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.KBIT_PER_SECOND,
                MetaSearchParamID = MetaSearchParam.DIGITAL_INTERFACE_SPEED
            });
            // The interface supply voltage span in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameInterfaceVcc",
                DescriptionKey = "@DbPartCategoryParamDescInterfaceVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIGITAL_INTERFACE_VCC
            });
            // Registers the five interface parameters.
            AddPartCategoryParameters("@DbPartCategoryNameInterface", parameters);

            // rtc
            parameters = new List<PartCategoryParameter>();
            // The RTC interface has three bus choices and no default.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameRTCInterface",
                DescriptionKey = "@DbPartCategoryParamDescRTCInterface",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1-Wire,I2C,SPI",
                MetaSearchParamID = MetaSearchParam.DIGITAL_RTC_INTERFACE
            });
            // The RTC supply voltage span in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameRTCVcc",
                DescriptionKey = "@DbPartCategoryParamDescRTCVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIGITAL_RTC_VCC
            });
            // Registers the two RTC parameters.
            AddPartCategoryParameters("@DbPartCategoryNameRTC", parameters);

            // misc
            parameters = new List<PartCategoryParameter>();
            // This entry has no MetaSearchParamID, so it is one of the two parameters in this
            // method without one.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameMiscDigitalVcc",
                DescriptionKey = "@DbPartCategoryParamDescMiscDigitalVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Registers the single misc digital parameter.
            AddPartCategoryParameters("@DbPartCategoryNameMiscDigital", parameters);

            // eprom
            parameters = new List<PartCategoryParameter>();
            // The default UV is the first of the two listed types.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameEPROMType",
                DescriptionKey = "@DbPartCategoryParamDescEPROMType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "UV,OTP",
                DefaultValue = "UV",
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_EPROM_TYPE
            });
            // The word width defaults to "8 Bits", the first entry.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameEPROMWordWide",
                DescriptionKey = "@DbPartCategoryParamDescEPROMWordWide",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "8 Bits,16 Bits",
                DefaultValue = "8 Bits",
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_EPROM_WORD_WIDE
            });
            // The capacities are labels carrying kbit or Mbit, so each size is chosen from the
            // list rather than typed as a number.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameEPROMCapacity",
                DescriptionKey = "@DbPartCategoryParamDescEPROMCapacity",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "8 kbit,16 kbit,32 kbit,64 kbit,128 kbit,256 kbit,512 kbit,1 Mbit,2 Mbit,4 Mbit,8 Mbit,16 Mbit,32 Mbit",
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_EPROM_CAPACITY
            });
            // The read time is a single NUMBER in NANOSEC, as for the other memory categories
            // below.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameEPROMReadTime",
                DescriptionKey = "@DbPartCategoryParamDescEPROMReadTime",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC,
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_EPROM_READ_TIME
            });
            // Here Vcc is a single NUMBER. The other memory categories in this method give Vcc as
            // a MIN_MAX_RANGE.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameEPROMVcc",
                DescriptionKey = "@DbPartCategoryParamDescEPROMVcc",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_EPROM_VCC
            });
            // The programming voltage, also a single NUMBER in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameEPROMVpp",
                DescriptionKey = "@DbPartCategoryParamDescEPROMVpp",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_EPROM_VPP
            });
            // Registers the six EPROM parameters.
            AddPartCategoryParameters("@DbPartCategoryNameEPROM", parameters);

            // parallel eeprom
            parameters = new List<PartCategoryParameter>();
            // The default EEPROM is the first of the two types. The serial EEPROM category uses
            // the same choices.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameParallelEEPROMType",
                DescriptionKey = "@DbPartCategoryParamDescParallelEEPROMType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "EEPROM,FLASH",
                DefaultValue = "EEPROM",
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_PARALLEL_EEPROM_TYPE
            });
            // The capacity labels run from 16 kbit upward and are matched as written, so their
            // spelling and spacing are part of each choice.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameParallelEEPROMCapacity",
                DescriptionKey = "@DbPartCategoryParamDescParallelEEPROMCapacity",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "16 kbit,32 kbit,64 kbit,128 kbit, 256 kbit, 512 kbit,1 Mbit,2 Mbit,4 Mbit,8 Mbit,16 Mbit,32 Mbit,64 Mbit,128 MBit,256 Mbit,512 MBit,1 GBit,2 GBit",
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_PARALLEL_EEPROM_CAPACITY
            });
            // The read time in NANOSEC.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameParallelEEPROMReadTime",
                DescriptionKey = "@DbPartCategoryParamDescParallelEEPROMReadTime",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC,
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_PARALLEL_EEPROM_READ_TIME
            });
            // The supply voltage span in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameParallelEEPROMVcc",
                DescriptionKey = "@DbPartCategoryParamDescParallelEEPROMVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_PARALLEL_EEPROM_VCC
            });
            // Registers the four parallel EEPROM parameters.
            AddPartCategoryParameters("@DbPartCategoryNameParallelEEPROM", parameters);

            // ram
            parameters = new List<PartCategoryParameter>();
            // The default SRAM is the first entry, and Other covers the remaining types.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameRAMType",
                DescriptionKey = "@DbPartCategoryParamDescRAMType", 
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "SRAM,DRAM,Other",
                DefaultValue = "SRAM",
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_RAM_TYPE
            });
            // The RAM capacities start lower than the parallel EEPROM list, at 1 kbit.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameRAMCapacity",
                DescriptionKey = "@DbPartCategoryParamDescRAMCapacity", 
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1 kbit,2 kbit,4 kbit,8 kbit,16 kbit,32 kbit,64 kbit,128 kbit,256 kbit,512 kbit,1 Mbit,2 Mbit,4 Mbit,8 Mbit,16 Mbit,32 Mbit,64 Mbit,128 MBit,256 Mbit,512 MBit,1 GBit,2 GBit",
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_RAM_CAPACITY
            });
            // The access time in NANOSEC.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameRAMReadTime",
                DescriptionKey = "@DbPartCategoryParamDescRAMReadTime",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC,
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_RAM_READ_TIME
            });
            // The RAM supply voltage span in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameRAMVcc",
                DescriptionKey = "@DbPartCategoryParamDescRAMVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_RAM_VCC
            });
            // Registers the four RAM parameters.
            AddPartCategoryParameters("@DbPartCategoryNameRAM", parameters);

            // serial eeprom
            parameters = new List<PartCategoryParameter>();
            // The same two types and default as the parallel EEPROM category, under a separate
            // MetaSearchParamID.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSerialEEPROMType",
                DescriptionKey = "@DbPartCategoryParamDescSerialEEPROMType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "EEPROM,FLASH",
                DefaultValue = "EEPROM",
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_TYPE
            });
            // The bus choices match the RTC interface list.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSerialEEPROMInterface",
                DescriptionKey = "@DbPartCategoryParamDescSerialEEPROMInterface",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1-Wire,I2C,SPI",
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_INTERFACE
            });
            // The interface speed is in MHZ, while the interface category above measures speed in
            // KBIT_PER_SECOND.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSerialEEPROMInterfaceSpeed",
                DescriptionKey = "@DbPartCategoryParamDescSerialEEPROMInterfaceSpeed",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MHZ,
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_INTERFACE_SPEED
            });
            // The capacities run from 1 kbit to 64 Mbit, a shorter range than the parallel
            // memories.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSerialEEPROMCapacity",
                DescriptionKey = "@DbPartCategoryParamDescSerialEEPROMCapacity",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1 kbit,2 kbit,4 kbit,8 kbit,16 kbit,32 kbit,64 kbit,128 kbit,256 kbit,512 kbit,1 Mbit,2 Mbit,4 Mbit,8 Mbit,16 Mbit,32 Mbit,64 Mbit",
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_CAPACITY
            });
            // The serial EEPROM supply voltage span in VOLT.
            parameters.Add(new PartCategoryParameter()
            {
                NameKey = "@DbPartCategoryParamNameSerialEEPROMVcc",
                DescriptionKey = "@DbPartCategoryParamDescSerialEEPROMVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_VCC
            });
            // This is the last category, and the boolean this call returns becomes the result of
            // the whole method.
            return AddPartCategoryParameters("@DbPartCategoryNameSerialEEPROM", parameters);
        }

    }

}
