// Part of the stand-in for the unavailable MCore framework: the image formats of image selection.
using System;
using System.Linq;

namespace MCore.GuiElements.Common
{
    /// <summary>Image file formats accepted where images are selected, and the "new image" marker.</summary>
    public static class MSelectImage
    {
        /// <summary>Stored in an image path field while a newly chosen image is not yet saved.</summary>
        public const string FILEPATH_CREATE_NEW = "<new image>";

        private static readonly string[] Extensions = { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff" };

        /// <summary>File dialog filter pattern: "*.png;*.jpg;...".</summary>
        public static string GetSupportedFormats()
        {
            return string.Join(";", Extensions.Select(e => "*" + e));
        }

        /// <summary>Extensions with leading dot.</summary>
        public static string[] GetSupportedImageFormatList()
        {
            return (string[])Extensions.Clone();
        }

        /// <summary>Whether a file name or extension is a supported image.</summary>
        public static bool IsFilenameSupported(string filename)
        {
            return filename != null && Extensions.Any(e => filename.EndsWith(e, StringComparison.OrdinalIgnoreCase));
        }
    }
}
