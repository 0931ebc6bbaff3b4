// Part of the stand-in for the unavailable MCore framework: configuration lookup.
using System;
using System.Configuration;

namespace MCore.Utils
{
    /// <summary>
    /// Reads settings from the appSettings of the application configuration, then from the
    /// environment variables, then falls back to the given default.
    /// </summary>
    public static class ConfigUtil
    {
        /// <summary>Returns the setting <paramref name="name"/> as text, or <paramref name="defaultValue"/>.</summary>
        public static string GetStringConfigParameter(string name, string defaultValue)
        {
            return ConfigurationManager.AppSettings[name] ?? Environment.GetEnvironmentVariable(name) ?? defaultValue;
        }

        /// <summary>Returns the setting <paramref name="name"/> as bool, or <paramref name="defaultValue"/> when missing or not a bool.</summary>
        public static bool GetBoolConfigParameter(string name, bool defaultValue)
        {
            return bool.TryParse(GetStringConfigParameter(name, null), out bool value) ? value : defaultValue;
        }
    }
}
