/*
 * Checks once for a newer application version and offers it in a dialog. CheckForNewVersion
 * downloads a version string, checks its format, and compares it with the last version the user
 * was told about. GetReleaseNote then scrapes that version's title and notes from a
 * language-specific page. Only when both are found is the version saved as notified and the dialog
 * shown, with a button that opens the download page. Any exception is logged as a warning, never
 * rethrown.
 */
using System.Threading.Tasks;
using log4net;
using MCore.GuiElements;
using MCore.GuiElements.Util;
using MCore.Startup;
using MCore.Utils;
using MCore.Workspace;

using System.Windows;
using System.Windows.Controls;
using System;
using System.Reflection;
using MyParts.Model;
using MyParts.WebScraping;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.Collections.Generic;

namespace MyParts.Pages
{
	public static class UpdateUtil
	{
		private static readonly IGuiLog Log = GuiLog.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public const string URL_LATEST_VERSION_TXT = "https://app-updates.example/update/currentversion.txt";
		public const string URL_APP_INDEX_EN = "https://app-updates.example/index.html";
		public const string URL_APP_INDEX_HU = "https://app-updates.example/index_hu.html";
		public const string URL_APP_DOWNLOAD_EN = "https://app-updates.example/index.html#download";
		public const string URL_APP_DOWNLOAD_HU = "https://app-updates.example/index_hu.html#download";


		public static async Task CheckForNewVersion()
		{
			// Skips the check entirely without database access.
			if (!StartupManager.Instance.HasDatabaseAccess)
			{
				return;
			}
			Log.Debug("Check for update");
			try
			{
				AssemblyName assembly = Assembly.GetEntryAssembly().GetName();
				// Builds the version as "v", the major number, ".", and the minor number padded to
				// two digits: version 3.5 gives "v3.05".
				string appVersion = "v" + assembly.Version.Major + "." + assembly.Version.Minor.ToString("D2");

				string notifiedAppVersion = SettingsManager.Instance.GetStringValue("Update.NotifiedUpdateVersion", null);
				// On first run the running version is stored, so only a different published
				// version triggers a notice.
				if (notifiedAppVersion == null)
				{
					notifiedAppVersion = appVersion;
					SettingsManager.Instance.SetStringValue("Update.NotifiedUpdateVersion", notifiedAppVersion);
					SettingsManager.Instance.SaveSettings();
				}
				var webProgress = new WebProgress();
				var resultUpdateVersion = await DownloadUtil.GetStringAsync(DownloadUtil.DownloadMethod.WEBREQUEST, URL_LATEST_VERSION_TXT, webProgress, webProgress.Cts);

				if (resultUpdateVersion != null)
				{
					string updateAppVersion = resultUpdateVersion.Trim();
					// Requires "v", then one or two dots or digits, ".", then two dots or digits:
					// "v3.05" passes, "v3.5" and "3.05" fail.
					if (!Regex.Match(updateAppVersion, "^v([.0-9]{1,2})\\.([.0-9]{2})$").Success)
					{
						Log.Warn("Check for update version does not match pattern: " + updateAppVersion);
						return;
					}
					// A plain string comparison, so any differing version, older as well as newer,
					// counts as new.
					if (notifiedAppVersion.Equals(updateAppVersion))
					{
						Log.Debug("Check for update: New version not available.");
						return;
					}
					KeyValuePair<String, String> releaseNote = await GetReleaseNote(updateAppVersion);
					// No dialog and no saved setting if either the title or the note is missing,
					// so the next run tries again.
					if (releaseNote.Key == null || releaseNote.Value == null)
					{
						Log.Warn("Check for update: Cannot get release note.");
						return;
					}

					// Saved before the dialog opens, so each version is announced only once,
					// whether or not the user downloads.
					SettingsManager.Instance.SetStringValue("Update.NotifiedUpdateVersion", updateAppVersion);
					SettingsManager.Instance.SaveSettings();

					UpdateReleaseNoteView releaseNoteView = new UpdateReleaseNoteView() { ReleaseTitle = releaseNote.Key, ReleaseNote = releaseNote.Value };
					DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(
						StringUtil.GetResourceText("TitleNewVersionAvailable"), null,
						StringUtil.GetResourceText("ButtonDownloadFile", updateAppVersion),
						StringUtil.GetResourceText("DialogButtonClose"),
						releaseNoteView, null, 765);

					dialog.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

					// "hu" selects the Hungarian download page; any other language gets the
					// English one.
					dialog.ButtonLeftEvent += (s, o) =>
					{
						string url = URL_APP_DOWNLOAD_EN;
						string regionalLanguage = SettingsManager.Instance.SettingsHolder.RegionalLanguage;
						if ("hu".Equals(regionalLanguage))
						{
							url = URL_APP_DOWNLOAD_HU;
						}
						dialog.Close();
						DispatcherUtil.OpenExternalUrl(url);
					};
					dialog.ButtonRightEvent += (s, o) => { dialog.Close(); };
					dialog.ButtonCloseEvent += (s, o) => { dialog.Close(); };
				}
			}
			catch (Exception e)
			{
				// Network, parsing and settings failures all end here as a warning.
				Log.Warn("Check for update failed: " + e.Message);
			}
		}

		/// <summary>
		/// Returns a default pair (both null) when the page cannot be fetched; a missing title or
		/// note node gives null in that position.
		/// </summary>
		private static async Task<KeyValuePair<String, String>> GetReleaseNote(String version)
		{
			string urlReleaseNote = URL_APP_INDEX_EN;
			string regionalLanguage = SettingsManager.Instance.SettingsHolder.RegionalLanguage;
			if ("hu".Equals(regionalLanguage))
			{
				urlReleaseNote = URL_APP_INDEX_HU;
			}
			var webProgress = new WebProgress();
			var htmlDocument = await WebScrapingUtil.GetHtmlDocument(DownloadUtil.DownloadMethod.WEBREQUEST, urlReleaseNote, webProgress, webProgress.Cts);
			if (htmlDocument == null)
			{
				return new KeyValuePair<string, string>();
			}
			// Looks for the list item whose id is "dot-release-" plus the version, such as
			// dot-release-v3.05, and takes its h4 heading as the title.
			string xPath = "//li[@id='dot-release-" + version + "']//h4";
			string releaseTitle = StringUtil.HtmlDecode(htmlDocument.DocumentNode.SelectSingleNode(xPath)?.InnerText);
			xPath = "//li[@id='dot-release-" + version + "']//p[@class='details']";
			// Decodes and trims the text, puts each bullet on a new line, collapses double
			// newlines once, then drops the first character. For example, "• a • b" becomes "\n• a
			// \n• b", and then "• a \n• b".
			string releaseNote = StringUtil.HtmlDecode(htmlDocument.DocumentNode.SelectSingleNode(xPath)?.InnerText)?.Trim()?.Replace("•", "\n•")?.Replace("\n\n", "\n")?.Substring(1);
			return new KeyValuePair<string, string>(releaseTitle, releaseNote);
		}
	}
}
