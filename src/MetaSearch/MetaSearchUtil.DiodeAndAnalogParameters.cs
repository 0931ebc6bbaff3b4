/*
 * Turns a free-text part description into typed parameters for diode, thyristor and analog part
 * families, one private method per family. Each method adds entries to the caller's parameter list
 * through AddParamToList, either from fixed keyword checks or from Parse* helpers. Every Parse*
 * helper takes the current description and returns a string that is then passed to the next
 * helper, so the order of calls within a method is part of its behaviour. Keyword checks are
 * written as if/else-if chains, so the first matching phrase decides the value and later phrases
 * are never tested. Matched phrases mostly carry surrounding spaces, so they only hit whole tokens
 * inside the padded text.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Text.RegularExpressions;
using MCore;
using MCore.Utils;
using MyParts.Model;

namespace MyParts.MetaSearch
{
    public static partial class MetaSearchUtil
    {
        /// <summary>
        /// Fills TRIAC parameters by running four parsers in a fixed order: repetitive peak
        /// voltage, gate trigger current, RMS on-state current and dv/dt slew rate. Each parser
        /// receives the description returned by the one before it.
        /// </summary>
        private static void GetParametersTRIAC(IList<MetaPartParameter> parameters, string description)
        {
            description = ParseSingleVoltageMax(description, parameters, MetaSearchParam.TRIGGER_TRIAC_UDRM, 100000);
            description = ParseCurrentGate(description, parameters, MetaSearchParam.TRIGGER_TRIAC_IGT);
            description = ParseCurrentAmper(description, parameters, MetaSearchParam.TRIGGER_TRIAC_IT_RMS);
            description = ParseSlewRate(description, parameters, MetaSearchParam.TRIGGER_TRIAC_DUDT);
        }

        /// <summary>
        /// Sets the bridge phase type from keywords, then parses the maximum reverse voltage and
        /// the forward current.
        /// </summary>
        private static void GetParameterDiodeBridge(IList<MetaPartParameter> parameters, string description)
        {
            // Single-phase phrases are tested first, so a description naming both "1-phase" and
            // "3-phase" is recorded as 1-Phase. If neither phrase appears, no bridge type is
            // added.
            if (description.ContainsIgnoreCaseAny(" single-phase ", " single phase ", " 1-phase ", " 1 phase ", " Single - Phase ", " 1phase "))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_BRIDGE_TYPE, "1-Phase");
            }
            else if (description.ContainsIgnoreCaseAny(" three phase ", " 3-phase ", " 3 phase ", " 3phase "))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_BRIDGE_TYPE, "3-Phase");
            }
            // Voltage is parsed before current, so the current parser sees the string that the
            // voltage parser returns.
            description = ParseSingleVoltageMax(description, parameters, MetaSearchParam.DIODE_BRIDGE_URRM, 100000);
            description = ParseCurrentAmper(description, parameters, MetaSearchParam.DIODE_BRIDGE_IF);
        }

        /// <summary>
        /// Records configuration (Single/Double) and recovery speed from keywords, then parses
        /// reverse voltage, forward current, reverse recovery time and forward voltage in that
        /// order.
        /// </summary>
        private static void GetParameterDiodeRectifier(IList<MetaPartParameter> parameters, string description)
        {
            // " Single " wins over any dual or common-cathode wording because it is checked first.
            // " CC " also matches as a token, so "… CC …" is read as Double.
            if (description.ContainsIgnoreCaseAny(" Single "))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_RECTIFIER_TYPE, "Single");
            }
            else if (description.ContainsIgnoreCaseAny(" Double ", " Common Cathode ", " Common Anode ", " CC ", " Dual "))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_RECTIFIER_TYPE, "Double");
            }
            // Any fast-recovery wording takes priority over " Standard ". The last phrase "
            // RECT.FAST" has no trailing space, so it also matches when more text follows.
            if (description.ContainsIgnoreCaseAny(" Fast ", " Ultrafast ", " Superfast ", " Hyperfast ", " Ultra-fast ", " Super-fast ", " Hyper-fast ", " RECT.FAST"))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_RECTIFIER_RECOVERY, "Fast");
            }
            else if (description.ContainsIgnoreCaseAny(" Standard ", " Normal "))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_RECTIFIER_RECOVERY, "Standard");
            }
            description = ParseSingleVoltageMax(description, parameters, MetaSearchParam.DIODE_RECTIFIER_URRM, 100000);
            description = ParseCurrentAmper(description, parameters, MetaSearchParam.DIODE_RECTIFIER_IF);
            description = ParseTimeNanosec(description, parameters, MetaSearchParam.DIODE_RECTIFIER_TRR);
            // The pattern needs the literal "Vf=" directly before the number and a unit word after
            // it. For example, " Vf=1.1V " yields 1.1. A bare "Vf=1.1 " does not match here.
            description = ParseSingleVoltageMax(description, parameters, MetaSearchParam.DIODE_RECTIFIER_VF, 100000, " (?:Vf=)([.0-9]+)(?:V|Volts|VOLTS|VOLTAGE) ");
        }

        /// <summary>
        /// Same configuration keywords as the rectifier, then reverse voltage, forward current and
        /// forward voltage. There is no recovery-type or recovery-time step.
        /// </summary>
        private static void GetParameterDiodeSchottky(IList<MetaPartParameter> parameters, string description)
        {
            if (description.ContainsIgnoreCaseAny(" Single "))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_SCHOTTKY_TYPE, "Single");
            }
            else if (description.ContainsIgnoreCaseAny(" Double ", " Common Cathode ", " Common Anode ", " CC ", " Dual "))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_SCHOTTKY_TYPE, "Double");
            }
            description = ParseSingleVoltageMax(description, parameters, MetaSearchParam.DIODE_SCHOTTKY_URRM, 100000);
            description = ParseCurrentAmper(description, parameters, MetaSearchParam.DIODE_SCHOTTKY_IF);
            // Unlike the rectifier and switch patterns, the unit group is optional here, so "
            // Vf=0.55 " with no unit is still accepted as 0.55.
            description = ParseSingleVoltageMax(description, parameters, MetaSearchParam.DIODE_SCHOTTKY_VF, 100000, " (?:Vf=)([.0-9]+)(?:V|Volts|VOLTS|VOLTAGE)? ");
        }

        /// <summary>
        /// Parses reverse voltage, forward current, "Vf=" forward voltage and reverse recovery
        /// time. The order differs from the rectifier: Vf is parsed before trr here.
        /// </summary>
        private static void GetParameterDiodeSwitch(IList<MetaPartParameter> parameters, string description)
        {
            description = ParseSingleVoltageMax(description, parameters, MetaSearchParam.DIODE_SWITCH_URRM, 100000);
            description = ParseCurrentAmper(description, parameters, MetaSearchParam.DIODE_SWITCH_IF);
            description = ParseSingleVoltageMax(description, parameters, MetaSearchParam.DIODE_SWITCH_VF, 100000, " (?:Vf=)([.0-9]+)(?:V|Volts|VOLTS|VOLTAGE) ");
            description = ParseTimeNanosec(description, parameters, MetaSearchParam.DIODE_SWITCH_TRR);
        }

        /// <summary>
        /// Records TVS direction only when the wording is unambiguous, then parses breakdown
        /// voltage and peak pulse power.
        /// </summary>
        private static void GetParameterDiodeTVS(IList<MetaPartParameter> parameters, string description)
        {
            // Each branch is blocked by the opposite prefix anywhere in the text. " Uni" and " Bi"
            // are also prefixes of the direction words themselves. For example, "… Unidirectional
            // … Bidirectional …" fails the first test because it contains " Bi" and fails the
            // second because it contains " Uni", so no type is added.
            if (!description.ContainsIgnoreCase(" Bi") && description.ContainsIgnoreCaseAny(" Unidirectional ", " Unidir ", "Uni-Dir", " UNIDIR. "))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_TVS_TYPE, "Unidirectional");
            }
            else if (!description.ContainsIgnoreCase(" Uni") && description.ContainsIgnoreCaseAny(" Bidirectional ", " Bidir ", " Bi-Dir ", " BIDIR. "))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_TVS_TYPE, "Bidirectional");
            }
            description = ParseSingleVoltageMax(description, parameters, MetaSearchParam.DIODE_TVS_UBR, 100000);
            description = ParsePowerWatt(description, parameters, MetaSearchParam.DIODE_TVS_PPPM);
        }

        /// <summary>
        /// Parses the nominal Zener voltage from a "VZ nom" phrase, then picks the power rating.
        /// Fixed phrases are checked first, and the generic watt parser runs only as the fallback.
        /// </summary>
        private static void GetParameterDiodeZener(IList<MetaPartParameter> parameters, string description)
        {
            // The custom pattern needs " VZ nom " before the number and allows an optional k/K
            // between the number and the unit word. For example, " VZ nom 5.1V " gives the number
            // 5.1 with no k group.
            description = ParseSingleVoltageMax(description, parameters, MetaSearchParam.DIODE_ZENER_UZ, 100000, "(?: VZ nom )[\\- ]?([.0-9]+)[- ]?([kK])?(?:V|Volts|VOLTS|VOLTAGE) ");
            // " One Watt " becomes 1 W. The exact token sequence " 1 2 Watt " becomes 0.5 W. Both
            // fixed values are added without calling ParsePowerWatt.
            if (description.ContainsIgnoreCaseAny(" One Watt ", " One-watt "))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_ZENER_PTOT, "1", "W");
            }
            else if (description.ContainsIgnoreCaseAny(" 1 2 Watt "))
            {
                AddParamToList(parameters, MetaSearchParam.DIODE_ZENER_PTOT, "0.5", "W");
            }
            else
            {
                // Runs only when neither fixed phrase matched, so a description holds at most one
                // power entry from this method.
                description = ParsePowerWatt(description, parameters, MetaSearchParam.DIODE_ZENER_PTOT);
            }
        }

        /// <summary>
        /// Parses channel count, amplifier class, supply voltage range and output power, in that
        /// order.
        /// </summary>
        private static void GetParametersAUDIOAMP(IList<MetaPartParameter> parameters, string description)
        {
            description = ParseChannelCount(description, parameters, MetaSearchParam.ANALOG_AUDIO_AMP_CHANNELS);
            // The trailing space in each class phrase keeps the classes apart. " CLASS A " cannot
            // match "… CLASS AB …" because "B" follows the "A", so the order of these tests does
            // not change the result.
            if (description.ContainsIgnoreCaseAny(" CLASS A "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_AUDIO_AMP_CLASS, "A");
            }
            else if (description.ContainsIgnoreCaseAny(" CLASS AB "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_AUDIO_AMP_CLASS, "AB");
            }
            else if (description.ContainsIgnoreCaseAny(" CLASS B "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_AUDIO_AMP_CLASS, "B");
            }
            else if (description.ContainsIgnoreCaseAny(" CLASS C "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_AUDIO_AMP_CLASS, "C");
            }
            else if (description.ContainsIgnoreCaseAny(" CLASS D "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_AUDIO_AMP_CLASS, "D");
            }
            // Only the range id is given; both NONE arguments mean no extra single-value ids are
            // supplied for this family.
            description = ParseSingleVoltageRange(description, parameters, MetaSearchParam.ANALOG_AUDIO_AMP_VCC, MetaSearchParam.NONE, MetaSearchParam.NONE);
            description = ParsePowerWatt(description, parameters, MetaSearchParam.ANALOG_AUDIO_AMP_POWER);
        }

        /// <summary>
        /// Strips single-supply phrases, then parses channel count, dual (±) supply maximum, single
        /// supply range and response time.
        /// </summary>
        private static void GetParametersCOMPARATOR(IList<MetaPartParameter> parameters, string description)
        {
            // These are literal, case-sensitive replacements, so only "Single Supply" and
            // "single-supply" are removed, while "SINGLE SUPPLY" stays. Removal happens before any
            // parser runs, so none of them sees these phrases.
            description = Regex.Replace(description, "Single Supply", "");
            description = Regex.Replace(description, "single-supply", "");
            description = ParseChannelCount(description, parameters, MetaSearchParam.ANALOG_COMPARATOR_CHANNELS);
            // The dual-supply parser runs before the single-supply range parser, so the range
            // parser sees whatever string the dual-supply parser returns.
            description = ParseDoubleVoltageMax(description, parameters, MetaSearchParam.ANALOG_COMPARATOR_DOUBLE_VCC);
            description = ParseSingleVoltageRange(description, parameters, MetaSearchParam.ANALOG_COMPARATOR_SINGLE_VCC, MetaSearchParam.NONE, MetaSearchParam.NONE);
            description = ParseTimeNanosec(description, parameters, MetaSearchParam.ANALOG_COMPARATOR_TR);
        }

        /// <summary>
        /// The op-amp parser handles the most fields in this file: supply phrases are removed,
        /// channels and slew rate are parsed, then the two inline regexes, supply voltages,
        /// bandwidth and rail-to-rail keywords follow.
        /// </summary>
        private static void GetParametersOPAMP(IList<MetaPartParameter> parameters, string description)
        {
            // These are the same case-sensitive literal removals as in the comparator parser.
            description = Regex.Replace(description, "Single Supply", "");
            description = Regex.Replace(description, "single-supply", "");
            description = ParseChannelCount(description, parameters, MetaSearchParam.ANALOG_OPAMP_CHANNELS);
            description = ParseSlewRate(description, parameters, MetaSearchParam.ANALOG_OPAMP_SLEW_RATE);
            // " INPUT-NOISE-DENSITY-MAX 20 nV √Hz "
            var m = Regex.Match(description, " ([.0-9]+) ?nV +(Hz|rtHz|√Hz|SIGMAHz|SIGME Hz) ");
            // A successful match always has three groups: the whole match, the number and the
            // root-Hz spelling. If the number does not parse as an invariant double, nothing is
            // added and the text is left unchanged. Example: " 20 nV √Hz " adds 20 with unit
            // nV/√Hz.
            if (m.Success && m.Groups.Count == 3 && DoubleUtil.TryParseInvariant(m.Groups[1].Value, out var inoise))
            {
                // Replacing every occurrence of the matched text with a space keeps the space
                // padding the later token checks depend on.
                description = description.Replace(m.Groups[0].Value, " ");
                AddParamToList(parameters, MetaSearchParam.ANALOG_OPAMP_INPUT_NOISE, inoise.ToStringInvariant(), "nV/√Hz");
            }
            // " INPUT-OFFSET-CURRENT-MAX 1000 pA INPUT-OFFSET-VOLAGE-MAX 7 ?V OFFSET-MAX 7 ?V "
            m = Regex.Match(description, " ([.0-9]+) ?(u|U|µ|μ|m|M|\\?)V OFFSET-MAX ");
            // The number must be followed by an optional space, one prefix character, "V" and then
            // " OFFSET-MAX ". The "?" alternative accepts a prefix character that appears in the
            // text as a literal question mark.
            if (m.Success && m.Groups.Count == 3 && DoubleUtil.TryParseInvariant(m.Groups[1].Value, out var offMax))
            {
                description = description.Replace(m.Groups[0].Value, " ");
                // Groups[2] always holds one prefix character after a successful match. Trim only
                // normalises it before the comparison.
                var prefix = m.Groups[2].Value?.Trim();
                // Always convert to mV
                if (StringUtil.EqualsWithIgnoreCase("m", prefix))
                {
                    AddParamToList(parameters, MetaSearchParam.ANALOG_OPAMP_OFFSET, offMax.ToStringInvariant(), "mV");
                }
                else
                {
                    // Every prefix other than m is divided by 1000 to give millivolts. For
                    // example, " 7 ?V OFFSET-MAX " becomes 0.007 mV, while " 2 mV OFFSET-MAX "
                    // stays 2 mV.
                    AddParamToList(parameters, MetaSearchParam.ANALOG_OPAMP_OFFSET, (offMax / 1000).ToStringInvariant(), "mV");
                }
            }
            // Supply parsing runs after the noise and offset matches have been removed, so the
            // voltage parsers do not see those voltage-like phrases.
            description = ParseDoubleVoltageMax(description, parameters, MetaSearchParam.ANALOG_OPAMP_DOUBLE_VCC);
            description = ParseSingleVoltageRange(description, parameters, MetaSearchParam.ANALOG_OPAMP_SINGLE_VCC, MetaSearchParam.NONE, MetaSearchParam.NONE);
            description = ParseFrequencyMHz(description, parameters, MetaSearchParam.ANALOG_OPAMP_BW);
            // The combined input/output phrases must be tested before the input-only branch. "
            // Rail to Rail Input" has no trailing space, so it would also match "Rail to Rail
            // Input and Output" and record only the input side.
            if (description.ContainsIgnoreCaseAny(" Rail to Rail Input   Output ", " Rail to Rail Input and Output ", " Rail to Rail Input/Output ", " rail to rail input-output ", " Rail-to-Rail In Out ", " Rail-to-Rail Input   Output ", " Rail-to-Rail Input and Output ", " Rail-to-Rail Input/Output ", " rail-to-rail input-output ", " Rail to Rail In Out ", " RRIO "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_OPAMP_RAILTORAIL_INPUT, "Yes");
                AddParamToList(parameters, MetaSearchParam.ANALOG_OPAMP_RAILTORAIL_OUTPUT, "Yes");
            }
            else if (description.ContainsIgnoreCaseAny(" Rail to Rail Input", " Rail-to-Rail Input", " Rail-to-Rail In ", " Rail to Rail In ", " RRI "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_OPAMP_RAILTORAIL_INPUT, "Yes");
            }
            else if (description.ContainsIgnoreCaseAny(" Rail to Rail Output", " Rail-to-Rail Output", " Rail-to-Rail Out ", " Rail to Rail Out ", " RRO "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_OPAMP_RAILTORAIL_OUTPUT, "Yes");
            }
            else if (description.ContainsIgnoreCaseAny(" Rail-to-Rail ", " Rail to Rail ", " RR "))
            {
                // The generic rail-to-rail wording, with no input or output qualifier, is recorded
                // as both input and output.
                AddParamToList(parameters, MetaSearchParam.ANALOG_OPAMP_RAILTORAIL_INPUT, "Yes");
                AddParamToList(parameters, MetaSearchParam.ANALOG_OPAMP_RAILTORAIL_OUTPUT, "Yes");
            }
        }

        /// <summary>
        /// For transistor arrays, the only parameter parsed is the channel count.
        /// </summary>
        private static void GetParametersTRANSISTORARRAY(IList<MetaPartParameter> parameters, string description)
        {
            description = ParseChannelCount(description, parameters, MetaSearchParam.ANALOG_TRANSISTOR_ARRAY_CHANNELS);
        }

        /// <summary>
        /// Records the LDO flag and polarity from keywords, parses input voltage, output voltage
        /// and output current, and falls back to "ADJ" for adjustable part types. partType is read
        /// only for that suffix check.
        /// </summary>
        private static void GetParametersLinearRegulator(IList<MetaPartParameter> parameters, string description, string partType)
        {
            // The LDO flag is independent of polarity, so a part can get both entries.
            if (description.ContainsIgnoreCaseAny(" LDO ", " Low Drop", " Low-Drop"))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_LINEAR_REGULATOR_LDO, "True");
            }
            // Negative is checked first, so text containing both negative and positive wording is
            // recorded as Negative. " Negative" has no trailing space, so "Negative-output" also
            // matches.
            if (description.ContainsIgnoreCaseAny(" Negative", " NEG ", "REGNEG.", " NEG. "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_LINEAR_REGULATOR_POLARITY, "Negative");
            }
            else if (description.ContainsIgnoreCaseAny(" Positive", " POS "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_LINEAR_REGULATOR_POLARITY, "Positive");
            }
            description = ParseInputVoltage(description, parameters, MetaSearchParam.ANALOG_LINEAR_REGULATOR_VIN);
            // VOUT is passed both as the single-value id and as the third id, next to the range
            // id. The two true flags change how the helper reads output voltages.
            description = ParseSingleVoltageRange(description, parameters, MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT_RANGE, MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT, MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT, true, true);
            // This check must come after the range parse, because it looks at the list for a VOUT
            // entry that the parse may already have added. For example, part type "XYZ-ADJ" with
            // no parsed output voltage gets VOUT = "ADJ".
            if (!parameters.Any(p => p.Id == MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT)
              && partType.EndsWithIgnoreCaseAny("-ADJ", "-ADJG"))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_LINEAR_REGULATOR_VOUT, "ADJ");
            }
            // Output current is parsed last, from the string left after the voltage parsers have
            // run.
            description = ParseCurrentAmper(description, parameters, MetaSearchParam.ANALOG_LINEAR_REGULATOR_IOUT);
        }

        /// <summary>
        /// Parses the output voltage range, with VOUT as the single-value id, then output current
        /// in mA and tolerance percent.
        /// </summary>
        private static void GetParametersVoltageReference(IList<MetaPartParameter> parameters, string description)
        {
            description = ParseSingleVoltageRange(description, parameters, MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_VOUT_RANGE, MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_VOUT, MetaSearchParam.NONE);
            description = ParseCurrentMilliAmper(description, parameters, MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_IOUT);
            description = ParseTolerancePercent(description, parameters, MetaSearchParam.ANALOG_VOLTAGE_REFERENCE_TOLERANCE);
        }

        /// <summary>
        /// Parses output power, input voltage range and switching frequency in kHz. The extra range
        /// arguments (true, false, 10) differ from the regulator calls.
        /// </summary>
        private static void GetParametersSMPSController(IList<MetaPartParameter> parameters, string description)
        {
            description = ParsePowerWatt(description, parameters, MetaSearchParam.ANALOG_SMPS_CONTROLLER_POUT);
            description = ParseSingleVoltageRange(description, parameters, MetaSearchParam.ANALOG_SMPS_CONTROLLER_VIN, MetaSearchParam.NONE, MetaSearchParam.NONE, true, false, 10);
            description = ParseFrequencykHz(description, parameters, MetaSearchParam.ANALOG_SMPS_CONTROLLER_FSW);
        }

        /// <summary>
        /// Mirrors the linear regulator flow but adds topology keywords and a switching-frequency
        /// parse at the end.
        /// </summary>
        private static void GetParametersSwitchedRegulator(IList<MetaPartParameter> parameters, string description, string partType)
        {
            // Combined buck-boost wording is tested first. " Step-Up Down " also contains "
            // Step-Up ", so checking Step-Up first would record the wrong topology. "Step-Down "
            // has no leading space, so it matches inside longer tokens too.
            if (description.ContainsIgnoreCaseAny(" Step-Up Down ", " Step Up Down ", "Buck-Boost", "Buck Boost", "Boost-Buck", "Boost Buck", " Multi-topology ", " Multi topology ", " STEP-UP-DOWN "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_TOPOLOGY, "Step-Up/Down");
            }
            else if (description.ContainsIgnoreCaseAny("Step-Down ", " Step Down ", " Buck "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_TOPOLOGY, "Step-Down");
            }
            else if (description.ContainsIgnoreCaseAny(" Step-Up ", " Step Up ", " Boost "))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_TOPOLOGY, "Step-Up");
            }
            // Input voltage is parsed before the output range, so the range parser sees the string
            // returned after the input voltage step.
            description = ParseInputVoltage(description, parameters, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VIN);
            description = ParseSingleVoltageRange(description, parameters, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VOUT_RANGE, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VOUT, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VOUT, true, true);
            // The VOUT check again depends on running after the range parse. "-ADJ" and "-ADJG"
            // part-type suffixes give "ADJ" when no output voltage was found.
            if (!parameters.Any(p => p.Id == MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VOUT)
              && partType.EndsWithIgnoreCaseAny("-ADJ", "-ADJG"))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_VOUT, "ADJ");
            }
            description = ParseCurrentAmper(description, parameters, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_IOUT);
            // Frequency is parsed last, after current, from whatever text the earlier parsers
            // returned.
            description = ParseFrequencykHz(description, parameters, MetaSearchParam.ANALOG_SWITCHED_REGULATOR_FSW);
        }

        /// <summary>
        /// Picks the driver topology from keywords, then parses channel count, supply voltage
        /// range, maximum bootstrap/supply voltage and output current.
        /// </summary>
        private static void GetParametersMosfetDriver(IList<MetaPartParameter> parameters, string description)
        {
            // Bridge configurations are tested before single-side ones, and the first match wins.
            // "High and Low" and "HI LO SIDE" map to Half-Bridge before the High-Side test is
            // reached.
            if (description.ContainsIgnoreCaseAny(" 3-Phase", " 3-Phase", " 3 Phase"))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_MOSFET_DRIVER_TYPE, "3-Phase-Bridge");
            }
            else if (description.ContainsIgnoreCaseAny(" Full-Bridge", " Full Bridge"))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_MOSFET_DRIVER_TYPE, "Full-Bridge");
            }
            else if (description.ContainsIgnoreCaseAny(" Half-Bridge", " Half Bridge", " High and Low ", "HI LO SIDE"))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_MOSFET_DRIVER_TYPE, "Half-Bridge");
            }
            else if (description.ContainsIgnoreCaseAny(" High-Side", " High Side"))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_MOSFET_DRIVER_TYPE, "High-Side");
            }
            else if (description.ContainsIgnoreCaseAny(" Low-Side", " Low Side"))
            {
                AddParamToList(parameters, MetaSearchParam.ANALOG_MOSFET_DRIVER_TYPE, "Low-Side");
            }
            description = ParseChannelCount(description, parameters, MetaSearchParam.ANALOG_MOSFET_DRIVER_CHANNELS);
            // Unlike the other single-range calls in this file, this one passes an explicit false
            // after the two NONE ids.
            description = ParseSingleVoltageRange(description, parameters, MetaSearchParam.ANALOG_MOSFET_DRIVER_VCC, MetaSearchParam.NONE, MetaSearchParam.NONE, false);
            description = ParseSingleVoltageMax(description, parameters, MetaSearchParam.ANALOG_MOSFET_DRIVER_VS, 100000);
            description = ParseCurrentAmper(description, parameters, MetaSearchParam.ANALOG_MOSFET_DRIVER_IOUT);
        }

        /// <summary>
        /// Parses resolution, channel count, sample speed, interface and supply range, in that
        /// order.
        /// </summary>
        private static void GetParametersADC(IList<MetaPartParameter> parameters, string description)
        {
            description = ParseADCResolution(description, parameters, MetaSearchParam.ANALOG_ADC_RESOLUTION);
            description = ParseChannelCount(description, parameters, MetaSearchParam.ANALOG_ADC_CHANNELS);
            description = ParseADCSpeed(description, parameters, MetaSearchParam.ANALOG_ADC_SPEED);
            description = ParseInterface(description, parameters, MetaSearchParam.ANALOG_ADC_INTERFACE);
            description = ParseSingleVoltageRange(description, parameters, MetaSearchParam.ANALOG_ADC_VCC, MetaSearchParam.NONE, MetaSearchParam.NONE);
        }

        /// <summary>
        /// Uses the same helpers as the ADC parser, but runs channel count before resolution, so
        /// each helper sees different leftover text than in the ADC order.
        /// </summary>
        private static void GetParametersDAC(IList<MetaPartParameter> parameters, string description)
        {
            description = ParseChannelCount(description, parameters, MetaSearchParam.ANALOG_DAC_CHANNELS);
            description = ParseADCResolution(description, parameters, MetaSearchParam.ANALOG_DAC_RESOLUTION);
            description = ParseADCSpeed(description, parameters, MetaSearchParam.ANALOG_DAC_SPEED);
            description = ParseInterface(description, parameters, MetaSearchParam.ANALOG_DAC_INTERFACE);
            description = ParseSingleVoltageRange(description, parameters, MetaSearchParam.ANALOG_DAC_VCC, MetaSearchParam.NONE, MetaSearchParam.NONE);
        }

        /// <summary>
        /// Parses channel count, tap/position count, interface, supply range and end-to-end
        /// resistance in kΩ.
        /// </summary>
        private static void GetParametersDigipot(IList<MetaPartParameter> parameters, string description)
        {
            description = ParseChannelCount(description, parameters, MetaSearchParam.ANALOG_DIGIPOT_CHANNELS);
            // ADG1606, 16 positions Multiplexer
            var m = Regex.Match(description, " ([.0-9]+)(?: |-)?(?:pos|Pos|POS|tap|Tap|TAP|step|Step|STEP)");
            // The number must be followed by pos/tap/step in one of three casings, with an
            // optional space or hyphen between. For example, " 256-tap" adds 256. A value such as
            // "2.5 pos" matches the regex but fails int.TryParse, so nothing is added and the text
            // is not removed.
            if (m.Success && m.Groups.Count == 2 && int.TryParse(m.Groups[1].Value, out int pos))
            {
                // The matched phrase is replaced with a space before the resistance parser runs,
                // so "256" is not taken as a resistance value.
                description = description.Replace(m.Groups[0].Value, " ");
                AddParamToList(parameters, MetaSearchParam.ANALOG_DIGIPOT_POSITIONS, pos.ToString());
            }
            description = ParseInterface(description, parameters, MetaSearchParam.ANALOG_DIGIPOT_INTERFACE);
            description = ParseSingleVoltageRange(description, parameters, MetaSearchParam.ANALOG_DIGIPOT_VCC, MetaSearchParam.NONE, MetaSearchParam.NONE);
            description = ParseResistanceKiloOhm(description, parameters, MetaSearchParam.ANALOG_DIGIPOT_RESISTANCE);
        }
    }
}
