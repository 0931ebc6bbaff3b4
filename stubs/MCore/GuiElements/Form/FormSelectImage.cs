// Part of the stand-in for the unavailable MCore framework.
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MCore.GuiElements.Common;
using MCore.GuiElements.Util;
using MCore.Startup;
using MCore.Model.FormElements;
using MCore.Utils;
using Microsoft.Win32;

namespace MCore.GuiElements.Form
{
    /// <summary>
    /// Labelled image editor for the image-path FormField in its DataContext: shows the image (the stored
    /// value is a path relative to BaseDir), lets the user pick a file, paste one or remove it. A new image
    /// sets the value to MSelectImage.FILEPATH_CREATE_NEW; SaveImageFile then writes the shown image to its
    /// final place.
    /// </summary>
    public class FormSelectImage : ContentControl
    {
        private FormField _field;
        private Image _preview;
        private BitmapSource _image;

        public static readonly DependencyProperty BaseDirProperty = DependencyProperty.Register(
            nameof(BaseDir), typeof(string), typeof(FormSelectImage), new PropertyMetadata(null, (d, e) => ((FormSelectImage)d).Build(((FormSelectImage)d)._field)));

        public FormSelectImage()
        {
            Focusable = false;
            DataContextChanged += (s, e) => Build(DataContext as FormField);
        }

        /// <summary>Folder that the stored image path is relative to; the data directory when null.</summary>
        public string BaseDir
        {
            get => (string)GetValue(BaseDirProperty);
            set => SetValue(BaseDirProperty, value);
        }

        /// <summary>Writes the shown image to fullPath (JPEG for .jpg/.jpeg, else PNG); nothing when none is shown.</summary>
        public Task SaveImageFile(string fullPath)
        {
            if (_image == null)
            {
                return Task.CompletedTask;
            }
            string extension = Path.GetExtension(fullPath).ToLowerInvariant();
            BitmapEncoder encoder = extension == ".jpg" || extension == ".jpeg" ? new JpegBitmapEncoder() : new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(_image));
            using (var memory = new MemoryStream())
            {
                encoder.Save(memory);
                Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
                return File.WriteAllBytesAsync(fullPath, memory.ToArray());
            }
        }

        private void Build(FormField field)
        {
            _field = field;
            _image = null;
            Content = null;
            if (field == null)
            {
                return;
            }
            string path = (object)field.GetValue() as string;
            _image = string.IsNullOrEmpty(path) ? null : Load(Path.Combine(BaseDir ?? StartupManager.GetDataDirectory(), path));
            _preview = new Image { Source = _image, MaxWidth = 240, MaxHeight = 120, Stretch = Stretch.Uniform, HorizontalAlignment = HorizontalAlignment.Left };
            var select = new MButton { Content = StringUtil.GetResourceText("ButtonSelectImage") };
            select.Click += (s, e) =>
            {
                string formats = MSelectImage.GetSupportedFormats();
                var dialog = new OpenFileDialog { Filter = StringUtil.GetResourceText("LabelPartAttachmentImageFiles") + " (" + formats + ")|" + formats };
                if (dialog.ShowDialog() == true)
                {
                    Choose(Load(dialog.FileName));
                }
            };
            var paste = new MButton { Content = StringUtil.GetResourceText("ButtonPasteImage") };
            paste.Click += (s, e) => Choose(Clipboard.ContainsImage() ? Clipboard.GetImage() : null);
            var remove = new MButton { Content = StringUtil.GetResourceText("ButtonDelete") };
            remove.Click += (s, e) =>
            {
                _image = null;
                _preview.Source = null;
                _field.SetValue(null);
            };

            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(select);
            buttons.Children.Add(paste);
            buttons.Children.Add(remove);
            var editor = new StackPanel { DataContext = field };
            editor.Children.Add(_preview);
            editor.Children.Add(buttons);
            editor.SetBinding(IsEnabledProperty, new Binding(nameof(FormField.IsEditable)));
            Content = FormLayout.Row(field, null, editor, GuiUtil.LabelPositions.Left);
        }

        private void Choose(BitmapSource image)
        {
            if (image != null)
            {
                _image = image;
                _preview.Source = image;
                _field.SetValue(MSelectImage.FILEPATH_CREATE_NEW);
            }
        }

        /// <summary>The image of an existing file, read completely (the file stays free); null otherwise.</summary>
        private static BitmapSource Load(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.UriSource = new Uri(Path.GetFullPath(path));
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }
    }
}
