// Part of the stand-in for the unavailable MCore framework.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MCore.Utils;
using MCore.Workspace;

namespace MCore.GuiElements.Util
{
    /// <summary>Dialogs that show images from a local path or a web address.</summary>
    public static class ImageUtil
    {
        /// <summary>Shows one image (path or URL) in a dialog of the given size.</summary>
        public static void ShowImageDialog(string title, string pathOrUrl, double width = 800, double height = 600)
        {
            ShowImageListDialog(title, new[] { pathOrUrl }, width, height);
        }

        /// <summary>Shows several images (paths or URLs) one below the other in a scrolling dialog.</summary>
        public static void ShowImageListDialog(string title, IList<string> pathsOrUrls, double width = 800, double height = 600)
        {
            var panel = new StackPanel();
            foreach (string source in pathsOrUrls)
            {
                if (string.IsNullOrEmpty(source))
                {
                    continue;
                }
                try
                {
                    // A web address is downloaded by WPF itself; an unreadable image is left out.
                    panel.Children.Add(new Image
                    {
                        Source = new BitmapImage(new Uri(source, UriKind.RelativeOrAbsolute)),
                        Stretch = Stretch.Uniform,
                        StretchDirection = StretchDirection.DownOnly,
                        Margin = new Thickness(4)
                    });
                }
                catch (Exception)
                {
                }
            }

            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(title, null, null, StringUtil.GetResourceText("DialogButtonClose"), panel, null, width);
            dialog.Width = width;
            dialog.Height = height;
        }
    }
}
