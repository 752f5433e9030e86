/*
 * Wraps a drag-and-drop data object so that Outlook's file group descriptor comes back as a string
 * array of names and FileContents comes back as one MemoryStream per name; other formats pass
 * straight through. FileContents first reads the names, preferring the Unicode descriptor when it
 * is present. It then asks the COM data object for each file by index, so the stream array lines
 * up with the name array. Each file's medium is copied into managed memory and released before the
 * stream is returned.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
    /// <summary>
    /// Reads what Outlook puts on a drag of attachments: the file names from the file group descriptor
    /// ("FileGroupDescriptor" ANSI, "FileGroupDescriptorW" Unicode) and each file's bytes ("FileContents",
    /// one per index). Other formats come from the wrapped data object as they are.
    /// </summary>
    internal class OutlookDataObject
    {
        /// <summary>
        /// The number of bytes in each descriptor before its name field; ReadFileNames skips them.
        /// </summary>
        private const int FileDescriptorHeaderSize = 72;
        /// <summary>
        /// The length of the name field in characters, which is 260 bytes per name in ANSI and 520
        /// in Unicode.
        /// </summary>
        private const int MaxPath = 260;
        private readonly IDataObject _data;

        public OutlookDataObject(IDataObject data)
        {
            _data = data;
        }

        public static bool IsFileGroupDescriptorDrag(IDataObject data)
        {
            // A null data object gives false, and either descriptor format counts.
            return data != null && (data.GetDataPresent("FileGroupDescriptor") || data.GetDataPresent("FileGroupDescriptorW"));
        }

        public object GetData(string format)
        {
            return GetData(format, true);
        }

        public object GetData(string format, bool autoConvert)
        {
            switch (format)
            {
                case "FileGroupDescriptor":
                    return ReadFileNames((Stream)_data.GetData(format, autoConvert), false);
                case "FileGroupDescriptorW":
                    return ReadFileNames((Stream)_data.GetData(format, autoConvert), true);
                case "FileContents":
                    // With no files, the names array is empty, and so is the returned array.
                    var names = (string[])GetData(_data.GetDataPresent("FileGroupDescriptorW") ? "FileGroupDescriptorW" : "FileGroupDescriptor", autoConvert);
                    var contents = new MemoryStream[names.Length];
                    for (int index = 0; index < names.Length; index++)
                    {
                        contents[index] = GetFileContents(index);
                    }
                    return contents;
                default:
                    return _data.GetData(format, autoConvert);
            }
        }

        /// <summary>The names of a FILEGROUPDESCRIPTOR: a count, then one fixed-size descriptor per file.</summary>
        internal static string[] ReadFileNames(Stream descriptor, bool unicode)
        {
            var reader = new BinaryReader(descriptor);
            int count = reader.ReadInt32();
            int charSize = unicode ? 2 : 1;
            var names = new string[count];
            // Each pass consumes one whole descriptor, 72 + 520 = 592 bytes for Unicode or 72 +
            // 260 = 332 for ANSI, so the next pass starts at the next descriptor.
            for (int index = 0; index < count; index++)
            {
                reader.ReadBytes(FileDescriptorHeaderSize);
                byte[] name = reader.ReadBytes(MaxPath * charSize);
                string text = unicode ? Encoding.Unicode.GetString(name) : Encoding.Default.GetString(name);
                // The name field is padded with NULs. "a.txt" followed by NULs becomes "a.txt",
                // and a field with no NUL is kept whole.
                int end = text.IndexOf('\0');
                names[index] = end < 0 ? text : text.Substring(0, end);
            }
            return names;
        }

        private MemoryStream GetFileContents(int index)
        {
            var comData = (ComTypes.IDataObject)_data;
            // lindex picks the file. Either a stream or a global memory block is accepted, and the
            // branch below handles whichever one arrives.
            var format = new ComTypes.FORMATETC
            {
                cfFormat = (short)DataFormats.GetDataFormat("FileContents").Id,
                dwAspect = ComTypes.DVASPECT.DVASPECT_CONTENT,
                lindex = index,
                ptd = IntPtr.Zero,
                tymed = ComTypes.TYMED.TYMED_ISTREAM | ComTypes.TYMED.TYMED_HGLOBAL
            };
            ComTypes.STGMEDIUM medium;
            comData.GetData(ref format, out medium);
            try
            {
                var result = new MemoryStream();
                if (medium.tymed == ComTypes.TYMED.TYMED_ISTREAM)
                {
                    var stream = (ComTypes.IStream)Marshal.GetObjectForIUnknown(medium.unionmember);
                    ComTypes.STATSTG stat;
                    // Stat gives the stream's size, so the whole file is read in one call.
                    stream.Stat(out stat, 1);
                    var buffer = new byte[stat.cbSize];
                    stream.Read(buffer, buffer.Length, IntPtr.Zero);
                    result.Write(buffer, 0, buffer.Length);
                    Marshal.ReleaseComObject(stream);
                }
                else
                {
                    // GlobalLock yields the block's address for the copy; the unlock follows once
                    // the bytes are in the managed buffer.
                    int size = (int)GlobalSize(medium.unionmember);
                    var buffer = new byte[size];
                    Marshal.Copy(GlobalLock(medium.unionmember), buffer, 0, size);
                    GlobalUnlock(medium.unionmember);
                    result.Write(buffer, 0, size);
                }
                // The stream is rewound so the caller reads from the first byte.
                result.Position = 0;
                return result;
            }
            finally
            {
                // This runs after either branch and also on an exception, so the medium is
                // released once it has been read.
                ReleaseStgMedium(ref medium);
            }
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern UIntPtr GlobalSize(IntPtr hMem);

        [DllImport("ole32.dll")]
        private static extern void ReleaseStgMedium(ref ComTypes.STGMEDIUM pmedium);
    }
}
