// Part of the stand-in for the unavailable MCore framework.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using FontIconType = MCore.Icons.FontIcon.FontIconType;
using Glyph = MCore.Icons.FontIcon;

namespace MCore.GuiElements.Common
{
    /// <summary>
    /// Workspace tab (base class of the program's tab pages): id, icon, close button when closable,
    /// edit-mode flag, header context menu, and the hooks WorkspaceManager calls (ProcessInput,
    /// OnTabClosing, OnTabClosed, HasUnsavedChanges).
    /// </summary>
    public class MSimpleTabItem : TabItem
    {
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = DependencyProperty.Register(
            nameof(VerticalScrollBarVisibility), typeof(ScrollBarVisibility), typeof(MSimpleTabItem), new PropertyMetadata(ScrollBarVisibility.Auto));

        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty = DependencyProperty.Register(
            nameof(HorizontalScrollBarVisibility), typeof(ScrollBarVisibility), typeof(MSimpleTabItem), new PropertyMetadata(ScrollBarVisibility.Auto));

        private static readonly DataTemplate HeaderLayout = BuildHeaderLayout();

        public MSimpleTabItem()
        {
            HeaderTemplate = HeaderLayout;
        }

        /// <summary>Id under which WorkspaceManager and SelectTabById find the tab.</summary>
        public string TabId { get; set; }

        /// <summary>Id of the tab this one was opened from (to go back to when it closes).</summary>
        public string OpenedFromTabId { get; set; }

        public FontIconType TabIcon { get; set; }

        public double TabIconSize { get; set; } = 14;

        /// <summary>Shows a close button in the header.</summary>
        public bool IsClosable { get; set; }

        /// <summary>The page is being edited.</summary>
        public bool IsEditMode { get; set; }

        /// <summary>Context menu of the tab header.</summary>
        public ContextMenu TabContextMenu => ContextMenu ??= new ContextMenu();

        /// <summary>Executed with the tab as parameter: asks OnTabClosing, removes the tab, then calls OnTabClosed.</summary>
        public ICommand CloseTabCommand { get; } = new CloseCommand();

        /// <summary>Scroll bar of the tab's content area.</summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty);
            set => SetValue(VerticalScrollBarVisibilityProperty, value);
        }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get => (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty);
            set => SetValue(HorizontalScrollBarVisibilityProperty, value);
        }

        /// <summary>Receives the input given to WorkspaceManager.ShowOptionalTab.</summary>
        public virtual void ProcessInput(object input)
        {
        }

        /// <summary>Return false to keep the tab open.</summary>
        public virtual bool OnTabClosing()
        {
            return true;
        }

        /// <summary>Called after the tab was removed.</summary>
        public virtual void OnTabClosed()
        {
        }

        public virtual bool HasUnsavedChanges()
        {
            return false;
        }

        /// <summary>Icon, header content and close button side by side.</summary>
        private static DataTemplate BuildHeaderLayout()
        {
            var tab = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(MSimpleTabItem), 1);
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            var icon = new FrameworkElementFactory(typeof(ContentPresenter));
            icon.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            icon.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 4, 0));
            icon.SetBinding(ContentPresenter.ContentProperty, new Binding { RelativeSource = tab, Converter = new IconOfTab() });

            var text = new FrameworkElementFactory(typeof(ContentPresenter));
            text.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            text.SetBinding(ContentPresenter.ContentProperty, new Binding());

            var close = new FrameworkElementFactory(typeof(Button));
            close.SetValue(ContentControl.ContentProperty, "\u2715");
            close.SetValue(FrameworkElement.MarginProperty, new Thickness(6, 0, 0, 0));
            close.SetValue(Control.PaddingProperty, new Thickness(3, 0, 3, 0));
            close.SetValue(Control.BackgroundProperty, Brushes.Transparent);
            close.SetValue(Control.BorderThicknessProperty, new Thickness(0));
            close.SetBinding(UIElement.VisibilityProperty, new Binding(nameof(IsClosable)) { RelativeSource = tab, Converter = new BooleanToVisibilityConverter() });
            close.SetBinding(ButtonBase.CommandProperty, new Binding(nameof(CloseTabCommand)) { RelativeSource = tab });
            close.SetBinding(ButtonBase.CommandParameterProperty, new Binding { RelativeSource = tab });

            panel.AppendChild(icon);
            panel.AppendChild(text);
            panel.AppendChild(close);
            return new DataTemplate { VisualTree = panel };
        }

        private void Close()
        {
            if (!OnTabClosing())
            {
                return;
            }
            (Parent as ItemsControl)?.Items.Remove(this);
            OnTabClosed();
        }

        private sealed class CloseCommand : ICommand
        {
            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            public bool CanExecute(object parameter) => true;

            public void Execute(object parameter) => (parameter as MSimpleTabItem)?.Close();
        }

        /// <summary>Makes the glyph element of a tab's TabIcon (none for None).</summary>
        private sealed class IconOfTab : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (!(value is MSimpleTabItem tab) || tab.TabIcon == FontIconType.None)
                {
                    return null;
                }
                var glyph = new Glyph { Icon = tab.TabIcon };
                glyph.SetValue(TextElement.FontSizeProperty, tab.TabIconSize);
                return glyph;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
