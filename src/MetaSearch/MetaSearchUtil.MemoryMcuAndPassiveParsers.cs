/*
 * Extracts electronic-part parameters from free-text part descriptions: memory capacity and access
 * time, microcontroller flash, RAM, EEPROM and GPIO counts, logic function, mounting style, and
 * the values of capacitors, inductors, resistors, crystals and transformers. Each parser runs one
 * or more regular expressions or keyword lists against the description, converts the matched
 * number into a canonical unit, and appends the result to the shared parameters list through
 * AddParamToList. Many parsers replace the whole matched text in the description with a single
 * space and return the shortened string. A caller that feeds each returned string into the next
 * parser therefore keeps one token from being read twice. The other parsers return the description
 * unchanged, and each call uses only the first matching pattern or keyword.
 */
using MCore.Utils; using MyParts.Model;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MyParts.MetaSearch {
    public static partial class MetaSearchUtil {
        /// <summary>
        /// Reads either a words-by-width form such as '64K x 8' or a plain bit count such as '16
        /// Mbit', converts it to bits, and reports it as kbit, Mbit or Gbit. The width form also
        /// reports the word width when wordWidthParam is not the default value. Example: ' 64 K x 8
        /// ' gives 64*1024 = 65536 words, times 8 = 524288 bits, divided by 1024 = 512, reported as
        /// '512 kbit'.
        /// </summary>
        private static string ParseMemoryCapactity(string description, IList<MetaPartParameter> parameters, MetaSearchParam capacityParam, MetaSearchParam wordWidthParam) {
            Match match = Regex.Match(description, " ([.0-9 ]+) ?(K|k|kb|Kb|KB|kBit|kbit| |word|Word|WORD|words|Words|WORDS|-word|-Word|-WORD|mb|M|Mb|MB|G|Gb|GB|GBit|Gbit|GBIT) ?(?:x|X) ?(8|16|24|32)(?: |-|B|b)");
            // Groups.Count counts the three capture groups plus the whole match, so it is 4
            // whenever the match succeeds.
            if (match.Success && match.Groups.Count == 4) {
                // Replace removes every occurrence of the matched text, not just the first, and
                // leaves a space so neighbouring words stay separated.
                description = description.Replace(match.Groups[0].Value, " ");
                // Spaces inside the number are dropped before parsing, so ' 1 024 K' reads as
                // 1024.
                DoubleUtil.TryParseInvariant(match.Groups[1].Value?.Replace(" ", ""), out double capacity);
                if (capacity == 65) {
                    capacity = 64; /* Some Manufacturer e.g. Fujitsu use 65 */
                }
                // Unit prefixes are tested case-insensitively on their first letter, so 'kBit',
                // 'KB' and 'k' all scale by 1024. Units such as ' ' or 'word' carry no prefix and
                // fall through to the bare-number rule below.
                if (StringUtil.StartsWithIgnoreCase(match.Groups[2].Value, "K")) {
                    capacity *= 1024;
                }
                if (StringUtil.StartsWithIgnoreCase(match.Groups[2].Value, "M")) {
                    capacity *= 1024 * 1024;
                }
                if (StringUtil.StartsWithIgnoreCase(match.Groups[2].Value, "G")) {
                    capacity *= 1024 * 1024 * 1024;
                    // Any G unit starting with 'Gb' in any case (Gb, GB, GBit, Gbit, GBIT) is
                    // divided by 8, while a bare 'G' is not.
                    if (StringUtil.StartsWithIgnoreCase(match.Groups[2].Value, "Gb")) {
                        capacity /= 8;
                    }
                }
                else if (capacity < 1000) {
                    capacity *= 1024;
                }
                // Multiplies words by the bit width to get total bits; the pattern only admits 8,
                // 16, 24 or 32, so the final else handles 8.
                if ("32".Equals(match.Groups[3].Value)) {
                    capacity *= 32;
                    if (wordWidthParam != default(MetaSearchParam)) {
                        AddParamToList(parameters, wordWidthParam, "32 Bits");
                    }
                }
                else if ("24".Equals(match.Groups[3].Value)) {
                    capacity *= 24;
                    if (wordWidthParam != default(MetaSearchParam)) {
                        AddParamToList(parameters, wordWidthParam, "24 Bits");
                    }
                }
                else if ("16".Equals(match.Groups[3].Value)) {
                    capacity *= 16;
                    if (wordWidthParam != default(MetaSearchParam)) {
                        AddParamToList(parameters, wordWidthParam, "16 Bits");
                    }
                }
                else {
                    capacity *= 8;
                    if (wordWidthParam != default(MetaSearchParam)) {
                        AddParamToList(parameters, wordWidthParam, "8 Bits");
                    }
                }
                // Scales bits down by 1024 per step and stops at the first unit where the value is
                // below 1024; Gbit takes any remainder, however large. Example: ' 4 M x 16 ' is
                // 4194304 words * 16 = 67108864 bits, /1024 = 65536, /1024 = 64, so '64 Mbit'.
                capacity /= 1024;
                if (capacity < 1024) {
                    AddParamToList(parameters, capacityParam, DoubleUtil.ToStringInvariant(capacity) + " kbit");
                }
                else {
                    capacity /= 1024;
                    if (capacity < 1024) {
                        AddParamToList(parameters, capacityParam, DoubleUtil.ToStringInvariant(capacity) + " Mbit");
                    }
                    else {
                        capacity /= 1024;
                        AddParamToList(parameters, capacityParam, DoubleUtil.ToStringInvariant(capacity) + " Gbit");
                    }
                }
            }
            else {
                /* Some Mamufacturers e.g. AMD/Spansion are using the Words x Bit Representation */
                match = Regex.Match(description, " ([.0-9 ]+) ?\\-?(K|k|Kilobit|K-bit|K-Bit|KBIT|Kbit|Bit|M|m|Megabit|Mbit|MBit|MBIT|Meg|MEG|M-BIT|Mb|G|Gigabit|G-Bit|GBIT|Gbit|GBit|G-BIT) ");
                // This is the fallback for a plain bit count without a word width. The trailing
                // space in the pattern requires the unit to end as a separate word. 'Bit' has no
                // K, M or G first letter, so a value in bits is taken as is.
                if (match.Success && match.Groups.Count == 3) {
                    description = description.Replace(match.Groups[0].Value, " ");
                    DoubleUtil.TryParseInvariant(match.Groups[1].Value?.Replace(" ", ""), out double capacity);
                    if (StringUtil.StartsWithIgnoreCase(match.Groups[2].Value, "K")) {
                        capacity *= 1024;
                    }
                    if (StringUtil.StartsWithIgnoreCase(match.Groups[2].Value, "M")) {
                        capacity *= 1024 * 1024;
                    }
                    if (StringUtil.StartsWithIgnoreCase(match.Groups[2].Value, "G")) {
                        capacity *= 1024 * 1024 * 1024;
                        // Every "G" unit in this pattern is already in bits, so no division by 8
                        // applies here.
                    }
                    // Applies the same kbit/Mbit/Gbit scaling as the width branch. Example: ' 16
                    // Mbit ' is 16*1048576 = 16777216 bits, /1024 = 16384, /1024 = 16, so '16
                    // Mbit'.
                    capacity /= 1024;
                    if (capacity < 1024) {
                        AddParamToList(parameters, capacityParam, DoubleUtil.ToStringInvariant(capacity) + " kbit");
                    }
                    else {
                        capacity /= 1024;
                        if (capacity < 1024) {
                            AddParamToList(parameters, capacityParam, DoubleUtil.ToStringInvariant(capacity) + " Mbit");
                        }
                        else {
                            capacity /= 1024;
                            AddParamToList(parameters, capacityParam, DoubleUtil.ToStringInvariant(capacity) + " Gbit");
                        }
                    }
                }
            }
            // The description comes back shortened only when one of the two patterns matched.
            return description;
        }

        /// <summary>
        /// Converts an access time given in nanoseconds or microseconds to nanoseconds; the match
        /// is removed only when the number parses. Example: ' 1.5 us ' gives 1500 ns, and ' 70ns '
        /// gives 70 ns.
        /// </summary>
        private static string ParseMemoryAccessTime(string description, IList<MetaPartParameter> parameters, MetaSearchParam accessTimeParam) {
            Match match = Regex.Match(description, " ([.0-9]+)[- ]?(μ|u|U|n|N)(?:s|S|Sec|sec) ");
            if (match.Success && match.Groups.Count == 3 && DoubleUtil.TryParseInvariant(match.Groups[1].Value, out double timePart)) {
                description = description.Replace(match.Groups[0].Value, " ");
                String unit = match.Groups[2].Value?.Trim();
                // Every unit other than n or N is one of the micro forms (μ, u, U) the pattern
                // allows, so the else branch scales by 1000.
                if (StringUtil.EqualsWithIgnoreCase("n", unit)) {
                    AddParamToList(parameters, accessTimeParam, DoubleUtil.ToStringInvariant(timePart), "ns");
                }
                else {
                    timePart *= 1000;
                    AddParamToList(parameters, accessTimeParam, DoubleUtil.ToStringInvariant(timePart), "ns");
                }
            }
            return description;
        }
        /// <summary>
        /// Reports program memory in kB, taken from a byte count before a flash or ROM keyword or,
        /// failing that, from a word count whose bit width comes from the partType prefix. The
        /// multiplier holds bits per unit, 8 for bytes, so rom * multiplier / 8 converts units to
        /// bytes.
        /// </summary>
        private static string ParseMCUFlash(string description, IList<MetaPartParameter> parameters, MetaSearchParam flashParam, string partType = "") {
            int multiplier = 8;
            // The optional 'x 12' alternative marks 12-bit words within the byte pattern.
            Match match = Regex.Match(description, " ([.0-9]+)(?: |-)?(K|k|x 12)? ?(?:b|B|byte|Byte|BYTE|bytes|Bytes|BYTES)? (?:flash|Flash|FLASH|FLAS|of flash|of Flash|of FLASH|OF FLASH|ISP IAP Flash|In-System Programmable Flash|In-System programmable Flash|in-System Programmable Flash|ROM|EPROM|self-programming Flash|Bytes of ISP Flash|Std Flash|STD FLASH|Enh Flash|ENH FLASH|EPRM|OTP)");
            if (!match.Success) {
                /* Some Manufacturers are using ProgramMemory x Word representation. The Word size needs to be known */
                match = Regex.Match(description, " (?:FLASH=|program memory )([.0-9]+)(?: |-)?(K|k)? ?(?:word|Word|WORD|words|Words|WORDS) ");
                // The word width is chosen only when this second pattern matched; an unrecognised
                // partType keeps 8, so its words count as bytes.
                if (match.Success) {
                    if (StringUtil.StartsWithIgnoreCaseAny(partType, "PIC10", "PIC12", "rfPIC12")) {
                        multiplier = 12;
                    }
                    else if (StringUtil.StartsWithIgnoreCase(partType, "PIC16")) {
                        multiplier = 14;
                    }
                    else if (StringUtil.StartsWithIgnoreCaseAny(partType, "PIC17", "PIC18")) {
                        multiplier = 16;
                    }
                    else if (StringUtil.StartsWithIgnoreCaseAny(partType, "dsPIC", "PIC24")) {
                        multiplier = 24;
                    }
                }
            }
            // Both patterns have two capture groups, so Groups.Count is 3 on success; group 2 is
            // empty when neither K nor 'x 12' was written.
            if (match.Success && match.Groups.Count >= 3) {
                description = description.Replace(match.Groups[0].Value, " ");
                DoubleUtil.TryParseInvariant(match.Groups[1].Value?.Replace(" ", ""), out double rom);
                String unit = match.Groups[2].Value;
                if (StringUtil.EndsWithIgnoreCase(unit, "x 12")) {
                    multiplier = 12;
                }
                // Example: ' program memory 2K words ' on a PIC16 part gives 2 * 14 / 8 = 3.5,
                // reported as 3.5 kB.
                rom = rom * multiplier / 8;
                // A K unit leaves the value already in kilobytes, while an empty unit or 'x 12'
                // means plain units divided by 1024. Example: ' 512 bytes flash' gives 0.5 kB.
                if (StringUtil.EqualsWithIgnoreCase("k", unit)) {
                    AddParamToList(parameters, flashParam, DoubleUtil.ToStringInvariant(rom), "kB");
                }
                else {
                    rom /= 1024;
                    AddParamToList(parameters, flashParam, DoubleUtil.ToStringInvariant(rom), "kB");
                }
            }
            return description;
        }

        /// <summary>
        /// Reports RAM in kB when parseKiloBytes is true and in bytes otherwise. The count comes
        /// from a number before a RAM or register-file keyword or, failing that, from the 'RAM=',
        /// 'SRAM=' or 'data memory ' form.
        /// </summary>
        private static string ParseMCURam(string description, IList<MetaPartParameter> parameters, MetaSearchParam ramParam, bool parseKiloBytes) {
            // The optional one-character class before the keyword lets forms like '2K SRAM' match.
            Match match = Regex.Match(description, " ([.0-9]+)(?: |-)?(K|k)? ?(?:b|B|byte|Byte|BYTE|bytes|Bytes|BYTES)? ?[s|S]?(?:ram|Ram|RAM|of ram|of Ram|of RAM|OF RAM|register file|Register file|Register File|REGISTER FILE)");
            if (!match.Success) {
                /* AVR uses RAM=00 Description */
                match = Regex.Match(description, " (?:RAM=|SRAM=|data memory )([.0-9]+)(?: |-)?(K|k)? ?(?:b|B|byte|Byte|BYTE|bytes|Bytes|BYTES)? ");
            }
            if (match.Success && match.Groups.Count >= 2) {
                description = description.Replace(match.Groups[0].Value, " ");
                DoubleUtil.TryParseInvariant(match.Groups[1].Value?.Replace(" ", ""), out double ram);
                // Example: ' 2K SRAM' gives 2 kB with parseKiloBytes and 2048 B without; ' 512
                // bytes RAM' gives 0.5 kB or 512 B.
                if (parseKiloBytes) {
                    // Both patterns have two groups, so Count is 3 on success; group 2 holds K
                    // when it was written and is empty otherwise.
                    if (match.Groups.Count == 3 && StringUtil.EqualsWithIgnoreCase("k", match.Groups[2].Value)) {
                        AddParamToList(parameters, ramParam, DoubleUtil.ToStringInvariant(ram), "kB");
                    }
                    else {
                        ram /= 1024;
                        AddParamToList(parameters, ramParam, DoubleUtil.ToStringInvariant(ram), "kB");
                    }
                }
                else {
                    if (match.Groups.Count == 3 && StringUtil.EqualsWithIgnoreCase("k", match.Groups[2].Value)) {
                        ram *= 1024;
                        AddParamToList(parameters, ramParam, DoubleUtil.ToStringInvariant(ram), "B");
                    }
                    else {
                        AddParamToList(parameters, ramParam, DoubleUtil.ToStringInvariant(ram), "B");
                    }
                }
            }
            return description;
        }
        /// <summary>
        /// Reports EEPROM size always in bytes, taken from a count before an EEPROM keyword or from
        /// the 'EEPROM=' form, and multiplies a K value by 1024. Example: ' 1K EEPROM' gives 1024
        /// B.
        /// </summary>
        private static string ParseMCUEeprom(string description, IList<MetaPartParameter> parameters, MetaSearchParam eepromParam) {
            Match match = Regex.Match(description, " ([.0-9]+)(?: |-)?(K|k)? ?(?:b|B|byte|Byte|BYTE|bytes|Bytes|BYTES)? ?[s|S]?(?:eeprom|Eeprom|EEPROM|of eeprom|of Eeprom|of EEPROM|OF EEPROM)");
            if (!match.Success) {
                /* AVR uses EEPROM=00 Description */
                match = Regex.Match(description, " EEPROM=([.0-9]+)(?: |-)?(K|k)? ?(?:b|B|byte|Byte|BYTE|bytes|Bytes|BYTES)? ");
            }
            if (match.Success && match.Groups.Count >= 2) {
                description = description.Replace(match.Groups[0].Value, " ");
                DoubleUtil.TryParseInvariant(match.Groups[1].Value?.Replace(" ", ""), out double rom);
                if (match.Groups.Count == 3 && StringUtil.EqualsWithIgnoreCase("k", match.Groups[2].Value)) {
                    rom *= 1024;
                    AddParamToList(parameters, eepromParam, DoubleUtil.ToStringInvariant(rom), "B");
                }
                else {
                    AddParamToList(parameters, eepromParam, DoubleUtil.ToStringInvariant(rom), "B");
                }
            }
            return description;
        }

        /// <summary>
        /// Reads a pin count written before 'I O' or 'GPIO' and reports it as a plain integer.
        /// Example: ' 32 GPIO ' gives '32' and removes that text.
        /// </summary>
        private static string ParseMCUGpio(string description, IList<MetaPartParameter> parameters, MetaSearchParam gpioParam) {
            Match match = Regex.Match(description, " ([0-9]+) ?(?:I O|GPIO) ");
            if (match.Success && match.Groups.Count >= 2) {
                description = description.Replace(match.Groups[0].Value, " ");
                int.TryParse(match.Groups[1].Value?.Replace(" ", ""), out int gpio);
                AddParamToList(parameters, gpioParam, gpio.ToString());
            }
            return description;
        }

        /// <summary>
        /// Classifies a logic part by keyword into one function name. The checks run in a fixed
        /// order and only the first hit is recorded, so a description containing both ' LED ' and '
        /// DRIVER' is tagged Display Decoder rather than Driver, and 'TIMER/COUNTER' becomes Timer.
        /// Reordering the branches changes these results. The description is returned unchanged.
        /// </summary>
        private static string ParseDigitalFunction(string description, IList<MetaPartParameter> parameters, MetaSearchParam functionParam) {
            if (StringUtil.ContainsIgnoreCaseAny(description, "ANALOG SWITCH", "BILATERAL SWITCH")) {
                AddParamToList(parameters, functionParam, "Analog Switch");
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " DISPLAY ", "BCD-to-7", " Segment ", " LCD Driver", " 7SEGMENT", " LED ")) {
                AddParamToList(parameters, functionParam, "Display Decoder");
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " FLIP-FLOP ", " FLIP FLOP ", " FLIPFLOP ")) {
                AddParamToList(parameters, functionParam, "Flip-Flop");
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " MATH ", " ADDER")) {
                AddParamToList(parameters, functionParam, "Math");
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " MEMORY ", " MEMORIES ")) {
                AddParamToList(parameters, functionParam, "Memory");
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " DATA SELECTOR ", " MULTIPLEXER", " DEMULTIPLEXER", " DECODER")) {
                AddParamToList(parameters, functionParam, "Multiplexer");
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, "Shift Register", "SHIFT-REGISTER", " SIPO ", " PISO ", " PARALLEL-IN ", " PARALLEL-OUT ", " SERIAL-IN ", " SERIAL-OUT ")) {
                AddParamToList(parameters, functionParam, "Shift Register");
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " MONOSTABLE ", " MULTIVIBRATOR", "TIMER")) {
                AddParamToList(parameters, functionParam, "Timer");
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " COUNTER", " DIVIDER")) {
                AddParamToList(parameters, functionParam, "Counter");
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " LATCH ", " Latches ")) {
                AddParamToList(parameters, functionParam, "Latch");
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " Gates ", " GATE ", "-GATE ", "INVERTER", " INVERT", "SCHMITT TRIGGER", "SCHMITT-TRIGGER", " NAND ", " NOR ", " XOR ")) {
                AddParamToList(parameters, functionParam, "Logic Gate");
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " BUFFER", "xBUFFER", " DRIVER", " TRANSCEIVER", " BUS ")) {
                AddParamToList(parameters, functionParam, "Driver");
            }
            return description;
        }

        /// <summary>
        /// Sets PART_MOUNTING from keywords using the Mounts enum name, and the first hit wins: SMD
        /// before through-hole, then stud, then chassis as OTHER. ' Chip Resistor ' counts as SMD.
        /// Without any keyword no parameter is added, and the description is returned unchanged.
        /// </summary>
        private static string ParseMounting(string description, IList<MetaPartParameter> parameters) {
            if (StringUtil.ContainsIgnoreCaseAny(description, "SMD ", "SMT ", "SMD-", "SMT-", " Surface mount ", " Chip Resistor ")) {
                AddParamToList(parameters, MetaSearchParam.PART_MOUNTING, Mounts.SMD.ToString());
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " TH ", " THT ", "THT-", " THROUGH ", " Throughhole ", " Through-hole ", " Through hole ", " Throu-hole ", " Throu hole ", " Throuhole ", " Axial ", " Radial ", " Leaded ", " Snap-in ", " Snap ", " T H ", " RAD ")) {
                AddParamToList(parameters, MetaSearchParam.PART_MOUNTING, Mounts.THT.ToString());
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " Stud ", " Screw mount ")) {
                AddParamToList(parameters, MetaSearchParam.PART_MOUNTING, Mounts.STUD.ToString());
            }
            else if (StringUtil.ContainsIgnoreCaseAny(description, " CHAS MNT ", " Chassis Mount ")) {
                AddParamToList(parameters, MetaSearchParam.PART_MOUNTING, Mounts.OTHER.ToString());
            }
            return description;
        }
        /// <summary>
        /// Reads a capacitance such as ' 100nF ', maps the micro-sign variants to 'u' and
        /// lowercases the prefix. It then passes value and prefix by reference to NormalizePrefix
        /// with 'p' and '', and formats the resulting pair as PART_NUMBER, e.g. '100 nF' when the
        /// pair comes back unchanged.
        /// </summary>
        private static string ParsePassiveCapacitancePartName(string description, IList<MetaPartParameter> parameters) {
            Match match = Regex.Match(description, " ?([.0-9 ]+) ?(p|P|n|N|u|U|µ|µ|μ|m|M)?F ");
            // The leading space is optional, so the match can start directly at the digits; the
            // number is removed from the description only when it parses.
            if (match.Success && match.Groups.Count == 3 && DoubleUtil.TryParseInvariant(match.Groups[1].Value, out double value)) {
                description = description.Replace(match.Groups[0].Value, " ");
                string prefix = match.Groups[2].Value;
                if (StringUtil.EqualsWithIgnoreCase("µ", prefix) || StringUtil.EqualsWithIgnoreCase("µ", prefix) || StringUtil.EqualsWithIgnoreCase("μ", prefix)) {
                    prefix = "u";
                }
                // Lowercasing turns an uppercase 'M' into 'm' and 'N' into 'n', so every prefix is
                // read in its lowercase form.
                prefix = prefix.ToLower();
                NormalizePrefix(ref value, ref prefix, "p", "");
                string number = DoubleUtil.ToStringInvariant(value) + " " + prefix + "F";
                AddParamToList(parameters, MetaSearchParam.PART_NUMBER, number);
            }

            return description;
        }
        /// <summary>
        /// Records an X or Y safety class written as a separate word, e.g. ' X2 ', without removing
        /// it from the description.
        /// </summary>
        private static string ParsePassiveCapacitorSafety(string description, IList<MetaPartParameter> parameters, MetaSearchParam safetyParam) {
            Match match = Regex.Match(description, " (X1|X2|X3|Y1|Y2|Y3) ");
            if (match.Success && match.Groups.Count == 2) {
                AddParamToList(parameters, safetyParam, match.Groups[1].Value);
            }
            return description;
        }
        /// <summary>
        /// Follows the same flow as the capacitance parser, for inductance in henry, with 'u' and
        /// '' as the NormalizePrefix arguments. A missing prefix gives plain 'H', and 'M'
        /// lowercases to 'm'.
        /// </summary>
        private static string ParsePassiveInductancePartName(string description, IList<MetaPartParameter> parameters) {
            Match match = Regex.Match(description, " ?([.0-9]+) ?(u|U|µ|µ|μ|m|M)?H ");
            if (match.Success && match.Groups.Count == 3 && DoubleUtil.TryParseInvariant(match.Groups[1].Value, out double value)) {
                description = description.Replace(match.Groups[0].Value, " ");
                string prefix = match.Groups[2].Value;
                if (StringUtil.EqualsWithIgnoreCase("µ", prefix) || StringUtil.EqualsWithIgnoreCase("µ", prefix) || StringUtil.EqualsWithIgnoreCase("μ", prefix)) {
                    prefix = "u";
                }
                prefix = prefix.ToLower();
                NormalizePrefix(ref value, ref prefix, "u", "");
                string number = DoubleUtil.ToStringInvariant(value) + " " + prefix + "H";
                AddParamToList(parameters, MetaSearchParam.PART_NUMBER, number);
            }

            return description;
        }

        /// <summary>
        /// Tries three patterns in turn. The first is a number with an optional k, K, M or G
        /// followed by an ohm word, Ω or a literal '?'; the second is a number with a required
        /// prefix and no ohm word; the third is ' RES ' followed by a number. The value is
        /// formatted as '&lt;value&gt; &lt;prefix&gt;Ohm' after NormalizePrefix with 'm' and 'G'.
        /// </summary>
        private static string ParsePassiveResistancePartName(string description, IList<MetaPartParameter> parameters) {
            Match match = Regex.Match(description, " ?([.0-9 ]+) ?(k|K|M|G)? ?(?:ohm|ohms|Ohm|Ohms|OHM|OHMS|Ω|\\?) ");
            if (!match.Success) {
                match = Regex.Match(description, " ?([.0-9 ]+) ?(k|K|M|G) ");
            }
            if (!match.Success) {
                match = Regex.Match(description, " RES ([.0-9]+) ");
            }
            if (match.Success && match.Groups.Count >= 2 && DoubleUtil.TryParseInvariant(match.Groups[1].Value, out double value)) {
                description = description.Replace(match.Groups[0].Value, " ");
                // Only the ' RES ' pattern has a single group, so its prefix is always empty; in
                // the other two patterns group 2 may also be empty.
                string prefix = match.Groups.Count == 3 ? match.Groups[2].Value : "";
                // Keeps kilo lowercase and mega and giga uppercase, so ' 4.7K ' becomes '4.7 kOhm'
                // before normalization.
                if (StringUtil.EqualsWithIgnoreCase("k", prefix)) {
                    prefix = prefix.ToLower();
                }
                else {
                    prefix = prefix.ToUpper();
                }
                NormalizePrefix(ref value, ref prefix, "m", "G");
                string number = DoubleUtil.ToStringInvariant(value) + " " + prefix + "Ohm";
                AddParamToList(parameters, MetaSearchParam.PART_NUMBER, number);
            }

            return description;
        }
        /// <summary>
        /// Copies the frequency text as written, e.g. ' 32.768kHz' becomes '32.768 kHz', with no
        /// numeric parsing and no removal from the description. The pattern has no trailing space,
        /// so the unit may run into following text.
        /// </summary>
        private static string ParsePassiveQuarzPartName(string description, IList<MetaPartParameter> parameters) {
            Match match = Regex.Match(description, " ?([.0-9]+) ?(kHz|MHz)");
            if (match.Success && match.Groups.Count == 3) {
                String sVal = match.Groups[1].Value;
                String prefix = match.Groups[2].Value;
                String number = sVal + " " + prefix;
                AddParamToList(parameters, MetaSearchParam.PART_NUMBER, number);
            }
            return description;
        }
        /// <summary>
        /// Builds a PART_NUMBER such as '50 VA Transformer' from the first '&lt;number&gt; VA' in
        /// the text and leaves the description unchanged.
        /// </summary>
        private static string ParsePassiveTransformerPartName(string description, IList<MetaPartParameter> parameters) {
            Match match = Regex.Match(description, " ?([.0-9]+) ?VA");
            if (match.Success && match.Groups.Count == 2) {
                String val = match.Groups[1].Value;
                String number = val + " VA Transformer";
                AddParamToList(parameters, MetaSearchParam.PART_NUMBER, number);
            }
            return description;
        }
        /// <summary>
        /// Reads a 'diameter x length' size such as ' 5x11mm ' as diameter 5 mm and length 11 mm.
        /// The unit, a dot and a comma are optional, but a space must follow. The description is
        /// not shortened.
        /// </summary>
        private static string ParsePassiveCapacitorDiameterLength(string description, IList<MetaPartParameter> parameters, MetaSearchParam diameterParam, MetaSearchParam lengthParam) {
            Match match = Regex.Match(description, " ([.0-9]+) ?[xX] ?([.0-9]+) ?(?:mm|MM)?\\.?\\,? ");
            if (match.Success && match.Groups.Count == 3 && DoubleUtil.TryParseInvariant(match.Groups[1].Value, out double diameter) && DoubleUtil.TryParseInvariant(match.Groups[2].Value, out double length)) {
                AddParamToList(parameters, diameterParam, DoubleUtil.ToStringInvariant(diameter), "mm");
                AddParamToList(parameters, lengthParam, DoubleUtil.ToStringInvariant(length), "mm");
            }
            return description;
        }
        /// <summary>
        /// Matches case-insensitively, so ' 50PPM ' and ' 50 ppm ' both give 50 ppm/°C, and removes
        /// the matched text.
        /// </summary>
        private static string ParseTempCo(String description, IList<MetaPartParameter> parameters, MetaSearchParam tempcoParameter) {
            Match match = Regex.Match(description, " ?([.0-9 ]+) ?(?:ppm) ", RegexOptions.IgnoreCase);
            if (match.Success && match.Groups.Count == 2 && DoubleUtil.TryParseInvariant(match.Groups[1].Value, out double tempco)) {
                description = description.Replace(match.Groups[0].Value, " ");
                AddParamToList(parameters, tempcoParameter, DoubleUtil.ToStringInvariant(tempco), "ppm/°C");
            }
            return description;
        }
    }
}
