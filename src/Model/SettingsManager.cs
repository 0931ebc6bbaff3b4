/*
 * Keeps application settings as name and value text rows from the database and exposes the known
 * ones as typed properties on a shared SettingsHolder. LoadSettings reads every row into a cache
 * keyed by name. It then pulls each known setting through typed getters that parse the stored
 * text, or fall back to a default and write that default into the cache when the value is missing
 * or does not parse. SaveSettings copies the holder back through the typed setters, adds cache
 * entries that have no database ID yet, saves, and reloads the cache. Loading also applies the
 * stored language to the text customizations and reports the resulting language and culture to the
 * startup manager.
 */
using MCore.GuiElements.Common;
using MCore.Utils;
using MyParts.Pages;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using static MyParts.App;

namespace MyParts.Model
{
    public class SettingsManager
    {
        /// <summary>
        /// Typed view of the known settings. LoadSettings fills it and SaveSettings reads it, so
        /// callers change its properties and then call SaveSettings to keep them.
        /// </summary>
        public SettingsHolder SettingsHolder { get; private set; } = new SettingsHolder();

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The single instance is created on first access of Instance, and the private constructor
        /// stops other code from making another.
        /// </summary>
        private static readonly Lazy<SettingsManager> _lazyInstance = new Lazy<SettingsManager>(() => new SettingsManager());
        public static SettingsManager Instance { get { return _lazyInstance.Value; } }

        /// <summary>
        /// Startup page choices, mapping each tab ID to display parameters built from the named
        /// resource text. TAB_ID_DASHBOARD, the default startup page in LoadSettings, is one of the
        /// keys.
        /// </summary>
        public static readonly EnumStringToDisplayParamsDictionary SettingsGeneralStartupPageParams = new EnumStringToDisplayParamsDictionary.Builder {
            {TAB_ID_DASHBOARD,                    EnumDisplayParams.FromResourceText("TabDashboard") },
            {OPT_TAB_ID_PARTS,                    EnumDisplayParams.FromResourceText("TabParts") },
            {OPT_TAB_ID_STORAGE_LOCATIONS,        EnumDisplayParams.FromResourceText("TabStorageLocations") },
            {OPT_TAB_ID_PARTMETASEARCH,           EnumDisplayParams.FromResourceText("TabPartMetaSearch") },
            {OPT_TAB_ID_MARKINGCODES,             EnumDisplayParams.FromResourceText("TabMarkingCodeSearch") }
        }.ToReadOnly();

        /// <summary>
        /// Language key used when no language has been stored.
        /// </summary>
        public const string LANGUAGE_DEFAULT = "en";

        #region Setting names
        /// <summary>
        /// Keys of the settings rows, grouped by the part before the dot. Only the General, Table
        /// and Regional keys are mapped onto SettingsHolder in LoadSettings and SaveSettings; the
        /// others are read and written by name through the typed Get and Set methods.
        /// </summary>
        public const string SETTING_GENERAL_STARTUP_PAGE = "General.StartupPage";
        public const string SETTING_GENERAL_TAB_STRIP_LOCATION = "General.TabStripLocation";
        public const string SETTING_GENERAL_ATTACHMENT_INITIAL_FIT = "General.AttachmentInitialFit";

        public const string SETTING_TABLE_USE_ALTERNATE_COLORS = "Table.UseAlternateColors";
        public const string SETTING_TABLE_USE_HEADER_SEPARATOR_ROW = "Table.UseHeaderSeparatorRow";
        public const string SETTING_TABLE_BORDER_MODE = "Table.BorderMode";
        public const string SETTING_TABLE_ROW_SEPARATOR_MODE = "Table.RowSeparatorMode";

        public const string SETTING_REGIONAL_LANGUAGE = "Regional.Language";
        public const string SETTING_REGIONAL_DISPLAY_FORMATS = "Regional.DisplayFormats";

        public const string SETTING_INTERNAL_DBTEXT_VERSION = "Internal.DbTextVersion";
        public const string SETTING_INTERNAL_INITIAL_LANG_SELECTED = "Internal.InitialLangSelected";
        public const string SETTING_INTERNAL_INITIAL_LICENSE_ACCEPTED = "Internal.InitialLicenseAccepted";
        public const string SETTING_INTERNAL_DBASSET_VERSION = "Internal.DbAssetVersion";

        public const string SETTING_PAGESTATE_SEPARATOR = "|";
        public const string SETTING_PAGESTATE_PARTS_GENERIC_FILTER_HISTORY = "PageState.Parts.GenericFilterHistory";
        public const string SETTING_PAGESTATE_STORAGELOCATIONS_GENERIC_FILTER_HISTORY = "PageState.StorageLocations.GenericFilterHistory";
        public const string SETTING_PAGESTATE_METASEARCH_MODE = "PageState.MetaSearch.SearchMode";
        public const string SETTING_PAGESTATE_METASEARCH_SOURCES_ALL = "PageState.MetaSearch.SourcesAll";
        public const string SETTING_PAGESTATE_METASEARCH_SOURCES_SELECTED = "PageState.MetaSearch.SourcesSelected";
        public const string SETTING_PAGESTATE_METASEARCH_HISTORY = "PageState.MetaSearch.SearchHistory";
        public const string SETTING_PAGESTATE_SMDSEARCH_MODE = "PageState.SmdSearch.SearchMode";
        public const string SETTING_PAGESTATE_SMDSEARCH_SOURCES_ALL = "PageState.SmdSearch.SourcesAll";
        public const string SETTING_PAGESTATE_SMDSEARCH_SOURCES_SELECTED = "PageState.SmdSearch.SourcesSelected";
        public const string SETTING_PAGESTATE_SMDSEARCH_HISTORY = "PageState.SmdSearch.SearchHistory";
        public const string SETTING_PAGESTATE_DISTRIBUTORSEARCH_MODE = "PageState.DistributorSearch.SearchMode";
        public const string SETTING_PAGESTATE_DISTRIBUTORSEARCH_SOURCES_ALL = "PageState.DistributorSearch.SourcesAll";
        public const string SETTING_PAGESTATE_DISTRIBUTORSEARCH_SOURCES_SELECTED = "PageState.DistributorSearch.SourcesSelected";
        public const string SETTING_PAGESTATE_DISTRIBUTORSEARCH_HISTORY = "PageState.DistributorSearch.SearchHistory";

        public const string SETTING_UPDATE_NOTIFIED_VERSION = "Update.NotifiedUpdateVersion";
        #endregion


        /// <summary>
        /// Cache of all settings rows keyed by Name. Entries with SettingID 0 were created in
        /// memory by a Set method and are added on the next SaveSettings; the rest came from the
        /// database.
        /// </summary>
        private Dictionary<string, Setting> _currentSettings = new Dictionary<string, Setting>();


        private SettingsManager() { }

        /// <summary>
        /// Returns false without touching the cache when there is no database access or when
        /// reading fails, and true after the holder is filled and the language is applied.
        /// </summary>
        public bool LoadSettings()
        {
            if (!MCore.Startup.StartupManager.Instance.HasDatabaseAccess)
            {
                return false;
            }

            try
            {
                // ToDictionary throws when two rows share a Name, which ends in the catch below
                // and a false result.
                _currentSettings = DatabaseContext.Instance.Settings.ToDictionary(s => s.Name, s => s);

                // Each getter falls back to its default when the key is missing or its text does
                // not parse, and stores that default in the cache so the next SaveSettings adds a
                // row for it. Example: a missing Table.BorderMode yields MDataGridBorderMode.None
                // and a new cache entry with Value None.
                this.SettingsHolder.GeneralStartupPage = GetStringValue(SETTING_GENERAL_STARTUP_PAGE, TAB_ID_DASHBOARD);
                this.SettingsHolder.GeneralTabStripLocation = GetEnumValue(SETTING_GENERAL_TAB_STRIP_LOCATION, TabStripLocation.Top);
                this.SettingsHolder.GeneralAttachmentsInitialFit = GetEnumValue(SETTING_GENERAL_ATTACHMENT_INITIAL_FIT, AttachmentsFitMode.FitHeight);

                this.SettingsHolder.TableUseAlternateColors = GetBoolValue(SETTING_TABLE_USE_ALTERNATE_COLORS, false);
                this.SettingsHolder.TableUseHeaderSeparatorRow = GetBoolValue(SETTING_TABLE_USE_HEADER_SEPARATOR_ROW, false);
                this.SettingsHolder.TableBorderMode = GetEnumValue(SETTING_TABLE_BORDER_MODE, MDataGridBorderMode.None);
                this.SettingsHolder.TableRowSeparatorMode = GetEnumValue(SETTING_TABLE_ROW_SEPARATOR_MODE, MDataGridRowSeparatorMode.SeparateRows);

                this.SettingsHolder.RegionalLanguage = GetStringValue(SETTING_REGIONAL_LANGUAGE, LANGUAGE_DEFAULT);
                this.SettingsHolder.DisplayFormatsSource = GetEnumValue(SETTING_REGIONAL_DISPLAY_FORMATS, DisplayFormatsSource.FromSelectedLanguage);

                // Must run after DisplayFormatsSource is loaded, because ChangeAppLanguage reads
                // it to choose the culture it reports. AppTextCustomization and
                // DbTextCustomization must be assigned beforehand; if either is null the call
                // throws and the load returns false.
                ChangeAppLanguage(this.SettingsHolder.RegionalLanguage);

                return true;
            }
            catch (Exception ex)
            {
                Log.Warn("Cannot retrive settings. Exc: " + ex.Message);
                Log.Warn("                         Exc: " + ex.InnerException);
            }

            return false;
        }

        /// <summary>
        /// Does nothing without database access. Failures are logged and not rethrown, so the
        /// caller cannot tell whether the save worked.
        /// </summary>
        public void SaveSettings()
        {
            if (!MCore.Startup.StartupManager.Instance.HasDatabaseAccess)
            {
                return;
            }

            try
            {
                // Writes the holder values into the cache: strings as given, and booleans and
                // enums through ToString.
                SetStringValue(SETTING_GENERAL_STARTUP_PAGE, this.SettingsHolder.GeneralStartupPage);
                SetEnumValue(SETTING_GENERAL_TAB_STRIP_LOCATION, this.SettingsHolder.GeneralTabStripLocation);
                SetEnumValue(SETTING_GENERAL_ATTACHMENT_INITIAL_FIT, this.SettingsHolder.GeneralAttachmentsInitialFit);

                SetBoolValue(SETTING_TABLE_USE_ALTERNATE_COLORS, this.SettingsHolder.TableUseAlternateColors);
                SetBoolValue(SETTING_TABLE_USE_HEADER_SEPARATOR_ROW, this.SettingsHolder.TableUseHeaderSeparatorRow);
                SetEnumValue(SETTING_TABLE_BORDER_MODE, this.SettingsHolder.TableBorderMode);
                SetEnumValue(SETTING_TABLE_ROW_SEPARATOR_MODE, this.SettingsHolder.TableRowSeparatorMode);

                SetStringValue(SETTING_REGIONAL_LANGUAGE, this.SettingsHolder.RegionalLanguage);
                SetEnumValue(SETTING_REGIONAL_DISPLAY_FORMATS, this.SettingsHolder.DisplayFormatsSource);

                var db = DatabaseContext.Instance;
                // The whole cache is walked, so settings set by name through the public Set
                // methods, such as page state, are saved too. Only entries with SettingID 0 are
                // added; entries loaded from the context are not added again.
                foreach (var kvp in _currentSettings)
                {
                    var setting = kvp.Value;
                    if (setting.SettingID == 0)
                    {
                        db.Settings.Add(setting);
                    }
                }
                db.SaveChanges();

                // Rebuilding from the stored rows swaps the entries just added for rows read back
                // from the context, so the next save does not add them again as new.
                _currentSettings = db.Settings.ToDictionary(s => s.Name, s => s);
            }
            catch (Exception ex)
            {
                Log.Warn("Cannot save settings. Exc: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the stored text as is. A missing key is created with defaultValue, which then
        /// stays in the cache and is saved with the other settings.
        /// </summary>
        public string GetStringValue(string name, string defaultValue = "")
        {
            Setting setting;
            if (_currentSettings.TryGetValue(name, out setting))
            {
                return setting.Value;
            }
            else
            {
                SetStringValue(name, defaultValue);
                return defaultValue;
            }
        }

        public void SetStringValue(string name, string value)
        {
            Setting setting;
            if (_currentSettings.TryGetValue(name, out setting))
            {
                // Changes the cached Setting object in place and keeps its SettingID, so
                // SaveSettings does not add it as a new row.
                setting.Value = value;
            }
            else
            {
                _currentSettings[name] = new Setting { Name = name, Value = value };
            }
        }

        /// <summary>
        /// bool.TryParse accepts True or False in any letter case, which matches what bool.ToString
        /// writes. A stored value that does not parse, for example yes, is overwritten with the
        /// default, so with default false it becomes False.
        /// </summary>
        public bool GetBoolValue(string name, bool defaultValue = false)
        {
            Setting setting;
            if (_currentSettings.TryGetValue(name, out setting))
            {
                if (bool.TryParse(setting.Value, out bool value))
                {
                    return value;
                }
            }
            SetBoolValue(name, defaultValue);
            return defaultValue;
        }

        public void SetBoolValue(string name, bool value)
        {
            Setting setting;
            if (_currentSettings.TryGetValue(name, out setting))
            {
                setting.Value = value.ToString();
            }
            else
            {
                _currentSettings[name] = new Setting { Name = name, Value = value.ToString() };
            }
        }

        /// <summary>
        /// Parsed with long.TryParse. Text that is not an integer or lies outside the long range
        /// fails and is replaced by defaultValue in the cache.
        /// </summary>
        public long GetLongValue(string name, long defaultValue = 0)
        {
            Setting setting;
            if (_currentSettings.TryGetValue(name, out setting))
            {
                if (long.TryParse(setting.Value, out long value))
                {
                    return value;
                }
            }
            SetLongValue(name, defaultValue);
            return defaultValue;
        }

        public void SetLongValue(string name, long value)
        {
            Setting setting;
            if (_currentSettings.TryGetValue(name, out setting))
            {
                setting.Value = value.ToString();
            }
            else
            {
                _currentSettings[name] = new Setting { Name = name, Value = value.ToString() };
            }
        }

        /// <summary>
        /// Reads the round-trip text written by SetDateTimeValue using the invariant culture. With
        /// AdjustToUniversal, a value stored with an offset comes back as UTC. Text that does not
        /// parse is overwritten by defaultValue.
        /// </summary>
        public DateTime GetDateTimeValue(string name, DateTime defaultValue)
        {
            Setting setting;
            if (_currentSettings.TryGetValue(name, out setting))
            {
                if (DateTime.TryParse(setting.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out DateTime value))
                {
                    return value;
                }
            }
            SetDateTimeValue(name, defaultValue);
            return defaultValue;
        }

        public void SetDateTimeValue(string name, DateTime value)
        {
            // The O format keeps full precision and the offset or UTC marker, so the text parses
            // back the same way under any culture.
            var valueStr = value.ToString("O", CultureInfo.InvariantCulture);
            Setting setting;
            if (_currentSettings.TryGetValue(name, out setting))
            {
                setting.Value = valueStr;
            }
            else
            {
                _currentSettings[name] = new Setting { Name = name, Value = valueStr };
            }
        }

        /// <summary>
        /// Enum.TryParse here is case sensitive and also accepts numeric text, so a stored number
        /// that is not a defined member still comes back as that value.
        /// </summary>
        public T GetEnumValue<T>(string name, T defaultValue)
            where T: struct, IConvertible
        {
            Setting setting;
            if (_currentSettings.TryGetValue(name, out setting))
            {
                if (Enum.TryParse(setting.Value, out T value))
                {
                    return value;
                }
            }
            SetEnumValue(name, defaultValue);
            return defaultValue;
        }


        /// <summary>
        /// Stores the member name from ToString. A value that is not a defined member is stored as
        /// its number.
        /// </summary>
        public void SetEnumValue<T>(string name, T enumValue) 
            where T : struct, IConvertible
        {
            Setting setting;
            if (_currentSettings.TryGetValue(name, out setting))
            {
                setting.Value = enumValue.ToString();
            }
            else
            {
                _currentSettings[name] = new Setting { Name = name, Value = enumValue.ToString() };
            }
        }


        #region Culture/language
        /// <summary>
        /// Text customizations switched by ChangeAppLanguage; both must be set before LoadSettings
        /// or ChangeAppLanguage runs.
        /// </summary>
        public ResourceCustomization AppTextCustomization { get; set; }
        public ResourceCustomization DbTextCustomization { get; set; }

        /// <summary>
        /// Selects the language key in both customizations and reports it. It then reports the
        /// culture that GetEffectiveCultureInfo picks from the current DisplayFormatsSource.
        /// </summary>
        public void ChangeAppLanguage(string key)
        {
            this.AppTextCustomization.SelectKey(key);
            this.DbTextCustomization.SelectKey(key);

            MCore.Startup.StartupManager.Instance.NotifyLanguageChanged(key);

            var cultureInfo = SettingsManager.Instance.GetEffectiveCultureInfo(SettingsManager.Instance.GetFromLanguageCultureInfo(), this.SettingsHolder.DisplayFormatsSource);
            MCore.Startup.StartupManager.Instance.NotifyCultureChanged(cultureInfo.Name);
        }

        /// <summary>
        /// Chooses the culture for display formats: the Windows default, the invariant culture, or
        /// the one passed in. FromSelectedLanguage and any value not listed use fromLanguage.
        /// </summary>
        public CultureInfo GetEffectiveCultureInfo(CultureInfo fromLanguage, DisplayFormatsSource source)
        {
            switch (source)
            {
                case DisplayFormatsSource.FromWindowsDefault:
                    return MCore.Startup.StartupManager.Instance.WindowsDefaultCulture;
                case DisplayFormatsSource.Invariant:
                    return CultureInfo.InvariantCulture;
                case DisplayFormatsSource.FromSelectedLanguage:
                default:
                    return fromLanguage;
            }
        }

        /// <summary>
        /// The culture name comes from the resource text named CultureInfo.
        /// CultureInfo.GetCultureInfo throws CultureNotFoundException for a name it does not know.
        /// </summary>
        public CultureInfo GetFromLanguageCultureInfo()
        {
            string cultureInfoName = StringUtil.GetResourceText("CultureInfo");
            return CultureInfo.GetCultureInfo(cultureInfoName);
        }
        #endregion
    }
}
