// Part of the stand-in for the unavailable MCore framework: shared helpers of the common controls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MCore.GuiElements.Common
{
    /// <summary>
    /// Helpers shared by the MCore controls (the program only imports the class).
    /// </summary>
    public static class GuiCommonUtils
    {
        /// <summary>First ancestor of type T, walking visual and content elements.</summary>
        internal static T FindAncestor<T>(DependencyObject element) where T : DependencyObject
        {
            while (element != null && element is not T)
            {
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return (T)element;
        }

        /// <summary>Puts a bar above the content of a template border (e.g. a filter box above the rows).</summary>
        internal static void DockOnTop(Decorator host, FrameworkElement bar)
        {
            if (host == null || host.Child == bar.Parent)
            {
                return;
            }
            (bar.Parent as Panel)?.Children.Remove(bar);
            UIElement content = host.Child;
            host.Child = null;
            var dock = new DockPanel();
            DockPanel.SetDock(bar, Dock.Top);
            dock.Children.Add(bar);
            dock.Children.Add(content);
            host.Child = dock;
        }

        /// <summary>Loads an image file or URL without locking the file; null if it cannot be read.</summary>
        internal static BitmapImage LoadBitmap(string source)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return null;
            }
            try
            {
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(source, UriKind.RelativeOrAbsolute);
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.EndInit();
                return bitmap;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Value of a dotted property path ("Package.Name", "Parts.Count"); null when a step is null.</summary>
        internal static object GetPathValue(object obj, string path)
        {
            if (path == null)
            {
                return null;
            }
            foreach (string name in path.Split('.'))
            {
                obj = obj?.GetType().GetProperty(name)?.GetValue(obj);
            }
            return obj;
        }
    }
}
