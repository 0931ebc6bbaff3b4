// Part of the stand-in for the unavailable MCore framework: start-up state and language/culture switch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Markup;
using MCore.Utils;

namespace MCore.Startup
{
    /// <summary>
    /// Application environment: data directory, database availability, the texts that
    /// <see cref="StringUtil.GetResourceText"/> reads, and the language and culture switch.
    /// </summary>
    public sealed class StartupManager
    {
        private static readonly Lazy<string> DataDirectory = new Lazy<string>(() => Directory.CreateDirectory(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Assembly.GetEntryAssembly()?.GetName().Name ?? "MCore")).FullName);

        private static bool _languageMetadataSet;

        /// <summary>The single instance.</summary>
        public static StartupManager Instance { get; } = new StartupManager();

        private StartupManager()
        {
        }

        /// <summary>
        /// The texts of the user interface; <see cref="StringUtil.GetResourceText"/> reads them and the
        /// language switch selects their language. Assigned by the application at start-up.
        /// </summary>
        public ResourceCustomization CoreTextCustomization { get; set; }

        /// <summary>Whether the database could be reached at start-up; set by the application.</summary>
        public bool HasDatabaseAccess { get; set; }

        /// <summary>The culture the process started with (the user's Windows regional settings).</summary>
        public CultureInfo WindowsDefaultCulture { get; } = CultureInfo.CurrentCulture;

        /// <summary>The per-user data directory (application data folder / entry assembly name); created when missing.</summary>
        public static string GetDataDirectory()
        {
            return DataDirectory.Value;
        }

        /// <summary>
        /// Switches the texts to the language <paramref name="key"/>: selects it in
        /// <see cref="CoreTextCustomization"/>, sets the UI culture and, in a running WPF application,
        /// puts the texts into the application resources for DynamicResource references.
        /// </summary>
        public void NotifyLanguageChanged(string key)
        {
            CoreTextCustomization?.SelectKey(key);
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(key);
            if (CoreTextCustomization != null && DispatcherUtil.IsWpfRunning)
            {
                PublishTexts(CoreTextCustomization.GetAllTexts(key));
            }
        }

        /// <summary>
        /// Makes <paramref name="cultureName"/> the formatting culture of the process and, in a running
        /// WPF application, the language of its windows.
        /// </summary>
        public void NotifyCultureChanged(string cultureName)
        {
            CultureInfo culture = CultureInfo.GetCultureInfo(cultureName);
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = culture;
            if (DispatcherUtil.IsWpfRunning)
            {
                ApplyLanguage(culture.IetfLanguageTag);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PublishTexts(Dictionary<string, string> texts)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                foreach (KeyValuePair<string, string> text in texts)
                {
                    Application.Current.Resources[text.Key] = text.Value;
                }
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyLanguage(string languageTag)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                XmlLanguage language = XmlLanguage.GetLanguage(languageTag);
                // Default for elements created from now on (allowed once), then the open windows.
                if (!_languageMetadataSet)
                {
                    FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(language));
                    _languageMetadataSet = true;
                }
                foreach (Window window in Application.Current.Windows)
                {
                    window.Language = language;
                }
            });
        }
    }
}
