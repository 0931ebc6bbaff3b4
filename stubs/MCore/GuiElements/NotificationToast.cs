// Part of the stand-in for the unavailable MCore framework.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using FontIconType = MCore.Icons.FontIcon.FontIconType;
using Glyph = MCore.Icons.FontIcon;

namespace MCore.GuiElements
{
    /// <summary>
    /// Small coloured notice at the bottom right of the screen, stacked above earlier ones; it closes
    /// itself after a few seconds or when clicked.
    /// </summary>
    public class NotificationToast : Window
    {
        private static readonly List<NotificationToast> Shown = new List<NotificationToast>();

        internal NotificationToast(NotificationType type, string header, string message, FontIconType icon)
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            MaxWidth = 400;
            ShowInTaskbar = false;
            ShowActivated = false;
            Topmost = true;
            Foreground = Brushes.White;
            Background = new SolidColorBrush(type == NotificationType.Error ? Color.FromRgb(0xC6, 0x28, 0x28)
                : type == NotificationType.Success ? Color.FromRgb(0x2E, 0x7D, 0x32) : Color.FromRgb(0xEF, 0x6C, 0x00));

            var text = new StackPanel { Margin = new Thickness(12) };
            text.Children.Add(new TextBlock { Text = header, FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap });
            text.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 4, 0, 0) });
            var layout = new DockPanel();
            if (icon != FontIconType.None)
            {
                var glyph = new Glyph { Icon = icon, Margin = new Thickness(12, 12, 0, 12) };
                glyph.SetValue(TextElement.FontSizeProperty, 20d);
                layout.Children.Add(glyph);
            }
            layout.Children.Add(text);
            Content = layout;

            var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(6) };
            timer.Tick += (s, e) => Close();
            timer.Start();
            MouseLeftButtonUp += (s, e) => Close();
            Loaded += (s, e) =>
            {
                Rect area = SystemParameters.WorkArea;
                Left = area.Right - ActualWidth - 12;
                Top = area.Bottom - 12 - ActualHeight - Shown.Sum(t => t.ActualHeight + 8);
                Shown.Add(this);
            };
            Closed += (s, e) =>
            {
                timer.Stop();
                Shown.Remove(this);
            };
        }

        /// <summary>Severity of a toast (its colour).</summary>
        public enum NotificationType
        {
            Error,
            Success,
            Warning
        }
    }
}
