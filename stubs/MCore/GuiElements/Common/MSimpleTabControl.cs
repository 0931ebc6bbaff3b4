// Part of the stand-in for the unavailable MCore framework.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using FontIconType = MCore.Icons.FontIcon.FontIconType;

namespace MCore.GuiElements.Common
{
    /// <summary>
    /// Tab control whose content area scrolls as the selected MSimpleTabItem's scroll bar settings say
    /// (other tabs: automatic scroll bars).
    /// </summary>
    public class MSimpleTabControl : TabControl
    {
        private static readonly ControlTemplate Layout = BuildLayout();

        public MSimpleTabControl()
        {
            Template = Layout;
        }

        /// <summary>Adds a (not closable) tab with the given header, content, icon and header context menu.</summary>
        public MSimpleTabItem AddSimpleTab(string header, Control content, FontIconType icon, ContextMenu contextMenu)
        {
            var tab = new MSimpleTabItem { Header = header, Content = content, TabIcon = icon, ContextMenu = contextMenu };
            Items.Add(tab);
            return tab;
        }

        /// <summary>Selects the tab whose TabId (or, for plain TabItems, string Tag) is tabId; null if none.</summary>
        public TabItem SelectTabById(string tabId)
        {
            TabItem tab = Items.OfType<TabItem>().FirstOrDefault(t => tabId != null && tabId == ((t as MSimpleTabItem)?.TabId ?? t.Tag as string));
            if (tab != null)
            {
                SelectedItem = tab;
            }
            return tab;
        }

        /// <summary>Tab strip docked by TabStripPlacement; the selected content inside a scroll viewer.</summary>
        private static ControlTemplate BuildLayout()
        {
            var parent = new RelativeSource(RelativeSourceMode.TemplatedParent);
            var root = new FrameworkElementFactory(typeof(DockPanel));

            var strip = new FrameworkElementFactory(typeof(TabPanel));
            strip.SetValue(Panel.IsItemsHostProperty, true);
            strip.SetValue(Panel.ZIndexProperty, 1);
            strip.SetBinding(DockPanel.DockProperty, new Binding(nameof(TabStripPlacement)) { RelativeSource = parent });

            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            border.SetResourceReference(Border.BorderBrushProperty, SystemColors.ActiveBorderBrushKey);

            var scroll = new FrameworkElementFactory(typeof(ScrollViewer));
            scroll.SetBinding(ScrollViewer.VerticalScrollBarVisibilityProperty,
                new Binding("SelectedItem." + nameof(MSimpleTabItem.VerticalScrollBarVisibility)) { RelativeSource = parent, FallbackValue = ScrollBarVisibility.Auto });
            scroll.SetBinding(ScrollViewer.HorizontalScrollBarVisibilityProperty,
                new Binding("SelectedItem." + nameof(MSimpleTabItem.HorizontalScrollBarVisibility)) { RelativeSource = parent, FallbackValue = ScrollBarVisibility.Auto });

            var content = new FrameworkElementFactory(typeof(ContentPresenter), "PART_SelectedContentHost");
            content.SetValue(ContentPresenter.ContentSourceProperty, "SelectedContent");
            content.SetValue(FrameworkElement.MarginProperty, new Thickness(4));

            root.AppendChild(strip);
            root.AppendChild(border);
            border.AppendChild(scroll);
            scroll.AppendChild(content);
            return new ControlTemplate(typeof(TabControl)) { VisualTree = root };
        }
    }
}
