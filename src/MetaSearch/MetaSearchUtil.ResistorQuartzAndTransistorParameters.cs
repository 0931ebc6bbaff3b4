/*
 * Turns a free-text part description into typed MetaPartParameter entries for fixed resistors,
 * quartz-type parts, transformers, several transistor families, optocouplers, DIACs and SCRs. Each
 * GetParameters method gets the shared parameters list and a description. It passes the
 * description through a chain of Parse helpers, each call working on the string the previous one
 * returned, so the order of calls decides which helper sees a piece of text first. Most inline
 * regex matches replace the matched text with a single space before going on, so a later pattern
 * cannot read the same number again while neighbouring words stay apart. Keyword lists pick
 * category values such as material, polarity, channel or output type, and the first matching list
 * wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using HtmlAgilityPack;
using MCore.Utils;
using MyParts.Model;
using Newtonsoft.Json.Linq;

namespace MyParts.MetaSearch
{
  public static partial class MetaSearchUtil
	{
		#region Parse Params

		/// <summary>
		/// Reads the part name first, then power, tolerance, voltage and temperature coefficient,
		/// each helper working on the description the previous one returned; null is passed where
		/// the BJT, IGBT and JFET calls supply their own regex pattern.
		/// </summary>
		private static void GetParametersFixResistor(IList<MetaPartParameter> parameters, string description)
		{
			description = ParsePassiveResistancePartName(description, parameters);
			description = ParsePowerWatt(description, parameters, MyParts.Model.MetaSearchParam.PASSIVE_RESISTOR_POWER, null);
			description = ParseTolerancePercent(description, parameters, MyParts.Model.MetaSearchParam.PASSIVE_RESISTOR_TOLERANCE);
			description = ParseSingleVoltageMax(description, parameters, MyParts.Model.MetaSearchParam.PASSIVE_RESISTOR_VOLTAGE, 100000.0, null);
			description = ParseTempCo(description, parameters, MyParts.Model.MetaSearchParam.PASSIVE_RESISTOR_TEMP_CO);
		}

		private static void GetParametersQuartz(IList<MetaPartParameter> parameters, string description)
		{
			description = ParsePassiveQuarzPartName(description, parameters);
			// The lists are tested in order and only the first hit sets PASSIVE_QUARTZ_TYPE, so a
			// text naming both quartz and resonator is typed Quartz. The markers carry spaces on
			// both sides, so they match only as separate words.
			if (description.ContainsIgnoreCaseAny(new string[]
			{
				" Quartz ",
				" QUARZ "
			}))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_QUARTZ_TYPE, "Quartz", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(new string[]
			{
				" SAW RESONATOR ",
				" CER.RESONATOR ",
				" Resonator "
			}))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_QUARTZ_TYPE, "Resonator", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(new string[]
			{
				" Oscillator ",
				" OSC "
			}))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_QUARTZ_TYPE, "Oscillator", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(new string[]
			{
				" RF FILTER ",
				" SAW FILTER ",
				" Filter "
			}))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_QUARTZ_TYPE, "Filter", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			// Frequency is parsed whether or not a type list matched; with no match, no type entry
			// is added.
			description = ParseFrequencyMHz(description, parameters, MyParts.Model.MetaSearchParam.PASSIVE_QUARTZ_FREQUENCY);
		}


		private static void GetParametersTransformers(IList<MetaPartParameter> parameters, string description)
		{
			// Part name and VA power are parsed before the voltage patterns, so those patterns run
			// on what these two helpers return.
			description = ParsePassiveTransformerPartName(description, parameters);
			description = ParsePowerVoltAmper(description, parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_POWER);
			// Example: " 230V/2x12V x 0,5A " gives primary 230, an empty group 1, "2x" in group 3,
			// secondary 12, current "0,5" and unit "A".
			Match match = Regex.Match(description, " (1 ?x|2 ?x)? ?([.0-9]+) ?V ?/ ?(1 ?x|2 ?x)?([.0-9]+) ?V ?x ?([.,0-9]+) ?(A|mA|MA) ");
			double primaryVoltage;
			double secondaryVoltage;
			double secondaryCurrent;
			// Groups.Count is 7 because the pattern has six groups plus the whole match. The
			// current may use a decimal comma, so it is changed to a point before parsing, while
			// the voltages accept only digits and points.
			if (match.Success && match.Groups.Count == 7 && DoubleUtil.TryParseInvariant(match.Groups[2].Value, out primaryVoltage) && DoubleUtil.TryParseInvariant(match.Groups[4].Value, out secondaryVoltage) && DoubleUtil.TryParseInvariant(match.Groups[5].Value?.Replace(",", "."), out secondaryCurrent))
			{
				// Replacing with a space rather than removing keeps the words on either side
				// apart. string.Replace cuts every occurrence of the matched text, not only the
				// first.
				description = description.Replace(match.Groups[0].Value, " ");
				// An unmatched optional group has an empty Value, so a missing prefix and "1x" or
				// "1 x" (spaces are stripped) both give false.
				bool dualPrimary = "2x".EqualsWithIgnoreCase(match.Groups[1].Value.Replace(" ", ""));
				bool dualSecondary = "2x".EqualsWithIgnoreCase(match.Groups[3].Value.Replace(" ", ""));
				if ("mA".EqualsWithIgnoreCase(match.Groups[6].Value))
				{
					// 500 mA becomes 0.5 A, so the stored current is in amperes.
					secondaryCurrent /= 1000.0;
				}
				// A 2x primary is stored as two windings with the same voltage, V1 and V2.
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_PRIMARY_V1, primaryVoltage.ToStringInvariant(), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
				if (dualPrimary)
				{
					AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_PRIMARY_V2, primaryVoltage.ToStringInvariant(), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
				}
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_V1, secondaryVoltage.ToStringInvariant(), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_I1, secondaryCurrent.ToStringInvariant(), "A", MetaPartParameter.MetaPartParameterType.MAX, null);
				// For a 2x secondary, the same voltage and current are repeated for the second
				// winding.
				if (dualSecondary)
				{
					AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_V2, secondaryVoltage.ToStringInvariant(), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
					AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_I2, secondaryCurrent.ToStringInvariant(), "A", MetaPartParameter.MetaPartParameterType.MAX, null);
				}
			}
			else
			{
				// Without the combined form, the first free-standing voltage is taken as primary.
				// Example: " 230V 12V " gives primary 230. After the replace the string is " 12V
				// ", which the next search reads as secondary 12.
				match = Regex.Match(description, " (1 ?x|2 ?x)? ?([.0-9]+) ?V ");
				double primaryOnlyVoltage;
				if (match.Success && match.Groups.Count == 3 && DoubleUtil.TryParseInvariant(match.Groups[2].Value, out primaryOnlyVoltage))
				{
					description = description.Replace(match.Groups[0].Value, " ");
					bool dualPrimaryOnly = "2x".EqualsWithIgnoreCase(match.Groups[1].Value.Replace(" ", ""));
					AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_PRIMARY_V1, primaryOnlyVoltage.ToStringInvariant(), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
					if (dualPrimaryOnly)
					{
						AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_PRIMARY_V2, primaryOnlyVoltage.ToStringInvariant(), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
					}
				}
				// Same pattern again on the shortened description. If only one voltage was
				// present, it has already been taken as primary, and no secondary is added.
				match = Regex.Match(description, " (1 ?x|2 ?x)? ?([.0-9]+) ?V ");
				double secondaryOnlyVoltage;
				if (match.Success && match.Groups.Count == 3 && DoubleUtil.TryParseInvariant(match.Groups[2].Value, out secondaryOnlyVoltage))
				{
					description = description.Replace(match.Groups[0].Value, " ");
					bool dualSecondaryOnly = "2x".EqualsWithIgnoreCase(match.Groups[1].Value.Replace(" ", ""));
					AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_V1, secondaryOnlyVoltage.ToStringInvariant(), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
					if (dualSecondaryOnly)
					{
						AddParamToList(parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_V2, secondaryOnlyVoltage.ToStringInvariant(), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
					}
				}
				// Here the secondary current comes from ParseCurrentAmper with null patterns and
				// feeds only I1, even for a 2x secondary.
				description = ParseCurrentAmper(description, parameters, MyParts.Model.MetaSearchParam.PASSIVE_TRANSFORMER_SECONDARY_I1, false, null, null);
			}
		}

		private static void GetParametersBJT(IList<MetaPartParameter> parameters, string description)
		{
			// Germanium is tested before silicon, so a text with both markers is typed Ge. With
			// neither, no material entry is added.
			if (description.ContainsIgnoreCaseAny(new string[]
			{
				"Germanium",
				" Ge "
			}))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_MATERIAL, "Ge", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(new string[]
			{
				"Silicon",
				" Si ",
				" Si-"
			}))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_MATERIAL, "Si", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			string[] npnMarkers = new string[]
			{
				"NPN",
				"N-P-N"
			};
			string[] pnpMarkers = new string[]
			{
				"PNP",
				"P-N-P"
			};
			// Polarity is set only when one kind of marker appears and the other does not. A
			// description naming both NPN and PNP, or neither, gets no polarity entry.
			if (description.ContainsIgnoreCaseAny(npnMarkers) && !description.ContainsIgnoreCaseAny(pnpMarkers))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_POLARITY, "NPN", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(pnpMarkers) && !description.ContainsIgnoreCaseAny(npnMarkers))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_POLARITY, "PNP", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			// Labelled-power pattern, handed to ParsePowerWatt in place of the null the other
			// callers pass.
			string powerPattern = " (?:Pwr W|PD W ) = ?([.0-9]+) ";
			description = ParsePowerWatt(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_PD_MAX, powerPattern);
			// Current patterns, one with an A or mA unit and one bare. The optional minus sits
			// outside the capture group, so a negative rating is read as its positive value.
			string currentPattern = " Ic ?=? ?\\-?([.0-9]+) ?([mM])?A";
			string currentPatternNoUnit = " (?:Ic|IC A ) ?=? ?\\-?([.0-9]+) ";
			description = ParseCurrentAmper(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_IC_MAX, false, currentPattern, currentPatternNoUnit);
			// Vce patterns are tried in order and the first success wins: labelled with a V unit,
			// then labelled with '=' and no unit, then any bare voltage, then a range whose upper
			// number is kept. Example: " 5-40V " fails the third pattern at the dash, and the
			// fourth captures 40.
			Match match = Regex.Match(description, " (?:Vce|Vceo|VCEO) ?=? ?\\-?([.0-9]+) ?V");
			if (!match.Success)
			{
				match = Regex.Match(description, " (?:Vce|Vceo|VCEO|VCEO V ) ?= ?\\-?([.0-9]+) ");
			}
			if (!match.Success)
			{
				// This fallback takes any remaining free-standing voltage as Vce, so it has to
				// stay after the labelled forms.
				match = Regex.Match(description, " \\-?([.0-9]+) ?(?:V|VOLTS|Volts)(?: Vceo)? ");
			}
			if (!match.Success)
			{
				match = Regex.Match(description, " (?:[.0-9]+)?\\-?([.0-9]+) ?(?:V|VOLTS|Volts)(?: Vceo)? ");
			}
			double collectorEmitterVoltage;
			// Cutting the Vce text out here is what lets the Vcb fallbacks below find a different
			// voltage.
			if (match.Success && match.Groups.Count == 2 && DoubleUtil.TryParseInvariant(match.Groups[1].Value, out collectorEmitterVoltage))
			{
				description = description.Replace(match.Groups[0].Value, " ");
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_UCE, collectorEmitterVoltage.ToStringInvariant(), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			// Vcb runs after Vce has been removed. Example: " 60V Vceo 80V Vcbo " gives Vce 60
			// through the bare-voltage fallback. That leaves " 80V Vcbo ", which the second
			// pattern here reads as 80.
			match = Regex.Match(description, " (?:Vcbo|VCB0|Vcb) ?=? ?\\-?([.0-9]+) ?V");
			if (!match.Success)
			{
				match = Regex.Match(description, " \\-?([.0-9]+) ?V Vcbo ");
			}
			if (!match.Success)
			{
				match = Regex.Match(description, " \\-?([.0-9]+) ?Volts ");
			}
			if (!match.Success)
			{
				match = Regex.Match(description, " (?:Vcb|Vcbo|VCBO|VCBO V ) ?= ?\\-?([.0-9]+) ");
			}
			double collectorBaseVoltage;
			if (match.Success && match.Groups.Count == 2 && DoubleUtil.TryParseInvariant(match.Groups[1].Value, out collectorBaseVoltage))
			{
				description = description.Replace(match.Groups[0].Value, " ");
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_UCB, collectorBaseVoltage.ToStringInvariant(), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			// Accepts Veb or Vebo with an optional '=' and minus sign. Only this labelled form is
			// tried.
			match = Regex.Match(description, " Vebo? ?=? ?\\-?([.0-9]+) ?V");
			double emitterBaseVoltage;
			if (match.Success && match.Groups.Count == 2 && DoubleUtil.TryParseInvariant(match.Groups[1].Value, out emitterBaseVoltage))
			{
				description = description.Replace(match.Groups[0].Value, " ");
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_UEB, emitterBaseVoltage.ToStringInvariant(), "V", MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			// hFE patterns are tried in order and the first success wins. The group count of the
			// winning pattern picks the branch below: the three single-number patterns give Count
			// 2, "HFE Min Max" gives 3, and the two range patterns give 4. Unlike the other
			// blocks, this one leaves the matched text in the description.
			double? hfeMin = null;
			double? hfeMax = null;
			// Example: " 40 - 250 hFE" captures "40" and "250 ". The [0-9 ] class can take in
			// spaces, which is why values are parsed only after their spaces are stripped.
			match = Regex.Match(description, " ([0-9 ]+) (-) ([0-9 ]+)? ?hFE");
			if (!match.Success)
			{
				// Example: " hFE=100..300 " gives a range from 100 to 300.
				match = Regex.Match(description, " (?:hfe|hFE|Hfe)=([0-9 ]+)(-|\\.\\.)([0-9 ]+) ");
			}
			if (!match.Success)
			{
				match = Regex.Match(description, " ([0-9 ]+) hFE");
			}
			if (!match.Success)
			{
				match = Regex.Match(description, " (?:hfe|hFE|Hfe) *(?:min)? *([.0-9 ]+) ");
			}
			if (!match.Success)
			{
				// Example: " hFE=1kmin " captures 1, and the kmin check below scales it to 1000.
				match = Regex.Match(description, " (?:hfe|hFE|Hfe) ?=? ?([0-9 ]+)k?min ");
			}
			if (!match.Success)
			{
				match = Regex.Match(description, " HFE Min Max  ?=? ?([0-9 ]+) ([0-9 ]+) ");
			}
			if (match.Success)
			{
				if (match.Groups.Count == 2 || (match.Groups.Count == 3 && ("-".Equals(match.Groups[2]) || "..".Equals(match.Groups[2]))))
				{
					if (DoubleUtil.TryParseInvariant(match.Groups[1].Value.Replace(" ", ""), out var parsedMin))
					{
						hfeMin = parsedMin;
					}
					if (match.Groups[0].Value.Contains("kmin"))
					{
						double kiloFactor = 1000;
						// Multiplying a null hfeMin leaves it null, so a failed parse stays null.
						hfeMin = kiloFactor * hfeMin;
					}
					// Single-number forms are stored as a MIN entry with an empty unit. If parsing
					// failed, the value passed is null.
					AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_HFE, hfeMin.HasValue ? hfeMin.GetValueOrDefault().ToStringInvariant() : null, string.Empty, MetaPartParameter.MetaPartParameterType.MIN, null);
				}
				else if (match.Groups.Count == 3)
				{
					if ("-".Equals(match.Groups[2]) || "..".Equals(match.Groups[2]))
					{
						if (DoubleUtil.TryParseInvariant(match.Groups[2].Value.Replace(" ", ""), out var parsedMax))
						{
							hfeMax = parsedMax;
						}
						AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_HFE, hfeMax.HasValue ? hfeMax.GetValueOrDefault().ToStringInvariant() : null, string.Empty, MetaPartParameter.MetaPartParameterType.MAX, null);
					}
					else
					{
						// The "HFE Min Max" pattern reaches this path. Its first number becomes
						// the minimum and its second the maximum of a RANGE entry.
						if (DoubleUtil.TryParseInvariant(match.Groups[1].Value.Replace(" ", ""), out var parsedMin))
						{
							hfeMin = parsedMin;
						}
						if (DoubleUtil.TryParseInvariant(match.Groups[2].Value.Replace(" ", ""), out var parsedMax))
						{
							hfeMax = parsedMax;
						}
						AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_HFE, hfeMin.HasValue ? hfeMin.GetValueOrDefault().ToStringInvariant() : null, string.Empty, MetaPartParameter.MetaPartParameterType.RANGE, hfeMax.HasValue ? hfeMax.GetValueOrDefault().ToStringInvariant() : null);
					}
				}
				else if (match.Groups.Count == 4)
				{
					// For the range patterns, group 1 is the lower value, group 2 the separator
					// and group 3 the upper value. A failed parse leaves that end null.
					if (DoubleUtil.TryParseInvariant(match.Groups[1].Value.Replace(" ", ""), out var parsedMin))
					{
						hfeMin = parsedMin;
					}
					if (DoubleUtil.TryParseInvariant(match.Groups[3].Value.Replace(" ", ""), out var parsedMax))
					{
						hfeMax = parsedMax;
					}
					AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_HFE, hfeMin.HasValue ? hfeMin.GetValueOrDefault().ToStringInvariant() : null, string.Empty, MetaPartParameter.MetaPartParameterType.RANGE, hfeMax.HasValue ? hfeMax.GetValueOrDefault().ToStringInvariant() : null);
				}
			}
			// Transition-frequency patterns: first a range keeping its upper value, then a plain
			// or fT-labelled value, then the "fT Hz =" form. The prefix must be k, M or G, so bare
			// Hz values are not read.
			match = Regex.Match(description, " (?:[.0-9]+) ?\\- ?([.0-9]+) ?(k|M|G)(?:Hz|HZ|hz) ");
			if (!match.Success)
			{
				match = Regex.Match(description, " (?:ft min|fT)? ?=? ?([.0-9]+) ?(k|M|G)(?:Hz|HZ|hz) ");
			}
			if (!match.Success)
			{
				match = Regex.Match(description, " fT Hz =([.0-9]+)(k|M|G) ");
			}
			double transitionFrequency;
			// Values are stored in MHz: " 300kHz " gives 0.3, " 250MHz " gives 250 and " 1.5GHz "
			// gives 1500.
			if (match.Success && match.Groups.Count == 3 && DoubleUtil.TryParseInvariant(match.Groups[1].Value, out transitionFrequency))
			{
				description = description.Replace(match.Groups[0].Value, " ");
				string frequencyUnit = match.Groups[2].Value?.Trim();
				if ("k".EqualsWithIgnoreCase(frequencyUnit))
				{
					AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_FT, (transitionFrequency / 1000.0).ToStringInvariant(), "MHz", MetaPartParameter.MetaPartParameterType.MAX, null);
				}
				else if ("M".EqualsWithIgnoreCase(frequencyUnit))
				{
					AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_FT, transitionFrequency.ToStringInvariant(), "MHz", MetaPartParameter.MetaPartParameterType.MAX, null);
				}
				else if ("G".EqualsWithIgnoreCase(frequencyUnit))
				{
					AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_BJT_FT, (transitionFrequency * 1000.0).ToStringInvariant(), "MHz", MetaPartParameter.MetaPartParameterType.MAX, null);
				}
			}
		}

		/// <summary>
		/// Diode markers are tested before channel markers, so any listed diode phrase yields "N +
		/// Diode" whatever channel text is present. With no marker, no structure entry is added.
		/// </summary>
		private static void GetParametersIGBT(IList<MetaPartParameter> parameters, string description)
		{
			string[] nChannelMarkers = new string[]
			{
				" N-channel ",
				" N-CH ",
				" N CH ",
				" N-CHAN "
			};
			string[] diodeMarkers = new string[]
			{
				" with Anti-Parallel Diode ",
				" w/ anti-parallel diode ",
				" FRED ",
				" with Antiparallel ",
				" With Antiparallel Diode ",
				" with Diode ",
				" with Ultrafast Soft Recovery Diode ",
				" free-wheeling diodes ",
				" IGBT+Diode ",
				" with Ultrafast diode "
			};
			string[] pChannelMarkers = new string[]
			{
				" P-channel ",
				" P-CH ",
				" P CH ",
				" P-CHAN "
			};
			if (description.ContainsIgnoreCaseAny(diodeMarkers))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_IGBT_STRUCT, "N + Diode", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(nChannelMarkers))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_IGBT_STRUCT, "N", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(pChannelMarkers))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_IGBT_STRUCT, "P", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			// The generic voltage parse runs first, so UCE gets the voltage ParseSingleVoltageMax
			// finds with its own pattern. The saturation voltage is then sought in what that call
			// returns, with a space, ':', '=' or '|' allowed after the Vcesat label.
			description = ParseSingleVoltageMax(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_IGBT_UCE, 100000.0, null);
			description = ParseSingleVoltageMax(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_IGBT_UCE_SAT, 100000.0, " Vcesat[ |:|=]([.0-9]+) ?V ");
			description = ParseCurrentAmper(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_IGBT_IC_MAX, false, null, null);
			description = ParsePowerWatt(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_IGBT_PD_MAX, null);
		}

		/// <summary>
		/// N-channel markers are tested before P-channel ones, and only the first matching list
		/// sets the channel. " N-FET" and " P-FET" have no trailing space, so they also match
		/// longer words that start that way.
		/// </summary>
		private static void GetParametersJFET(IList<MetaPartParameter> parameters, string description)
		{
			string[] nChannelMarkers = new string[]
			{
				" N-channel ",
				" N-CH ",
				" N CH ",
				" N-CHAN ",
				" N-FET"
			};
			string[] pChannelMarkers = new string[]
			{
				" P-channel ",
				" P-CH ",
				" P CH ",
				" P-CHAN ",
				" P-FET"
			};
			if (description.ContainsIgnoreCaseAny(nChannelMarkers))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_JFET_CHANNEL, "N-Channel", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(pChannelMarkers))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_JFET_CHANNEL, "P-Channel", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			// UDS is taken with the helper's own pattern before the Vgsoff pattern is applied.
			// Drain current, power and on-resistance follow in that order.
			description = ParseSingleVoltageMax(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_JFET_UDS, 100000.0, null);
			description = ParseSingleVoltageMax(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_JFET_UGS_MIN_CUTOFF, 100000.0, " Vgsoff=?([.0-9]+) ?V ");
			description = ParseCurrentAmper(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_JFET_ID_MAX, false, null, null);
			description = ParsePowerWatt(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_JFET_PD_MAX, null);
			description = ParseResistanceOhm(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_JFET_RDS_ON);
		}

		/// <summary>
		/// Uses the same channel scheme as the JFET method, with extra spaced-dash and POWERFET
		/// forms; N wins when both lists match.
		/// </summary>
		private static void GetParametersMOSFET(IList<MetaPartParameter> parameters, string description)
		{
			string[] nChannelMarkers = new string[]
			{
				" N-channel ",
				" N-CH ",
				" N CH ",
				" N-CHAN ",
				" N - CHANNEL ",
				" N-POWERFET ",
				" N-FET"
			};
			string[] pChannelMarkers = new string[]
			{
				" P-channel ",
				" P-CH ",
				" P CH ",
				" P-CHAN ",
				" P - CHANNEL ",
				" P-POWERFET ",
				" P-FET"
			};
			if (description.ContainsIgnoreCaseAny(nChannelMarkers))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_MOSFET_CHANNEL, "N-Channel", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(pChannelMarkers))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_MOSFET_CHANNEL, "P-Channel", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			description = ParseSingleVoltageMax(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_MOSFET_UDS, 100000.0, null);
			description = ParseCurrentAmper(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_MOSFET_ID_MAX, false, null, null);
			description = ParsePowerWatt(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_MOSFET_PD_MAX, null);
			description = ParseResistanceOhm(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_MOSFET_RDS_ON);
			string[] logicLevelMarkers = new string[]
			{
				" LOGIC LEVEL "
			};
			// The logic-level test runs on the description returned by ParseResistanceOhm, after
			// all numeric parsing.
			if (description.ContainsIgnoreCaseAny(logicLevelMarkers))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_MOSFET_LOGIC_LEVEL, "true", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
		}

		/// <summary>
		/// Only two values are read: a voltage for TRANSISTOR_UJT_UB2E, then a milliampere current
		/// for TRANSISTOR_UJT_IERMS from what the first call returns.
		/// </summary>
		private static void GetParametersUJT(IList<MetaPartParameter> parameters, string description)
		{
			description = ParseSingleVoltageMax(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_UJT_UB2E, 100000.0, null);
			description = ParseCurrentMilliAmper(description, parameters, MyParts.Model.MetaSearchParam.TRANSISTOR_UJT_IERMS);
		}

		private static void GetParametersOPTO(IList<MetaPartParameter> parameters, string description)
		{
			// Channel count is parsed first, so the keyword checks and later parses see the string
			// ParseChannelCount returned.
			description = ParseChannelCount(description, parameters, MyParts.Model.MetaSearchParam.OPTO_OPTOCOUPLER_CHANNELS, false);
			// Output types are tested in order and only the first hit is stored. Darlington comes
			// before the transistor list, so "Darlington Output" is not typed Transistor.
			if (description.ContainsIgnoreCaseAny(new string[]
			{
				" Darlington Output ",
				" DARL-OUT "
			}))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_TYPE, "Darlington", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(new string[]
			{
				" Phototransistor ",
				" Photo Transistor",
				" Transistor Output ",
				" Transistor",
				" NPN-Output ",
				" TRANS-OUT "
			}))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_TYPE, "Transistor", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(new string[]
			{
				" TTL Compatible ",
				" Logic Gate ",
				" HCMOS Compatible ",
				" SCHMITT TRIGGER ",
				" Photo IC ",
				" Logic output ",
				" IC-OUT ",
				" SCHMITT TRIGGER-OUT "
			}))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_TYPE, "Logic (TTL)", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(new string[]
			{
				" Random-Phase ",
				" non-zero crossing ",
				" non-zero-crossing "
			}))
			{
				// Because this list is tested first, " Random-Phase " always lands here and never
				// reaches the zero-cross list that also contains it.
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_TYPE, "Triac driver (Random)", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(new string[]
			{
				" Random-Phase ",
				" Zero voltage crossing ",
				" Zero-cross ",
				" Zero-crossing ",
				" Zero cross ",
				" Zero crossing ",
				" ZC TRIAC",
				" ZERO CROSS "
			}))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_TYPE, "Triac driver (Zero cross)", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(new string[]
			{
				" Triac Driver Output ",
				" Triac output ",
				" triac driver ",
				" Phototriac ",
				" Triac Out ",
				" TRIAC-OUT "
			}))
			{
				// Triac outputs with none of the earlier phase markers are stored as the
				// random-phase driver type.
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_TYPE, "Triac driver (Random)", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			else if (description.ContainsIgnoreCaseAny(new string[]
			{
				" Linear Optocoupler ",
				"LIN Photo",
				" PREC.LIN. "
			}))
			{
				AddParamToList(parameters, MyParts.Model.MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_TYPE, "Analog (Photo diode)", null, MetaPartParameter.MetaPartParameterType.MAX, null);
			}
			// Output voltage and current are read only after the type checks, from the description
			// ParseChannelCount returned.
			description = ParseSingleVoltageMax(description, parameters, MyParts.Model.MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_VOLTAGE, 2000.0, null);
			description = ParseCurrentMilliAmper(description, parameters, MyParts.Model.MetaSearchParam.OPTO_OPTOCOUPLER_OUTPUT_CURRENT);
		}

		private static void GetParametersDIAC(IList<MetaPartParameter> parameters, string description)
		{
			// TRIGGER_DIAC_UBO takes the voltage the helper finds first, and TRIGGER_DIAC_ITRM
			// takes the current from what that call returns.
			description = ParseSingleVoltageMax(description, parameters, MyParts.Model.MetaSearchParam.TRIGGER_DIAC_UBO, 100000.0, null);
			description = ParseCurrentAmper(description, parameters, MyParts.Model.MetaSearchParam.TRIGGER_DIAC_ITRM, false, null, null);
		}

		private static void GetParametersSCR(IList<MetaPartParameter> parameters, string description)
		{
			description = ParseSingleVoltageMax(description, parameters, MyParts.Model.MetaSearchParam.TRIGGER_SCR_UDRM, 100000.0, null);
			// ParseCurrentGate runs before the general ParseCurrentAmper, so the gate current is
			// sought first and the RMS current is read from what that call returns. The slew rate
			// is parsed last.
			description = ParseCurrentGate(description, parameters, MyParts.Model.MetaSearchParam.TRIGGER_SCR_IGT);
			description = ParseCurrentAmper(description, parameters, MyParts.Model.MetaSearchParam.TRIGGER_SCR_IT_RMS, false, null, null);
			description = ParseSlewRate(description, parameters, MyParts.Model.MetaSearchParam.TRIGGER_SCR_DUDT);
		}

		#endregion
	}
}
