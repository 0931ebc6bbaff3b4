using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using MCore.GuiElements.Common;
using MCore.GuiElements.Util;
using MCore.Utils;
using MCore.Workspace;
using MyParts.Model;

namespace MyParts.Pages
{
    /// <summary>
    /// Main application page.
    /// </summary>
    public partial class MainPage : UserControl
    {
        private static readonly IGuiLog Log = GuiLog.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constructs a new main page.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();

            // Set before any tab is shown, since ShowOptionalTab works through this control.
            WorkspaceManager.Instance.MainTabControl = InventoryTabControl;

            // open default page
            string startupPage = SettingsManager.Instance.SettingsHolder.GeneralStartupPage;
            // The dashboard is not opened through ShowOptionalTab, so only other startup pages are
            // opened here.
            if (!App.TAB_ID_DASHBOARD.Equals(startupPage))
            {
                // Deferred until the tab control has loaded so the tab is added to a control that
                // is already part of the visual tree; the handler stays attached and runs on every
                // Loaded event, which WPF can raise more than once.
                InventoryTabControl.Loaded += delegate
                {
                    WorkspaceManager.Instance.ShowOptionalTab(startupPage);
                };
            }
        }

        /// <summary>
        /// Shows the tab 'Parts'
        /// </summary>
        private void ContextMenuTabParts_Click(object sender, RoutedEventArgs e)
        {
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTS);
        }

        /// <summary>
        /// Shows the tab 'StorageLocations'
        /// </summary>
        private void ContextMenuTabStorageLocations_Click(object sender, RoutedEventArgs e)
        {
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_STORAGE_LOCATIONS);
        }
        
        /// <summary>
        /// Shows the tab 'Packages'
        /// </summary>
        private void ContextMenuTabPackages_Click(object sender, RoutedEventArgs e)
        {
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PACKAGES);
        }

        /// <summary>
        /// Shows the tab 'Manufacturers'
        /// </summary>
        private void ContextMenuTabManufacturers_Click(object sender, RoutedEventArgs e)
        {
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_MANUFACTURERS);
        }

        /// <summary>
        /// Shows the tab 'Projects'
        /// </summary>
        private void ContextMenuTabProjects_Click(object sender, RoutedEventArgs e)
        {
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PROJECTS);
        }

        /// <summary>
        /// Shows the tab 'Meta Search'
        /// </summary>
        private void ContextMenuTabPartMetaSearch_Click(object sender, RoutedEventArgs e)
        {
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_PARTMETASEARCH);
        }

        /// <summary>
        /// Shows the tab 'Marking Codes'
        /// </summary>
        private void ContextMenuTabMarkingCodeSearch_Click(object sender, RoutedEventArgs e)
        {
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_MARKINGCODES);
        }

        /// <summary>
        /// Shows the tab 'Distributor Search'
        /// </summary>
        private void ContextMenuTabDistributorSearch_Click(object sender, RoutedEventArgs e)
        {
            WorkspaceManager.Instance.ShowOptionalTab(App.OPT_TAB_ID_DISTRIBUTORSEARCH);
        }

        /// <summary>
        /// Open settings dialog.
        /// </summary>
        private void ContextMenuSettings_Click(object sender, RoutedEventArgs e)
        {
            PageUtil.ShowSettingsDialog();
        }
        
        /// <summary>
        /// Shows the about window.
        /// </summary>
        private void ContextMenuAbout_Click(object sender, RoutedEventArgs e)
        {
            PageUtil.ShowAboutDialog();
        }
    }
}
