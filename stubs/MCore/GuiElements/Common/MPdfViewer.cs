// Part of the stand-in for the unavailable MCore framework.
// NOT a PDF renderer (the PdfiumViewer package it wrapped is not available): a plain stand-in that
// shows the document's file name and a button that opens the file in the system's PDF viewer.
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using MCore.Utils;
using PdfiumViewer.Enums;

namespace MCore.GuiElements.Common
{
    /// <summary>Stand-in PDF viewer: file name plus "open externally".</summary>
    public class MPdfViewer : ContentControl
    {
        private readonly TextBlock _name = new TextBlock { FontSize = 16, Margin = new Thickness(0, 0, 0, 12), TextWrapping = TextWrapping.Wrap };
        private readonly MButton _open = new MButton { HorizontalAlignment = HorizontalAlignment.Center, IsEnabled = false };

        public MPdfViewer()
        {
            _open.Content = StringUtil.GetResourceText("ButtonOpenExternal");
            _open.Click += (s, e) => Process.Start(new ProcessStartInfo(DocumentSource) { UseShellExecute = true });
            var panel = new StackPanel { VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(24) };
            panel.Children.Add(_name);
            panel.Children.Add(_open);
            Content = panel;
        }

        /// <summary>Zoom the real viewer starts with; kept only, since nothing is rendered here.</summary>
        public PdfViewerZoomMode InitialZoomMode { get; set; }

        /// <summary>Path of the open document, null when none is open.</summary>
        public string DocumentSource { get; private set; }

        /// <summary>Opens the file; false when it does not exist.</summary>
        public Task<bool> OpenDocumentAsync(string path)
        {
            if (!File.Exists(path))
            {
                return Task.FromResult(false);
            }
            DocumentSource = path;
            _name.Text = Path.GetFileName(path);
            _open.IsEnabled = true;
            return Task.FromResult(true);
        }

        public void CloseDocument()
        {
            DocumentSource = null;
            _name.Text = string.Empty;
            _open.IsEnabled = false;
        }
    }
}
