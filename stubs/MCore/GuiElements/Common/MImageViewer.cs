// Part of the stand-in for the unavailable MCore framework: the zoomable image viewer of attachments.
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MCore.Icons;

namespace MCore.GuiElements.Common
{
    /// <summary>
    /// Image viewer with a zoom toolbar (zoom in, zoom out, fit), opening image files, pasting from the clipboard
    /// and saving the image.
    /// </summary>
    public class MImageViewer : UserControl
    {
        private readonly Image image = new Image();
        private readonly ScaleTransform scale = new ScaleTransform();
        private readonly ScrollViewer scroller = new ScrollViewer();
        private readonly ToolBar toolbar = new ToolBar();

        public MImageViewer()
        {
            image.LayoutTransform = scale;
            scroller.Content = image;
            AddTool("\uE710", "Zoom in", () => Zoom(CurrentScale() * 1.25));
            AddTool("\uE738", "Zoom out", () => Zoom(CurrentScale() / 1.25));
            AddTool("\uE740", "Fit", () => Zoom(0));
            var dock = new DockPanel();
            DockPanel.SetDock(toolbar, Dock.Top);
            dock.Children.Add(toolbar);
            dock.Children.Add(scroller);
            Content = dock;
            Zoom(0);
        }

        public bool HasToolbar
        {
            get => toolbar.Visibility == Visibility.Visible;
            set => toolbar.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Kept for the callers; images have one page, so there is no page control.</summary>
        public bool HasPageControl { get; set; }

        /// <summary>The image shown (null for none); a new image is fitted into the view.</summary>
        public ImageSource Image
        {
            get => image.Source;
            set
            {
                image.Source = value;
                Zoom(0);
            }
        }

        /// <summary>Shows an image file; false if it cannot be read.</summary>
        public Task<bool> OpenDocumentAsync(string path)
        {
            Image = GuiCommonUtils.LoadBitmap(path);
            return Task.FromResult(Image != null);
        }

        /// <summary>Shows the clipboard image; returns a file name for it, or null without an image.</summary>
        public Task<string> PasteImageFromClipboardAsync()
        {
            Image = Clipboard.ContainsImage() ? Clipboard.GetImage() : null;
            return Task.FromResult(Image != null ? "Clipboard.png" : null);
        }

        /// <summary>Saves the image, encoded by the file extension (PNG unless JPEG, BMP, GIF or TIFF).</summary>
        public Task<bool> SaveImageAsync(string path)
        {
            if (Image is not BitmapSource bitmap)
            {
                return Task.FromResult(false);
            }
            BitmapEncoder encoder = Path.GetExtension(path).ToLowerInvariant() switch
            {
                ".jpg" or ".jpeg" => new JpegBitmapEncoder(),
                ".bmp" => new BmpBitmapEncoder(),
                ".gif" => new GifBitmapEncoder(),
                ".tif" or ".tiff" => new TiffBitmapEncoder(),
                _ => new PngBitmapEncoder()
            };
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            try
            {
                using (FileStream stream = File.Create(path))
                {
                    encoder.Save(stream);
                }
                return Task.FromResult(true);
            }
            catch (Exception)
            {
                return Task.FromResult(false);
            }
        }

        private void AddTool(string glyph, string toolTip, Action action)
        {
            var button = new Button { Content = new FontIcon { Text = glyph }, ToolTip = toolTip };
            button.Click += (s, e) => action();
            toolbar.Items.Add(button);
        }

        /// <summary>Scale of the image as shown (fitted images too).</summary>
        private double CurrentScale()
        {
            return image.Source == null || image.Source.Width == 0 ? 1 : image.ActualWidth * scale.ScaleX / image.Source.Width;
        }

        /// <summary>Zooms to a factor; 0 fits the image into the view.</summary>
        private void Zoom(double factor)
        {
            bool fit = factor <= 0;
            scroller.HorizontalScrollBarVisibility = fit ? ScrollBarVisibility.Disabled : ScrollBarVisibility.Auto;
            scroller.VerticalScrollBarVisibility = fit ? ScrollBarVisibility.Disabled : ScrollBarVisibility.Auto;
            image.Stretch = fit ? Stretch.Uniform : Stretch.None;
            scale.ScaleX = fit ? 1 : factor;
            scale.ScaleY = fit ? 1 : factor;
        }
    }
}
