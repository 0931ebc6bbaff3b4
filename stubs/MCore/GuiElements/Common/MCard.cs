// Part of the stand-in for the unavailable MCore framework.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MCore.GuiElements.Common
{
    /// <summary>
    /// Clickable card (dashboard tiles, project cards) around its content. Its Click is its own
    /// routed event, raised by a click on the card itself: a button inside the card handles its
    /// own click and does not click the card too.
    /// </summary>
    public class MCard : ContentControl
    {
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent(
            nameof(Click), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MCard));

        public MCard()
        {
            Margin = new Thickness(8);
            Padding = new Thickness(16);
            MinWidth = 160;
            MinHeight = 100;
            BorderThickness = new Thickness(1);
            BorderBrush = SystemColors.ActiveBorderBrush;
            Background = SystemColors.ControlBrush;
            Cursor = Cursors.Hand;
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            border.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
            border.SetValue(Border.PaddingProperty, new TemplateBindingExtension(PaddingProperty));
            border.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            Template = new ControlTemplate(typeof(MCard)) { VisualTree = border };
        }

        /// <summary>Raised when the card itself is clicked.</summary>
        public event RoutedEventHandler Click
        {
            add => AddHandler(ClickEvent, value);
            remove => RemoveHandler(ClickEvent, value);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!e.Handled)
            {
                e.Handled = true;
                RaiseEvent(new RoutedEventArgs(ClickEvent, this));
            }
        }
    }
}
