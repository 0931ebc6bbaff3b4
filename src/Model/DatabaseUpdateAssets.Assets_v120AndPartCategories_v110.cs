/*
 * Extends the parts database with new packages, manufacturers and part categories, and converts
 * some existing part category parameters to a new value type. The Add methods build lists of
 * entities and pass each list, with the name key of a parent category where there is one, to the
 * shared AddPackages, AddManufacturers and AddPartCategories helpers. DataMigrationBefore_v120
 * runs the three Migrate methods in a fixed sequence. Each of them finds a category by NameKey
 * through DatabaseContext.Instance and finds the parameter through the context argument. It then
 * checks the parameter's current ParamType so that it converts only once, changes the type, unit
 * and enum list, and rewrites the stored value of every part. It ends with SaveChanges on
 * DatabaseContext.Instance.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text.RegularExpressions;
using log4net;
using MCore.Utils;

namespace MyParts.Model {
	public partial class DatabaseUpdateAssets {

		/// <summary>
		/// Builds two package lists and hands each one, with the name key of the category it
		/// belongs to, to AddPackages.
		/// </summary>
		private static void AddPackages_v120(DatabaseContext context)
		{
			IList<Package> lst;

			// Several alias names go into one comma-separated Alias string, as in the B case,
			// whose Alias holds three names. BodySize is free text in "L x W x H" form, and the
			// image paths are relative paths that use backslash separators.
			lst = new List<Package> {
				new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch=3.2, BodySize = "3.2 x 1.6 x 1.6", Name="TANTALUM-SMD-A-3216", Alias="TANT-1206", DescriptionKey="@DbPackageDescCapacitorTantalun", ImagePath="Package\\TANTALUM-SMD-A-3216_image.png", DimensionPath="Package\\TANTALUM-SMD-A-3216_dimension.png" },
				new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch=3.5, BodySize = "3.5 x 2.8 x 1.9", Name="TANTALUM-SMD-B-3528", Alias="TANT-1210,TANT-1311,TANT-1411", DescriptionKey="@DbPackageDescCapacitorTantalun", ImagePath="Package\\TANTALUM-SMD-B-3528_image.png", DimensionPath="Package\\TANTALUM-SMD-B-3528_dimension.png" },
				new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch=6, BodySize = "6.0 x 3.2 x 2.5", Name="TANTALUM-SMD-C-6032", Alias="TANT-2312", DescriptionKey="@DbPackageDescCapacitorTantalun", ImagePath="Package\\TANTALUM-SMD-C-6032_image.png", DimensionPath="Package\\TANTALUM-SMD-C-6032_dimension.png" },
				new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch=7.3, BodySize = "7.3 x 4.3 x 2.8", Name="TANTALUM-SMD-D-7343", Alias="TANT-2917", DescriptionKey="@DbPackageDescCapacitorTantalun", ImagePath="Package\\TANTALUM-SMD-D-7343_image.png", DimensionPath="Package\\TANTALUM-SMD-D-7343_dimension.png" },
				new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch=7.3, BodySize = "7.3 x 4.3 x 4.0", Name="TANTALUM-SMD-E-7343", Alias="TANT-2924", DescriptionKey="@DbPackageDescCapacitorTantalun", ImagePath="Package\\TANTALUM-SMD-E-7343_image.png", DimensionPath="Package\\TANTALUM-SMD-E-7343_dimension.png" },
			};
			// The local is then pointed at a new list, so the tantalum list passed here is not
			// touched by the quartz list built next.
			AddPackages("@DbPackageCategoryNameCapacitorPolarised", lst);

			lst = new List<Package> {
				new Package { Mounting = Mounts.SMD, PinCount = 2, PinPitch=2.4, BodySize = "5.0 x 3.2 x 0.9", Name="QUARTZ-5032-2", Alias="", DescriptionKey="@DbPackageDescQuartz", ImagePath="Package\\QUARTZ-5032-2_image.png", DimensionPath="Package\\QUARTZ-5032-2_dimension.png" },
				new Package { Mounting = Mounts.SMD, PinCount = 4, PinPitch=5.08, BodySize = "14.0 x 7.0 x 4.45", Name="OSC-SG-615", Alias="", DescriptionKey="@DbPackageDescOscillator", ImagePath="Package\\OSC-SG-615_image.png", DimensionPath="Package\\OSC-SG-615_dimension.png" },
				new Package { Mounting = Mounts.THT, PinCount = 2, PinPitch=5, BodySize = "7.0 x 3.5 x 9.0", Name="CRES-2PIN-2", Alias="", DescriptionKey="@DbPackageDescResonator", ImagePath="Package\\CRES-2PIN-2_image.png", DimensionPath="Package\\CRES-2PIN-2_dimension.png" },
			};
			AddPackages("@DbPackageCategoryNameQuartz", lst);
		}

		/// <summary>
		/// Returns whatever AddManufacturers reports for the whole list.
		/// </summary>
		private static bool AddManufacturers_v120(DatabaseContext context)
		{
			List<Manufacturer> lst;
			// ShortName is empty for every entry, GERTH has a null ICLogoPath and Remix has an
			// empty URL; these values reach the helper exactly as written.
			lst = new List<Manufacturer> {
				new Manufacturer { Name="Arcotronics", ShortName="", DescriptionKey="@DbManufacturerDescArcotronics", URL="https://www.kemet.com/", LogoPath="Manufacturer\\Arcotronics_logo.png", ICLogoPath="Manufacturer\\Arcotronics_ic.png" },
				new Manufacturer { Name="ERO", ShortName="", DescriptionKey="@DbManufacturerDescERO", URL="https://www.vishay.com/", LogoPath="Manufacturer\\ERO_logo.png", ICLogoPath="Manufacturer\\ERO_ic.png" },
				new Manufacturer { Name="GERTH", ShortName="", DescriptionKey="@DbManufacturerDescGERTH", URL="https://www.gerth-trafo.de/", LogoPath="Manufacturer\\GERTH_logo.png", ICLogoPath=null },
				new Manufacturer { Name="OSRAM", ShortName="", DescriptionKey="@DbManufacturerDescOSRAM", URL="https://ams-osram.com/",	LogoPath="Manufacturer\\OSRAM_logo.png", ICLogoPath="Manufacturer\\OSRAM_ic.png" },
				new Manufacturer { Name="Pulse Electronics", ShortName="", DescriptionKey="@DbManufacturerDescPulseElectronics", URL="https://www.pulseelectronics.com/", LogoPath="Manufacturer\\Pulse_Electronics_logo.png", ICLogoPath="Manufacturer\\Pulse_Electronics_ic.png" },
				new Manufacturer { Name="Radiohm", ShortName="", DescriptionKey="@DbManufacturerDescRadiohm", URL="https://radiohm.com/", LogoPath="Manufacturer\\Radiohm_logo.png", ICLogoPath="Manufacturer\\Radiohm_ic.png" },
				new Manufacturer { Name="Remix", ShortName="", DescriptionKey="@DbManufacturerDescRemix", URL="", LogoPath="Manufacturer\\Remix_logo.png", ICLogoPath="Manufacturer\\Remix_ic.png" },
				new Manufacturer { Name="RIFA", ShortName="", DescriptionKey="@DbManufacturerDescRIFA", URL="https://www.kemet.com/", LogoPath="Manufacturer\\RIFA_logo.png", ICLogoPath="Manufacturer\\RIFA_ic.png" },
				new Manufacturer { Name="ROE", ShortName="", DescriptionKey="@DbManufacturerDescROE", URL="https://www.vishay.com/", LogoPath="Manufacturer\\ROE_logo.png", ICLogoPath="Manufacturer\\ROE_ic.png" },
			};
			return AddManufacturers(lst);
		}

		/// <summary>
		/// Converts memory parameters, then unit parameters, then safety parameters. Return values
		/// are ignored, so a missing category or an already converted parameter only logs a warning
		/// and the next call still runs. Each call saves its own changes. Only the Flash calls pass
		/// true, so Flash ends up in kilobytes while SRAM and EEPROM stay in bytes.
		/// </summary>
		private static void DataMigrationBefore_v120(DatabaseContext context)
		{
			MigrateMCUMemoryParameter_v120(context, "@DbPartCategoryName8051", "@DbPartCategoryParamNameMicrocontrollerFlash", true);
			MigrateMCUMemoryParameter_v120(context, "@DbPartCategoryName8051", "@DbPartCategoryParamNameMicrocontrollerSRAM", false);
			MigrateMCUMemoryParameter_v120(context, "@DbPartCategoryName8051", "@DbPartCategoryParamNameMicrocontrollerEEPROM", false);
			MigrateMCUMemoryParameter_v120(context, "@DbPartCategoryNameAVR", "@DbPartCategoryParamNameMicrocontrollerFlash", true);
			MigrateMCUMemoryParameter_v120(context, "@DbPartCategoryNameAVR", "@DbPartCategoryParamNameMicrocontrollerSRAM", false);
			MigrateMCUMemoryParameter_v120(context, "@DbPartCategoryNameAVR", "@DbPartCategoryParamNameMicrocontrollerEEPROM", false);
			MigrateUnitParameter_v120(context, "@DbPartCategoryNameCapacitorCeramic", "@DbPartCategoryParamNameCapacitorCeramicTolerance", Units.PERCENT);
			MigrateUnitParameter_v120(context, "@DbPartCategoryNameCapacitorFilm", "@DbPartCategoryParamNameCapacitorFilmTolerance", Units.PERCENT);
			MigrateUnitParameter_v120(context, "@DbPartCategoryNameFixResistor", "@DbPartCategoryParamNameFixResistorTolerance", Units.PERCENT);
			MigrateUnitParameter_v120(context, "@DbPartCategoryNameFixResistor", "@DbPartCategoryParamNameFixResistorPower", Units.WATT);
			MigrateUnitParameter_v120(context, "@DbPartCategoryNameFixResistor", "@DbPartCategoryParamNameFixResistorTempco", Units.PPM_PER_CELSIUS);
			MigrateSafetyParameter_v120(context, "@DbPartCategoryNameCapacitorCeramic", "@DbPartCategoryParamNameCapacitorCeramicSafety");
			MigrateSafetyParameter_v120(context, "@DbPartCategoryNameCapacitorFilm", "@DbPartCategoryParamNameCapacitorFilmSafety");
		}

		/// <summary>
		/// Turns an ENUMERATION memory parameter of one category into a NUMBER parameter and
		/// rewrites each part's value as a plain number. Returns false when the category or
		/// parameter is missing or already converted, and returns true after a successful save. It
		/// also returns true when an exception is caught and logged.
		/// </summary>
		private static bool MigrateMCUMemoryParameter_v120(DatabaseContext context, string partCategoryNameKey, string pcpNameKey, bool convertKb)
		{
			try {
				// The category is looked up on the shared DatabaseContext.Instance, while the
				// parameter and part values below come from the context argument.
				PartCategory partCategory = DatabaseContext.Instance.PartCategories.FirstOrDefault(pc => partCategoryNameKey.Equals(pc.NameKey));
				if (partCategory == null) {
					Log.Warn("Migrate parameter: Cannot find part category: " + partCategoryNameKey);
					return false;
				}
				// This check runs after the category lookup, so a missing category is reported
				// first.
				if (pcpNameKey == null) {
					Log.Warn("Migrate parameter: Cannot find part pcpNameKey: " + pcpNameKey);
					return false;
				}
				PartCategoryParameter pcParam = context.PartCategoryParameters.FirstOrDefault(pcp => (pcp.PartCategoryID == partCategory.PartCategoryID)&&(pcp.NameKey == pcpNameKey));
				if (pcParam == null) {
					Log.Warn("Migrate parameter: Cannot find part category parameter: " + pcpNameKey);
					return false;
				}
				// This guard keeps the method from running twice: after one run the type is
				// NUMBER, so a second call stops here and returns false.
				if (pcParam.ParamType != ParamTypes.ENUMERATION) {
					Log.Warn("Migrate parameter: Already migrated: " + pcpNameKey);
					return false;
				}
				Log.Debug("Migrate category parameter: " + pcpNameKey);
				// The enum list and default are cleared because a NUMBER parameter uses neither.
				pcParam.ParamType = ParamTypes.NUMBER;
				pcParam.EnumValues = "";
				pcParam.DefaultValue = "";
				pcParam.Unit = Units.BYTES;
				if (convertKb) {
					pcParam.Unit = Units.KBYTES;
				}
				// ToList loads all matching part values before any of them is changed.
				foreach (PartParameter partParam in context.PartParameters.Where(p => p.PartCategoryParameterID == pcParam.PartCategoryParameterID).ToList()) { 
					string v = partParam.Value;
					if(v != null) {
						// The pattern is not anchored, so it takes the first run of digits and
						// dots anywhere in the text, then an optional space and an optional
						// literal "kB". Groups.Count counts the groups defined in the pattern, so
						// it is 3 on every successful match, and group 2 is empty when "kB" is
						// absent. A value with no digit or dot does not match and is left
						// unchanged.
						Match m = Regex.Match(v, @"([.0-9]+) ?(kB)?");
						if (m.Success && m.Groups.Count == 3) {
							double val;
							DoubleUtil.TryParseInvariant(m.Groups[1].Value?.Replace(" ", ""), out val);
							// Values written in kB are first turned into bytes. With convertKb
							// true, "8 kB" gives 8, then 8192, then 8 again, and "512" gives 0.5.
							// With convertKb false, "1 kB" becomes "1024" and "512" stays "512".
							if(m.Groups.Count == 3 && StringUtil.EqualsWithIgnoreCase("kB", m.Groups[2].Value)) {
								val *= 1024.0;
							}
							if(convertKb) {
								val /= 1024.0;
							}
							// The number is written back as invariant-culture text so that it
							// reads the same under any locale.
							partParam.Value = DoubleUtil.ToStringInvariant(val);
							Log.Debug("Migrate parameter: " + v + " => " + partParam.Value);
						}
					}
				}
				DatabaseContext.Instance.SaveChanges();
				return true;
			} catch (Exception ex) {
				// A failure is only logged, and control falls through to the final return true, so
				// callers cannot tell an exception from a success.
				Log.Warn("Migrate parameter: Cannot migrate part category parameters: " + pcpNameKey + ", EXCEPTION: " + ex.Message);
			}
			return true;
		}
		/// <summary>
		/// Works like the memory migration but sets the target unit and strips that unit's display
		/// suffix from each value. For example, with a suffix "W", "0.25 W" becomes "0.25". It
		/// returns false for the same lookup and already-converted cases.
		/// </summary>
		private static bool MigrateUnitParameter_v120(DatabaseContext context, string partCategoryNameKey, string pcpNameKey, Units targeUnit)
		{
			try {
				PartCategory partCategory = DatabaseContext.Instance.PartCategories.FirstOrDefault(pc => partCategoryNameKey.Equals(pc.NameKey));
				if (partCategory == null) {
					Log.Warn("Migrate parameter: Cannot find part category: " + partCategoryNameKey);
					return false;
				}
				if (pcpNameKey == null) {
					Log.Warn("Migrate parameter: Cannot find part pcpNameKey: " + pcpNameKey);
					return false;
				}
				PartCategoryParameter pcParam = context.PartCategoryParameters.FirstOrDefault(pcp => (pcp.PartCategoryID == partCategory.PartCategoryID)&&(pcp.NameKey == pcpNameKey));
				if (pcParam == null) {
					Log.Warn("Migrate parameter: Cannot find part category parameter: " + pcpNameKey);
					return false;
				}
				if (pcParam.ParamType != ParamTypes.ENUMERATION) {
					Log.Warn("Migrate parameter: Already migrated: " + pcpNameKey);
					return false;
				}
				Log.Debug("Migrate category parameter: " + pcpNameKey);
				pcParam.ParamType = ParamTypes.NUMBER;
				pcParam.EnumValues = "";
				pcParam.DefaultValue = "";
				pcParam.Unit = targeUnit;
				EnumDisplayParams dp;
				// The suffix is the Text of the unit's display parameters, and it is joined into
				// the regex pattern as it stands.
				UnitsUtil.UnitsDisplayParams.TryGetValue(targeUnit, out dp);
				string suffix = dp.Text;
				foreach (PartParameter partParam in context.PartParameters.Where(p => p.PartCategoryParameterID == pcParam.PartCategoryParameterID).ToList()) { 
					string v = partParam.Value;
					if(v != null) {
						// A value without the suffix does not match and keeps its old text. The
						// single capture group gives Groups.Count 2 on a match.
						Match m = Regex.Match(v, @"([.0-9]+) ?" + suffix);
						if (m.Success && m.Groups.Count == 2) {
							double val;
							DoubleUtil.TryParseInvariant(m.Groups[1].Value?.Replace(" ", ""), out val);
							partParam.Value = DoubleUtil.ToStringInvariant(val);
							Log.Debug("Migrate parameter: " + v + " => " + partParam.Value);
						}
					}
				}
				DatabaseContext.Instance.SaveChanges();
				return true;
			} catch (Exception ex) {
				Log.Warn("Migrate parameter: Cannot migrate part category parameters: " + pcpNameKey + ", EXCEPTION: " + ex.Message);
			}
			return true;
		}

		/// <summary>
		/// Turns a BOOLEAN safety flag into an ENUMERATION of safety classes, with "—" as the
		/// default and "—" for unset. Only a parameter that is still BOOLEAN is converted, so a
		/// second run returns false.
		/// </summary>
		private static bool MigrateSafetyParameter_v120(DatabaseContext context, string partCategoryNameKey, string pcpNameKey)
		{
			try {
				PartCategory partCategory = DatabaseContext.Instance.PartCategories.FirstOrDefault(pc => partCategoryNameKey.Equals(pc.NameKey));
				if (partCategory == null) {
					Log.Warn("Migrate parameter: Cannot find part category: " + partCategoryNameKey);
					return false;
				}
				if (pcpNameKey == null) {
					Log.Warn("Migrate parameter: Cannot find part pcpNameKey: " + pcpNameKey);
					return false;
				}
				PartCategoryParameter pcParam = context.PartCategoryParameters.FirstOrDefault(pcp => (pcp.PartCategoryID == partCategory.PartCategoryID)&&(pcpNameKey.Equals(pcp.NameKey)));
				if (pcParam == null) {
					Log.Warn("Migrate parameter: Cannot find part category parameter: " + pcpNameKey);
					return false;
				}
				if (pcParam.ParamType != ParamTypes.BOOLEAN) {
					Log.Warn("Migrate parameter: Already migrated: " + pcpNameKey);
					return false;
				}
				Log.Debug("Migrate category parameter: " + pcpNameKey);
				pcParam.ParamType = ParamTypes.ENUMERATION;
				pcParam.EnumValues = "—,X1,X2,X3,Y1,Y2,Y3";
				pcParam.DefaultValue = "—";
				pcParam.Unit = Units.NONE;
				// Every part value is first set to "—", and only a value equal to true.ToString(),
				// that is "True", ignoring case and surrounding spaces, becomes "X2". So " true "
				// gives "X2", while "False", null or any other text gives "—".
				foreach (PartParameter partParam in context.PartParameters.Where(p => p.PartCategoryParameterID == pcParam.PartCategoryParameterID).ToList()) { 
					string v = partParam.Value;
					partParam.Value = "—";
					if(StringUtil.EqualsWithIgnoreCase(true.ToString(), v?.Trim())) {
						partParam.Value = "X2";
					}
					Log.Debug("Migrate parameter: " + v + " => " + partParam.Value);
				}
				DatabaseContext.Instance.SaveChanges();
				return true;
			} catch (Exception ex) {
				Log.Warn("Migrate parameter: Cannot migrate part category parameters: " + pcpNameKey + ", EXCEPTION: " + ex.Message);
			}
			return true;
		}

		/// <summary>
		/// Adds new categories under their parent categories; each call passes a parent name key
		/// and the children that belong under it.
		/// </summary>
		private static bool AddPartCategories_v110(DatabaseContext context)
		{
			IList<PartCategory> lst;

			lst = new List<PartCategory> {
				new PartCategory { NameKey="@DbPartCategoryNameLinearRegulator", DescriptionKey="@DbPartCategoryDescLinearRegulator", MetaSearchCategoryID=MetaSearchCategory.ANALOG_LINEAR_REGULATOR },
				new PartCategory { NameKey="@DbPartCategoryNameSMPS", DescriptionKey="@DbPartCategoryDescSMPS", MetaSearchCategoryID=MetaSearchCategory.ANALOG_SMPS_CONTROLLER },
				new PartCategory { NameKey="@DbPartCategoryNameSwitchedRegulator", DescriptionKey="@DbPartCategoryDescSwitchedRegulator", MetaSearchCategoryID=MetaSearchCategory.ANALOG_SWITCHED_REGULATOR },
				new PartCategory { NameKey="@DbPartCategoryNameReference", DescriptionKey="@DbPartCategoryDescReference", MetaSearchCategoryID=MetaSearchCategory.ANALOG_VOLTAGE_REFERENCE },
			};
			AddPartCategories("@DbPartCategoryNameVoltageRegulator", lst);

			lst = new List<PartCategory> {
				new PartCategory { NameKey="@DbPartCategoryNameOptocoupler", DescriptionKey="@DbPartCategoryDescOptocoupler", MetaSearchCategoryID=MetaSearchCategory.OPTO_OPTOCOUPLER },
			};
			AddPartCategories("@DbPartCategoryNameOptoelectronics", lst);

			lst = new List<PartCategory> {
				new PartCategory { NameKey="@DbPartCategoryNameMOSFETDriver", DescriptionKey="@DbPartCategoryDescMOSFETDriver", MetaSearchCategoryID=MetaSearchCategory.ANALOG_MOSFET_DRIVER },
			};
			// Analog IC children are added through separate one-item calls instead of one list;
			// the results of these calls, like every call before the last, are not used.
			AddPartCategories("@DbPartCategoryNameAnalogIC", lst);
			lst = new List<PartCategory> {
				new PartCategory { NameKey="@DbPartCategoryNameADC", DescriptionKey="@DbPartCategoryDescADC", MetaSearchCategoryID=MetaSearchCategory.ANALOG_ADC },
			};
			AddPartCategories("@DbPartCategoryNameAnalogIC", lst);
			lst = new List<PartCategory> {
				new PartCategory { NameKey="@DbPartCategoryNameDAC", DescriptionKey="@DbPartCategoryDescDAC", MetaSearchCategoryID=MetaSearchCategory.ANALOG_DAC },
			};
			AddPartCategories("@DbPartCategoryNameAnalogIC", lst);
			lst = new List<PartCategory> {
				new PartCategory { NameKey="@DbPartCategoryNameDigipot", DescriptionKey="@DbPartCategoryDescDigipot", MetaSearchCategoryID=MetaSearchCategory.ANALOG_DIGIPOT },
			};
			AddPartCategories("@DbPartCategoryNameAnalogIC", lst);
			lst = new List<PartCategory> {
				new PartCategory { NameKey="@DbPartCategoryNameSensor", DescriptionKey="@DbPartCategoryDescSensor", MetaSearchCategoryID=MetaSearchCategory.ANALOG_SENSOR },
			};
			AddPartCategories("@DbPartCategoryNameAnalogIC", lst);

			lst = new List<PartCategory> {
				new PartCategory { NameKey="@DbPartCategoryNameInterface", DescriptionKey="@DbPartCategoryDescInterface", MetaSearchCategoryID=MetaSearchCategory.DIGITAL_INTERFACE },
			};
			AddPartCategories("@DbPartCategoryNameDigitalIC", lst);
			lst = new List<PartCategory> {
				new PartCategory { NameKey="@DbPartCategoryNameRTC", DescriptionKey="@DbPartCategoryDescRTC", MetaSearchCategoryID=MetaSearchCategory.DIGITAL_RTC },
			};
			AddPartCategories("@DbPartCategoryNameDigitalIC", lst);
			// This entry sets no MetaSearchCategoryID, unlike the others.
			lst = new List<PartCategory> {
				new PartCategory { NameKey="@DbPartCategoryNameMiscDigital", DescriptionKey="@DbPartCategoryDescMiscDigital" },
			};
			AddPartCategories("@DbPartCategoryNameDigitalIC", lst);

			lst = new List<PartCategory> {
				new PartCategory { NameKey="@DbPartCategoryNameEPROM", DescriptionKey="@DbPartCategoryDescEPROM", MetaSearchCategoryID=MetaSearchCategory.DIGITAL_MEMORY_EPROM },
				new PartCategory { NameKey="@DbPartCategoryNameParallelEEPROM", DescriptionKey="@DbPartCategoryDescParallelEEPROM", MetaSearchCategoryID=MetaSearchCategory.DIGITAL_MEMORY_PARALLEL_EEPROM },
				new PartCategory { NameKey="@DbPartCategoryNameRAM", DescriptionKey="@DbPartCategoryDescRAM", MetaSearchCategoryID=MetaSearchCategory.DIGITAL_MEMORY_RAM },
				new PartCategory { NameKey="@DbPartCategoryNameSerialEEPROM", DescriptionKey="@DbPartCategoryDescSerialEEPROM", MetaSearchCategoryID=MetaSearchCategory.DIGITAL_MEMORY_SERIAL_EEPROM },
			};
			// Only the result of the memory category call becomes the method's return value.
			return AddPartCategories("@DbPartCategoryNameMemory", lst);
		}

	}

}
