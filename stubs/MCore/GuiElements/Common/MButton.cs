// Part of the stand-in for the unavailable MCore framework.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MCore.GuiElements.Common
{
    /// <summary>Button with a busy state: while IsBusy, it ignores clicks and shows a wait cursor.</summary>
    public class MButton : Button
    {
        /// <summary>Colour scheme of a button (used for dialog buttons).</summary>
        public enum ButtonType
        {
            Action,
            Attention,
            Important,
            Warning
        }

        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            nameof(IsBusy), typeof(bool), typeof(MButton), new PropertyMetadata(false, OnIsBusyChanged));

        public MButton()
        {
            Padding = new Thickness(10, 3, 10, 3);
            Margin = new Thickness(2);
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        /// <summary>Background of a button of the given type.</summary>
        internal static Brush BrushOf(ButtonType type)
        {
            switch (type)
            {
                case ButtonType.Action:
                    return new SolidColorBrush(Color.FromRgb(0x1E, 0x88, 0xE5));
                case ButtonType.Important:
                    return new SolidColorBrush(Color.FromRgb(0x2E, 0x7D, 0x32));
                case ButtonType.Attention:
                    return new SolidColorBrush(Color.FromRgb(0xEF, 0x6C, 0x00));
                default:
                    return new SolidColorBrush(Color.FromRgb(0xC6, 0x28, 0x28));
            }
        }

        protected override void OnClick()
        {
            if (!IsBusy)
            {
                base.OnClick();
            }
        }

        private static void OnIsBusyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = (MButton)d;
            bool busy = (bool)e.NewValue;
            button.Cursor = busy ? Cursors.Wait : null;
            button.Opacity = busy ? 0.6 : 1.0;
        }
    }
}
