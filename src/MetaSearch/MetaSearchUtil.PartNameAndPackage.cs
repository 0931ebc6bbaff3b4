/*
 * Derives part data from free-text descriptions: sensor type and interface parameters, part-name
 * checks by search mode, and package names resolved against the package list read from the
 * database. GetPackageNameFromDescription pads and normalizes the description. It then tries a
 * category size code, a package key with a pin count, fixed keyword mappings, and finally any
 * known package found in the text. Most hits go through GetMyPartPackage, which applies
 * GetWidePackageName and then looks for a matching known package. CheckPartNameMatch compares the
 * names as given, then again with dashes removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using MCore.Utils;
using MyParts.Model;
using MyParts.Pages;
using MyParts.WebScraping;

namespace MyParts.MetaSearch {
	public static partial class MetaSearchUtil {
        /// <summary>
        /// Sets at most one sensor type, taken from the first branch whose phrase appears, so the
        /// order matters. Combined humidity-and-temperature phrases are tested before the plain
        /// temperature and humidity branches; otherwise "Humidity and Temperature" would be tagged
        /// only as Temperature.
        /// </summary>
        private static void GetParametersSensor(IList<MetaPartParameter> parameters, string description) {
			if (description.ContainsIgnoreCaseAny(" Pressure", " Pressure")) {
                AddParamToList(parameters, Model.MetaSearchParam.ANALOG_SENSOR_TYPE, "Pressure", null, MetaPartParameter.MetaPartParameterType.MAX);
            } else if (description.ContainsIgnoreCaseAny(" Gas", " Gas")) {
                AddParamToList(parameters, Model.MetaSearchParam.ANALOG_SENSOR_TYPE, "Gas", null, MetaPartParameter.MetaPartParameterType.MAX);
            } else if (description.ContainsIgnoreCaseAny(" Current", " Current")) {
                AddParamToList(parameters, Model.MetaSearchParam.ANALOG_SENSOR_TYPE, "Current", null, MetaPartParameter.MetaPartParameterType.MAX);
            } else if (description.ContainsIgnoreCaseAny(" Magnetic", " Hall")) {
                AddParamToList(parameters, Model.MetaSearchParam.ANALOG_SENSOR_TYPE, "Magnetic", null, MetaPartParameter.MetaPartParameterType.MAX);
            } else if (description.ContainsIgnoreCaseAny(" Motion sensor", " Accelerometer")) {
                AddParamToList(parameters, Model.MetaSearchParam.ANALOG_SENSOR_TYPE, "Motion", null, MetaPartParameter.MetaPartParameterType.MAX);
            } else if (description.ContainsIgnoreCaseAny(" Humidity and Temperature Sensor", "Humid Temp", " Humidity Temp", "Humidity   Temperature", "Temperature   Humidity", "Humidity and Temperature", "Temperature and Humidity")) {
                AddParamToList(parameters, Model.MetaSearchParam.ANALOG_SENSOR_TYPE, "RH + Temp.", null, MetaPartParameter.MetaPartParameterType.MAX);
			} else if (description.ContainsIgnoreCaseAny(" Temperature", " Temp.", " Thermometer", " THERMAL ")) {
                AddParamToList(parameters, Model.MetaSearchParam.ANALOG_SENSOR_TYPE, "Temperature", null, MetaPartParameter.MetaPartParameterType.MAX);
            } else if (description.ContainsIgnoreCaseAny(" RH ", " Humidity", " Moisture")) {
                AddParamToList(parameters, Model.MetaSearchParam.ANALOG_SENSOR_TYPE, "RH", null, MetaPartParameter.MetaPartParameterType.MAX);
			} else if (description.ContainsIgnoreCaseAny(" Ambient Light")) {
                AddParamToList(parameters, Model.MetaSearchParam.ANALOG_SENSOR_TYPE, "Light", null, MetaPartParameter.MetaPartParameterType.MAX);
            }
            // The interface is "Analog" when an analog or voltage-output phrase is present;
            // otherwise ParseInterface decides it under the interface parameter key.
            if (description.ContainsIgnoreCaseAny(" Analog", "Voltage Output")) {
                AddParamToList(parameters, Model.MetaSearchParam.ANALOG_SENSOR_INTERFACE, "Analog", null, MetaPartParameter.MetaPartParameterType.MAX);
            } else {
                description = ParseInterface(description, parameters, Model.MetaSearchParam.ANALOG_SENSOR_INTERFACE);
            }
        }

		public static string CheckPartNameMatch(string partName, string searchString, SearchMode searchMode) {
			// Turns the special hyphen character into the standard dash, so both strings compare
			// on the same dash.
			partName = partName?.Replace("‑", StringUtil.STR_DASH);
			searchString = searchString?.Replace("‑", StringUtil.STR_DASH);
			// A null or empty name or search string means no match.
			if (string.IsNullOrEmpty(partName) || string.IsNullOrEmpty(searchString)) {
				return null;
			}
			string result = CheckPartNameMatchInternal(partName, searchString, searchMode);
			if (result != null) {
				return result;
			}
			// Second pass without dashes. For example, part "LM-317" with an exact search for
			// "LM317" fails first, then matches here and returns "LM317", the dash-free name.
			partName = partName.Replace(StringUtil.STR_DASH, string.Empty);
			searchString = searchString.Replace(StringUtil.STR_DASH, string.Empty);
			return CheckPartNameMatchInternal(partName, searchString, searchMode);
		}

		/// <summary>
		/// Returns partName itself on a match and null otherwise. Any mode other than the three
		/// listed falls back to a case-insensitive contains check.
		/// </summary>
		private static string CheckPartNameMatchInternal(string partName, string searchString, SearchMode searchMode) {
			switch (searchMode) {
				case SearchMode.EXACT_MATCH:
					if (partName.EqualsWithIgnoreCase(searchString)) {
						return partName;
					}
					break;
				case SearchMode.START_WITH:
					if (partName.StartsWithIgnoreCase(searchString)) {
						return partName;
					}
					break;
				case SearchMode.END_WITH:
					if (partName.EndsWithIgnoreCase(searchString)) {
						return partName;
					}
					break;
				default:
					if (partName.ContainsIgnoreCase(searchString)) {
						return partName;
					}
					break;
			}
			return null;
		}

		public static string GetPackageNameFromDescription(string description, MetaSearchCategory category) {
			if (string.IsNullOrEmpty(description)) {
				return null;
			}
			// Punctuation and "Pkg=" become spaces, and the text gets a space on each side, so
			// every token is bounded by spaces. For example, "SOIC(8)" becomes " SOIC 8  ".
			description = StringUtil.CH_SPACE + description?.Replace("(", StringUtil.STR_SPACE)?.Replace(")", StringUtil.STR_SPACE)?.Replace(">", StringUtil.STR_SPACE)?.Replace(".", StringUtil.STR_SPACE)?.Replace(",", StringUtil.STR_SPACE)?.Replace(":", StringUtil.STR_SPACE)?.Replace(";", StringUtil.STR_SPACE)?.Replace("Pkg=", StringUtil.STR_SPACE) + StringUtil.CH_SPACE;
			var myPartsPackages = PageUtil.GetComboPackages(DatabaseContext.Instance);
			string prefix = null;
			// The category picks the prefix for the size-code search. Electrolytic parts first try
			// the tantalum mapping by whole-token key and return on the first hit.
			switch (category) {
				case MetaSearchCategory.PASSIVE_CAPACITOR_CERAMIC:
					prefix = "MLCC-";
					break;
				case MetaSearchCategory.PASSIVE_CAPACITOR_ELECTROLITIC:
					prefix = "TANT-";
                    foreach (var pair in DescriptionToTantalumPackageMappingDictionary) {
						if (description.ContainsIgnoreCase(StringUtil.CH_SPACE + pair.Key + StringUtil.CH_SPACE)) {
							return GetMyPartPackage(pair.Value, myPartsPackages, description);
						}
					}
					break;
				case MetaSearchCategory.PASSIVE_RESISTOR:
					prefix = "RES-";
					break;
				case MetaSearchCategory.PASSIVE_INDUCTOR:
					prefix = "IND-PMI-";
					break;
			}
			// The regex takes a four-character size code that follows "SMD-" or a space and is
			// followed by a space. For example, " 0603 " gives "MLCC-0603" for ceramic capacitors.
			// Descriptions containing "Snap" skip this step.
			if (prefix != null && !description.ContainsIgnoreCase("Snap")) {
				var match = System.Text.RegularExpressions.Regex.Match(description, "(?:SMD-| )([.0-9]{4}) ");
				if (match.Success && match.Groups.Count == 2) {
					string sizeCode = match.Groups[1].Value;
					// Rejects codes whose first two or last two characters are both '0', such as
					// "0012" or "1200".
					if (!'0'.Equals(sizeCode[0]) || !'0'.Equals(sizeCode[1])) {
						if (!'0'.Equals(sizeCode[2]) || !'0'.Equals(sizeCode[3])) {
							string package = prefix + match.Groups[1]?.ToString();
							// Three resistor size codes are renamed to the MOF package names
							// below.
							if ("RES-0309".Equals(package)) {
								package = "RES-MOF0932";
							}
							if ("RES-0411".Equals(package)) {
								package = "RES-MOF1145";
							}
							if ("RES-0414".Equals(package)) {
								package = "RES-MOF1550";
							}
							return GetMyPartPackage(package, myPartsPackages, description);
						}
					}
				}
			}
            // Each key is inserted into the regex unescaped, so it acts as a pattern. The first
            // pattern takes a count before the key, optionally joined by a dash or a lead/pin
            // word, as in " 8-SOIC ". The fallback takes a count after the key, as in "SOIC-8 " or
            // "SOIC8PIN".
            foreach (var pair in DescriptionToPackagePrefixMappingDictionary) {
                var match = System.Text.RegularExpressions.Regex.Match(description, " ([0-9]+)(?:-| lead | Lead | LEAD |-lead |-Lead |-LEAD | pin | Pin | PIN |-pin |-Pin |-PIN |L )?" + pair.Key + " ");
				if (!match.Success) {
					match = System.Text.RegularExpressions.Regex.Match(description, pair.Key + "(?:-| )?([0-9]+)(?: |PIN)");
                }
				// int.TryParse drops leading zeros, so "08" gives "-8". A count too large for int
				// fails the parse, and the loop moves on to the next key.
				if (match.Success && match.Groups.Count == 2 && int.TryParse(match.Groups[1].Value, out int n)) {
					return GetMyPartPackage(pair.Value + "-" + n.ToString(), myPartsPackages, description);
                }
			}
			// Matches the key as a whole token, case-insensitively, then retries with the key's
			// dashes removed, so a key "SOT-23" also finds " SOT23 ". The first entry hit in
			// enumeration order wins.
			foreach (var pair in DescriptionToPackageMappingDictionary) {
				if (description.ContainsIgnoreCase(StringUtil.CH_SPACE + pair.Key + StringUtil.CH_SPACE)) {
					return GetMyPartPackage(pair.Value, myPartsPackages, description);
				}
				if (description.ContainsIgnoreCase((StringUtil.CH_SPACE + pair.Key + StringUtil.CH_SPACE).Replace("-", ""))) {
					return GetMyPartPackage(pair.Value, myPartsPackages, description);
				}
			}
			// Last resort: the first known package whose IsContainsIn accepts the text. Its name
			// only gets the wide-variant check, not the lookup in GetMyPartPackage. Returns null
			// when nothing is found.
			var myPart = myPartsPackages?.FirstOrDefault(mp => mp.IsContainsIn(description));
			if (myPart != null) {
				return GetWidePackageName(myPart.Name, description, myPartsPackages);
			}
			return null;
		}

		/// <summary>
		/// Builds the names of known SO-, DIP- and CDIP- packages ending in "W", with the W
		/// removed. A matching package gets "W" appended when the description contains " WIDE ", or
		/// when no known package has exactly its name. For example, with only "SO-16W" known,
		/// "SO-16" becomes "SO-16W".
		/// </summary>
		private static string GetWidePackageName(string package, string description, List<Package> myPartsPackages) {
			var checkedPackages = myPartsPackages?.Where(mp => mp.Name.StartsWithIgnoreCaseAny("SO-", "DIP-", "CDIP-") && mp.Name.EndsWith("W"))?.Select(mp => mp.Name.Substring(0, mp.Name.Length - 1))?.ToArray();
			if (checkedPackages != null && package?.EqualsWithIgnoreCaseAny(checkedPackages) == true) {
				if (description.ContainsIgnoreCase(" WIDE ")) {
					return package + "W";
				} else if (myPartsPackages?.FirstOrDefault(mp => mp.Name == package) == null) {
					return package + "W";
				}
			}
			return package;
		}

		/// <summary>
		/// Returns the name of the first known package whose IsMatch accepts the name, then tries
		/// again with "W" appended. Failing both, it returns the built name even if it is not in
		/// the list.
		/// </summary>
		private static string GetMyPartPackage(string packageName, List<Package> myPartsPackages, string description) {
			packageName = GetWidePackageName(packageName, description, myPartsPackages);
			var myPart = myPartsPackages?.FirstOrDefault(mp => mp.IsMatch(packageName));
			if (myPart != null) {
				return myPart.Name;
			}
			myPart = myPartsPackages?.FirstOrDefault(mp => mp.IsMatch(packageName + "W"));
			if (myPart != null) {
				return myPart.Name;
			}
			return packageName;
		}
	}
}
