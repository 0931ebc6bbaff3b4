// Part of the stand-in for the unavailable MCore framework: UI-thread and shell helpers.
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace MCore.Utils
{
    /// <summary>
    /// Runs work on the WPF UI thread when a WPF application runs, and opens external links.
    /// </summary>
    public static class DispatcherUtil
    {
        private static bool _wpfLoaded;

        /// <summary>
        /// True while a WPF <see cref="Application"/> runs. Checked without loading WPF when it is
        /// absent (tests, background tools), so callers may use WPF only behind this check and in
        /// methods of their own.
        /// </summary>
        internal static bool IsWpfRunning
        {
            get
            {
                _wpfLoaded = _wpfLoaded || AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == "PresentationFramework");
                return _wpfLoaded && HasApplication();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasApplication()
        {
            return Application.Current != null;
        }

        /// <summary>
        /// Queues <paramref name="action"/> on the UI dispatcher (it runs after the current UI work);
        /// without a WPF application it runs inline.
        /// </summary>
        public static void Execute(Action action)
        {
            if (IsWpfRunning)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void BeginInvoke(Action action)
        {
            Application.Current?.Dispatcher.BeginInvoke(action);
        }

        /// <summary>Opens <paramref name="url"/> with the default browser; does nothing for null or empty.</summary>
        public static void OpenExternalUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
        }

        /// <summary>Opens the default mail program with a new mail to <paramref name="address"/>.</summary>
        public static void SendEmail(string address, string subject, string body)
        {
            OpenExternalUrl("mailto:" + address + "?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(body));
        }
    }
}
