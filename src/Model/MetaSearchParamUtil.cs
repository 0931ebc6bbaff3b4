/*
 * Holds the display labels for every MetaSearchParam value and a list of groups of parameters from
 * different categories that count as equivalent. A static constructor fills both tables once,
 * before any static method here can run, and nothing in the class writes them again.
 * GetMetaSearchParamDisplayParamsForCategory reads the full label table and narrows it to one
 * category by masking each enum value's bits against the category value.
 * IsMetaParamIdMatchOrSimilar reads the group list to decide whether two parameter ids are equal
 * or share a group. The two tables are independent, so either can change without affecting the
 * other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MCore.Utils;

namespace MyParts.Model
{
    /// <summary>
    /// The class is static, so it cannot be instantiated and all of its state lives in static
    /// fields. C# requires this of any class that declares extension methods, which
    /// IsMetaParamIdMatchOrSimilar is. The static constructor sets the shared state. Code outside
    /// the class only reads that state, through the public readonly label table and the two public
    /// methods. Nothing outside can reach the private group list, so the lookups run against the
    /// same data for the whole lifetime of the process once construction finishes.
    /// </summary>
    public static class MetaSearchParamUtil
    {
        /// <summary>
        /// The mask has bits 8 through 30 set. ANDing it with a parameter value clears the low byte
        /// (bits 0 to 7) and the sign bit and keeps everything in between. For example, a
        /// hypothetical parameter value 0x00030105 masks to 0x00030100, and so does 0x000301FF.
        /// Parameters whose values differ only in the low byte therefore fall under the same
        /// category value. Because this is a const, reading it from other code does not trigger the
        /// static constructor. The compiler copies the value into each place that uses it.
        /// </summary>
        public const int MetaSearchParamMask = 0x7FFFFF00;
        
        /// <summary>
        /// This is the complete label table for every parameter, assigned exactly once by the
        /// static constructor. C# allows a static readonly field to be assigned only in its
        /// declaration or in the static constructor. The readonly keyword fixes the reference only,
        /// not the contents of the object it points to. Keys are enum values, so entries with
        /// identical labels such as "Channels" or "Vcc (V)" can coexist under different categories.
        /// GetMetaSearchParamDisplayParamsForCategory reads this field as its source on every call.
        /// </summary>
        public static readonly EnumValueToDisplayParamsDictionary MetaSearchParamDisplayParams;
        
        /// <summary>
        /// The method returns a label table covering only the parameters of one category, plus
        /// NONE. It enumerates every MetaSearchParam value, keeps those whose masked bits equal the
        /// category value, and hands them to a new Builder together with the full table. Every call
        /// starts from a fresh Builder, so nothing is cached between calls. It reads
        /// MetaSearchParamDisplayParams, so it depends on the static constructor having completed.
        /// The runtime guarantees that before this method body runs.
        /// </summary>
        public static EnumValueToDisplayParamsDictionary GetMetaSearchParamDisplayParamsForCategory(MetaSearchCategory category)
        {
            // NONE passes the filter unconditionally, whatever the category, so every result
            // includes it. For any other value, the masked bits must equal the integer value of
            // the category exactly. If the category value has any bit set in the low byte or the
            // sign bit, nothing but NONE can match. The parentheses around the AND are required
            // because == binds tighter than & in C#. The final Cast boxes each value to Enum. The
            // query is lazy, so it runs only when the Builder enumerates it.
            var allowedEnums = Enum.GetValues(typeof(MetaSearchParam)).Cast<MetaSearchParam>().Where(msp => (msp == MetaSearchParam.NONE) || (((int)msp & MetaSearchParamMask) == (int)category)).Cast<Enum>();
            // The Builder receives both the full label table and the filtered enum values. The
            // allowed set comes from the enum itself, not from the table. A parameter present in
            // the enum but never given a label in the static constructor still appears in
            // allowedEnums. The table holds no entry for such a parameter. Enum.GetValues returns
            // values sorted by their unsigned magnitude, so allowedEnums lists the parameters in
            // ascending numeric order. The enumeration happens here, when the Builder reads the
            // sequence, not when the query was declared.
            var builder = new EnumValueToDisplayParamsDictionary.Builder(MetaSearchParamDisplayParams, allowedEnums);
            // ToReadOnly is called on the local builder, so each call of this method yields its
            // own result object. Callers that need the same category repeatedly pay for the full
            // enumeration and masking every time. Nothing here mutates
            // MetaSearchParamDisplayParams, so concurrent calls for different categories read the
            // shared table without writing to it. The result carries only what the Builder was
            // given at the line above, whatever it chooses to keep from the full table and the
            // allowed set.
            return builder.ToReadOnly();
        }
        
        /// <summary>
        /// Each inner list is one group of parameters treated as interchangeable by
        /// IsMetaParamIdMatchOrSimilar. The field is assigned only in the static constructor and
        /// never modified afterwards in this class, although it is not marked readonly. A parameter
        /// may appear in at most one group in the current data. Groups are not merged, so adding a
        /// value to a second group creates a link with that group's members only. Values absent
        /// from every group match nothing but themselves.
        /// </summary>
        private static List<List<MetaSearchParam>> similarMetaParams;
        
        /// <summary>
        /// This is an extension method, so it is called as
        /// assignedId.IsMetaParamIdMatchOrSimilar(paramId). It returns true when the two ids are
        /// equal or when at least one group contains both. The result does not depend on argument
        /// order, since both ids are tested the same way. The relation is not transitive across
        /// groups. If A and B shared one group and B and C shared another, A against C would still
        /// be false. Both arguments are enums, so null cannot occur.
        /// </summary>
        public static bool IsMetaParamIdMatchOrSimilar(this MetaSearchParam assignedId, MetaSearchParam paramId)
        {
            // This fast path covers every identical pair, including NONE against NONE. It also
            // covers any parameter that belongs to no group, since the loop below could never
            // match such a value. Without this check, a value compared with itself would return
            // true only if it appeared in some group. Most parameters, such as PART_NUMBER, are
            // absent from the group list. Each of those would then fail to match even itself.
            if (assignedId == paramId) return true;
            
            // The loop scans every group in order and returns at the first group holding both ids.
            // Group order therefore changes only how long the scan takes, not the result. The cost
            // is the number of groups times their lengths, because List.Contains is a linear
            // search. For example, comparing ANALOG_OPAMP_CHANNELS with ANALOG_COMPARATOR_CHANNELS
            // returns true in the first group. Comparing ANALOG_OPAMP_CHANNELS with
            // ANALOG_ADC_CHANNELS finds them in different groups and falls through to false.
            foreach (var similarMetaParam in similarMetaParams)
            {
                // Both Contains checks must succeed in the same group. A group holding only one of
                // the two ids says nothing about the pair. For example, MCU_AVR_SRAM and
                // MCU_STM32_SRAM sit in two separate SRAM groups. The first group's members are
                // labelled in bytes and the second group's in kilobytes. That pair therefore
                // returns false, even though every other MCU property pairs up across all seven
                // families.
                if (similarMetaParam.Contains(assignedId) && similarMetaParam.Contains(paramId))
                    return true;
            }
            // The method reaches this line when the ids differ and no group holds both. That
            // includes NONE compared with any other value, since NONE belongs to no group. It also
            // includes a pair whose members sit in two different groups, and any comparison while
            // the group list is empty.
            return false;
        }
        
        /// <summary>
        /// The runtime runs this constructor once, before the first access to any static field or
        /// method of the class. The const mask is the exception, since the compiler inlines it at
        /// each use. The constructor fills the label table first and then the group list. Neither
        /// step reads the other, so their order could be swapped. If anything in here throws, every
        /// later access to the class fails with a TypeInitializationException instead of running.
        /// </summary>
        static MetaSearchParamUtil()
        {
            // The index initializer calls the Builder's indexer setter once per entry, in the
            // order written. Each enum value should appear only once, since a repeated key leaves
            // the outcome to that setter. Labels repeat freely across categories and must not be
            // used to identify a parameter. NONE gets the library constant STR_DASH2 from
            // StringUtil rather than a literal. Entries are grouped by category prefix for
            // readability only. The per-category filter works from the enum values' bits, not from
            // where an entry sits in this list.
            var builder = new EnumValueToDisplayParamsDictionary.Builder
            {
                [MetaSearchParam.NONE] = new EnumDisplayParams(MCore.Utils.StringUtil.STR_DASH2),
                
                [MetaSearchParam.PART_NUMBER] = new EnumDisplayParams("Part number"),
                [MetaSearchParam.PART_MOUNTING] = new EnumDisplayParams("Mounting"),
                
                [MetaSearchParam.ANALOG_AUDIO_AMP_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.ANALOG_AUDIO_AMP_CLASS] = new EnumDisplayParams("Class"),
                [MetaSearchParam.ANALOG_AUDIO_AMP_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.ANALOG_AUDIO_AMP_POWER] = new EnumDisplayParams("Pout (W)"),
                
                [MetaSearchParam.ANALOG_OPAMP_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.ANALOG_OPAMP_SINGLE_VCC] = new EnumDisplayParams("Single Vcc (V)"),
                [MetaSearchParam.ANALOG_OPAMP_DOUBLE_VCC] = new EnumDisplayParams("Double Vcc (±V)"),
                [MetaSearchParam.ANALOG_OPAMP_OFFSET] = new EnumDisplayParams("Input offset"),
                [MetaSearchParam.ANALOG_OPAMP_BW] = new EnumDisplayParams("BW (MHz)"),
                [MetaSearchParam.ANALOG_OPAMP_RAILTORAIL_INPUT] = new EnumDisplayParams("Rail-to-rail input"),
                [MetaSearchParam.ANALOG_OPAMP_RAILTORAIL_OUTPUT] = new EnumDisplayParams("Rail-to-rail output"),
                [MetaSearchParam.ANALOG_OPAMP_SLEW_RATE] = new EnumDisplayParams("Slew rate"),
                [MetaSearchParam.ANALOG_OPAMP_INPUT_NOISE] = new EnumDisplayParams("Input noise voltage"),
            
                [MetaSearchParam.ANALOG_COMPARATOR_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.ANALOG_COMPARATOR_SINGLE_VCC] = new EnumDisplayParams("Single Vcc (V)"),
                [MetaSearchParam.ANALOG_COMPARATOR_DOUBLE_VCC] = new EnumDisplayParams("Double Vcc (±V)"),
                [MetaSearchParam.ANALOG_COMPARATOR_TR] = new EnumDisplayParams("Tr (ns)"),
                
                [MetaSearchParam.ANALOG_TRANSISTOR_ARRAY_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.ANALOG_TRANSISTOR_ARRAY_VOUT] = new EnumDisplayParams("Vout (V)"),
                [MetaSearchParam.ANALOG_TRANSISTOR_ARRAY_IOUT] = new EnumDisplayParams("Iout (A)"),
            
                [MetaSearchParam.ANALOG_LINEAR_REGULATOR_LDO] = new EnumDisplayParams("Low Drop (LDO)"),
                [MetaSearchParam.ANALOG_LINEAR_REGULATOR_POLARITY] = new EnumDisplayParams("Out. Polarity"),
                [MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT] = new EnumDisplayParams("Vout (V)"),
                [MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT_RANGE] = new EnumDisplayParams("Vout range (V)"),
                [MetaSearchParam.ANALOG_LINEAR_REGULATOR_IOUT] = new EnumDisplayParams("Iout (A)"),
                [MetaSearchParam.ANALOG_LINEAR_REGULATOR_VIN] = new EnumDisplayParams("Vin (V)"),
                
                [MetaSearchParam.ANALOG_SWITCHED_REGULATOR_TOPOLOGY] = new EnumDisplayParams("Topology"),
                [MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VOUT] = new EnumDisplayParams("Vout (V)"),
                [MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VOUT_RANGE] = new EnumDisplayParams("Vout range (V)"),
                [MetaSearchParam.ANALOG_SWITCHED_REGULATOR_IOUT] = new EnumDisplayParams("Iout (A)"),
                [MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VIN] = new EnumDisplayParams("Vin (V)"),
                [MetaSearchParam.ANALOG_SWITCHED_REGULATOR_FSW] = new EnumDisplayParams("Fsw (kHz)"),
            
                [MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_VOUT] = new EnumDisplayParams("Vout (V)"),
                [MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_VOUT_RANGE] = new EnumDisplayParams("Vout range (V)"),
                [MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_IOUT] = new EnumDisplayParams("Iout (mA)"),
                [MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_TOLERANCE] = new EnumDisplayParams("Tolerance (%)"),
                
                [MetaSearchParam.ANALOG_SMPS_CONTROLLER_POUT] = new EnumDisplayParams("Pout (W)"),
                [MetaSearchParam.ANALOG_SMPS_CONTROLLER_VIN] = new EnumDisplayParams("Vin range (V)"),
                [MetaSearchParam.ANALOG_SMPS_CONTROLLER_FSW] = new EnumDisplayParams("Fsw (kHz)"),
            
                [MetaSearchParam.ANALOG_MOSFET_DRIVER_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.ANALOG_MOSFET_DRIVER_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.ANALOG_MOSFET_DRIVER_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.ANALOG_MOSFET_DRIVER_VS] = new EnumDisplayParams("Vs (V)"),
                [MetaSearchParam.ANALOG_MOSFET_DRIVER_IOUT] = new EnumDisplayParams("Iout (A)"),
                
                [MetaSearchParam.ANALOG_ADC_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.ANALOG_ADC_RESOLUTION] = new EnumDisplayParams("Resolution"),
                [MetaSearchParam.ANALOG_ADC_SPEED] = new EnumDisplayParams("Speed (ksps)"),
                [MetaSearchParam.ANALOG_ADC_INTERFACE] = new EnumDisplayParams("Interface"),
                [MetaSearchParam.ANALOG_ADC_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.ANALOG_ADC_DIFFERENTIAL] = new EnumDisplayParams("Differential"),
                
                [MetaSearchParam.ANALOG_DAC_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.ANALOG_DAC_RESOLUTION] = new EnumDisplayParams("Resolution"),
                [MetaSearchParam.ANALOG_DAC_SPEED] = new EnumDisplayParams("Speed (ksps)"),
                [MetaSearchParam.ANALOG_DAC_INTERFACE] = new EnumDisplayParams("Interface"),
                [MetaSearchParam.ANALOG_DAC_VCC] = new EnumDisplayParams("Vcc (V)"),
            
                [MetaSearchParam.ANALOG_DIGIPOT_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.ANALOG_DIGIPOT_POSITIONS] = new EnumDisplayParams("Positions"),
                [MetaSearchParam.ANALOG_DIGIPOT_INTERFACE] = new EnumDisplayParams("Interface"),
                [MetaSearchParam.ANALOG_DIGIPOT_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.ANALOG_DIGIPOT_RESISTANCE] = new EnumDisplayParams("Resistance (kΩ)"),
                
                [MetaSearchParam.ANALOG_SENSOR_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.ANALOG_SENSOR_INTERFACE] = new EnumDisplayParams("Interface"),
                [MetaSearchParam.ANALOG_SENSOR_VCC] = new EnumDisplayParams("Vcc (V)"),

                [MetaSearchParam.DIODE_BRIDGE_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.DIODE_BRIDGE_URRM] = new EnumDisplayParams("Vrrm (V)"),
                [MetaSearchParam.DIODE_BRIDGE_IF] = new EnumDisplayParams("If (A)"),
                
                [MetaSearchParam.DIODE_RECTIFIER_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.DIODE_RECTIFIER_RECOVERY] = new EnumDisplayParams("Recovery"),
                [MetaSearchParam.DIODE_RECTIFIER_URRM] = new EnumDisplayParams("Vrrm (V)"),
                [MetaSearchParam.DIODE_RECTIFIER_IF] = new EnumDisplayParams("If (A)"),
                [MetaSearchParam.DIODE_RECTIFIER_TRR] = new EnumDisplayParams("Trr (nS)"),
                [MetaSearchParam.DIODE_RECTIFIER_VF] = new EnumDisplayParams("Vf (V)"),
                
                [MetaSearchParam.DIODE_SWITCH_URRM] = new EnumDisplayParams("Vrrm (V)"),
                [MetaSearchParam.DIODE_SWITCH_IF] = new EnumDisplayParams("If (A)"),
                [MetaSearchParam.DIODE_SWITCH_VF] = new EnumDisplayParams("Vf (V)"),
                [MetaSearchParam.DIODE_SWITCH_TRR] = new EnumDisplayParams("Trr (nS)"),
                
                [MetaSearchParam.DIODE_SCHOTTKY_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.DIODE_SCHOTTKY_URRM] = new EnumDisplayParams("Vrrm (V)"),
                [MetaSearchParam.DIODE_SCHOTTKY_IF] = new EnumDisplayParams("If (A)"),
                [MetaSearchParam.DIODE_SCHOTTKY_VF] = new EnumDisplayParams("Vf (V)"),
                
                [MetaSearchParam.DIODE_TVS_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.DIODE_TVS_UBR] = new EnumDisplayParams("Vbr (V)"),
                [MetaSearchParam.DIODE_TVS_PPPM] = new EnumDisplayParams("Pppm (W)"),
            
                [MetaSearchParam.DIODE_ZENER_UZ] = new EnumDisplayParams("Vz (V)"),
                [MetaSearchParam.DIODE_ZENER_PTOT] = new EnumDisplayParams("Ptot (W)"),

                [MetaSearchParam.TRANSISTOR_BJT_MATERIAL] = new EnumDisplayParams("Material"),
                [MetaSearchParam.TRANSISTOR_BJT_POLARITY] = new EnumDisplayParams("Polarity"),
                [MetaSearchParam.TRANSISTOR_BJT_PD_MAX] = new EnumDisplayParams("Pd (W)"),
                [MetaSearchParam.TRANSISTOR_BJT_UCB] = new EnumDisplayParams("Vcb (V)"),
                [MetaSearchParam.TRANSISTOR_BJT_UCE] = new EnumDisplayParams("Vce (V)"),
                [MetaSearchParam.TRANSISTOR_BJT_UEB] = new EnumDisplayParams("Veb (V)"),
                [MetaSearchParam.TRANSISTOR_BJT_IC_MAX] = new EnumDisplayParams("Icmax (A)"),
                [MetaSearchParam.TRANSISTOR_BJT_TJ_MAX] = new EnumDisplayParams("Tj (°C)"),
                [MetaSearchParam.TRANSISTOR_BJT_FT] = new EnumDisplayParams("ft (MHz)"),
                [MetaSearchParam.TRANSISTOR_BJT_COLLECTOR_CAP] = new EnumDisplayParams("Cc (pF)"),
                [MetaSearchParam.TRANSISTOR_BJT_HFE] = new EnumDisplayParams("hFE"),
                [MetaSearchParam.TRANSISTOR_BJT_NOISE_FIGURE] = new EnumDisplayParams("NF (dB)"),
                
                [MetaSearchParam.TRANSISTOR_IGBT_STRUCT] = new EnumDisplayParams("Struct"),
                [MetaSearchParam.TRANSISTOR_IGBT_PD_MAX] = new EnumDisplayParams("Pd (W)"),
                [MetaSearchParam.TRANSISTOR_IGBT_UCE] = new EnumDisplayParams("Vce (V)"),
                [MetaSearchParam.TRANSISTOR_IGBT_UCE_SAT] = new EnumDisplayParams("Vce(sat) (V)"),
                [MetaSearchParam.TRANSISTOR_IGBT_UGE] = new EnumDisplayParams("Vge (V)"),
                [MetaSearchParam.TRANSISTOR_IGBT_UGE_THRESHOLD] = new EnumDisplayParams("Vge(th) (V)"),
                [MetaSearchParam.TRANSISTOR_IGBT_IC_MAX] = new EnumDisplayParams("Ic (A)"),
                [MetaSearchParam.TRANSISTOR_IGBT_TJ_MAX] = new EnumDisplayParams("Tj (°C)"),
                [MetaSearchParam.TRANSISTOR_IGBT_RISE_TIME] = new EnumDisplayParams("Rise Time (nS)"),
                [MetaSearchParam.TRANSISTOR_IGBT_CC] = new EnumDisplayParams("Cc (pF)"),
                [MetaSearchParam.TRANSISTOR_IGBT_GATE_CHARGE] = new EnumDisplayParams("Gate charge (nC)"),
                
                [MetaSearchParam.TRANSISTOR_JFET_CHANNEL] = new EnumDisplayParams("Channel"),
                [MetaSearchParam.TRANSISTOR_JFET_PD_MAX] = new EnumDisplayParams("Pd (W)"),
                [MetaSearchParam.TRANSISTOR_JFET_UDS] = new EnumDisplayParams("Vds (V)"),
                [MetaSearchParam.TRANSISTOR_JFET_UGS] = new EnumDisplayParams("Vgs(max) (V)"),
                [MetaSearchParam.TRANSISTOR_JFET_UGS_MIN_CUTOFF] = new EnumDisplayParams("Vgs(co) (V)"),
                [MetaSearchParam.TRANSISTOR_JFET_ID_MAX] = new EnumDisplayParams("Idmax (A)"),
                [MetaSearchParam.TRANSISTOR_JFET_TJ_MAX] =  new EnumDisplayParams("Tj (°C)"),
                [MetaSearchParam.TRANSISTOR_JFET_GATE_CHARGE] = new EnumDisplayParams("Gate charge (nC)"),
                [MetaSearchParam.TRANSISTOR_JFET_RISE_TIME] = new EnumDisplayParams("Rise Time (nS)"),
                [MetaSearchParam.TRANSISTOR_JFET_COSS] = new EnumDisplayParams("Coss (pF)"),
                [MetaSearchParam.TRANSISTOR_JFET_RDS_ON] = new EnumDisplayParams("Rds(on) (Ohm)"),
                
                [MetaSearchParam.TRANSISTOR_MOSFET_CHANNEL] = new EnumDisplayParams("Channel"),
                [MetaSearchParam.TRANSISTOR_MOSFET_PD_MAX] = new EnumDisplayParams("Pd (W)"),
                [MetaSearchParam.TRANSISTOR_MOSFET_UDS] = new EnumDisplayParams("Vds (V)"),
                [MetaSearchParam.TRANSISTOR_MOSFET_UGS] = new EnumDisplayParams("Vgs(max) (V)"),
                [MetaSearchParam.TRANSISTOR_MOSFET_UGS_THRESHOLD] = new EnumDisplayParams("Vgs(th) (V)"),
                [MetaSearchParam.TRANSISTOR_MOSFET_ID_MAX] = new EnumDisplayParams("Idmax (A)"),
                [MetaSearchParam.TRANSISTOR_MOSFET_TJ_MAX] =  new EnumDisplayParams("Tj (°C)"),
                [MetaSearchParam.TRANSISTOR_MOSFET_GATE_CHARGE] = new EnumDisplayParams("Gate charge (nC)"),
                [MetaSearchParam.TRANSISTOR_MOSFET_RISE_TIME] = new EnumDisplayParams("Rise Time (nS)"),
                [MetaSearchParam.TRANSISTOR_MOSFET_COSS] = new EnumDisplayParams("Coss (pF)"),
                [MetaSearchParam.TRANSISTOR_MOSFET_RDS_ON] = new EnumDisplayParams("Rds(on) (Ohm)"),
                [MetaSearchParam.TRANSISTOR_MOSFET_LOGIC_LEVEL] = new EnumDisplayParams("Logic level"),
                
                [MetaSearchParam.TRANSISTOR_UJT_UB2E] = new EnumDisplayParams("Vb2e (V)"),
                [MetaSearchParam.TRANSISTOR_UJT_IERMS] = new EnumDisplayParams("Ie(rms) (mA)"),
            
                [MetaSearchParam.TRIGGER_DIAC_UBO] =  new EnumDisplayParams("Vbo (V)"),
                [MetaSearchParam.TRIGGER_DIAC_ITRM] =  new EnumDisplayParams("Itrm (A)"),
                
                [MetaSearchParam.TRIGGER_SCR_UDRM] =  new EnumDisplayParams("Vdrm (V)"),
                [MetaSearchParam.TRIGGER_SCR_IT_RMS] =  new EnumDisplayParams("It(rms) (A)"),
                [MetaSearchParam.TRIGGER_SCR_UT] =  new EnumDisplayParams("Vt (V)"),
                [MetaSearchParam.TRIGGER_SCR_IGT] =  new EnumDisplayParams("Igt (mA)"),
                [MetaSearchParam.TRIGGER_SCR_UGT] =  new EnumDisplayParams("Vgt (V)"),
                [MetaSearchParam.TRIGGER_SCR_IH] =  new EnumDisplayParams("Ih (mA)"),
                [MetaSearchParam.TRIGGER_SCR_DIDT] =  new EnumDisplayParams("dI/dt (A/µs)"),
                [MetaSearchParam.TRIGGER_SCR_DUDT] =  new EnumDisplayParams("dU/dt (V/µs)"),
                
                [MetaSearchParam.TRIGGER_TRIAC_UDRM] =  new EnumDisplayParams("Vdrm (V)"),
                [MetaSearchParam.TRIGGER_TRIAC_IT_RMS] =  new EnumDisplayParams("It(rms) (A)"),
                [MetaSearchParam.TRIGGER_TRIAC_UT] =  new EnumDisplayParams("Vt (V)"),
                [MetaSearchParam.TRIGGER_TRIAC_IGT] =  new EnumDisplayParams("Igt (mA)"),
                [MetaSearchParam.TRIGGER_TRIAC_UGT] =  new EnumDisplayParams("Vgt (V)"),
                [MetaSearchParam.TRIGGER_TRIAC_IH] =  new EnumDisplayParams("Ih (mA)"),
                [MetaSearchParam.TRIGGER_TRIAC_DIDT] =  new EnumDisplayParams("dI/dt (A/µs)"),
                [MetaSearchParam.TRIGGER_TRIAC_DUDT] =  new EnumDisplayParams("dU/dt (V/µs)"),
                
                [MetaSearchParam.OPTO_OPTOCOUPLER_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_TYPE] = new EnumDisplayParams("Output type"),
                [MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_VOLTAGE] = new EnumDisplayParams("Vout (V)"),
                [MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_CURRENT] = new EnumDisplayParams("Iout (mA)"),
                
                [MetaSearchParam.DIGITAL_INTERFACE_FUNCTION] = new EnumDisplayParams("Function"),
                [MetaSearchParam.DIGITAL_INTERFACE_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.DIGITAL_INTERFACE_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.DIGITAL_INTERFACE_SPEED] = new EnumDisplayParams("Speed (kBps)"),
                [MetaSearchParam.DIGITAL_INTERFACE_VCC] = new EnumDisplayParams("Vcc (V)"),
                
                [MetaSearchParam.DIGITAL_RTC_INTERFACE] = new EnumDisplayParams("Interface"),
                [MetaSearchParam.DIGITAL_RTC_VCC] = new EnumDisplayParams("Vcc (V)"),
                
                [MetaSearchParam.DIGITAL_4000_FUNCTION] = new EnumDisplayParams("Function"),
                [MetaSearchParam.DIGITAL_4000_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.DIGITAL_4000_VCC] = new EnumDisplayParams("Vcc (V)"),
                
                [MetaSearchParam.DIGITAL_7400_FAMILY] = new EnumDisplayParams("Family"),
                [MetaSearchParam.DIGITAL_7400_FUNCTION] = new EnumDisplayParams("Function"),
                [MetaSearchParam.DIGITAL_7400_CHANNELS] = new EnumDisplayParams("Channels"),
                [MetaSearchParam.DIGITAL_7400_VCC] = new EnumDisplayParams("Vcc (V)"),
                
                [MetaSearchParam.DIGITAL_MEMORY_EPROM_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.DIGITAL_MEMORY_EPROM_WORD_WIDE] = new EnumDisplayParams("Word wide"),
                [MetaSearchParam.DIGITAL_MEMORY_EPROM_CAPACITY] = new EnumDisplayParams("Capacity"),
                [MetaSearchParam.DIGITAL_MEMORY_EPROM_READ_TIME] = new EnumDisplayParams("Read time (nS)"),
                [MetaSearchParam.DIGITAL_MEMORY_EPROM_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.DIGITAL_MEMORY_EPROM_VPP] = new EnumDisplayParams("Vpp (V)"),
                
                [MetaSearchParam.DIGITAL_MEMORY_PARALLEL_EEPROM_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.DIGITAL_MEMORY_PARALLEL_EEPROM_CAPACITY] = new EnumDisplayParams("Capacity"),
                [MetaSearchParam.DIGITAL_MEMORY_PARALLEL_EEPROM_READ_TIME] = new EnumDisplayParams("Read time (nS)"),
                [MetaSearchParam.DIGITAL_MEMORY_PARALLEL_EEPROM_VCC] = new EnumDisplayParams("Vcc (V)"),
                
                [MetaSearchParam.DIGITAL_MEMORY_RAM_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.DIGITAL_MEMORY_RAM_CAPACITY] = new EnumDisplayParams("Capacity"),
                [MetaSearchParam.DIGITAL_MEMORY_RAM_READ_TIME] = new EnumDisplayParams("Read time (nS)"),
                [MetaSearchParam.DIGITAL_MEMORY_RAM_VCC] = new EnumDisplayParams("Vcc (V)"),
                
                [MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_INTERFACE] = new EnumDisplayParams("Interface"),
                [MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_INTERFACE_SPEED] = new EnumDisplayParams("IF Speed"),
                [MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_CAPACITY] = new EnumDisplayParams("Capacity"),
                [MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_VCC] = new EnumDisplayParams("Vcc (V)"),
                
                [MetaSearchParam.MCU_8051_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.MCU_8051_CLOCK] = new EnumDisplayParams("Clock (MHz)"),
                [MetaSearchParam.MCU_8051_FLASH] = new EnumDisplayParams("Flash (kB)"),
                [MetaSearchParam.MCU_8051_SRAM] = new EnumDisplayParams("SRAM (Byte)"),
                [MetaSearchParam.MCU_8051_EEPROM] = new EnumDisplayParams("EEPROM (Byte)"),
                [MetaSearchParam.MCU_8051_GPIO] = new EnumDisplayParams("GPIO count"),
                [MetaSearchParam.MCU_8051_ADC] = new EnumDisplayParams("ADC channels"),
                [MetaSearchParam.MCU_8051_PWM] = new EnumDisplayParams("PWM outputs"),
                
                [MetaSearchParam.MCU_AVR_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.MCU_AVR_CLOCK] = new EnumDisplayParams("Clock (MHz)"),
                [MetaSearchParam.MCU_AVR_FLASH] = new EnumDisplayParams("Flash (kB)"),
                [MetaSearchParam.MCU_AVR_SRAM] = new EnumDisplayParams("SRAM (Byte)"),
                [MetaSearchParam.MCU_AVR_EEPROM] = new EnumDisplayParams("EEPROM (Byte)"),
                [MetaSearchParam.MCU_AVR_GPIO] = new EnumDisplayParams("GPIO count"),
                [MetaSearchParam.MCU_AVR_ADC] = new EnumDisplayParams("ADC channels"),
                [MetaSearchParam.MCU_AVR_PWM] = new EnumDisplayParams("PWM outputs"),
                
                [MetaSearchParam.MCU_MSP_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.MCU_MSP_CLOCK] = new EnumDisplayParams("Clock (MHz)"),
                [MetaSearchParam.MCU_MSP_FLASH] = new EnumDisplayParams("Flash (kB)"),
                [MetaSearchParam.MCU_MSP_SRAM] = new EnumDisplayParams("SRAM (kB)"),
                [MetaSearchParam.MCU_MSP_EEPROM] = new EnumDisplayParams("EEPROM (kB)"),
                [MetaSearchParam.MCU_MSP_GPIO] = new EnumDisplayParams("GPIO count"),
                [MetaSearchParam.MCU_MSP_ADC] = new EnumDisplayParams("ADC channels"),
                [MetaSearchParam.MCU_MSP_PWM] = new EnumDisplayParams("PWM outputs"),
            
                [MetaSearchParam.MCU_PIC_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.MCU_PIC_CLOCK] = new EnumDisplayParams("Clock (MHz)"),
                [MetaSearchParam.MCU_PIC_FLASH] = new EnumDisplayParams("Flash (kB)"),
                [MetaSearchParam.MCU_PIC_SRAM] = new EnumDisplayParams("SRAM (Byte)"),
                [MetaSearchParam.MCU_PIC_EEPROM] = new EnumDisplayParams("EEPROM (Byte)"),
                [MetaSearchParam.MCU_PIC_GPIO] = new EnumDisplayParams("GPIO count"),
                [MetaSearchParam.MCU_PIC_ADC] = new EnumDisplayParams("ADC channels"),
                [MetaSearchParam.MCU_PIC_PWM] = new EnumDisplayParams("PWM outputs"),
                
                [MetaSearchParam.MCU_PIC24_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.MCU_PIC24_CLOCK] = new EnumDisplayParams("Clock (MHz)"),
                [MetaSearchParam.MCU_PIC24_FLASH] = new EnumDisplayParams("Flash (kB)"),
                [MetaSearchParam.MCU_PIC24_SRAM] = new EnumDisplayParams("SRAM (kB)"),
                [MetaSearchParam.MCU_PIC24_EEPROM] = new EnumDisplayParams("EEPROM (Byte)"),
                [MetaSearchParam.MCU_PIC24_GPIO] = new EnumDisplayParams("GPIO count"),
                [MetaSearchParam.MCU_PIC24_ADC] = new EnumDisplayParams("ADC channels"),
                [MetaSearchParam.MCU_PIC24_PWM] = new EnumDisplayParams("PWM outputs"),
            
                [MetaSearchParam.MCU_STM8_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.MCU_STM8_CLOCK] = new EnumDisplayParams("Clock (MHz)"),
                [MetaSearchParam.MCU_STM8_FLASH] = new EnumDisplayParams("Flash (kB)"),
                [MetaSearchParam.MCU_STM8_SRAM] = new EnumDisplayParams("SRAM (kB)"),
                [MetaSearchParam.MCU_STM8_EEPROM] = new EnumDisplayParams("EEPROM (Byte)"),
                [MetaSearchParam.MCU_STM8_GPIO] = new EnumDisplayParams("GPIO count"),
                [MetaSearchParam.MCU_STM8_ADC] = new EnumDisplayParams("ADC channels"),
                [MetaSearchParam.MCU_STM8_PWM] = new EnumDisplayParams("PWM outputs"),
                
                [MetaSearchParam.MCU_STM32_VCC] = new EnumDisplayParams("Vcc (V)"),
                [MetaSearchParam.MCU_STM32_CLOCK] = new EnumDisplayParams("Clock (MHz)"),
                [MetaSearchParam.MCU_STM32_FLASH] = new EnumDisplayParams("Flash (kB)"),
                [MetaSearchParam.MCU_STM32_SRAM] = new EnumDisplayParams("SRAM (kB)"),
                [MetaSearchParam.MCU_STM32_EEPROM] = new EnumDisplayParams("EEPROM (Byte)"),
                [MetaSearchParam.MCU_STM32_GPIO] = new EnumDisplayParams("GPIO count"),
                [MetaSearchParam.MCU_STM32_ADC] = new EnumDisplayParams("ADC channels"),
                [MetaSearchParam.MCU_STM32_PWM] = new EnumDisplayParams("PWM outputs"),

                [MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_DIELECTRIC] = new EnumDisplayParams("Dielectric"),
                [MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_VOLTAGE_DC] = new EnumDisplayParams("Voltage DC (V)"),
                [MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_VOLTAGE_AC] = new EnumDisplayParams("Voltage AC (V)"),
                [MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_TOLERANCE] = new EnumDisplayParams("Tolerance (%)"),
                [MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_SAFETY] = new EnumDisplayParams("Safety"),

                [MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_VOLTAGE] = new EnumDisplayParams("Voltage (V)"),
                [MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_TOLERANCE] = new EnumDisplayParams("Tolerance (%)"),
                [MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_MAXTEMP] = new EnumDisplayParams("Max. Temp. (°C)"),
                [MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_ORIENTATION] = new EnumDisplayParams("Orientation"),
                [MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_LOWESR] = new EnumDisplayParams("Low ESR"),
                [MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_DIAMETER] = new EnumDisplayParams("Diameter (mm)"),
                [MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_LENGTH] = new EnumDisplayParams("Length (mm)"),

                [MetaSearchParam.PASSIVE_CAPACITOR_FILM_DIELECTRIC] = new EnumDisplayParams("Dielectric"),
                [MetaSearchParam.PASSIVE_CAPACITOR_FILM_VOLTAGE_DC] = new EnumDisplayParams("Voltage DC (V)"),
                [MetaSearchParam.PASSIVE_CAPACITOR_FILM_VOLTAGE_AC] = new EnumDisplayParams("Voltage AC (V)"),
                [MetaSearchParam.PASSIVE_CAPACITOR_FILM_TOLERANCE] = new EnumDisplayParams("Tolerance (%)"),
                [MetaSearchParam.PASSIVE_CAPACITOR_FILM_SAFETY] = new EnumDisplayParams("Safety"),
                
                [MetaSearchParam.PASSIVE_INDUCTOR_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.PASSIVE_INDUCTOR_CURRENT] = new EnumDisplayParams("Current"),
                [MetaSearchParam.PASSIVE_INDUCTOR_RESISTANCE] = new EnumDisplayParams("Resistance"),
                [MetaSearchParam.PASSIVE_INDUCTOR_TOLERANCE] = new EnumDisplayParams("Tolerance (%)"),
                
                [MetaSearchParam.PASSIVE_RESISTOR_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.PASSIVE_RESISTOR_POWER] = new EnumDisplayParams("Power (W)"),
                [MetaSearchParam.PASSIVE_RESISTOR_TOLERANCE] = new EnumDisplayParams("Tolerance (%)"),
                [MetaSearchParam.PASSIVE_RESISTOR_VOLTAGE] = new EnumDisplayParams("Voltage (V)"),
                [MetaSearchParam.PASSIVE_RESISTOR_TEMP_CO] = new EnumDisplayParams("Tempco (ppm/°C)"),
                
                [MetaSearchParam.PASSIVE_QUARTZ_TYPE] = new EnumDisplayParams("Type"),
                [MetaSearchParam.PASSIVE_QUARTZ_FREQUENCY] = new EnumDisplayParams("Frequency (MHz)"),
                
                [MetaSearchParam.PASSIVE_TRANSFORMER_POWER] = new EnumDisplayParams("Power (VA)"),
                [MetaSearchParam.PASSIVE_TRANSFORMER_PRIMARY_V1] = new EnumDisplayParams("Primary V1 (V)"),
                [MetaSearchParam.PASSIVE_TRANSFORMER_PRIMARY_V2] = new EnumDisplayParams("Primary V2 (V)"),
                [MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_V1] = new EnumDisplayParams("Sec. V1 (V)"),
                [MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_I1] = new EnumDisplayParams("Sec. I1 (A)"),
                [MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_V2] = new EnumDisplayParams("Sec. V2 (V)"),
                [MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_I2] = new EnumDisplayParams("Sec. I2 (A)")
            };
            
            // Converting the builder here is the only assignment of the public table. The builder
            // is a local, so nothing else can add entries to it afterwards. Any enum value not
            // listed above has no entry in the resulting table.
            // GetMetaSearchParamDisplayParamsForCategory still includes such a value in the
            // allowed set it passes on. A new parameter therefore needs a line in the initializer
            // above to receive a label.
            MetaSearchParamDisplayParams = builder.ToReadOnly();

            // Each inner list names parameters from different categories that
            // IsMetaParamIdMatchOrSimilar treats as matching one another. Group sizes range from
            // two to seven members. A parameter that measures the same quantity but carries a
            // different unit label is kept in a separate group, as the two MCU SRAM lists show.
            // Adding a value to an existing group makes it match every member of that group.
            // Placing it in a new list links it only to that list's members.
            similarMetaParams = new List<List<MetaSearchParam>>()
            {
                new List<MetaSearchParam> {MetaSearchParam.ANALOG_OPAMP_CHANNELS, MetaSearchParam.ANALOG_COMPARATOR_CHANNELS},
                new List<MetaSearchParam> {MetaSearchParam.ANALOG_OPAMP_SINGLE_VCC, MetaSearchParam.ANALOG_COMPARATOR_SINGLE_VCC},
                new List<MetaSearchParam> {MetaSearchParam.ANALOG_OPAMP_DOUBLE_VCC, MetaSearchParam.ANALOG_COMPARATOR_DOUBLE_VCC},

                new List<MetaSearchParam> {MetaSearchParam.ANALOG_ADC_CHANNELS, MetaSearchParam.ANALOG_DAC_CHANNELS, MetaSearchParam.ANALOG_DIGIPOT_CHANNELS},
                new List<MetaSearchParam> { MetaSearchParam.ANALOG_ADC_INTERFACE, MetaSearchParam.ANALOG_DAC_INTERFACE, MetaSearchParam.ANALOG_DIGIPOT_INTERFACE },
                new List<MetaSearchParam> { MetaSearchParam.ANALOG_ADC_RESOLUTION, MetaSearchParam.ANALOG_DAC_RESOLUTION },
                new List<MetaSearchParam> { MetaSearchParam.ANALOG_ADC_SPEED, MetaSearchParam.ANALOG_DAC_SPEED },
                new List<MetaSearchParam> { MetaSearchParam.ANALOG_ADC_VCC, MetaSearchParam.ANALOG_DAC_VCC, MetaSearchParam.ANALOG_DIGIPOT_VCC },

                new List<MetaSearchParam> { MetaSearchParam.ANALOG_LINEAR_REGULATOR_VIN, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VIN, MetaSearchParam.ANALOG_SMPS_CONTROLLER_VIN },
                new List<MetaSearchParam> { MetaSearchParam.ANALOG_LINEAR_REGULATOR_IOUT, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_IOUT },
                new List<MetaSearchParam> { MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VOUT, MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_VOUT },
                new List<MetaSearchParam> { MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT_RANGE, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VOUT_RANGE, MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_VOUT_RANGE},
                new List<MetaSearchParam> { MetaSearchParam.ANALOG_SWITCHED_REGULATOR_FSW, MetaSearchParam.ANALOG_SMPS_CONTROLLER_FSW },

                new List<MetaSearchParam> { MetaSearchParam.DIODE_RECTIFIER_TYPE, MetaSearchParam.DIODE_SCHOTTKY_TYPE },
                new List<MetaSearchParam> { MetaSearchParam.DIODE_BRIDGE_URRM, MetaSearchParam.DIODE_RECTIFIER_URRM, MetaSearchParam.DIODE_SCHOTTKY_URRM, MetaSearchParam.DIODE_SWITCH_URRM },
                new List<MetaSearchParam> { MetaSearchParam.DIODE_BRIDGE_IF, MetaSearchParam.DIODE_RECTIFIER_IF, MetaSearchParam.DIODE_SCHOTTKY_IF, MetaSearchParam.DIODE_SWITCH_IF },
                new List<MetaSearchParam> { MetaSearchParam.DIODE_RECTIFIER_VF, MetaSearchParam.DIODE_SWITCH_VF, MetaSearchParam.DIODE_SCHOTTKY_VF },
                new List<MetaSearchParam> { MetaSearchParam.DIODE_RECTIFIER_TRR, MetaSearchParam.DIODE_SWITCH_TRR },
                
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_BJT_PD_MAX, MetaSearchParam.TRANSISTOR_MOSFET_PD_MAX, MetaSearchParam.TRANSISTOR_JFET_PD_MAX, MetaSearchParam.TRANSISTOR_IGBT_PD_MAX },
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_BJT_UCE, MetaSearchParam.TRANSISTOR_IGBT_UCE },
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_BJT_IC_MAX, MetaSearchParam.TRANSISTOR_IGBT_IC_MAX },
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_BJT_TJ_MAX, MetaSearchParam.TRANSISTOR_MOSFET_TJ_MAX, MetaSearchParam.TRANSISTOR_JFET_TJ_MAX, MetaSearchParam.TRANSISTOR_IGBT_TJ_MAX },
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_BJT_COLLECTOR_CAP, MetaSearchParam.TRANSISTOR_IGBT_CC },
                
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_MOSFET_CHANNEL, MetaSearchParam.TRANSISTOR_JFET_CHANNEL },
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_MOSFET_UDS, MetaSearchParam.TRANSISTOR_JFET_UDS },
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_MOSFET_UGS, MetaSearchParam.TRANSISTOR_JFET_UGS },
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_MOSFET_ID_MAX, MetaSearchParam.TRANSISTOR_JFET_ID_MAX },
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_MOSFET_GATE_CHARGE, MetaSearchParam.TRANSISTOR_JFET_GATE_CHARGE, MetaSearchParam.TRANSISTOR_IGBT_GATE_CHARGE },
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_MOSFET_RISE_TIME, MetaSearchParam.TRANSISTOR_JFET_RISE_TIME, MetaSearchParam.TRANSISTOR_IGBT_RISE_TIME },
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_MOSFET_COSS, MetaSearchParam.TRANSISTOR_JFET_COSS },
                new List<MetaSearchParam> { MetaSearchParam.TRANSISTOR_MOSFET_RDS_ON, MetaSearchParam.TRANSISTOR_JFET_RDS_ON },

                new List<MetaSearchParam> { MetaSearchParam.TRIGGER_SCR_UDRM, MetaSearchParam.TRIGGER_TRIAC_UDRM },
                new List<MetaSearchParam> { MetaSearchParam.TRIGGER_SCR_IT_RMS, MetaSearchParam.TRIGGER_TRIAC_IT_RMS, MetaSearchParam.TRIGGER_DIAC_ITRM },
                new List<MetaSearchParam> { MetaSearchParam.TRIGGER_SCR_UT, MetaSearchParam.TRIGGER_TRIAC_UT },
                new List<MetaSearchParam> { MetaSearchParam.TRIGGER_SCR_IGT, MetaSearchParam.TRIGGER_TRIAC_IGT },
                new List<MetaSearchParam> { MetaSearchParam.TRIGGER_SCR_UGT, MetaSearchParam.TRIGGER_TRIAC_UGT },
                new List<MetaSearchParam> { MetaSearchParam.TRIGGER_SCR_IH, MetaSearchParam.TRIGGER_TRIAC_IH },
                new List<MetaSearchParam> { MetaSearchParam.TRIGGER_SCR_DIDT, MetaSearchParam.TRIGGER_TRIAC_DIDT },
                new List<MetaSearchParam> { MetaSearchParam.TRIGGER_SCR_DUDT, MetaSearchParam.TRIGGER_TRIAC_DUDT },

                new List<MetaSearchParam> { MetaSearchParam.DIGITAL_MEMORY_EPROM_CAPACITY, MetaSearchParam.DIGITAL_MEMORY_PARALLEL_EEPROM_CAPACITY, MetaSearchParam.DIGITAL_MEMORY_RAM_CAPACITY, MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_CAPACITY },
                new List<MetaSearchParam> { MetaSearchParam.DIGITAL_MEMORY_EPROM_READ_TIME, MetaSearchParam.DIGITAL_MEMORY_PARALLEL_EEPROM_READ_TIME, MetaSearchParam.DIGITAL_MEMORY_RAM_READ_TIME },
                new List<MetaSearchParam> { MetaSearchParam.DIGITAL_MEMORY_EPROM_VCC, MetaSearchParam.DIGITAL_MEMORY_PARALLEL_EEPROM_VCC, MetaSearchParam.DIGITAL_MEMORY_RAM_VCC, MetaSearchParam.DIGITAL_MEMORY_SERIAL_EEPROM_VCC },
                
                new List<MetaSearchParam> { MetaSearchParam.DIGITAL_4000_CHANNELS, MetaSearchParam.DIGITAL_7400_CHANNELS },
                new List<MetaSearchParam> { MetaSearchParam.DIGITAL_4000_FUNCTION, MetaSearchParam.DIGITAL_7400_FUNCTION },
                new List<MetaSearchParam> { MetaSearchParam.DIGITAL_4000_VCC, MetaSearchParam.DIGITAL_7400_VCC },
                
                new List<MetaSearchParam> { MetaSearchParam.MCU_8051_VCC, MetaSearchParam.MCU_AVR_VCC, MetaSearchParam.MCU_MSP_VCC, MetaSearchParam.MCU_PIC_VCC, MetaSearchParam.MCU_PIC24_VCC, MetaSearchParam.MCU_STM8_VCC, MetaSearchParam.MCU_STM32_VCC},
                new List<MetaSearchParam> { MetaSearchParam.MCU_8051_CLOCK, MetaSearchParam.MCU_AVR_CLOCK, MetaSearchParam.MCU_MSP_CLOCK, MetaSearchParam.MCU_PIC_CLOCK, MetaSearchParam.MCU_PIC24_CLOCK, MetaSearchParam.MCU_STM8_CLOCK, MetaSearchParam.MCU_STM32_CLOCK},
                new List<MetaSearchParam> { MetaSearchParam.MCU_8051_FLASH, MetaSearchParam.MCU_AVR_FLASH, MetaSearchParam.MCU_MSP_FLASH, MetaSearchParam.MCU_PIC_FLASH, MetaSearchParam.MCU_PIC24_FLASH, MetaSearchParam.MCU_STM8_FLASH, MetaSearchParam.MCU_STM32_FLASH},
                new List<MetaSearchParam> { MetaSearchParam.MCU_8051_SRAM, MetaSearchParam.MCU_AVR_SRAM, MetaSearchParam.MCU_PIC_SRAM},
                new List<MetaSearchParam> { MetaSearchParam.MCU_MSP_SRAM, MetaSearchParam.MCU_PIC24_SRAM, MetaSearchParam.MCU_STM8_SRAM, MetaSearchParam.MCU_STM32_SRAM},
                new List<MetaSearchParam> { MetaSearchParam.MCU_8051_EEPROM, MetaSearchParam.MCU_AVR_EEPROM, MetaSearchParam.MCU_MSP_EEPROM, MetaSearchParam.MCU_PIC_EEPROM, MetaSearchParam.MCU_PIC24_EEPROM, MetaSearchParam.MCU_STM8_EEPROM, MetaSearchParam.MCU_STM32_EEPROM},
                new List<MetaSearchParam> { MetaSearchParam.MCU_8051_GPIO, MetaSearchParam.MCU_AVR_GPIO, MetaSearchParam.MCU_MSP_GPIO, MetaSearchParam.MCU_PIC_GPIO, MetaSearchParam.MCU_PIC24_GPIO, MetaSearchParam.MCU_STM8_GPIO, MetaSearchParam.MCU_STM32_GPIO},
                new List<MetaSearchParam> { MetaSearchParam.MCU_8051_ADC, MetaSearchParam.MCU_AVR_ADC, MetaSearchParam.MCU_MSP_ADC, MetaSearchParam.MCU_PIC_ADC, MetaSearchParam.MCU_PIC24_ADC, MetaSearchParam.MCU_STM8_ADC, MetaSearchParam.MCU_STM32_ADC},
                new List<MetaSearchParam> { MetaSearchParam.MCU_8051_PWM, MetaSearchParam.MCU_AVR_PWM, MetaSearchParam.MCU_MSP_PWM, MetaSearchParam.MCU_PIC_PWM, MetaSearchParam.MCU_PIC24_PWM, MetaSearchParam.MCU_STM8_PWM, MetaSearchParam.MCU_STM32_PWM},

                new List<MetaSearchParam> { MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_VOLTAGE_DC, MetaSearchParam.PASSIVE_CAPACITOR_FILM_VOLTAGE_DC, MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_VOLTAGE },
                new List<MetaSearchParam> { MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_VOLTAGE_AC, MetaSearchParam.PASSIVE_CAPACITOR_FILM_VOLTAGE_AC },
                new List<MetaSearchParam> { MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_TOLERANCE, MetaSearchParam.PASSIVE_CAPACITOR_FILM_TOLERANCE, MetaSearchParam.PASSIVE_CAPACITOR_ELECTROLITIC_TOLERANCE },
                new List<MetaSearchParam> { MetaSearchParam.PASSIVE_CAPACITOR_CERAMIC_SAFETY, MetaSearchParam.PASSIVE_CAPACITOR_FILM_SAFETY }
            };

        }
    }
}
