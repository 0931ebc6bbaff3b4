using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using MCore.GuiElements;
using MCore.GuiElements.Common;
using MCore.GuiElements.Util;
using MCore.Model.FormElements;
using MCore.Model.Transform;
using MCore.Utils;
using MCore.Workspace;
using MyParts.Model;
using MyParts.Pages;

namespace MyParts
{
    /// <summary>
    /// The WPF application. The tab ids are stored in the database (setting General.StartupPage),
    /// so their values must stay stable; they are const so that code reading them never loads WPF.
    /// </summary>
    public partial class App : Application
    {
        public const string TAB_ID_DASHBOARD = "Dashboard";
        public const string OPT_TAB_ID_PARTS = "Parts";
        public const string OPT_TAB_ID_STORAGE_LOCATIONS = "StorageLocations";
        public const string OPT_TAB_ID_PACKAGES = "Packages";
        public const string OPT_TAB_ID_MANUFACTURERS = "Manufacturers";
        public const string OPT_TAB_ID_PROJECTS = "Projects";
        public const string OPT_TAB_ID_PARTMETASEARCH = "PartMetaSearch";
        public const string OPT_TAB_ID_MARKINGCODES = "MarkingCodes";
        public const string OPT_TAB_ID_DISTRIBUTORSEARCH = "DistributorSearch";

        private static readonly IGuiLog Log = GuiLog.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Start-up: logging, the texts, the database (a failure ends the program), the table
        /// style, then the first-start dialogs, which lead to the main window.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            AppStartup.ConfigureLogging();
            AppStartup.InitializeTexts();
            SettingsManager settings = SettingsManager.Instance;
            try
            {
                if (!AppStartup.InitializeDatabase())
                {
                    // DatabaseType None: LoadSettings does not run, so the language is set here.
                    settings.ChangeAppLanguage(settings.SettingsHolder.RegionalLanguage);
                }
            }
            catch (Exception exc)
            {
                Log.Error("Cannot reach the database", exc);
                MessageBox.Show(StringUtil.GetResourceText("MessageDatabaseUnreachable", exc.Message));
                Shutdown();
                return;
            }

            // Loaded settings, the settings dialog's live preview and its Cancel all go through SettingsHolder.
            SettingsHolder holder = settings.SettingsHolder;
            PropertyChangedEventHandler applyTableStyle = (s, a) => MDataGrid.ApplyTableStyle(holder.TableUseAlternateColors,
                holder.TableUseHeaderSeparatorRow, holder.TableBorderMode, holder.TableRowSeparatorMode);
            applyTableStyle(holder, null);
            holder.PropertyChanged += applyTableStyle;

            ShowSelectLanguage();
        }

        /// <summary>
        /// First start: the language is chosen until Internal.InitialLangSelected is set; then the licence.
        /// </summary>
        private void ShowSelectLanguage()
        {
            SettingsManager settings = SettingsManager.Instance;
            if (settings.GetBoolValue(SettingsManager.SETTING_INTERNAL_INITIAL_LANG_SELECTED))
            {
                ShowAcceptLicense();
                return;
            }

            FormGroup formGroup = Dto2Model.CreateFormGroup(settings.SettingsHolder);
            ((FormField)formGroup.Properties[nameof(SettingsHolder.RegionalLanguage)]).ComboItemsSource = PageUtil.GetLanguageDisplayParams();
            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(StringUtil.GetResourceText("LabelSettingsLanguage"), null,
                null, StringUtil.GetResourceText("DialogButtonNext"), new InitialSelectLanguageView(formGroup));
            dialog.ButtonCloseEvent += (s, a) => Shutdown();
            dialog.ButtonRightEvent += (s, a) =>
            {
                settings.SettingsHolder.RegionalLanguage = formGroup.GetFieldValue(nameof(SettingsHolder.RegionalLanguage));
                settings.ChangeAppLanguage(settings.SettingsHolder.RegionalLanguage);
                settings.SetBoolValue(SettingsManager.SETTING_INTERNAL_INITIAL_LANG_SELECTED, true);
                settings.SaveSettings();
                dialog.Close();
                ShowAcceptLicense();
            };
        }

        /// <summary>
        /// First start: the licence must be accepted until Internal.InitialLicenseAccepted is set;
        /// Cancel or closing the dialog ends the program. Then the main window.
        /// </summary>
        private void ShowAcceptLicense()
        {
            SettingsManager settings = SettingsManager.Instance;
            if (settings.GetBoolValue(SettingsManager.SETTING_INTERNAL_INITIAL_LICENSE_ACCEPTED))
            {
                ShowMainWindow();
                return;
            }

            bool accepted = false;
            InitialAcceptLicense view = new InitialAcceptLicense();
            view.LicenseAcceptedChanged += (s, a) => accepted = a.LicenseAccepted;
            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(StringUtil.GetResourceText("TitleLicenseAgreement"), null,
                StringUtil.GetResourceText("DialogButtonCancel"), StringUtil.GetResourceText("DialogButtonContinue"), view);
            dialog.ButtonLeftEvent += (s, a) => Shutdown();
            dialog.ButtonCloseEvent += (s, a) => Shutdown();
            dialog.ButtonRightEvent += (s, a) =>
            {
                // Continue does nothing until the licence checkbox is checked.
                if (accepted)
                {
                    settings.SetBoolValue(SettingsManager.SETTING_INTERNAL_INITIAL_LICENSE_ACCEPTED, true);
                    settings.SaveSettings();
                    dialog.Close();
                    ShowMainWindow();
                }
            };
        }

        /// <summary>
        /// The main window with MainPage: the optional tabs registered by id, the dashboard as the
        /// fixed first tab, and the update check once the window has rendered.
        /// </summary>
        private void ShowMainWindow()
        {
            var optionalTabs = new Dictionary<string, (string TitleId, Func<MSimpleTabItem> Create)>
            {
                { OPT_TAB_ID_PARTS, ("TabParts", () => new PartsTabItem()) },
                { OPT_TAB_ID_STORAGE_LOCATIONS, ("TabStorageLocations", () => new StorageLocationsTabItem()) },
                { OPT_TAB_ID_PACKAGES, ("TabPackages", () => new PackagesTabItem()) },
                { OPT_TAB_ID_MANUFACTURERS, ("TabManufacturers", () => new ManufacturersTabItem()) },
                { OPT_TAB_ID_PROJECTS, ("TabProjects", () => new ProjectsTabItem()) },
                { OPT_TAB_ID_PARTMETASEARCH, ("TabPartMetaSearch", () => new PartMetaSearchTabItem()) },
                { OPT_TAB_ID_MARKINGCODES, ("TabMarkingCodeSearch", () => new MarkingCodeSearchTabItem()) },
                { OPT_TAB_ID_DISTRIBUTORSEARCH, ("TabDistributorSearch", () => new DistributorSearchTabItem()) },
            };
            foreach (var optionalTab in optionalTabs)
            {
                // The title is read when the tab opens, so a tab reopened after a language change has the new one.
                WorkspaceManager.Instance.RegisterOptionalTab(optionalTab.Key, () =>
                {
                    MSimpleTabItem tab = optionalTab.Value.Create();
                    tab.Header = StringUtil.GetResourceText(optionalTab.Value.TitleId);
                    return tab;
                });
            }

            MainWindow = new Window { Title = "MyParts", Content = new MainPage() };
            WorkspaceManager.Instance.MainTabControl.Items.Add(
                new DashboardTabItem { TabId = TAB_ID_DASHBOARD, Header = StringUtil.GetResourceText("TabDashboard") });
            MainWindow.ContentRendered += (s, a) => UpdateUtil.CheckForNewVersion();
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow.Show();
        }
    }
}
