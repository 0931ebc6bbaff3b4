// Part of the stand-in for the unavailable MCore framework.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using MCore.GuiElements;
using MCore.GuiElements.Common;
using MCore.Utils;

namespace MCore.Workspace
{
    /// <summary>
    /// The main workspace: the main tab control and the optional tabs, registered by id with a
    /// factory and opened, selected, inserted and closed here. When the main window closes, tabs
    /// with unsaved changes are confirmed first, then every tab's OnTabClosed runs.
    /// </summary>
    public class WorkspaceManager
    {
        private readonly Dictionary<string, Func<MSimpleTabItem>> _factories = new Dictionary<string, Func<MSimpleTabItem>>();
        private MSimpleTabControl _mainTabControl;
        private Window _window;
        private bool _closeConfirmed;

        public static WorkspaceManager Instance { get; } = new WorkspaceManager();

        /// <summary>Tab control of the main window; set before any tab is shown.</summary>
        public MSimpleTabControl MainTabControl
        {
            get => _mainTabControl;
            set
            {
                _mainTabControl = value;
                value.Loaded += (s, e) =>
                {
                    Window window = Window.GetWindow(value);
                    if (window != null && window != _window)
                    {
                        _window = window;
                        window.Closing += MainWindowClosing;
                    }
                };
            }
        }

        /// <summary>Registers how the optional tab with this id is made (called by the start-up code).</summary>
        public void RegisterOptionalTab(string tabId, Func<MSimpleTabItem> factory)
        {
            _factories[tabId] = factory;
        }

        /// <summary>
        /// Selects the tab with this id, making it first if it is not open, and hands it the input.
        /// A new tab is appended, or with toAdd placed right after the selected tab.
        /// </summary>
        public void ShowOptionalTab(string tabId, object input = null, bool isClosable = true, bool toAdd = false)
        {
            MSimpleTabItem tab = FindTab(tabId);
            if (tab == null)
            {
                tab = _factories[tabId]();
                tab.TabId = tabId;
                tab.IsClosable = isClosable;
                int selected = MainTabControl.SelectedIndex;
                MainTabControl.Items.Insert(toAdd && selected >= 0 ? selected + 1 : MainTabControl.Items.Count, tab);
            }
            MainTabControl.SelectedItem = tab;
            if (input != null)
            {
                // After the page's content has loaded (it loads when selected).
                tab.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => tab.ProcessInput(input)));
            }
        }

        /// <summary>Inserts the tab after the tab with afterTabId (or at the end) and selects it.</summary>
        public void InsertAfter(string afterTabId, MSimpleTabItem tab)
        {
            MSimpleTabItem after = FindTab(afterTabId);
            MainTabControl.Items.Insert(after == null ? MainTabControl.Items.Count : MainTabControl.Items.IndexOf(after) + 1, tab);
            MainTabControl.SelectedItem = tab;
        }

        /// <summary>Selects the tab with this id; null if it is not open.</summary>
        public MSimpleTabItem SelectTabById(string tabId)
        {
            return MainTabControl.SelectTabById(tabId) as MSimpleTabItem;
        }

        /// <summary>
        /// Closes every closable tab without asking (OnTabClosed runs) and returns them in order,
        /// with the id of the tab that was selected, so they can be reopened (e.g. after a language change).
        /// </summary>
        public List<MSimpleTabItem> ForceCloseAllTab(out string selectedTabId)
        {
            selectedTabId = (MainTabControl.SelectedItem as MSimpleTabItem)?.TabId;
            List<MSimpleTabItem> closed = Tabs().Where(t => t.IsClosable).ToList();
            foreach (MSimpleTabItem tab in closed)
            {
                MainTabControl.Items.Remove(tab);
                tab.OnTabClosed();
            }
            return closed;
        }

        private IEnumerable<MSimpleTabItem> Tabs()
        {
            return MainTabControl.Items.OfType<MSimpleTabItem>();
        }

        private MSimpleTabItem FindTab(string tabId)
        {
            return Tabs().FirstOrDefault(t => t.TabId == tabId);
        }

        private void MainWindowClosing(object sender, CancelEventArgs e)
        {
            // Every tab is asked (some save their page state when asked).
            if (!_closeConfirmed && Tabs().Where(t => t.HasUnsavedChanges()).ToList().Count > 0)
            {
                e.Cancel = true;
                DialogWindow dialog = DialogManager.Instance.ShowConfirmationDialog(StringUtil.GetResourceText("TitleConfirmation"),
                    StringUtil.GetResourceText("MessageUnsavedChangesOnExit"), StringUtil.GetResourceText("DialogButtonCancel"),
                    StringUtil.GetResourceText("DialogButtonContinue"));
                dialog.ButtonRightType = MButton.ButtonType.Warning;
                dialog.ButtonRightEvent += (s, a) =>
                {
                    _closeConfirmed = true;
                    dialog.Close();
                    _window.Close();
                };
                return;
            }
            foreach (MSimpleTabItem tab in Tabs())
            {
                tab.OnTabClosed();
            }
        }
    }
}
