// Part of the stand-in for the unavailable MCore framework: an image loaded from a URL.
using System.Windows;
using System.Windows.Controls;

namespace MCore.GuiElements.Common
{
    /// <summary>Image whose source is a URL or file path (Url); web images download in the background.</summary>
    public class MWebImage : Image
    {
        public static readonly DependencyProperty UrlProperty = DependencyProperty.Register(nameof(Url), typeof(string),
            typeof(MWebImage), new PropertyMetadata(null, (d, e) => ((MWebImage)d).Source = GuiCommonUtils.LoadBitmap((string)e.NewValue)));

        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }
    }
}
