// Part of the stand-in for the unavailable MCore framework.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Windows;
using ComDataObject = System.Runtime.InteropServices.ComTypes.IDataObject;

namespace MCore.GuiElements.Util
{
    /// <summary>
    /// Reads the virtual files that Outlook and browsers drop (no files on disk):
    /// "FileGroupDescriptorW" gives the file names (string[]), "FileContents" one MemoryStream per file.
    /// Any other format is read from the wrapped data object as is.
    /// </summary>
    public class DragAndDropDataObject
    {
        private const string FileGroupDescriptorW = "FileGroupDescriptorW";
        private const string FileContents = "FileContents";
        // FILEDESCRIPTORW: 72 bytes of flags, ids, times and sizes, then WCHAR cFileName[260].
        private const int DescriptorSize = 592;
        private const int NameOffset = 72;

        private readonly System.Windows.IDataObject _data;

        public DragAndDropDataObject(System.Windows.IDataObject data)
        {
            _data = data;
        }

        public object GetData(string format)
        {
            switch (format)
            {
                case FileGroupDescriptorW:
                    return GetFileNames();
                case FileContents:
                    return GetFileContents(GetFileNames()?.Length ?? 0);
                default:
                    return _data.GetData(format);
            }
        }

        private string[] GetFileNames()
        {
            if (!(_data.GetData(FileGroupDescriptorW) is MemoryStream stream))
            {
                return null;
            }
            byte[] bytes = stream.ToArray();
            int count = BitConverter.ToInt32(bytes, 0);
            var names = new string[count];
            for (int i = 0; i < count; i++)
            {
                string name = Encoding.Unicode.GetString(bytes, 4 + i * DescriptorSize + NameOffset, 520);
                names[i] = name.Substring(0, name.IndexOf('\0') < 0 ? name.Length : name.IndexOf('\0'));
            }
            return names;
        }

        /// <summary>Asks the COM data object for the contents of file i (FORMATETC.lindex = i).</summary>
        private MemoryStream[] GetFileContents(int count)
        {
            if (!(_data is ComDataObject com))
            {
                return null;
            }
            var result = new MemoryStream[count];
            for (int i = 0; i < count; i++)
            {
                var format = new FORMATETC
                {
                    cfFormat = (short)DataFormats.GetDataFormat(FileContents).Id,
                    dwAspect = DVASPECT.DVASPECT_CONTENT,
                    lindex = i,
                    ptd = IntPtr.Zero,
                    tymed = TYMED.TYMED_ISTREAM | TYMED.TYMED_HGLOBAL
                };
                com.GetData(ref format, out STGMEDIUM medium);
                try
                {
                    result[i] = new MemoryStream(medium.tymed == TYMED.TYMED_ISTREAM ? ReadStream(medium.unionmember) : ReadHGlobal(medium.unionmember));
                }
                finally
                {
                    ReleaseStgMedium(ref medium);
                }
            }
            return result;
        }

        private static byte[] ReadStream(IntPtr pointer)
        {
            var stream = (IStream)Marshal.GetObjectForIUnknown(pointer);
            stream.Stat(out STATSTG stat, 1);
            var bytes = new byte[stat.cbSize];
            stream.Read(bytes, bytes.Length, IntPtr.Zero);
            Marshal.ReleaseComObject(stream);
            return bytes;
        }

        private static byte[] ReadHGlobal(IntPtr handle)
        {
            var bytes = new byte[(int)GlobalSize(handle)];
            Marshal.Copy(GlobalLock(handle), bytes, 0, bytes.Length);
            GlobalUnlock(handle);
            return bytes;
        }

        [DllImport("ole32.dll")]
        private static extern void ReleaseStgMedium(ref STGMEDIUM medium);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr handle);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr handle);

        [DllImport("kernel32.dll")]
        private static extern UIntPtr GlobalSize(IntPtr handle);
    }
}
