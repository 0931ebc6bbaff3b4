// Part of the stand-in for the unavailable MCore framework.
using System.IO;
using MCore.GuiElements.Common;
using MCore.Utils;
using MCore.Workspace;

namespace MCore.GuiElements.Util
{
    /// <summary>Preview dialog for a PDF held in memory.</summary>
    public static class PdfUtil
    {
        /// <summary>
        /// Writes the PDF to a temporary file named fileName and shows it in an MPdfViewer dialog
        /// (which offers to open it in the system's PDF viewer).
        /// </summary>
        public static void ShowPdfDialog(string title, byte[] pdf, string fileName, double width = 800, double height = 600)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, Path.GetFileName(string.IsNullOrEmpty(fileName) ? "document.pdf" : fileName));
            File.WriteAllBytes(path, pdf ?? new byte[0]);

            var viewer = new MPdfViewer();
            _ = viewer.OpenDocumentAsync(path);
            DialogWindow dialog = DialogManager.Instance.ShowCustomDialog(title, null, null, StringUtil.GetResourceText("DialogButtonClose"), viewer, null, width);
            dialog.Width = width;
            dialog.Height = height;
        }
    }
}
