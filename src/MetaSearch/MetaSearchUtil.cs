/*
 * Reads electrical parameters out of free-text part descriptions and tidies manufacturer names.
 * GetParametersFromDescription pads the text with spaces and hands it, with the parameter list, to
 * a routine chosen by part category. Most Parse helpers here match one regex, convert the number
 * to a fixed unit, record it through AddParamToList, and return the description with the matched
 * text blanked, so a later helper does not read the same figure again. AddParamToList keeps the
 * first value per id, so the order in which parsers run decides which reading wins.
 * MapManufacturerName and CleanupManufacturerName turn a raw manufacturer name into its display
 * form.
 */
using MCore.Utils;
using MyParts.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MyParts.MetaSearch {
    public static partial class MetaSearchUtil {
        /// <summary>
        /// Package designations as they appear in part descriptions (key, one whole token; the key
        /// without its dashes is tried too, so "SOT-23" also finds "SOT23") and the package name
        /// they stand for. The first key found, in this order, gives the package.
        /// </summary>
        private static readonly Dictionary<string, string> DescriptionToPackageMappingDictionary = new Dictionary<string, string> {
            { "SOT-23", "SOT-23" }, { "SOT-23-3", "SOT-23" }, { "TO-236AB", "SOT-23" },
            { "SOT-23-5", "SOT-23-5" }, { "SOT-25", "SOT-23-5" }, { "SOT-753", "SOT-23-5" },
            { "SOT-23-6", "SOT-23-6" }, { "SOT-26", "SOT-23-6" }, { "SOT-457", "SOT-23-6" },
            { "SOT-89", "SOT-89" }, { "SOT-89-3", "SOT-89" },
            { "SOT-223", "SOT-223" }, { "SOT-223-3", "SOT-223" },
            { "SOT-143", "SOT-143" },
            { "SOT-323", "SOT-323" }, { "SC-70", "SOT-323" },
            { "SOT-353", "SOT-353" }, { "SC-70-5", "SOT-353" },
            { "SOT-363", "SOT-363" }, { "SC-70-6", "SOT-363" }, { "SC-88", "SOT-363" },
            { "SOT-523", "SOT-523" },
            { "SOD-123", "SOD-123" }, { "SOD-123F", "SOD-123F" }, { "SOD-323", "SOD-323" }, { "SOD-523", "SOD-523" },
            { "SOD-80", "SOD-80" }, { "MINIMELF", "SOD-80" }, { "LL-34", "SOD-80" }, { "DO-213AA", "SOD-80" },
            { "MELF", "MELF" }, { "DO-213AB", "MELF" },
            { "DO-35", "DO-35" }, { "DO-204AH", "DO-35" },
            { "DO-41", "DO-41" }, { "DO-204AL", "DO-41" },
            { "DO-15", "DO-15" }, { "DO-204AC", "DO-15" },
            { "DO-201AD", "DO-201AD" },
            { "SMA", "SMA" }, { "DO-214AC", "SMA" },
            { "SMB", "SMB" }, { "DO-214AA", "SMB" },
            { "SMC", "SMC" }, { "DO-214AB", "SMC" },
            { "TO-92", "TO-92" }, { "TO-92-3", "TO-92" },
            { "TO-126", "TO-126" },
            { "TO-220", "TO-220" }, { "TO-220AB", "TO-220" }, { "TO-220-3", "TO-220" },
            { "TO-220F", "TO-220F" }, { "TO-220FP", "TO-220F" }, { "ITO-220", "TO-220F" },
            { "TO-247", "TO-247" }, { "TO-247AC", "TO-247" }, { "TO-247-3", "TO-247" },
            { "TO-3P", "TO-3P" }, { "TO-3", "TO-3" }, { "TO-18", "TO-18" }, { "TO-39", "TO-39" },
            { "TO-252", "TO-252" }, { "TO-252AA", "TO-252" }, { "TO-252-2", "TO-252" }, { "DPAK", "TO-252" },
            { "TO-263", "TO-263" }, { "TO-263AB", "TO-263" }, { "TO-263-2", "TO-263" }, { "D2PAK", "TO-263" },
            { "TO-251", "TO-251" }, { "IPAK", "TO-251" },
            { "TO-262", "TO-262" }, { "I2PAK", "TO-262" },
        };

        /// <summary>
        /// Package families that are followed or preceded by a pin count (key, a case-sensitive
        /// regex fragment) and the prefix of the package name, which gets "-" + pin count. A key
        /// is also found inside a longer name, so longer families come before the shorter ones
        /// they contain ("TSSOP" before "SSOP" before "SOP").
        /// </summary>
        private static readonly Dictionary<string, string> DescriptionToPackagePrefixMappingDictionary = new Dictionary<string, string> {
            { "TSSOP", "TSSOP" }, { "SSOP", "SSOP" }, { "QSOP", "QSOP" }, { "MSOP", "MSOP" }, { "TSOP", "TSOP" },
            { "SOIC", "SO" }, { "SOP", "SO" },
            { "PDIP", "DIP" }, { "CDIP", "CDIP" }, { "DIP", "DIP" }, { "DIL", "DIP" },
            { "PLCC", "PLCC" }, { "LQFP", "LQFP" }, { "TQFP", "TQFP" }, { "QFP", "QFP" },
            { "QFN", "QFN" }, { "DFN", "DFN" }, { "SOJ", "SOJ" }, { "SIP", "SIP" }, { "BGA", "BGA" },
        };

        /// <summary>
        /// Tantalum case codes (key, one whole token or the exact words) and the tantalum package
        /// name, checked for electrolytic capacitors before the size code.
        /// </summary>
        private static readonly Dictionary<string, string> DescriptionToTantalumPackageMappingDictionary = new Dictionary<string, string> {
            { "CASE-A-3216-18", "TANTALUM-SMD-A-3216" }, { "CASE A", "TANTALUM-SMD-A-3216" }, { "CASE-A", "TANTALUM-SMD-A-3216" },
            { "3216-18", "TANTALUM-SMD-A-3216" }, { "3216", "TANTALUM-SMD-A-3216" },
            { "CASE-B-3528-21", "TANTALUM-SMD-B-3528" }, { "CASE B", "TANTALUM-SMD-B-3528" }, { "CASE-B", "TANTALUM-SMD-B-3528" },
            { "3528-21", "TANTALUM-SMD-B-3528" }, { "3528", "TANTALUM-SMD-B-3528" },
            { "CASE-C-6032-28", "TANTALUM-SMD-C-6032" }, { "CASE C", "TANTALUM-SMD-C-6032" }, { "CASE-C", "TANTALUM-SMD-C-6032" },
            { "6032-28", "TANTALUM-SMD-C-6032" }, { "6032", "TANTALUM-SMD-C-6032" },
            { "CASE-D-7343-31", "TANTALUM-SMD-D-7343" }, { "CASE D", "TANTALUM-SMD-D-7343" }, { "CASE-D", "TANTALUM-SMD-D-7343" },
            { "7343-31", "TANTALUM-SMD-D-7343" }, { "7343", "TANTALUM-SMD-D-7343" },
            { "CASE-E-7343-43", "TANTALUM-SMD-E-7343" }, { "CASE E", "TANTALUM-SMD-E-7343" }, { "CASE-E", "TANTALUM-SMD-E-7343" },
            { "7343-43", "TANTALUM-SMD-E-7343" },
        };

        /// <summary>
        /// Steps one factor of 1000 up the chain p, n, u, m, the unprefixed step (written as an
        /// empty string), k, M, G. For example, "m" gives "" and "k" gives "M". G has no higher
        /// step, and any string outside the chain, such as "x", gives null; NormalizePrefix treats
        /// null as the end of the scale.
        /// </summary>
        private static string GetHigherPrefix(string prefix) {
            switch (prefix) {
                case "p": {
                        return "n";
                    }
                case "n": {
                        return "u";
                    }
                case "u": {
                        return "m";
                    }
                case "m": {
                        return "";
                    }
                case "": {
                        return "k";
                    }
                case "k": {
                        return "M";
                    }
                case "M": {
                        return "G";
                    }
                default: {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Mirrors GetHigherPrefix one factor of 1000 down: "k" gives the unprefixed empty string
        /// and "" gives "m". p, the bottom of the chain, gives null, and so does any unknown
        /// string.
        /// </summary>
        private static string GetLowerPrefix(string prefix) {
            switch (prefix) {
                case "n": {
                        return "p";
                    }
                case "u": {
                        return "n";
                    }
                case "m": {
                        return "u";
                    }
                case "": {
                        return "m";
                    }
                case "k": {
                        return "";
                    }
                case "M": {
                        return "k";
                    }
                case "G": {
                        return "M";
                    }
                default: {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Rescales value and prefix together so the number lands in [1, 1000) where the chain
        /// allows, stopping early at maxPrefix going up or at minPrefix going down. Examples: 4700
        /// with "" and maxPrefix "M" becomes 4.7 with "k"; 0.0022 with "u" and minPrefix "p"
        /// becomes 2.2 with "n"; 2500000 with "" and maxPrefix "k" stops at 2500 with "k". The up
        /// loop leaves any value it touches at 1 or more, so at most one loop does work. prefix
        /// must not be null once a loop is entered, since Equals is called on it.
        /// </summary>
        private static void NormalizePrefix(ref double value, ref string prefix, string minPrefix, string maxPrefix) {
            // Zero would otherwise pass every value < 1 test and be walked down to minPrefix or p;
            // instead it is reported with no prefix.
            if (value == 0) {
                prefix = "";
                return;
            }
            // 1000以上値を1000未満値に変換
            while (value >= 1000) {
                // 最大値単位時はexit
                if (prefix.Equals(maxPrefix)) {
                    break;
                }
                // An unknown starting prefix gets null on the first step, so the value is left
                // unscaled.
                string newPrefix = GetHigherPrefix(prefix);
                // 取得エラー時はexit
                if (newPrefix == null) {
                    break;
                }
                // 値調整 unit=[n,u,m,,k,M,G], n(10^-9) < u < m < 単位(10^0) < k < M < G
                value = value / 1000;
                prefix = newPrefix;
            }
            // 1未満値を1以上値に変換
            while (value < 1) {
                // 最小単位時はexit
                if (prefix.Equals(minPrefix)) {
                    break;
                }
                // When minPrefix is null or not on the chain, the walk continues to p, whose lower
                // step is null.
                string newPrefix = GetLowerPrefix(prefix);
                // 取得エラー時はexit
                if (newPrefix == null) {
                    break;
                }
                // 値調整 unit=[n,u,m,,k,M,G], n(10^-9) < u < m < 単位(10^0) < k < M < G
                value = value * 1000;
                prefix = newPrefix;
            }
        }

        /// <summary>
        /// 入力電圧(Vin)を電圧上限値として取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="inputVoltageParameter"></param>
        private static string ParseInputVoltage(string description, IList<MetaPartParameter> parameters, MetaSearchParam inputVoltageParameter) {
            // Takes the first "Vin" figure, such as " Vin 5.5V " or "Vin +24 V. ", as a MAX in
            // volts. The space before Vin is optional, but a space must follow the V, so a value
            // joined to further letters is not read.
            var matcherV = Regex.Match(description, @" ?(?:Vin) *\+?([.0-9]+) ?V\.? ");
            double value;
            // If the captured digits and dots do not parse as a number, the description is
            // returned unchanged and nothing is recorded.
            if (matcherV.Success && matcherV.Groups.Count == 2 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                // string.Replace blanks every occurrence of the matched text, not only the first,
                // so repeated identical figures all go with one match; the same holds in every
                // helper below.
                description = description.Replace(matcherV.Groups[0].Value, " ");
                AddParamToList(parameters, inputVoltageParameter, DoubleUtil.ToStringInvariant(value), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
            }
            return description;
        }

        /// <summary>
        /// MAX 電圧を電圧上限値として取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="voltageParameter"></param>
        private static string ParseSingleVoltageMax(string description, IList<MetaPartParameter> parameters, MetaSearchParam voltageParameter, double upperLimit=100000.0, string preAltRegex = null) {
            // When preAltRegex is given, it is tried before the built-in pattern and wins if it
            // matches. It must put the number in group 1 and may put a k or K in group 2 for kilo
            // scaling.
            Match matcherV = null;
            if (preAltRegex != null) {
                matcherV = Regex.Match(description, preAltRegex);
            }
            // Note: "mV"も読み込んでしまうのでスペースがある前提で扱う
            if (matcherV == null || !matcherV.Success) {
                // The optional lead-in consumes a label such as "VDS=" or the lower end of a dash
                // range. So " 3-5V " reads 5, " 1.5kV " reads 1500, and " 600VDRM " reads 600.
                matcherV = Regex.Match(description, @" (?:Vout=|Vdss=|VDS=|VR max |[.0-9]+\-)?(?: |\+|-|±)?([.0-9]+)(?: |-)?([kK])?(?:V|VDC|Vdc|VOLT|Volt|volt|VOLTS|Volts|volts|VOLTAGE|Voltage|voltage|MinV|VWM)(?:DRM)?\.?\,? ");
            }
            double value;
            // Groups.Count >= 2 lets a one-group preAltRegex through; its match then skips the
            // kilo test below, because that test needs exactly three groups.
            if (matcherV.Success && matcherV.Groups.Count >= 2 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                description = description.Replace(matcherV.Groups[0].Value, " ");
                // The built-in pattern always yields three groups. An unmatched group 2 has an
                // empty value, so only a captured k or K scales the number.
                if (matcherV.Groups.Count == 3 && StringUtil.EqualsWithIgnoreCase("k", matcherV.Groups[2].Value)) {
                    value *= 1000;
                }
                // The matched text has already been blanked, so a figure at or above upperLimit
                // (100000 V by default) is removed from the text without being recorded.
                if (value < upperLimit) {
                    AddParamToList(parameters, voltageParameter, DoubleUtil.ToStringInvariant(value), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            }
            return description;
        }

        /// <summary>
        /// voltageMaxParamを指定されていないとき代わりにvoltageRangeParamを使用する
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="voltageRangeParameter"></param>
        private static string ParseSingleVoltageRange(string description, IList<MetaPartParameter> parameters, MetaSearchParam voltageRangeParameter, MetaSearchParam voltageMaxParam=MetaSearchParam.NONE, MetaSearchParam adjParam=MetaSearchParam.NONE, bool parseMax=true, bool maxVoltageEnum=false, double maxVoltageLowerLimit=0.0) {
            // Tries three readings in turn and stops at the first that applies: a range such as "
            // 4.5 to 18V " or "=3-5V "; then an adjustable-output keyword, only when adjParam is
            // set; then a single voltage, if parseMax is true. When voltageMaxParam is left at
            // NONE, the single voltage is filed under voltageRangeParameter as well.
            if (voltageMaxParam == MetaSearchParam.NONE) {
                voltageMaxParam = voltageRangeParameter;
            }
            // The first V is optional and the second is required. A plain space also counts as the
            // separator, so " 3.3 5V " is read as 3.3 to 5.
            var matcher = Regex.Match(description, @"(?: |=)\+?([.0-9]+) ?[Vv]? ?(?:to|To|TO|And|-| ) *\+?([.0-9]+) ?[Vv]\.?\,? ");
            double value;
            double value2;
            if (matcher.Success && matcher.Groups.Count == 3 && DoubleUtil.TryParseInvariant(matcher.Groups[1].Value, out value) && DoubleUtil.TryParseInvariant(matcher.Groups[2].Value, out value2)) {
                description = description.Replace(matcher.Groups[0].Value, " ");
                // A range is stored as RANGE, with value as the low end and value2 as the high
                // end, for example 4.5 and 18 V.
                AddParamToList(parameters, voltageRangeParameter, DoubleUtil.ToStringInvariant(value), "V", MetaPartParameter.MetaPartParameterType.RANGE, DoubleUtil.ToStringInvariant(value2));
                // A matched range also marks the part as adjustable when adjParam is set.
                if (adjParam != MetaSearchParam.NONE) {
                    AddParamToList(parameters, adjParam, "ADJ", null, MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            } else if (adjParam != MetaSearchParam.NONE && StringUtil.ContainsIgnoreCaseAny(description, new string[] { " Adjustable ", " Adj ", ".ADJ ", " ADJ. " })) {
                AddParamToList(parameters, adjParam, "ADJ", null, MetaPartParameter.MetaPartParameterType.MAX, null);
            } else if (parseMax) {
                // The single-value pattern also accepts a "Vout=" label and a VOUT suffix, so "
                // Vout=3.3V " reads 3.3.
                matcher = Regex.Match(description, @" (?:Vout=)? ?\+?([.0-9]+)(?: |-)?(?:V|VOLT|Volt|volt|VOLTS|Volts|volts|VOLTAGE|Voltage|voltage|VOUT|Vout)\.?\,? ");
                double value3;
                if (matcher.Success && matcher.Groups.Count == 2 && DoubleUtil.TryParseInvariant(matcher.Groups[1].Value, out value3)) {
                    description = description.Replace(matcher.Groups[0].Value, " ");
                    // The comparison is strict. With the default limit of 0, a reading of 0 V is
                    // blanked but not stored.
                    if (value3 > maxVoltageLowerLimit) {
                        // maxVoltageEnum stores the figure as text with the unit inside the value
                        // and no separate unit, for example "3.3 V".
                        if (maxVoltageEnum) {
                            AddParamToList(parameters, voltageMaxParam, DoubleUtil.ToStringInvariant(value3) + " V", null, MetaPartParameter.MetaPartParameterType.MAX, null);
                        } else {
                            var eFilter = MetaPartParameter.MetaPartParameterType.MAX;
                            // When the single value shares the range parameter's id, its size
                            // picks the filter type: 12 V is stored as GTE, 3.3 V as LTE, and 5 V
                            // itself counts as GTE.
                            if (voltageMaxParam == voltageRangeParameter) {
                                eFilter = (value3 >= 5) ? MetaPartParameter.MetaPartParameterType.GTE : MetaPartParameter.MetaPartParameterType.LTE;
                            }
                            AddParamToList(parameters, voltageMaxParam, DoubleUtil.ToStringInvariant(value3), "V", eFilter, null);
                        }
                    }
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 電圧を電圧上限値として取得
        /// </summary>
        private static string ParseDoubleVoltageMax(string description, IList<MetaPartParameter> parameters, MetaSearchParam voltageMaxParameter) {
            // format:+-12V
            var matcher = Regex.Match(description, @" (?:\+-|±)([.0-9]+) ?V ");
            double value;
            // Reads a symmetric supply such as " +-12V " or " ±15 V " and keeps only the
            // magnitude, 12 or 15, as a MAX in volts.
            if (matcher.Success && matcher.Groups.Count == 2 && DoubleUtil.TryParseInvariant(matcher.Groups[1].Value, out value)) {
                description = description.Replace(matcher.Groups[0].Value, " ");
                AddParamToList(parameters, voltageMaxParameter, DoubleUtil.ToStringInvariant(value), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
            }
            return description;
        }

        /// <summary>
        /// MAX 交流電圧を電圧上限値として取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="voltageParameter"></param>
        private static string ParseSingleVoltageAC(string description, IList<MetaPartParameter> parameters, MetaSearchParam voltageParameter) {
            // Note: 0.7V Max入らないよう注意すること
            var matcherV = Regex.Match(description, @" ([.0-9]+)(?: |-)?([kK])?(?:vac|Vac|VAC|VOLT AC|Volt AC|Volt ac|volt ac)\.?\,? ");
            double value;
            // An AC suffix is required, so a bare " 0.7V " is not taken here. A k or K before the
            // suffix multiplies by 1000: " 1.5kVAC " records 1500 V and " 250 VAC " records 250 V.
            if (matcherV.Success && matcherV.Groups.Count == 3 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                description = description.Replace(matcherV.Groups[0].Value, " ");
                if (StringUtil.EqualsWithIgnoreCase("k", matcherV.Groups[2].Value)) {
                    AddParamToList(parameters, voltageParameter, DoubleUtil.ToStringInvariant(value * 1000), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else {
                    AddParamToList(parameters, voltageParameter, DoubleUtil.ToStringInvariant(value), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 電流アンペアを電流上限値として取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="currentParameter"></param>
        private static string ParseCurrentAmper(string description, IList<MetaPartParameter> parameters, MetaSearchParam currentParameter, 
                bool parseMilliAmper=false, string altRegex=null, string altRegex2=null) {
            // Lead-ins such as "ID=" or a multiplier "2x", and trailers such as "Ic", "x2" or
            // "@Tc=80°C", are matched and discarded so only the number is kept. Both m and M mean
            // milli here. " 500mA " gives 0.5 A, or 500 mA with parseMilliAmper; " 2A " gives 2 A,
            // or 2000 mA.
            var matcherV = Regex.Match(description, @"(?: |-|=|ID=)(?:1x|2x|3x|1X|2X|3X)?([.0-9]+)[- ]?(?:Min)?([mM])?(?:A|AMP|Amp|amp|AMPS|Amps|amps|AMPERE|Ampere|ampere|AMPERES|Amperes|amperes|ADC|Adc|adc|A-PEAK)(?:Ic|x2|x3|@Tc=80°C|@Tc=100°C)?\.?\,? ");
            // The alternates run only when the built-in pattern fails, and altRegex2 runs only
            // when altRegex also fails or is null. Each must capture the number in group 1 and may
            // capture a milli letter in group 2; with a single group, the value is taken as
            // amperes.
            if (!matcherV.Success && altRegex != null) {
                matcherV = Regex.Match(description, altRegex);
            }
            if (!matcherV.Success && altRegex2 != null) {
                matcherV = Regex.Match(description, altRegex2);
            }
            double value;
            // Groups.Count >= 2 admits a one-group alternate; the milli test below then needs a
            // third group.
            if (matcherV.Success && matcherV.Groups.Count >= 2 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                description = description.Replace(matcherV.Groups[0].Value, " ");
                if (matcherV.Groups.Count >= 3 && StringUtil.EqualsWithIgnoreCase("M", matcherV.Groups[2].Value)) {
                    if (parseMilliAmper) {
                        AddParamToList(parameters, currentParameter, DoubleUtil.ToStringInvariant(value), "mA", MetaPartParameter.MetaPartParameterType.MAX, null);
                    } else {
                        AddParamToList(parameters, currentParameter, DoubleUtil.ToStringInvariant(value / 1000), "A", MetaPartParameter.MetaPartParameterType.MAX, null);
                    }
                } else {
                    if (parseMilliAmper) {
                        AddParamToList(parameters, currentParameter, DoubleUtil.ToStringInvariant(value * 1000), "mA", MetaPartParameter.MetaPartParameterType.MAX, null);
                    } else {
                        AddParamToList(parameters, currentParameter, DoubleUtil.ToStringInvariant(value), "A", MetaPartParameter.MetaPartParameterType.MAX, null);
                    }
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 電流ミリアンペアを電流上限値として取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="currentParameter"></param>
        private static string ParseCurrentMilliAmper(string description, IList<MetaPartParameter> parameters, MetaSearchParam currentParameter) {
            // Reads the same forms as ParseCurrentAmper, stores the result in mA, and uses no
            // alternate patterns.
            return ParseCurrentAmper(description, parameters, currentParameter, true, null, null);
        }

        /// <summary>
        /// MAX ゲート電流を電流上限値として取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="currentParameter"></param>
        private static string ParseCurrentGate(string description, IList<MetaPartParameter> parameters, MetaSearchParam currentParameter) {
            // TRIGGER_SCR_IGTはミリアンペアで扱う
            var matcherV = Regex.Match(description, @" (?:IGT) *([.0-9]+)[- ]?(µ|µ|μ|u|U|m|M)?(?:A|AMP|Amp|amp|AMPS|Amps|amps|AMPERE|Ampere|ampere|AMPERES|Amperes|amperes) ");
            double value;
            // Needs an "IGT" label, as in " IGT 5mA ". The result is stored under TRIGGER_SCR_IGT
            // in mA. An m or M keeps the number, and a micro prefix is divided by 1000, so " IGT
            // 200uA " gives 0.2 mA.
            if (matcherV.Success && matcherV.Groups.Count == 3 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                description = description.Replace(matcherV.Groups[0].Value, " ");
                if (StringUtil.EqualsWithIgnoreCase("M", matcherV.Groups[2].Value)) {
                    AddParamToList(parameters, MetaSearchParam.TRIGGER_SCR_IGT, DoubleUtil.ToStringInvariant(value), "mA", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else {
                    AddParamToList(parameters, MetaSearchParam.TRIGGER_SCR_IGT, DoubleUtil.ToStringInvariant(value / 1000), "mA", MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 消費電力を電力上限値として取得(W)
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="powerParameter"></param>
        private static string ParsePowerWatt(string description, IList<MetaPartParameter> parameters, MetaSearchParam powerParameter, string altRegex = null) {
            // Note: IC内部電力とパッケージ最大電力の混在に対応する。1.47/4.41W, 190/285mW
            var matcherV = Regex.Match(description, @" ([.0-9]+) ?/ ?([.0-9]+) ?(?:W|WATT|WATTS|Watt|Watts|watt|watts)\.? ");
            double value;
            double value2;
            if (matcherV.Success && matcherV.Groups.Count == 3 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value) && DoubleUtil.TryParseInvariant(matcherV.Groups[2].Value, out value2)) {
                // Two whole numbers are a fraction of a watt ("1/4W" is 0.25 W); for a pair such as
                // "1.47/4.41W" the larger, package power is stored.
                description = description.Replace(matcherV.Groups[0].Value, " ");
                // Only whether both numbers are whole decides the branch, so any two integers are
                // divided: " 1/8W " gives 0.125 W, while " 1.47/4.41W " gives 4.41 W.
                double power = (value % 1 == 0 && value2 % 1 == 0) ? value / value2 : Math.Max(value, value2);
                AddParamToList(parameters, powerParameter, DoubleUtil.ToStringInvariant(power), "W", MetaPartParameter.MetaPartParameterType.MAX, null);
            } else {
                // The fallback reads one figure with an optional "PD=", "PPPM=" or "Ptot" label
                // and an optional sign. Spaces inside the number are allowed and stripped before
                // parsing, so " 1 500W " reads 1500. A k or K multiplies by 1000 and an m or M
                // divides, so " 250mW " gives 0.25 W.
                matcherV = Regex.Match(description, @" (?:PD=|PPPM=|Ptot|Ptot )?\+?\-?([.0-9 ]+) ?\-?([mMkK])?(?:W|WATT|WATTS|Watt|Watts|watt|watts)\.? ");
                // altRegex is tried only when the fallback fails, never after a fraction match.
                // Group 1 must hold the number, and group 2, if present, the kilo or milli letter.
                if (!matcherV.Success && altRegex != null) {
                    matcherV = Regex.Match(description, altRegex);
                }
                if (matcherV.Success && matcherV.Groups.Count >= 2) {
                    double value3;
                    // If the captured text does not parse, the description keeps the matched text
                    // and nothing is added.
                    if (DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value?.Replace(" ", ""), out value3)) {
                        description = description.Replace(matcherV.Groups[0].Value, " ");
                        if (matcherV.Groups.Count == 3 && StringUtil.EqualsWithIgnoreCase("k", matcherV.Groups[2].Value)) {
                            AddParamToList(parameters, powerParameter, DoubleUtil.ToStringInvariant(value3 * 1000), "W", MetaPartParameter.MetaPartParameterType.MAX, null);
                        } else if (matcherV.Groups.Count == 3 && StringUtil.EqualsWithIgnoreCase("M", matcherV.Groups[2].Value)) {
                            AddParamToList(parameters, powerParameter, DoubleUtil.ToStringInvariant(value3 / 1000), "W", MetaPartParameter.MetaPartParameterType.MAX, null);
                        } else {
                            AddParamToList(parameters, powerParameter, DoubleUtil.ToStringInvariant(value3), "W", MetaPartParameter.MetaPartParameterType.MAX, null);
                        }
                    }
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 消費電力を電力上限値として取得(VA)
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="powerParameter"></param>
        private static string ParsePowerVoltAmper(string description, IList<MetaPartParameter> parameters, MetaSearchParam powerParameter) {
            // Reads an apparent-power rating such as " 10 VA " or " 1 000VA " (1000); spaces
            // inside the number are removed before parsing. A space must follow VA, so longer
            // words starting with VA are not taken.
            var matcherV = Regex.Match(description, @" ([.0-9 ]+) ?VA ");
            if (matcherV.Success && matcherV.Groups.Count == 2) {
                double value1;
                if (DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value?.Replace(" ", ""), out value1)) {
                    description = description.Replace(matcherV.Groups[0].Value, " ");
                    AddParamToList(parameters, powerParameter, DoubleUtil.ToStringInvariant(value1), "VA", MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 抵抗値をkΩ単位で抵抗値上限値として取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="resistanceParameter"></param>
        private static string ParseResistanceKiloOhm(string description, IList<MetaPartParameter> parameters, MetaSearchParam resistanceParameter) {
            // Reads a bare K suffix as kilo-ohms: " 10K " and " 47-K " give 10 and 47 kΩ.
            // int.TryParse rejects decimals, so " 4.7K " matches but fails to parse; it stays in
            // the text and nothing is added.
            var matcherV = Regex.Match(description, @" ([.0-9]+)(?: |-)?K ");
            if (matcherV.Success && matcherV.Groups.Count == 2) {
                int value;
                if (int.TryParse(matcherV.Groups[1].Value, out value)) {
                    description = description.Replace(matcherV.Groups[0].Value, " ");
                    AddParamToList(parameters, resistanceParameter, value.ToString(), "kΩ", MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 抵抗値をΩ単位で抵抗値上限値として取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="resistanceParameter"></param>
        private static string ParseResistanceOhm(string description, IList<MetaPartParameter> parameters, MetaSearchParam resistanceParameter) {
            // Accepts spelled-out ohm units, the Ω sign, R, a literal question mark and an "Rds on
            // =" label. Both m and M mean milli, so " 25mOhm " is stored as 0.025 and " 100 ohm "
            // as 100, with the unit written "Ohm".
            var matcherV = Regex.Match(description, @"(?: |-)(?:Rds on =)?([.0-9]+) ?([mM])?(?:ohm|ohms|Ohm|Ohms|OHM|OHMS|\?|Ω|Ω|R) ");
            double value;
            if (matcherV.Success && matcherV.Groups.Count >= 2 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                description = description.Replace(matcherV.Groups[0].Value, " ");
                if (matcherV.Groups.Count == 3 && StringUtil.EqualsWithIgnoreCase("M", matcherV.Groups[2].Value)) {
                    AddParamToList(parameters, resistanceParameter, DoubleUtil.ToStringInvariant(value / 1000), "Ohm", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else {
                    AddParamToList(parameters, resistanceParameter, DoubleUtil.ToStringInvariant(value), "Ohm", MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 周波数をkHz単位で周波数上限値として取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="freqParameter"></param>
        private static string ParseFrequencykHz(string description, IList<MetaPartParameter> parameters, MetaSearchParam freqParameter) {
            // The regex admits only k, K or M before Hz, so one of the two branches always
            // records: " 32.768 kHz " gives 32.768 kHz and " 16MHz " gives 16000 kHz. A plain "
            // 50Hz " does not match.
            var matcherV = Regex.Match(description, @" ([.0-9]+) ?(k|K|M)(?:Hz|HZ|hz) ");
            double value;
            if (matcherV.Success && matcherV.Groups.Count == 3 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                description = description.Replace(matcherV.Groups[0].Value, " ");
                var prefix = matcherV.Groups[2].Value?.Trim();
                if (StringUtil.EqualsWithIgnoreCase("k", prefix)) {
                    AddParamToList(parameters, freqParameter, DoubleUtil.ToStringInvariant(value), "kHz", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else if (StringUtil.EqualsWithIgnoreCase("M", prefix)) {
                    AddParamToList(parameters, freqParameter, DoubleUtil.ToStringInvariant(value * 1000), "kHz", MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 周波数をMHz単位で周波数上限値として取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="freqParameter"></param>
        private static string ParseFrequencyMHz(string description, IList<MetaPartParameter> parameters, MetaSearchParam freqParameter) {
            // Works like ParseFrequencykHz but in MHz: k divides by 1000, M keeps the number, G
            // multiplies by 1000. So " 400kHz " gives 0.4 and " 2.4GHz " gives 2400 MHz. "HZC" is
            // also accepted as a suffix.
            var matcherV = Regex.Match(description, @" ([.0-9]+) ?(k|K|M|G)(?:Hz|HZ|hz|HZC) ");
            double value;
            if (matcherV.Success && matcherV.Groups.Count == 3 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                description = description.Replace(matcherV.Groups[0].Value, " ");
                var prefix = matcherV.Groups[2].Value?.Trim();
                if (StringUtil.EqualsWithIgnoreCase("k", prefix)) {
                    AddParamToList(parameters, freqParameter, DoubleUtil.ToStringInvariant(value / 1000), "MHz", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else if (StringUtil.EqualsWithIgnoreCase("M", prefix)) {
                    AddParamToList(parameters, freqParameter, DoubleUtil.ToStringInvariant(value), "MHz", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else if (StringUtil.EqualsWithIgnoreCase("G", prefix)) {
                    AddParamToList(parameters, freqParameter, DoubleUtil.ToStringInvariant(value * 1000), "MHz", MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 時間をnsec単位で時間上限値として取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="timeParameter"></param>
        private static string ParseTimeNanosec(string description, IList<MetaPartParameter> parameters, MetaSearchParam timeParameter) {
            // A prefix letter is required, so plain seconds do not match. The comparisons ignore
            // case: m or M is milli (multiplied by 1000000), n or N is nano (kept), and every
            // other admitted prefix (the micro forms, u, U and "?") is taken as micro (multiplied
            // by 1000). " 4.5us " gives 4500 ns and " 2 ms " gives 2000000 ns.
            var matcherV = Regex.Match(description, @" ([.0-9]+)[- ]?(µ|µ|μ|u|U|n|N|m|M|\?)(?:s|S|SEC|Sec|sec|SECOND|Second|second|SECONDS|Seconds|seconds) ");
            double value;
            if (matcherV.Success && matcherV.Groups.Count == 3 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                description = description.Replace(matcherV.Groups[0].Value, " ");
                var prefix = matcherV.Groups[2].Value?.Trim();
                if (StringUtil.EqualsWithIgnoreCase("m", prefix)) {
                    AddParamToList(parameters, timeParameter, DoubleUtil.ToStringInvariant(value * 1000 * 1000), "ns", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else if (StringUtil.EqualsWithIgnoreCase("n", prefix)) {
                    AddParamToList(parameters, timeParameter, DoubleUtil.ToStringInvariant(value), "ns", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else {
                    AddParamToList(parameters, timeParameter, DoubleUtil.ToStringInvariant(value * 1000), "ns", MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 範囲を％単位で上限値として取得
        /// </summary>
        private static string ParseTolerancePercent(string description, IList<MetaPartParameter> parameters, MetaSearchParam toleranceParameter) {
             // The space before the number is optional, so digits after a sign or inside a token
             // are read too: in " ±5% " the match is "5% " and the ± stays in the text. A space
             // must follow the %, or follow a period or comma after it.
             var matcherV = Regex.Match(description, @" ?([.0-9]+) *(?:%)\.?\,? ");
             double value;
             if (matcherV.Success && matcherV.Groups.Count == 2 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                 description = description.Replace(matcherV.Groups[0].Value, " ");
                 AddParamToList(parameters, toleranceParameter, DoubleUtil.ToStringInvariant(value), "%", MetaPartParameter.MetaPartParameterType.MAX, null);
             }
             return description;
        }

        /// <summary>
        /// MAX スルーレートの取得
        /// </summary>
        private static string ParseSlewRate(string description, IList<MetaPartParameter> parameters, MetaSearchParam slewRateParameter) {
            // The form needs a space between "V" and the time part, as in " 20 V us ". A milli
            // prefix is divided by 1000; any other value is stored as V/μs unchanged.
            var matcherV = Regex.Match(description, @" ([.0-9]+) ?V (u|U|µ|µ|μ|m|M|\?)(?:S|s|SEC|Sec|sec) ");
            double value;
            // Worked through: " 500 V ms " stores 0.5 and " 20 V us " stores 20. Both m and M
            // count as milli because the comparison ignores case.
            if (matcherV.Success && matcherV.Groups.Count == 3 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                description = description.Replace(matcherV.Groups[0].Value, " ");
                var prefix = matcherV.Groups[2].Value?.Trim();
                if (StringUtil.EqualsWithIgnoreCase("m", prefix)) {
                    AddParamToList(parameters, slewRateParameter, DoubleUtil.ToStringInvariant(value / 1000), "V/μs", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else {
                    AddParamToList(parameters, slewRateParameter, DoubleUtil.ToStringInvariant(value), "V/μs", MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 記載されているチャンネル数を取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="channelParameter"></param>
        private static string ParseChannelCount(string description, IList<MetaPartParameter> parameters, MetaSearchParam channelParameter, bool skipMemories=false) {
            string chStr = null;
            // Note: 『EIGHT DIGIT TWO MEMORIES』など誤って取得すると誤作動するので事前にチェックするオプションを追加
            if (skipMemories && StringUtil.ContainsIgnoreCaseAny(description, new string[] { " MEMORY ", " MEMORIES " })) {
                return description;
            }
            // Note: 誤判定を防ぐため、スペースを前後につける
            if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " EIGHT ", " OCTAL " })) {
                chStr = "8";
            } else if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " SEVEN " })) {
                chStr = "7";
            } else if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " SIX ", " HEX " })) {
                chStr = "6";
            } else if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " FIVE " })) {
                chStr = "5";
            } else if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " Quad", "quad ", " Quadruple ", " FOUR " })) {
                chStr = "4";
            } else if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " Triple", "triple ", " THREE " })) {
                chStr = "3";
            } else if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " Dual", "dual ", " STEREO ", " Double " })) {
                chStr = "2";
            } else if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " Single", "single ", " MONO " })) {
                chStr = "1";
            }
            if (string.IsNullOrEmpty(chStr)) {
                // This case-insensitive numeric fallback reads " 4-CHANNEL" or " 8 BIT" as 4 and
                // 8; the keyword needs no space after it. int.TryParse rejects " 2.5 CH", which
                // then falls through to the "x" pattern.
                var matcherV = Regex.Match(description, @"(?: |-)([.0-9]+)(?: |-)?(?:CHANNEL|CH|UNIT|STAGE|CIRCUITS|PNP|NPN|BIT|ELEMENT)", RegexOptions.IgnoreCase);
                int value;
                if (matcherV.Success && matcherV.Groups.Count == 2 && int.TryParse(matcherV.Groups[1].Value, out value)) {
                    description = description.Replace(matcherV.Groups[0].Value, " ");
                    chStr = value.ToString();
                } else {
                    // As a last resort, reads a count of one or two digits after a space, such as
                    // " 2x" or " 12 x". int.TryParse accepts the leading space in the group. This
                    // match is not removed from the description.
                    matcherV = Regex.Match(description, @"( [0-9]{1,2}) ?x");
                    if (matcherV.Success && matcherV.Groups.Count == 2 && int.TryParse(matcherV.Groups[1].Value, out value)) {
                        chStr = value.ToString();
                    }
                }
            }
            // Nothing is added when neither a word nor a pattern gave a count.
            if (!string.IsNullOrEmpty(chStr)) {
                AddParamToList(parameters, channelParameter, chStr, null, MetaPartParameter.MetaPartParameterType.MAX, null);
            }
            return description;;
        }
        
        /// <summary>
        /// MAX 記載されている分解能の取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="resolutionParameter"></param>
        private static string ParseADCResolution(string description, IList<MetaPartParameter> parameters, MetaSearchParam resolutionParameter) {
            // " 12-bit", " 16 Bit" and " 8B " give "12 Bits" and so on, with the unit inside the
            // value text. The keyword needs no trailing space, so in " 12 bits " only " 12 bit" is
            // blanked and the "s" stays. The fallback reads a table-style "Resolution Bits 16 "
            // form.
            var matcherV = Regex.Match(description, @" ([.0-9]+)(?: |-)?(?:bit|Bit|BIT|B )");
            if (!matcherV.Success) {
                matcherV = Regex.Match(description, @"Resolution *Bits *([.0-9]+) ");
            }
            int value;
            // int.TryParse gives no result for a decimal such as " 12.5-bit", so the text is left
            // as is.
            if (matcherV.Success && matcherV.Groups.Count == 2 && int.TryParse(matcherV.Groups[1].Value, out value)) {
                description = description.Replace(matcherV.Groups[0].Value, " ");
                AddParamToList(parameters, resolutionParameter, value.ToString() + " Bits", null, MetaPartParameter.MetaPartParameterType.MAX, null);
            }
            return description;
        }

        /// <summary>
        /// MAX 記載されているADC/DACの変換速度の取得
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="speedParameter"></param>
        private static string ParseADCSpeed(string description, IList<MetaPartParameter> parameters, MetaSearchParam speedParameter) {
            // Converts to ksps by prefix: G multiplies by 1000000, M by 1000, k keeps the number,
            // and no prefix divides by 1000. " 1MSPS " gives 1000, " 200 kSPS " gives 200, and "
            // 500 Hz " gives 0.5 ksps. A leading minus is matched but is not part of the number.
            var matcherV = Regex.Match(description, @" \-?([.0-9]+)(?: |-)?([kKMG])?(sps|Sps|SPS|hz|Hz|HZ) ");
            double value;
            if (matcherV.Success && matcherV.Groups.Count >= 2 && DoubleUtil.TryParseInvariant(matcherV.Groups[1].Value, out value)) {
                description = description.Replace(matcherV.Groups[0].Value, " ");
                if (matcherV.Groups.Count >= 3 && StringUtil.EqualsWithIgnoreCase("G", matcherV.Groups[2].Value)) {
                    AddParamToList(parameters, speedParameter, DoubleUtil.ToStringInvariant(value * 1000 * 1000), "ksps", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else if (matcherV.Groups.Count >= 3 && StringUtil.EqualsWithIgnoreCase("M", matcherV.Groups[2].Value)) {
                    AddParamToList(parameters, speedParameter, DoubleUtil.ToStringInvariant(value * 1000), "ksps", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else if (matcherV.Groups.Count >= 3 && StringUtil.EqualsWithIgnoreCase("k", matcherV.Groups[2].Value)) {
                    AddParamToList(parameters, speedParameter, DoubleUtil.ToStringInvariant(value), "ksps", MetaPartParameter.MetaPartParameterType.MAX, null);
                } else {
                    AddParamToList(parameters, speedParameter, DoubleUtil.ToStringInvariant(value / 1000), "ksps", MetaPartParameter.MetaPartParameterType.MAX, null);
                }
            }
            return description;
        }

        /// <summary>
        /// MAX 記載されているIFを取得('1-Wire'/'I2C'/'SPI'/'Parallel'/'Serial')
        /// </summary>
        /// <param name="description"></param>
        /// <param name="parameters"></param>
        /// <param name="interfaceParameter"></param>
        private static string ParseInterface(string description, IList<MetaPartParameter> parameters, MetaSearchParam interfaceParameter) {
            // Checks the families in this order and records only the first one found, as a bare
            // name with no unit; the description is not changed. Keys need only a leading space,
            // so " SPI" also hits a longer word starting with SPI, and " Serial" is reached only
            // when nothing before it matched.
            if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " 1-Wire", " 1 Wire", " one wire" })) {
                AddParamToList(parameters, interfaceParameter, "1-Wire", null, MetaPartParameter.MetaPartParameterType.MAX, null);
            } else if (StringUtil.ContainsIgnoreCaseAny(description, new string[] {" I²C", " I2C", " I 2 C ", " TWI", " Two-Wire", " Two Wire", " 2-Wire", " 2 Wire" })) {
                AddParamToList(parameters, interfaceParameter, "I2C", null, MetaPartParameter.MetaPartParameterType.MAX, null);
            } else if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " SPI", " Microwire", " Three-Wire", " Three Wire", " 3-Wire", " 3 Wire" })) {
                AddParamToList(parameters, interfaceParameter, "SPI", null, MetaPartParameter.MetaPartParameterType.MAX, null);
            } else if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " Parallel" })) {
                AddParamToList(parameters, interfaceParameter, "Parallel", null, MetaPartParameter.MetaPartParameterType.MAX, null);
            } else if (StringUtil.ContainsIgnoreCaseAny(description, new string[] { " Serial" })) {
                AddParamToList(parameters, interfaceParameter, "Serial", null, MetaPartParameter.MetaPartParameterType.MAX, null);
            }
            return description;
        }

        /// <summary>
        /// Adds a parameter to the list. The first value found for an id is kept, so a later
        /// description of the same part only adds ids that are still missing; a parameter with
        /// neither Value nor Value2 is not added. Value2 is the upper end of a RANGE.
        /// </summary>
        public static void AddParamToList(IList<MetaPartParameter> list, MetaSearchParam id, string value, string unit = null, MetaPartParameter.MetaPartParameterType type = MetaPartParameter.MetaPartParameterType.MAX, string value2 = null) {
            // Both checks come before the add. A parameter with both values empty is dropped. The
            // id test compares Id alone, so a RANGE already stored for an id blocks a later MAX
            // for it. The whole list is scanned on each call.
            if ((string.IsNullOrEmpty(value) && string.IsNullOrEmpty(value2)) || list.Any(p => p.Id == id)) {
                return;
            }
            // A null unit is stored as an empty string, so Unit set here is never null.
            list.Add(new MetaPartParameter { Id = id, Value = value, Value2 = value2, Unit = unit ?? string.Empty, Type = type });
        }

        /// <summary>
        /// Reads the parameters of the category from a description into the list. The parsers
        /// look for space-bounded words, so the text is padded with a space at each end and "&amp;"
        /// becomes a space. Categories without a parser add nothing.
        /// </summary>
        public static void GetParametersFromDescription(IList<MetaPartParameter> parameters, MetaSearchCategory category, string description, string partName) {
            // With a null description, ?. yields null and the concatenation gives two spaces, so
            // every category routine receives a non-null string.
            description = " " + description?.Replace("&", " ") + " ";
            // Only the linear and switched regulator, 7400 logic, PIC and PIC24 routines also
            // receive partName. The list is not cleared first, so entries already in it take
            // precedence over anything read here.
            switch (category) {
                case MetaSearchCategory.ANALOG_AUDIO_AMP: GetParametersAUDIOAMP(parameters, description); break;
                case MetaSearchCategory.ANALOG_COMPARATOR: GetParametersCOMPARATOR(parameters, description); break;
                case MetaSearchCategory.ANALOG_OPAMP: GetParametersOPAMP(parameters, description); break;
                case MetaSearchCategory.ANALOG_TRANSISTOR_ARRAY: GetParametersTRANSISTORARRAY(parameters, description); break;
                case MetaSearchCategory.ANALOG_LINEAR_REGULATOR: GetParametersLinearRegulator(parameters, description, partName); break;
                case MetaSearchCategory.ANALOG_VOLTAGE_REFERENCE: GetParametersVoltageReference(parameters, description); break;
                case MetaSearchCategory.ANALOG_SMPS_CONTROLLER: GetParametersSMPSController(parameters, description); break;
                case MetaSearchCategory.ANALOG_SWITCHED_REGULATOR: GetParametersSwitchedRegulator(parameters, description, partName); break;
                case MetaSearchCategory.ANALOG_MOSFET_DRIVER: GetParametersMosfetDriver(parameters, description); break;
                case MetaSearchCategory.ANALOG_ADC: GetParametersADC(parameters, description); break;
                case MetaSearchCategory.ANALOG_DAC: GetParametersDAC(parameters, description); break;
                case MetaSearchCategory.ANALOG_DIGIPOT: GetParametersDigipot(parameters, description); break;
                case MetaSearchCategory.ANALOG_SENSOR: GetParametersSensor(parameters, description); break;
                case MetaSearchCategory.DIODE_BRIDGE: GetParameterDiodeBridge(parameters, description); break;
                case MetaSearchCategory.DIODE_RECTIFIER: GetParameterDiodeRectifier(parameters, description); break;
                case MetaSearchCategory.DIODE_SWITCH: GetParameterDiodeSwitch(parameters, description); break;
                case MetaSearchCategory.DIODE_SCHOTTKY: GetParameterDiodeSchottky(parameters, description); break;
                case MetaSearchCategory.DIODE_TVS: GetParameterDiodeTVS(parameters, description); break;
                case MetaSearchCategory.DIODE_ZENER: GetParameterDiodeZener(parameters, description); break;
                case MetaSearchCategory.TRANSISTOR_BJT: GetParametersBJT(parameters, description); break;
                case MetaSearchCategory.TRANSISTOR_IGBT: GetParametersIGBT(parameters, description); break;
                case MetaSearchCategory.TRANSISTOR_JFET: GetParametersJFET(parameters, description); break;
                case MetaSearchCategory.TRANSISTOR_MOSFET: GetParametersMOSFET(parameters, description); break;
                case MetaSearchCategory.TRANSISTOR_UJT: GetParametersUJT(parameters, description); break;
                case MetaSearchCategory.TRIGGER_DIAC: GetParametersDIAC(parameters, description); break;
                case MetaSearchCategory.TRIGGER_SCR: GetParametersSCR(parameters, description); break;
                case MetaSearchCategory.TRIGGER_TRIAC: GetParametersTRIAC(parameters, description); break;
                case MetaSearchCategory.OPTO_OPTOCOUPLER: GetParametersOPTO(parameters, description); break;
                case MetaSearchCategory.DIGITAL_INTERFACE: GetParametersDigitalInterface(parameters, description); break;
                case MetaSearchCategory.DIGITAL_MEMORY_EPROM: GetParametersDigitalMemoryEPROM(parameters, description); break;
                case MetaSearchCategory.DIGITAL_MEMORY_PARALLEL_EEPROM: GetParametersDigitalMemoryParallelEEPROM(parameters, description); break;
                case MetaSearchCategory.DIGITAL_MEMORY_RAM: GetParametersDigitalMemoryRAM(parameters, description); break;
                case MetaSearchCategory.DIGITAL_MEMORY_SERIAL_EEPROM: GetParametersDigitalMemorySerialEEPROM(parameters, description); break;
                case MetaSearchCategory.DIGITAL_RTC: GetParametersDigitalRTC(parameters, description); break;
                case MetaSearchCategory.DIGITAL_4000: GetParametersDigital4000(parameters, description); break;
                case MetaSearchCategory.DIGITAL_7400: GetParametersDigital7400(parameters, description, partName); break;
                case MetaSearchCategory.MCU_8051: GetParametersMcu8051(parameters, description); break;
                case MetaSearchCategory.MCU_AVR: GetParametersMcuAVR(parameters, description); break;
                case MetaSearchCategory.MCU_MSP: GetParametersMcuMSP(parameters, description); break;
                case MetaSearchCategory.MCU_PIC: GetParametersMcuPIC(parameters, description, partName); break;
                case MetaSearchCategory.MCU_PIC24: GetParametersMcuPIC24(parameters, description, partName); break;
                case MetaSearchCategory.MCU_STM8: GetParametersMcuSTM8(parameters, description); break;
                case MetaSearchCategory.MCU_STM32: GetParametersMcuSTM32(parameters, description); break;
                case MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC: GetParametersCapacitorCeramic(parameters, description); break;
                case MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC: GetParametersCapacitorElectrolitic(parameters, description); break;
                case MetaSearchCategory.PASSIVE_CAPACITOR_FILM: GetParametersCapacitorFilm(parameters, description); break;
                case MetaSearchCategory.PASSIVE_INDUCTOR: GetParametersInductor(parameters, description); break;
                case MetaSearchCategory.PASSIVE_RESISTOR: GetParametersFixResistor(parameters, description); break;
                case MetaSearchCategory.PASSIVE_QUARTZ_AND_FILTER: GetParametersQuartz(parameters, description); break;
                case MetaSearchCategory.PASSIVE_TRANSFORMER: GetParametersTransformers(parameters, description); break;
            }
        }

        /// <summary>
        /// Maps a manufacturer name or abbreviation to its full name the way
        /// MarkingCodeUtil.MapManufacturer does (exact key, then upper-case key, else the name
        /// itself), then cleans it up. Null or empty stays as it is.
        /// </summary>
        public static string MapManufacturerName(string manufacturer) {
            if (string.IsNullOrEmpty(manufacturer)) {
                return manufacturer;
            }
            var mapping = MarkingCodeSearch.MappingManufacturer.ManufacturerMappingDictionary;
            // The exact key is tried first, then the name upper-cased with the current culture.
            // When neither is found, mapped stays null and the original name is cleaned instead.
            if (!mapping.TryGetValue(manufacturer, out string mapped)) {
                mapping.TryGetValue(manufacturer.ToUpper(), out mapped);
            }
            // For example, an unlisted "  Foo   Bar, Inc. " comes back as "Foo Bar".
            return CleanupManufacturerName(mapped ?? manufacturer);
        }

        /// <summary>
        /// Tidies a manufacturer name taken from a web page or the mapping table: decodes HTML
        /// entities, collapses white space, trims, and drops a trailing legal form, so that
        /// "Hitachi, Ltd." becomes "Hitachi" and "Alpha &amp;amp; Omega" becomes "Alpha &amp; Omega".
        /// </summary>
        public static string CleanupManufacturerName(string manufacturer) {
            // Expects a non-null name; MapManufacturerName calls it only after its own null check.
            // \s+ covers tabs and line breaks as well as spaces, so each run of them becomes one
            // space.
            manufacturer = Regex.Replace(System.Net.WebUtility.HtmlDecode(manufacturer), @"\s+", " ").Trim();
            // Removes a single trailing form, which must follow at least one space and may have a
            // comma before it and a period after it: "Foo Co., Ltd." becomes "Foo Co.", while
            // "FooInc" stays as it is.
            return Regex.Replace(manufacturer, @",? +(?:Inc|Ltd|LLC|Corp)\.?$", "", RegexOptions.IgnoreCase);
        }
    }
}
