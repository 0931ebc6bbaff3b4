/*
 * Reads, writes and imports per-language texts kept in the DbText collections attached to
 * entities. The getters look up a column's text in the current regional language or in English.
 * SetLocalizedDbTextForLang adds or updates a text and keeps an English row present.
 * InitializeDatabaseTexts walks every language of the text customization and pushes its
 * translations onto six entity sets as non-edited texts. It then records the customization
 * version, so the import runs again only when that version grows.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using static MCore.GuiElements.Common.GuiCommonUtils;
using MCore.GuiElements.Util;
using MyParts.Model;
using static MyParts.Model.DatabaseContext;

namespace MyParts.Model
{
    public static class DbTextUtil
    {
        private static readonly IGuiLog Log = MCore.GuiElements.Util.GuiLog.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        // Note: this method works AFTER loaded with lazy load.
        public static string GetInvariantDbText(ICollection<DbText> dbTextList, DbColumnId columnId)
        {
            // Returns the English text for columnId, or null when the collection is null or has no
            // English row for that column. When several rows match, the first in collection order
            // wins.
            if (dbTextList == null)
            {
                return null;
            }
            DbText dbTextInEnglish = dbTextList?.FirstOrDefault(dbtext => dbtext.ColumnId == columnId && String.Equals(dbtext.LangCode, "en"));
            if (dbTextInEnglish == null)
            {
                return null;
            }
            return dbTextInEnglish.Text;
        }

        // Note: this method works AFTER loaded with lazy load.
        public static string GetLocalizedDbText(ICollection<DbText> dbTextList, DbColumnId columnId)
        {
            if (dbTextList == null)
            {
                return null;
            }
            // The current regional language is tried first. Example: with language "de" and only
            // an "en" row for NAME, the second lookup returns the English text; with neither row
            // present, the result is null.
            string lang = SettingsManager.Instance.SettingsHolder.RegionalLanguage;
            DbText dbTextInLang = dbTextList?.FirstOrDefault(dbtext => dbtext.ColumnId == columnId && String.Equals(dbtext.LangCode, lang));
            if (dbTextInLang == null)
            {
                // Fallback to english
                dbTextInLang = dbTextList?.FirstOrDefault(dbtext => dbtext.ColumnId == columnId && String.Equals(dbtext.LangCode, "en"));
            }

            return dbTextInLang?.Text;
        }

        /// <summary>
        /// Writes in the current regional language with edit = true, so the value counts as a user
        /// edit and later imports with edit = false leave it alone.
        /// </summary>
        public static void SetLocalizedDbText(ICollection<DbText> dbTextCollection, DbColumnId columnId, string value)
        {
            SetLocalizedDbTextForLang(dbTextCollection, columnId, value, true, SettingsManager.Instance.SettingsHolder.RegionalLanguage);
        }

        /// <summary>
        /// The edit flag separates user edits (true) from imported texts (false). An existing row
        /// is rewritten only when edit is true or the row was not user-edited. Example: a row with
        /// Edited = true keeps its text on a call with edit = false. A value equal to the stored
        /// text changes nothing, not even Edited. A null collection is ignored.
        /// </summary>
        public static void SetLocalizedDbTextForLang(ICollection<DbText> dbTextCollection, DbColumnId columnId, string value, bool edit, string lang)
        {
            if (dbTextCollection == null)
            {
                return;
            }

            DbText dbTextInLang = dbTextCollection?.FirstOrDefault(dbtext => dbtext.ColumnId == columnId && String.Equals(dbtext.LangCode, lang));

            if (dbTextInLang != null)
            {
                // Existing text
                if (edit || !dbTextInLang.Edited)
                {
                    // Update Allowed
                    if (!String.Equals(dbTextInLang.Text, value))
                    {
                        dbTextInLang.Text = value;
                        dbTextInLang.Edited = edit;
                    }
                    // else -> No modification required
                }

                return;
            }
            
            // New rows are added only when the collection is a List<DbText>; for any other
            // collection type the call returns without adding anything.
            List<DbText> dbTextList = dbTextCollection as List<DbText>;
            if (dbTextList == null)
            {
                return;
            }

            DbText newDbTextInLang = new DbText
            {
                LangCode = lang,
                ColumnId = columnId,
                Text = value,
                Edited = edit
            };
            dbTextList.Add(newDbTextInLang);

            // Insert english version if missing
            if (!"en".Equals(lang))
            {
                // When a non-English text is created and no English row exists for the column, the
                // same value is also stored as English. Example: the first set of "de" to a value
                // also creates an "en" row with that value and the same Edited flag, so the
                // English lookups find something.
                DbText dbTextInEng = dbTextCollection?.FirstOrDefault(dbtext => dbtext.ColumnId == columnId && String.Equals(dbtext.LangCode, "en"));
                if (dbTextInEng == null)
                {
                    dbTextInEng = new DbText
                    {
                        LangCode = "en",
                        ColumnId = columnId,
                        Text = value,
                        Edited = edit
                    };
                    dbTextList.Add(dbTextInEng);
                }
            }
        }

        /// <summary>
        /// Returns early unless the customization version is later than Internal.DbTextVersion.
        /// Texts are written with edit = false, so rows a user has edited survive the import.
        /// </summary>
        public static void InitializeDatabaseTexts()
        {
            var newTextsVersion = SettingsManager.Instance.DbTextCustomization.GetCustomizationVersion();
            // A missing setting reads as DateTime.MinValue, so any real customization version
            // counts as newer.
            DateTime currentTextsVersion = SettingsManager.Instance.GetDateTimeValue("Internal.DbTextVersion", DateTime.MinValue);

            if (newTextsVersion <= currentTextsVersion)
            {
                Log.Debug("InitializeDatabaseTexts: Already up to date.");
                return;
            }

            try
            {
                DatabaseContext context = DatabaseContext.Instance;

                // Languages are processed one at a time. For each one, the six entity sets are
                // loaded with their DbTextList and saved separately, so a failure partway through
                // keeps the changes already saved.
                foreach (var langKey in SettingsManager.Instance.DbTextCustomization.GetKeys())
                {
                    Log.Debug("InitializeDatabaseTexts: Update language: " + langKey);
                    var translations = SettingsManager.Instance.DbTextCustomization.GetAllTexts(langKey);

                    Log.Debug("InitializeDatabaseTexts: Update part categories with lang: " + langKey);
                    foreach (var entry in context.PartCategories.Include(m => m.DbTextList))
                    {
                        // Translation keys are the entity keys without their first character; a
                        // key of length n is looked up by its last n−1 characters. A null key is
                        // skipped, but an empty key throws in Substring, which ends the whole
                        // import in the catch below.
                        if (entry.NameKey != null && translations.TryGetValue(entry.NameKey.Substring(1), out var dbName))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.NAME, dbName, false, langKey);
                        }
                        if (entry.DescriptionKey != null && translations.TryGetValue(entry.DescriptionKey.Substring(1), out var dbDescription))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.DESCRIPTION, dbDescription, false, langKey);
                        }
                    }
                    context.SaveChanges();

                    Log.Debug("InitializeDatabaseTexts: Update part category parameters with lang: " + langKey);
                    foreach (var entry in context.PartCategoryParameters.Include(m => m.DbTextList))
                    {
                        if (entry.NameKey != null && translations.TryGetValue(entry.NameKey.Substring(1), out var dbName))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.NAME, dbName, false, langKey);
                        }
                        if (entry.DescriptionKey != null && translations.TryGetValue(entry.DescriptionKey.Substring(1), out var dbDescription))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.DESCRIPTION, dbDescription, false, langKey);
                        }
                    }
                    context.SaveChanges();

                    Log.Debug("InitializeDatabaseTexts: Update storate locations with lang: " + langKey);
                    foreach (var entry in context.StorageLocations.Include(m => m.DbTextList))
                    {
                        if (entry.NameKey != null && translations.TryGetValue(entry.NameKey.Substring(1), out var dbName))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.NAME, dbName, false, langKey);
                        }
                        if (entry.DescriptionKey != null && translations.TryGetValue(entry.DescriptionKey.Substring(1), out var dbDescription))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.DESCRIPTION, dbDescription, false, langKey);
                        }
                    }
                    context.SaveChanges();

                    Log.Debug("InitializeDatabaseTexts: Update package categories with lang: " + langKey);
                    foreach (var entry in context.PackageCategories.Include(m => m.DbTextList))
                    {
                        if (entry.NameKey != null && translations.TryGetValue(entry.NameKey.Substring(1), out var dbName))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.NAME, dbName, false, langKey);
                        }
                        if (entry.DescriptionKey != null && translations.TryGetValue(entry.DescriptionKey.Substring(1), out var dbDescription))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.DESCRIPTION, dbDescription, false, langKey);
                        }
                    }
                    context.SaveChanges();

                    Log.Debug("InitializeDatabaseTexts: Update packages with lang: " + langKey);
                    foreach (var entry in context.Packages.Include(m => m.DbTextList))
                    {
                        if (entry.NameKey != null && translations.TryGetValue(entry.NameKey.Substring(1), out var dbName))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.NAME, dbName, false, langKey);
                        }
                        if (entry.DescriptionKey != null && translations.TryGetValue(entry.DescriptionKey.Substring(1), out var dbDescription))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.DESCRIPTION, dbDescription, false, langKey);
                        }
                    }
                    context.SaveChanges();

                    Log.Debug("InitializeDatabaseTexts: Update manufacturers with lang: " + langKey);
                    foreach (var entry in context.Manufacturers.Include(m => m.DbTextList))
                    {
                        if (entry.NameKey != null && translations.TryGetValue(entry.NameKey.Substring(1), out var dbName))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.NAME, dbName, false, langKey);
                        }
                        if (entry.DescriptionKey != null && translations.TryGetValue(entry.DescriptionKey.Substring(1), out var dbDescription))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.DESCRIPTION, dbDescription, false, langKey);
                        }
                    }
                    context.SaveChanges();

                    Log.Debug("InitializeDatabaseTexts: Update projects with lang: " + langKey);
                    foreach (var entry in context.Projects.Include(m => m.DbTextList))
                    {
                        if (entry.NameKey != null && translations.TryGetValue(entry.NameKey.Substring(1), out var dbName))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.NAME, dbName, false, langKey);
                        }
                        if (entry.DescriptionKey != null && translations.TryGetValue(entry.DescriptionKey.Substring(1), out var dbDescription))
                        {
                            SetLocalizedDbTextForLang(entry.DbTextList, DbColumnId.DESCRIPTION, dbDescription, false, langKey);
                        }
                    }
                    context.SaveChanges();
                }

                // The version is stored only after every language has finished, so any exception
                // leaves the old version and the full import runs again on the next call.
                // Re-running leaves unchanged texts alone, because equal values are not rewritten.
                SettingsManager.Instance.SetDateTimeValue("Internal.DbTextVersion", newTextsVersion);
                SettingsManager.Instance.SaveSettings();
            }
            catch (Exception e)
            {
                // The failure is only logged; callers get no signal that the import stopped.
                Log.Warn("InitializeDatabaseTexts: failed:");
                Log.Error("EXCEPTION:", e);
            }
        }
    }
}
