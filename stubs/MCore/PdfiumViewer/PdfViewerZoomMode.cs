// Part of the stand-in for the unavailable MCore framework.
// Stands in for the enum of the PdfiumViewer package (not served here) that MCore's PDF viewer takes.
namespace PdfiumViewer.Enums
{
    /// <summary>How a PDF page is first fitted into the viewer.</summary>
    public enum PdfViewerZoomMode
    {
        FitHeight,
        FitWidth
    }
}
