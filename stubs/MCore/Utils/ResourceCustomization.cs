// Part of the stand-in for the unavailable MCore framework: one set of translated texts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace MCore.Utils
{
    /// <summary>
    /// A set of texts in several languages, read from compiled resources (a .resx and its
    /// per-language satellites), with the currently selected language.
    /// </summary>
    public class ResourceCustomization
    {
        private readonly ResourceManager _resources;
        private readonly DateTime _version;
        private readonly string[] _keys;
        private CultureInfo _culture;

        /// <summary>
        /// Texts of <paramref name="resources"/> in the languages <paramref name="keys"/> (culture names
        /// such as "en", "hu"; the first is selected); <paramref name="version"/> tells when the texts last changed.
        /// </summary>
        public ResourceCustomization(ResourceManager resources, DateTime version, params string[] keys)
        {
            _resources = resources;
            _version = version;
            _keys = keys;
            SelectKey(keys[0]);
        }

        /// <summary>Makes <paramref name="key"/> the language of <see cref="GetText"/>.</summary>
        public void SelectKey(string key)
        {
            _culture = GetCulture(key);
        }

        /// <summary>The available language keys.</summary>
        public IEnumerable<string> GetKeys()
        {
            return _keys;
        }

        /// <summary>The culture of the language <paramref name="key"/>.</summary>
        public CultureInfo GetCulture(string key)
        {
            return CultureInfo.GetCultureInfo(key);
        }

        /// <summary>When the texts last changed.</summary>
        public DateTime GetCustomizationVersion()
        {
            return _version;
        }

        /// <summary>All texts in the language <paramref name="key"/> (id -> text); untranslated ids have the neutral text.</summary>
        public Dictionary<string, string> GetAllTexts(string key)
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            foreach (CultureInfo culture in new[] { CultureInfo.InvariantCulture, GetCulture(key) })
            {
                ResourceSet set = _resources.GetResourceSet(culture, true, false);
                foreach (DictionaryEntry entry in set?.Cast<DictionaryEntry>() ?? Enumerable.Empty<DictionaryEntry>())
                {
                    if (entry.Value is string text)
                    {
                        texts[(string)entry.Key] = text;
                    }
                }
            }
            return texts;
        }

        /// <summary>The text <paramref name="id"/> in the selected language, or null when there is none.</summary>
        internal string GetText(string id)
        {
            return _resources.GetString(id, _culture);
        }
    }
}
