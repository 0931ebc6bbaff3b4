// Part of the stand-in for the unavailable MCore framework: file helpers.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace MCore.Utils
{
    /// <summary>
    /// File name and file type helpers.
    /// </summary>
    public static class FileUtil
    {
        /// <summary>Image file extensions (with leading dot) accepted as image attachments.</summary>
        public static readonly string[] ACCEPTED_IMAGE_FORMATS = { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff" };

        internal const string INVALID_FILENAME_CHARS = "\\/:*?\"<>|";

        /// <summary>Replaces every character not allowed in a Windows file name with an underline.</summary>
        public static string ConvertToSafefileName(string fileName)
        {
            return new string(fileName.Select(c => c < ' ' || INVALID_FILENAME_CHARS.IndexOf(c) >= 0 ? '_' : c).ToArray());
        }

        /// <summary>
        /// True when the file exists and is of <paramref name="type"/> (an extension such as ".pdf"):
        /// a PDF must start with "%PDF", other types are checked by extension.
        /// </summary>
        public static bool IsFileExistWithType(string path, string type)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            if (!type.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
            {
                return Path.GetExtension(path).Equals(type, StringComparison.OrdinalIgnoreCase);
            }
            byte[] head = new byte[4];
            using (FileStream stream = File.OpenRead(path))
            {
                return stream.Read(head, 0, 4) == 4 && Encoding.ASCII.GetString(head) == "%PDF";
            }
        }
    }
}
