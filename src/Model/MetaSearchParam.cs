/*
 * Numbers the searchable part parameters so that each value also carries its category. The high
 * byte is a MetaSearchCategory code, already shifted left by 8. The low byte is the parameter's
 * index inside that category, starting at 0x01. Decoding is plain bit work: (int)param & 0xFF00
 * gives the category value and (int)param & 0xFF gives the index. For example, ANALOG_OPAMP_BW =
 * 0x1300 | 0x05 = 0x1305, which decodes to ANALOG_OPAMP with index 5. Every category code has a
 * zero low byte, so the OR works like addition.
 */
namespace MyParts.Model
{
    /// <summary>
    /// Part parameters for the meta-searching
    /// </summary>
    public enum MetaSearchParam
    {
        /// <summary>
        /// Zero, so it is default(MetaSearchParam), and both its category byte and its index byte
        /// are empty.
        /// </summary>
        NONE,

        // Shared Params for All Categories
        PART_NUMBER = 1,
        /// <summary>
        /// The shared parameters have a high byte of 0, so decoding their category gives
        /// MetaSearchCategory.NONE. This is how they stay apart from the per-category values, which
        /// all start at 0x1101 or higher.
        /// </summary>
        PART_MOUNTING = 2,
        
        //
        // Analog - Audio Amplifier
        //
        ANALOG_AUDIO_AMP_CHANNELS = (int)MetaSearchCategory.ANALOG_AUDIO_AMP | 0x01,
        /// <summary>
        /// Worked case: 0x11 &lt;&lt; 8 = 0x1100, and 0x1100 | 0x02 = 0x1102, which is 4354.
        /// Shifting right by 8 gives back 0x11, and masking with 0xFF gives index 2.
        /// </summary>
        ANALOG_AUDIO_AMP_CLASS = (int)MetaSearchCategory.ANALOG_AUDIO_AMP | 0x02,
        ANALOG_AUDIO_AMP_VCC = (int)MetaSearchCategory.ANALOG_AUDIO_AMP | 0x03,
        ANALOG_AUDIO_AMP_POWER = (int)MetaSearchCategory.ANALOG_AUDIO_AMP | 0x04,

        //
        // Analog - Opamp 
        //
        ANALOG_OPAMP_CHANNELS = (int)MetaSearchCategory.ANALOG_OPAMP | 0x01,
        /// <summary>
        /// The (int) cast is needed because C# does not implicitly convert one enum type to
        /// another's underlying type inside an enum initializer.
        /// </summary>
        ANALOG_OPAMP_SINGLE_VCC = (int)MetaSearchCategory.ANALOG_OPAMP | 0x02,
        ANALOG_OPAMP_DOUBLE_VCC = (int)MetaSearchCategory.ANALOG_OPAMP | 0x03,
        ANALOG_OPAMP_OFFSET = (int)MetaSearchCategory.ANALOG_OPAMP | 0x04,
        ANALOG_OPAMP_BW = (int)MetaSearchCategory.ANALOG_OPAMP | 0x05,
        ANALOG_OPAMP_RAILTORAIL_INPUT = (int)MetaSearchCategory.ANALOG_OPAMP | 0x06,
        ANALOG_OPAMP_RAILTORAIL_OUTPUT = (int)MetaSearchCategory.ANALOG_OPAMP | 0x07,
        /// <summary>
        /// The index must stay within 0x01–0xFF. A larger number is ORed into the category byte and
        /// changes the decoded category. For example, 0x1100 | 0x0200 = 0x1300, which reads as
        /// category 0x13 with index 0.
        /// </summary>
        ANALOG_OPAMP_SLEW_RATE = (int)MetaSearchCategory.ANALOG_OPAMP | 0x08,
        ANALOG_OPAMP_INPUT_NOISE = (int)MetaSearchCategory.ANALOG_OPAMP | 0x09,

        //
        // Analog - Comparator 
        //
        ANALOG_COMPARATOR_CHANNELS = (int)MetaSearchCategory.ANALOG_COMPARATOR | 0x01,
        /// <summary>
        /// Declared after the opamp group but valued lower (0x1202 against 0x1302). Listing the
        /// members with Enum.GetValues sorts them by value, so this group comes first there.
        /// </summary>
        ANALOG_COMPARATOR_SINGLE_VCC = (int)MetaSearchCategory.ANALOG_COMPARATOR | 0x02,
        ANALOG_COMPARATOR_DOUBLE_VCC = (int)MetaSearchCategory.ANALOG_COMPARATOR | 0x03,
        ANALOG_COMPARATOR_TR = (int)MetaSearchCategory.ANALOG_COMPARATOR | 0x04,

        //
        // Analog - Transistor Arrays
        //
        ANALOG_TRANSISTOR_ARRAY_CHANNELS = (int)MetaSearchCategory.ANALOG_TRANSISTOR_ARRAY | 0x01,
        ANALOG_TRANSISTOR_ARRAY_VOUT = (int)MetaSearchCategory.ANALOG_TRANSISTOR_ARRAY | 0x02,
        /// <summary>
        /// 0x14 &lt;&lt; 8 | 0x03 = 0x1403, which is 5123.
        /// </summary>
        ANALOG_TRANSISTOR_ARRAY_IOUT = (int)MetaSearchCategory.ANALOG_TRANSISTOR_ARRAY | 0x03,

        //
        // Analog - Voltage Regulator - Linear Low Drop Out
        //
        ANALOG_LINEAR_REGULATOR_LDO = (int)MetaSearchCategory.ANALOG_LINEAR_REGULATOR | 0x01,
        ANALOG_LINEAR_REGULATOR_POLARITY = (int)MetaSearchCategory.ANALOG_LINEAR_REGULATOR | 0x02,
        ANALOG_LINEAR_REGULATOR_VOUT = (int)MetaSearchCategory.ANALOG_LINEAR_REGULATOR | 0x03,
        /// <summary>
        /// The range variant is a separate value (0x1504) next to the plain VOUT (0x1503), not a
        /// flag bit added to it.
        /// </summary>
        ANALOG_LINEAR_REGULATOR_VOUT_RANGE = (int)MetaSearchCategory.ANALOG_LINEAR_REGULATOR | 0x04,
        ANALOG_LINEAR_REGULATOR_IOUT = (int)MetaSearchCategory.ANALOG_LINEAR_REGULATOR | 0x05,
        ANALOG_LINEAR_REGULATOR_VIN = (int)MetaSearchCategory.ANALOG_LINEAR_REGULATOR | 0x06,

        //
        // Analog - Voltage Regulator - Switched 
        //
        ANALOG_SWITCHED_REGULATOR_TOPOLOGY = (int)MetaSearchCategory.ANALOG_SWITCHED_REGULATOR | 0x01,
        /// <summary>
        /// The same suffix gets a different number in each category: this VOUT is 0x1802, while the
        /// linear regulator's is 0x1503. The low byte alone therefore says nothing without its
        /// category byte.
        /// </summary>
        ANALOG_SWITCHED_REGULATOR_VOUT = (int)MetaSearchCategory.ANALOG_SWITCHED_REGULATOR | 0x02,
        ANALOG_SWITCHED_REGULATOR_VOUT_RANGE =  (int)MetaSearchCategory.ANALOG_SWITCHED_REGULATOR | 0x03,
        ANALOG_SWITCHED_REGULATOR_IOUT = (int)MetaSearchCategory.ANALOG_SWITCHED_REGULATOR | 0x04,
        ANALOG_SWITCHED_REGULATOR_VIN = (int)MetaSearchCategory.ANALOG_SWITCHED_REGULATOR | 0x05,
        /// <summary>
        /// 0x1806, while the SMPS controller's FSW is 0x1703.
        /// </summary>
        ANALOG_SWITCHED_REGULATOR_FSW = (int)MetaSearchCategory.ANALOG_SWITCHED_REGULATOR | 0x06,

        //
        // Analog - Voltage Reference
        //
        ANALOG_VOLTAGE_REFERENCE_VOUT = (int)MetaSearchCategory.ANALOG_VOLTAGE_REFERENCE | 0x01,
        ANALOG_VOLTAGE_REFERENCE_VOUT_RANGE = (int)MetaSearchCategory.ANALOG_VOLTAGE_REFERENCE | 0x02,
        ANALOG_VOLTAGE_REFERENCE_IOUT = (int)MetaSearchCategory.ANALOG_VOLTAGE_REFERENCE | 0x03,
        ANALOG_VOLTAGE_REFERENCE_TOLERANCE = (int)MetaSearchCategory.ANALOG_VOLTAGE_REFERENCE | 0x04,

        //
        // Analog - SMPS Controller
        //
        ANALOG_SMPS_CONTROLLER_POUT = (int)MetaSearchCategory.ANALOG_SMPS_CONTROLLER | 0x01,
        ANALOG_SMPS_CONTROLLER_VIN = (int)MetaSearchCategory.ANALOG_SMPS_CONTROLLER | 0x02,
        /// <summary>
        /// Last SMPS index is 0x03, giving 0x1703.
        /// </summary>
        ANALOG_SMPS_CONTROLLER_FSW = (int)MetaSearchCategory.ANALOG_SMPS_CONTROLLER | 0x03,

        //
        // Analog - MOSFET Driver
        //
        ANALOG_MOSFET_DRIVER_TYPE = (int)MetaSearchCategory.ANALOG_MOSFET_DRIVER | 0x01,
        ANALOG_MOSFET_DRIVER_CHANNELS = (int)MetaSearchCategory.ANALOG_MOSFET_DRIVER | 0x02,
        ANALOG_MOSFET_DRIVER_VCC = (int)MetaSearchCategory.ANALOG_MOSFET_DRIVER | 0x03,
        ANALOG_MOSFET_DRIVER_VS = (int)MetaSearchCategory.ANALOG_MOSFET_DRIVER | 0x04,
        /// <summary>
        /// 0x19 &lt;&lt; 8 | 0x05 = 0x1905.
        /// </summary>
        ANALOG_MOSFET_DRIVER_IOUT = (int)MetaSearchCategory.ANALOG_MOSFET_DRIVER | 0x05,

        //
        // Analog - ADC
        //
        ANALOG_ADC_CHANNELS = (int)MetaSearchCategory.ANALOG_ADC | 0x01,
        ANALOG_ADC_RESOLUTION = (int)MetaSearchCategory.ANALOG_ADC | 0x02,
        ANALOG_ADC_SPEED = (int)MetaSearchCategory.ANALOG_ADC | 0x03,
        ANALOG_ADC_INTERFACE = (int)MetaSearchCategory.ANALOG_ADC | 0x04,
        ANALOG_ADC_VCC = (int)MetaSearchCategory.ANALOG_ADC | 0x05,
        /// <summary>
        /// 0x1A &lt;&lt; 8 = 0x1A00, and OR 0x06 gives 0x1A06, which is 6662. This is the only ADC
        /// index with no DAC counterpart.
        /// </summary>
        ANALOG_ADC_DIFFERENTIAL = (int)MetaSearchCategory.ANALOG_ADC | 0x06,

        //
        // Analog - DAC
        //
        ANALOG_DAC_CHANNELS = (int)MetaSearchCategory.ANALOG_DAC | 0x01,
        ANALOG_DAC_RESOLUTION = (int)MetaSearchCategory.ANALOG_DAC | 0x02,
        ANALOG_DAC_SPEED = (int)MetaSearchCategory.ANALOG_DAC | 0x03,
        ANALOG_DAC_INTERFACE = (int)MetaSearchCategory.ANALOG_DAC | 0x04,
        /// <summary>
        /// The DAC indices 0x01–0x05 follow the same member order as the ADC group's 0x01–0x05.
        /// </summary>
        ANALOG_DAC_VCC = (int)MetaSearchCategory.ANALOG_DAC | 0x05,

        //
        // Analog - DigiPot
        //
        ANALOG_DIGIPOT_CHANNELS = (int)MetaSearchCategory.ANALOG_DIGIPOT | 0x01,
        ANALOG_DIGIPOT_POSITIONS = (int)MetaSearchCategory.ANALOG_DIGIPOT | 0x02,
        ANALOG_DIGIPOT_INTERFACE = (int)MetaSearchCategory.ANALOG_DIGIPOT | 0x03,
        ANALOG_DIGIPOT_VCC = (int)MetaSearchCategory.ANALOG_DIGIPOT | 0x04,
        /// <summary>
        /// 0x1C05: the DigiPot category byte with index 5.
        /// </summary>
        ANALOG_DIGIPOT_RESISTANCE = (int)MetaSearchCategory.ANALOG_DIGIPOT | 0x05,

        //
        // Analog - Sensor with Output
        //
        ANALOG_SENSOR_TYPE = (int)MetaSearchCategory.ANALOG_SENSOR | 0x01,
        ANALOG_SENSOR_INTERFACE = (int)MetaSearchCategory.ANALOG_SENSOR | 0x02,
        /// <summary>
        /// 0x1D03, the highest value among the analog parameters.
        /// </summary>
        ANALOG_SENSOR_VCC = (int)MetaSearchCategory.ANALOG_SENSOR | 0x03,

        //
        // Diode - Bridge 
        //
        DIODE_BRIDGE_TYPE = (int)MetaSearchCategory.DIODE_BRIDGE | 0x01,
        DIODE_BRIDGE_URRM = (int)MetaSearchCategory.DIODE_BRIDGE | 0x02,
        /// <summary>
        /// The diode categories start at 0x31, so this is 0x3103, which is 12547.
        /// </summary>
        DIODE_BRIDGE_IF = (int)MetaSearchCategory.DIODE_BRIDGE | 0x03,

        //
        // Diode - Rectifier 
        //
        DIODE_RECTIFIER_TYPE = (int)MetaSearchCategory.DIODE_RECTIFIER | 0x01,
        DIODE_RECTIFIER_RECOVERY = (int)MetaSearchCategory.DIODE_RECTIFIER | 0x02,
        DIODE_RECTIFIER_URRM = (int)MetaSearchCategory.DIODE_RECTIFIER | 0x03,
        DIODE_RECTIFIER_IF = (int)MetaSearchCategory.DIODE_RECTIFIER | 0x04,
        /// <summary>
        /// Worked case: 0x32 &lt;&lt; 8 = 0x3200 (12800), and OR 0x05 gives 0x3205, which is 12805.
        /// </summary>
        DIODE_RECTIFIER_TRR = (int)MetaSearchCategory.DIODE_RECTIFIER | 0x05,
        DIODE_RECTIFIER_VF = (int)MetaSearchCategory.DIODE_RECTIFIER | 0x06,

        //
        // Diode - Switch
        //
        DIODE_SWITCH_URRM = (int)MetaSearchCategory.DIODE_SWITCH | 0x01,
        DIODE_SWITCH_IF = (int)MetaSearchCategory.DIODE_SWITCH | 0x02,
        DIODE_SWITCH_VF = (int)MetaSearchCategory.DIODE_SWITCH | 0x03,
        /// <summary>
        /// The switching diode's TRR has index 0x04 (0x3304), not the 0x05 it has for rectifiers.
        /// </summary>
        DIODE_SWITCH_TRR = (int)MetaSearchCategory.DIODE_SWITCH | 0x04,

        //
        // Diode - Schottky 
        //
        DIODE_SCHOTTKY_TYPE = (int)MetaSearchCategory.DIODE_SCHOTTKY | 0x01,
        DIODE_SCHOTTKY_URRM = (int)MetaSearchCategory.DIODE_SCHOTTKY | 0x02,
        DIODE_SCHOTTKY_IF = (int)MetaSearchCategory.DIODE_SCHOTTKY | 0x03,
        /// <summary>
        /// 0x3404; the Schottky group has no TRR member.
        /// </summary>
        DIODE_SCHOTTKY_VF = (int)MetaSearchCategory.DIODE_SCHOTTKY | 0x04,

        //
        // Diode - TVS 
        //
        DIODE_TVS_TYPE = (int)MetaSearchCategory.DIODE_TVS | 0x01,
        DIODE_TVS_UBR = (int)MetaSearchCategory.DIODE_TVS | 0x02,
        /// <summary>
        /// 0x3503, the last TVS index.
        /// </summary>
        DIODE_TVS_PPPM = (int)MetaSearchCategory.DIODE_TVS | 0x03,

        //
        // Diode - Zener 
        //
        DIODE_ZENER_UZ = (int)MetaSearchCategory.DIODE_ZENER | 0x01,
        /// <summary>
        /// 0x3602, the highest value among the diodes.
        /// </summary>
        DIODE_ZENER_PTOT = (int)MetaSearchCategory.DIODE_ZENER | 0x02,

        //
        // Transistor - Bipolar 
        //
        TRANSISTOR_BJT_MATERIAL = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x01,  // Material  (Si, Ge, SiC, etc)
        TRANSISTOR_BJT_POLARITY = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x02,  // Type PNP or NPN (or both)
        TRANSISTOR_BJT_PD_MAX = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x03,    // PD Max
        TRANSISTOR_BJT_UCB = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x04,       // UCB Max
        TRANSISTOR_BJT_UCE = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x05,       // VCE Max
        TRANSISTOR_BJT_UEB = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x06,       // VEB Max
        TRANSISTOR_BJT_IC_MAX = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x07,    // IC Max
        TRANSISTOR_BJT_TJ_MAX = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x08,    // TjMax
        TRANSISTOR_BJT_FT = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x09,        // Ft in Hz
        TRANSISTOR_BJT_COLLECTOR_CAP = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x0A,  //  Ccb (Collector-Base Capacitance) Max in F
        TRANSISTOR_BJT_HFE = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x0B,       // Partial Search for from hFE_1 to hFE_n
        /// <summary>
        /// 0x41 &lt;&lt; 8 | 0x0C = 0x410C, which is 16652. Hex indices continue past 0x09 through
        /// 0x0A–0x0C within one byte.
        /// </summary>
        TRANSISTOR_BJT_NOISE_FIGURE = (int)MetaSearchCategory.TRANSISTOR_BJT | 0x0C,

        //
        // Transistor - IGBT 
        //
        TRANSISTOR_IGBT_STRUCT = (int)MetaSearchCategory.TRANSISTOR_IGBT | 0x01,   // IGBT Structure (Punch or None Punch)
        TRANSISTOR_IGBT_PD_MAX = (int)MetaSearchCategory.TRANSISTOR_IGBT | 0x02,
        TRANSISTOR_IGBT_UCE = (int)MetaSearchCategory.TRANSISTOR_IGBT | 0x03,      // VCES Max
        TRANSISTOR_IGBT_UCE_SAT = (int)MetaSearchCategory.TRANSISTOR_IGBT | 0x04,  // VCE (sat) @ VGE = 15 and IC2
        TRANSISTOR_IGBT_UGE = (int)MetaSearchCategory.TRANSISTOR_IGBT | 0x05,      // VGES
        TRANSISTOR_IGBT_UGE_THRESHOLD = (int)MetaSearchCategory.TRANSISTOR_IGBT | 0x06, // VGE (th)
        TRANSISTOR_IGBT_IC_MAX = (int)MetaSearchCategory.TRANSISTOR_IGBT | 0x07,   // the maximum current through the collector, in Amps (A)
        TRANSISTOR_IGBT_TJ_MAX = (int)MetaSearchCategory.TRANSISTOR_IGBT | 0x08,   // TjMax: is the max operating junction temp
        TRANSISTOR_IGBT_RISE_TIME = (int)MetaSearchCategory.TRANSISTOR_IGBT | 0x09,// tr: rise time not TOn: turn on time
        TRANSISTOR_IGBT_CC = (int)MetaSearchCategory.TRANSISTOR_IGBT | 0x0A,       // Cies: input capacitance
        /// <summary>
        /// 0x420B, the highest IGBT index.
        /// </summary>
        TRANSISTOR_IGBT_GATE_CHARGE = (int)MetaSearchCategory.TRANSISTOR_IGBT | 0x0B, 

        //
        // Transistor - JFET 
        //
        TRANSISTOR_JFET_CHANNEL = (int)MetaSearchCategory.TRANSISTOR_JFET | 0x01,     // Channel Type (N or P)
        TRANSISTOR_JFET_PD_MAX = (int)MetaSearchCategory.TRANSISTOR_JFET | 0x02,
        TRANSISTOR_JFET_UDS = (int)MetaSearchCategory.TRANSISTOR_JFET | 0x03,        // VDS Max
        TRANSISTOR_JFET_UGS = (int)MetaSearchCategory.TRANSISTOR_JFET | 0x04,        // VGS Max
        /// <summary>
        /// JFET and MOSFET use the same index for most fields. Index 0x05 is the cutoff voltage
        /// here but the threshold voltage in the MOSFET group.
        /// </summary>
        TRANSISTOR_JFET_UGS_MIN_CUTOFF = (int)MetaSearchCategory.TRANSISTOR_JFET | 0x05, // VGS(off) Max
        TRANSISTOR_JFET_ID_MAX = (int)MetaSearchCategory.TRANSISTOR_JFET | 0x06,
        TRANSISTOR_JFET_TJ_MAX = (int)MetaSearchCategory.TRANSISTOR_JFET | 0x07,      // TjMax
        TRANSISTOR_JFET_GATE_CHARGE = (int)MetaSearchCategory.TRANSISTOR_JFET | 0x08, // QG
        TRANSISTOR_JFET_RISE_TIME = (int)MetaSearchCategory.TRANSISTOR_JFET | 0x09,   // tr: rise time not ton
        TRANSISTOR_JFET_COSS = (int)MetaSearchCategory.TRANSISTOR_JFET | 0x0A,        // Coss: output capacitance Coss =C ds(PF) + C gd(PF) where S is the source
        /// <summary>
        /// 0x430B. The MOSFET RDS_ON is 0x440B, so the same index has a different category byte.
        /// </summary>
        TRANSISTOR_JFET_RDS_ON = (int)MetaSearchCategory.TRANSISTOR_JFET | 0x0B,      // RDson

        //
        // Transistor - MOSFET 
        //
        TRANSISTOR_MOSFET_CHANNEL = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x01,      // channel type N or P
        TRANSISTOR_MOSFET_PD_MAX = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x02,
        TRANSISTOR_MOSFET_UDS = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x03,         // VDS Max
        TRANSISTOR_MOSFET_UGS = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x04,         // VGS Max
        /// <summary>
        /// 0x4405; see the JFET group for the other meaning of index 0x05.
        /// </summary>
        TRANSISTOR_MOSFET_UGS_THRESHOLD = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x05, // VGS(th)
        TRANSISTOR_MOSFET_ID_MAX = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x06,
        TRANSISTOR_MOSFET_TJ_MAX = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x07,       // TjMax
        TRANSISTOR_MOSFET_GATE_CHARGE = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x08,  // QG
        TRANSISTOR_MOSFET_RISE_TIME = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x09,    // tr: rise time not ton
        TRANSISTOR_MOSFET_COSS = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x0A,         // Coss: output capacitance Coss =C ds(PF) + C gd(PF) where S is the source
        TRANSISTOR_MOSFET_RDS_ON = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x0B,       // RDS(on)
        /// <summary>
        /// 0x440C. This index exists only for MOSFETs, not for JFETs.
        /// </summary>
        TRANSISTOR_MOSFET_LOGIC_LEVEL = (int)MetaSearchCategory.TRANSISTOR_MOSFET | 0x0C,  // Logic level device

        //
        // Transistor - UniJunction 
        //
        TRANSISTOR_UJT_UB2E = (int)MetaSearchCategory.TRANSISTOR_UJT | 0x01,   // max UBE
        /// <summary>
        /// 0x4502, the last of the transistor values.
        /// </summary>
        TRANSISTOR_UJT_IERMS = (int)MetaSearchCategory.TRANSISTOR_UJT | 0x02,  // continuous current rating or repetitive peak emitter current rating IER
       
        //
        // Thyristor - SCR 
        //
        TRIGGER_SCR_UDRM = (int)MetaSearchCategory.TRIGGER_SCR | 0x01,    // VDRM / VDSM: repetitive peak off-state voltage
        /// <summary>
        /// 0x5202, which is 20994.
        /// </summary>
        TRIGGER_SCR_IT_RMS = (int)MetaSearchCategory.TRIGGER_SCR | 0x02,  // On State RMS Current  (Half sine, single wave)
        TRIGGER_SCR_UT = (int)MetaSearchCategory.TRIGGER_SCR | 0x03,      // VT: On state voltage drop
        TRIGGER_SCR_IGT = (int)MetaSearchCategory.TRIGGER_SCR | 0x04,     // IGT: gate trigger current parameter
        TRIGGER_SCR_UGT = (int)MetaSearchCategory.TRIGGER_SCR | 0x05,     // VGT: gate trigger voltage
        TRIGGER_SCR_IH = (int)MetaSearchCategory.TRIGGER_SCR | 0x06,      // IH(typ): holding current parameter
        TRIGGER_SCR_DIDT = (int)MetaSearchCategory.TRIGGER_SCR | 0x07,    // (di/dt): rate of change (rise rate)
        /// <summary>
        /// 0x5208. The triac group reuses indices 0x01–0x08 in the same order.
        /// </summary>
        TRIGGER_SCR_DUDT = (int)MetaSearchCategory.TRIGGER_SCR | 0x08,    // (dv/dt): minimum voltage rise 

        //
        // Thyristor - Triac 
        //
        TRIGGER_TRIAC_UDRM = (int)MetaSearchCategory.TRIGGER_TRIAC | 0x01,    // VDRM / VDSM: repetitive peak off-state voltage
        TRIGGER_TRIAC_IT_RMS = (int)MetaSearchCategory.TRIGGER_TRIAC | 0x02,  // On State RMS Current (Half sine, single wave)
        TRIGGER_TRIAC_UT = (int)MetaSearchCategory.TRIGGER_TRIAC | 0x03,      // VT: On state voltage drop
        TRIGGER_TRIAC_IGT = (int)MetaSearchCategory.TRIGGER_TRIAC | 0x04,     // IGT: gate trigger current parameter
        TRIGGER_TRIAC_UGT = (int)MetaSearchCategory.TRIGGER_TRIAC | 0x05,     // VGT: gate trigger voltage
        TRIGGER_TRIAC_IH = (int)MetaSearchCategory.TRIGGER_TRIAC | 0x06,      // IH(typ): holding current parameter
        TRIGGER_TRIAC_DIDT = (int)MetaSearchCategory.TRIGGER_TRIAC | 0x07,    // (di/dt): rate of change (rise rate)
        /// <summary>
        /// 0x5308, the same index as SCR DUDT with the triac category byte.
        /// </summary>
        TRIGGER_TRIAC_DUDT = (int)MetaSearchCategory.TRIGGER_TRIAC | 0x08,    // (dv/dt): minimum voltage rise 

        //
        // Thyristor - Diac
        //
        TRIGGER_DIAC_UBO = (int)MetaSearchCategory.TRIGGER_DIAC | 0x01,  // Breakover voltage (UBO)
        /// <summary>
        /// The DIAC category is 0x51, so these values (0x5101, 0x5102) sort below the SCR and triac
        /// ones even though they are declared after them.
        /// </summary>
        TRIGGER_DIAC_ITRM = (int)MetaSearchCategory.TRIGGER_DIAC | 0x02, // Maximum peak ON-state (ITRM)

        //
        // Opto - Optocoupler 
        //
        OPTO_OPTOCOUPLER_CHANNELS = (int)MetaSearchCategory.OPTO_OPTOCOUPLER | 0x01,
        OPTO_OPTOCOUPLER_OUTPUT_TYPE = (int)MetaSearchCategory.OPTO_OPTOCOUPLER | 0x02,
        OPTO_OPTOCOUPLER_OUTPUT_VOLTAGE = (int)MetaSearchCategory.OPTO_OPTOCOUPLER | 0x03,
        /// <summary>
        /// 0x6104, the only category in the 0x6x range.
        /// </summary>
        OPTO_OPTOCOUPLER_OUTPUT_CURRENT = (int)MetaSearchCategory.OPTO_OPTOCOUPLER | 0x04,

        //
        // Digital - Interface
        //
        DIGITAL_INTERFACE_FUNCTION = (int)MetaSearchCategory.DIGITAL_INTERFACE | 0x01,
        DIGITAL_INTERFACE_TYPE = (int)MetaSearchCategory.DIGITAL_INTERFACE | 0x02,
        DIGITAL_INTERFACE_CHANNELS = (int)MetaSearchCategory.DIGITAL_INTERFACE | 0x03,
        DIGITAL_INTERFACE_SPEED = (int)MetaSearchCategory.DIGITAL_INTERFACE | 0x04,
        /// <summary>
        /// 0x7105, the last index of the digital interface group.
        /// </summary>
        DIGITAL_INTERFACE_VCC = (int)MetaSearchCategory.DIGITAL_INTERFACE | 0x05,

        //
        // Digital - Memory - EPROM
        //
        DIGITAL_MEMORY_EPROM_TYPE = (int)MetaSearchCategory.DIGITAL_MEMORY_EPROM | 0x01,
        DIGITAL_MEMORY_EPROM_WORD_WIDE = (int)MetaSearchCategory.DIGITAL_MEMORY_EPROM | 0x02,
        DIGITAL_MEMORY_EPROM_CAPACITY = (int)MetaSearchCategory.DIGITAL_MEMORY_EPROM | 0x03,
        DIGITAL_MEMORY_EPROM_READ_TIME = (int)MetaSearchCategory.DIGITAL_MEMORY_EPROM | 0x04,
        DIGITAL_MEMORY_EPROM_VCC = (int)MetaSearchCategory.DIGITAL_MEMORY_EPROM | 0x05,
        /// <summary>
        /// 0x7206; only the EPROM group has a VPP index.
        /// </summary>
        DIGITAL_MEMORY_EPROM_VPP = (int)MetaSearchCategory.DIGITAL_MEMORY_EPROM | 0x06,

        //
        // Digital - Memory - Parallel EEPROM
        //
        DIGITAL_MEMORY_PARALLEL_EEPROM_TYPE = (int)MetaSearchCategory.DIGITAL_MEMORY_PARALLEL_EEPROM | 0x01,
        DIGITAL_MEMORY_PARALLEL_EEPROM_CAPACITY = (int)MetaSearchCategory.DIGITAL_MEMORY_PARALLEL_EEPROM | 0x02,
        DIGITAL_MEMORY_PARALLEL_EEPROM_READ_TIME = (int)MetaSearchCategory.DIGITAL_MEMORY_PARALLEL_EEPROM | 0x03,
        /// <summary>
        /// 0x7304. In this group index 0x02 is capacity, while in the EPROM group it is word width.
        /// </summary>
        DIGITAL_MEMORY_PARALLEL_EEPROM_VCC = (int)MetaSearchCategory.DIGITAL_MEMORY_PARALLEL_EEPROM | 0x04,

        //
        // Digital - Memory - RAM
        //
        DIGITAL_MEMORY_RAM_TYPE = (int)MetaSearchCategory.DIGITAL_MEMORY_RAM | 0x01,
        DIGITAL_MEMORY_RAM_CAPACITY = (int)MetaSearchCategory.DIGITAL_MEMORY_RAM | 0x02,
        DIGITAL_MEMORY_RAM_READ_TIME = (int)MetaSearchCategory.DIGITAL_MEMORY_RAM | 0x03,
        /// <summary>
        /// 0x7404.
        /// </summary>
        DIGITAL_MEMORY_RAM_VCC = (int)MetaSearchCategory.DIGITAL_MEMORY_RAM | 0x04,

        //
        // Digital - Memory - Serial EEPROM
        //
        DIGITAL_MEMORY_SERIAL_EEPROM_TYPE = (int)MetaSearchCategory.DIGITAL_MEMORY_SERIAL_EEPROM | 0x01,
        DIGITAL_MEMORY_SERIAL_EEPROM_INTERFACE = (int)MetaSearchCategory.DIGITAL_MEMORY_SERIAL_EEPROM | 0x02,
        DIGITAL_MEMORY_SERIAL_EEPROM_INTERFACE_SPEED = (int)MetaSearchCategory.DIGITAL_MEMORY_SERIAL_EEPROM | 0x03,
        DIGITAL_MEMORY_SERIAL_EEPROM_CAPACITY = (int)MetaSearchCategory.DIGITAL_MEMORY_SERIAL_EEPROM | 0x04,
        /// <summary>
        /// 0x7505.
        /// </summary>
        DIGITAL_MEMORY_SERIAL_EEPROM_VCC = (int)MetaSearchCategory.DIGITAL_MEMORY_SERIAL_EEPROM | 0x05,

        //
        // Digital - Memory - RTC
        //
        DIGITAL_RTC_INTERFACE = (int)MetaSearchCategory.DIGITAL_RTC | 0x01,
        /// <summary>
        /// 0x7602.
        /// </summary>
        DIGITAL_RTC_VCC = (int)MetaSearchCategory.DIGITAL_RTC | 0x02,

        //
        // Digital - Logic 4000
        //
        DIGITAL_4000_FUNCTION = (int)MetaSearchCategory.DIGITAL_4000 | 0x01,
        DIGITAL_4000_CHANNELS = (int)MetaSearchCategory.DIGITAL_4000 | 0x02,
        /// <summary>
        /// 0x7703.
        /// </summary>
        DIGITAL_4000_VCC = (int)MetaSearchCategory.DIGITAL_4000 | 0x03,

        //
        // Digital - Logic 7400
        //
        DIGITAL_7400_FAMILY = (int)MetaSearchCategory.DIGITAL_7400 | 0x01,
        DIGITAL_7400_FUNCTION = (int)MetaSearchCategory.DIGITAL_7400 | 0x02,
        DIGITAL_7400_CHANNELS = (int)MetaSearchCategory.DIGITAL_7400 | 0x03,
        /// <summary>
        /// 0x7804, the highest value among the digital parameters.
        /// </summary>
        DIGITAL_7400_VCC = (int)MetaSearchCategory.DIGITAL_7400 | 0x04,

        //
        // MCU - 8051
        //
        MCU_8051_VCC = (int)MetaSearchCategory.MCU_8051 | 0x01,
        MCU_8051_CLOCK = (int)MetaSearchCategory.MCU_8051 | 0x02,
        MCU_8051_FLASH = (int)MetaSearchCategory.MCU_8051 | 0x03,
        MCU_8051_SRAM = (int)MetaSearchCategory.MCU_8051 | 0x04,
        MCU_8051_EEPROM = (int)MetaSearchCategory.MCU_8051 | 0x05,
        MCU_8051_GPIO = (int)MetaSearchCategory.MCU_8051 | 0x06,
        MCU_8051_ADC = (int)MetaSearchCategory.MCU_8051 | 0x07,
        /// <summary>
        /// All seven MCU groups use the same index order: VCC 0x01, CLOCK 0x02, FLASH 0x03, SRAM
        /// 0x04, EEPROM 0x05, GPIO 0x06, ADC 0x07, PWM 0x08. Only the category byte tells the
        /// families apart.
        /// </summary>
        MCU_8051_PWM = (int)MetaSearchCategory.MCU_8051 | 0x08,

        //
        // MCU - AVR
        //
        MCU_AVR_VCC = (int)MetaSearchCategory.MCU_AVR | 0x01,
        MCU_AVR_CLOCK = (int)MetaSearchCategory.MCU_AVR | 0x02,
        MCU_AVR_FLASH = (int)MetaSearchCategory.MCU_AVR | 0x03,
        MCU_AVR_SRAM = (int)MetaSearchCategory.MCU_AVR | 0x04,
        MCU_AVR_EEPROM = (int)MetaSearchCategory.MCU_AVR | 0x05,
        MCU_AVR_GPIO = (int)MetaSearchCategory.MCU_AVR | 0x06,
        MCU_AVR_ADC = (int)MetaSearchCategory.MCU_AVR | 0x07,
        MCU_AVR_PWM = (int)MetaSearchCategory.MCU_AVR | 0x08,

        //
        // MCU - MSP
        //
        MCU_MSP_VCC = (int)MetaSearchCategory.MCU_MSP | 0x01,
        MCU_MSP_CLOCK = (int)MetaSearchCategory.MCU_MSP | 0x02,
        MCU_MSP_FLASH = (int)MetaSearchCategory.MCU_MSP | 0x03,
        MCU_MSP_SRAM = (int)MetaSearchCategory.MCU_MSP | 0x04,
        MCU_MSP_EEPROM = (int)MetaSearchCategory.MCU_MSP | 0x05,
        MCU_MSP_GPIO = (int)MetaSearchCategory.MCU_MSP | 0x06,
        MCU_MSP_ADC = (int)MetaSearchCategory.MCU_MSP | 0x07,
        /// <summary>
        /// 0x83 &lt;&lt; 8 | 0x08 = 0x8308, which is 33544.
        /// </summary>
        MCU_MSP_PWM = (int)MetaSearchCategory.MCU_MSP | 0x08,

        //
        // MCU - PIC
        //
        MCU_PIC_VCC = (int)MetaSearchCategory.MCU_PIC | 0x01,
        MCU_PIC_CLOCK = (int)MetaSearchCategory.MCU_PIC | 0x02,
        MCU_PIC_FLASH = (int)MetaSearchCategory.MCU_PIC | 0x03,
        MCU_PIC_SRAM = (int)MetaSearchCategory.MCU_PIC | 0x04,
        MCU_PIC_EEPROM = (int)MetaSearchCategory.MCU_PIC | 0x05,
        MCU_PIC_GPIO = (int)MetaSearchCategory.MCU_PIC | 0x06,
        MCU_PIC_ADC = (int)MetaSearchCategory.MCU_PIC | 0x07,
        MCU_PIC_PWM = (int)MetaSearchCategory.MCU_PIC | 0x08,

        //
        // MCU - PIC24
        //
        MCU_PIC24_VCC = (int)MetaSearchCategory.MCU_PIC24 | 0x01,
        MCU_PIC24_CLOCK = (int)MetaSearchCategory.MCU_PIC24 | 0x02,
        MCU_PIC24_FLASH = (int)MetaSearchCategory.MCU_PIC24 | 0x03,
        MCU_PIC24_SRAM = (int)MetaSearchCategory.MCU_PIC24 | 0x04,
        MCU_PIC24_EEPROM = (int)MetaSearchCategory.MCU_PIC24 | 0x05,
        MCU_PIC24_GPIO = (int)MetaSearchCategory.MCU_PIC24 | 0x06,
        MCU_PIC24_ADC = (int)MetaSearchCategory.MCU_PIC24 | 0x07,
        /// <summary>
        /// 0x8508.
        /// </summary>
        MCU_PIC24_PWM = (int)MetaSearchCategory.MCU_PIC24 | 0x08,

        //
        // MCU - STM8
        //
        MCU_STM8_VCC = (int)MetaSearchCategory.MCU_STM8 | 0x01,
        MCU_STM8_CLOCK = (int)MetaSearchCategory.MCU_STM8 | 0x02,
        MCU_STM8_FLASH = (int)MetaSearchCategory.MCU_STM8 | 0x03,
        MCU_STM8_SRAM = (int)MetaSearchCategory.MCU_STM8 | 0x04,
        MCU_STM8_EEPROM = (int)MetaSearchCategory.MCU_STM8 | 0x05,
        MCU_STM8_GPIO = (int)MetaSearchCategory.MCU_STM8 | 0x06,
        MCU_STM8_ADC = (int)MetaSearchCategory.MCU_STM8 | 0x07,
        MCU_STM8_PWM = (int)MetaSearchCategory.MCU_STM8 | 0x08,

        //
        // MCU - STM32
        //
        MCU_STM32_VCC = (int)MetaSearchCategory.MCU_STM32 | 0x01,
        MCU_STM32_CLOCK = (int)MetaSearchCategory.MCU_STM32 | 0x02,
        MCU_STM32_FLASH = (int)MetaSearchCategory.MCU_STM32 | 0x03,
        MCU_STM32_SRAM = (int)MetaSearchCategory.MCU_STM32 | 0x04,
        MCU_STM32_EEPROM = (int)MetaSearchCategory.MCU_STM32 | 0x05,
        MCU_STM32_GPIO = (int)MetaSearchCategory.MCU_STM32 | 0x06,
        MCU_STM32_ADC = (int)MetaSearchCategory.MCU_STM32 | 0x07,
        /// <summary>
        /// Worked case: 0x87 &lt;&lt; 8 = 0x8700 (34560), and OR 0x08 gives 0x8708, which is 34568.
        /// </summary>
        MCU_STM32_PWM = (int)MetaSearchCategory.MCU_STM32 | 0x08,

        //
        // Passives - Capacitor Ceramic
        //
        PASSIVE_CAPACITOR_CERAMIC_DIELECTRIC = (int)MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC | 0x01,
        PASSIVE_CAPACITOR_CERAMIC_VOLTAGE_DC = (int)MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC | 0x02,
        PASSIVE_CAPACITOR_CERAMIC_VOLTAGE_AC = (int)MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC | 0x03,
        PASSIVE_CAPACITOR_CERAMIC_TOLERANCE = (int)MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC | 0x04,
        /// <summary>
        /// 0x9105. The film capacitor group uses the same five indices in the same order, under
        /// category 0x93.
        /// </summary>
        PASSIVE_CAPACITOR_CERAMIC_SAFETY = (int)MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC | 0x05,

        //
        // Passives - Capacitor Eectrolytic
        //
        PASSIVE_CAPACITOR_ELECTROLITIC_TYPE = (int)MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC | 0x01,
        PASSIVE_CAPACITOR_ELECTROLITIC_VOLTAGE = (int)MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC | 0x02,
        PASSIVE_CAPACITOR_ELECTROLITIC_TOLERANCE = (int)MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC | 0x03,
        PASSIVE_CAPACITOR_ELECTROLITIC_MAXTEMP = (int)MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC | 0x04,
        PASSIVE_CAPACITOR_ELECTROLITIC_ORIENTATION = (int)MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC | 0x05,
        PASSIVE_CAPACITOR_ELECTROLITIC_LOWESR = (int)MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC | 0x06,
        PASSIVE_CAPACITOR_ELECTROLITIC_DIAMETER = (int)MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC | 0x07,
        /// <summary>
        /// 0x9208, the highest index among the passive capacitors.
        /// </summary>
        PASSIVE_CAPACITOR_ELECTROLITIC_LENGTH = (int)MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC | 0x08,

        //
        // Passives - Capacitor Film
        //
        PASSIVE_CAPACITOR_FILM_DIELECTRIC = (int)MetaSearchCategory.PASSIVE_CAPACITOR_FILM | 0x01,
        PASSIVE_CAPACITOR_FILM_VOLTAGE_DC = (int)MetaSearchCategory.PASSIVE_CAPACITOR_FILM | 0x02,
        PASSIVE_CAPACITOR_FILM_VOLTAGE_AC = (int)MetaSearchCategory.PASSIVE_CAPACITOR_FILM | 0x03,
        PASSIVE_CAPACITOR_FILM_TOLERANCE = (int)MetaSearchCategory.PASSIVE_CAPACITOR_FILM | 0x04,
        PASSIVE_CAPACITOR_FILM_SAFETY = (int)MetaSearchCategory.PASSIVE_CAPACITOR_FILM | 0x05,

        //
        // Passives - Inductor
        //
        PASSIVE_INDUCTOR_TYPE = (int)MetaSearchCategory.PASSIVE_INDUCTOR | 0x01,
        PASSIVE_INDUCTOR_CURRENT = (int)MetaSearchCategory.PASSIVE_INDUCTOR | 0x02,
        PASSIVE_INDUCTOR_RESISTANCE = (int)MetaSearchCategory.PASSIVE_INDUCTOR | 0x03,
        /// <summary>
        /// 0x9404.
        /// </summary>
        PASSIVE_INDUCTOR_TOLERANCE = (int)MetaSearchCategory.PASSIVE_INDUCTOR | 0x04,

        //
        // Passives - Resistor
        //
        PASSIVE_RESISTOR_TYPE = (int)MetaSearchCategory.PASSIVE_RESISTOR | 0x01,
        PASSIVE_RESISTOR_POWER = (int)MetaSearchCategory.PASSIVE_RESISTOR | 0x02,
        PASSIVE_RESISTOR_TOLERANCE = (int)MetaSearchCategory.PASSIVE_RESISTOR | 0x03,
        PASSIVE_RESISTOR_VOLTAGE = (int)MetaSearchCategory.PASSIVE_RESISTOR | 0x04,
        /// <summary>
        /// 0x9505.
        /// </summary>
        PASSIVE_RESISTOR_TEMP_CO = (int)MetaSearchCategory.PASSIVE_RESISTOR | 0x05,

        //
        // Passives - Quartz and Filter
        //
        PASSIVE_QUARTZ_TYPE = (int)MetaSearchCategory.PASSIVE_QUARTZ_AND_FILTER | 0x01,
        /// <summary>
        /// Category 0x96 covers quartz and filters, so this is 0x9602.
        /// </summary>
        PASSIVE_QUARTZ_FREQUENCY = (int)MetaSearchCategory.PASSIVE_QUARTZ_AND_FILTER | 0x02,

        //
        // Passives - Transformer
        //
        PASSIVE_TRANSFORMER_POWER = (int)MetaSearchCategory.PASSIVE_TRANSFORMER | 0x01,
        PASSIVE_TRANSFORMER_PRIMARY_V1 = (int)MetaSearchCategory.PASSIVE_TRANSFORMER | 0x02,
        PASSIVE_TRANSFORMER_PRIMARY_V2 = (int)MetaSearchCategory.PASSIVE_TRANSFORMER | 0x03,
        PASSIVE_TRANSFORMER_SECONDARY_V1 = (int)MetaSearchCategory.PASSIVE_TRANSFORMER | 0x04,
        PASSIVE_TRANSFORMER_SECONDARY_I1 = (int)MetaSearchCategory.PASSIVE_TRANSFORMER | 0x05,
        PASSIVE_TRANSFORMER_SECONDARY_V2 = (int)MetaSearchCategory.PASSIVE_TRANSFORMER | 0x06,
        /// <summary>
        /// 0x97 &lt;&lt; 8 | 0x07 = 0x9707, which is 38663. This is the largest value in the enum
        /// and fits well inside the int range.
        /// </summary>
        PASSIVE_TRANSFORMER_SECONDARY_I2 = (int)MetaSearchCategory.PASSIVE_TRANSFORMER | 0x07
    }
}
