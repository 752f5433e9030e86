/*
 * Turns an Outlook drag of attachments into .NET objects. GetData reads the "FileGroupDescriptor"
 * bytes into file names. For "FileContents" it counts the files from those names, asks the COM
 * data object for each file's contents by index, and copies each returned stream or global memory
 * block into a MemoryStream. Names and contents line up by position, and every other format passes
 * straight through to the wrapped data object.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace RallaVel
{
    /// <summary>
    /// Reads the attachments that Outlook drags: "FileGroupDescriptor" gives their names (string[]), and
    /// "FileContents" their contents (MemoryStream[]), which the shell hands out one index at a time.
    /// Any other format is read from the dragged data as it is.
    /// </summary>
    internal sealed class OutlookDataObject
    {
        /// <summary>
        /// The name of file i starts at 4 + i * FileDescriptorSize + FileNameOffset, past the
        /// 4-byte count; for i = 1 that is 4 + 332 + 72 = 408.
        /// </summary>
        const int FileDescriptorSize = 332;     // FILEDESCRIPTORA
        const int FileNameOffset = 72;          // cFileName, after flags, class id, size, point, attributes, times and file size
        const int FileNameLength = 260;

        /// <summary>
        /// Read through the WPF interface for named formats, and cast to the COM IDataObject in
        /// ReadFileContents, so the object passed in must implement both.
        /// </summary>
        readonly IDataObject _data;

        public OutlookDataObject(IDataObject data)
        {
            _data = data;
        }

        public object GetData(string format)
        {
            switch (format)
            {
                case "FileGroupDescriptor":
                    return ReadFileNames((MemoryStream)_data.GetData("FileGroupDescriptor"));
                case "FileContents":
                    // The file count comes from re-reading the descriptor, so contents[i] belongs
                    // to names[i].
                    var names = (string[])GetData("FileGroupDescriptor");
                    var contents = new MemoryStream[names.Length];
                    for (int i = 0; i < names.Length; i++)
                    {
                        contents[i] = ReadFileContents(i);
                    }
                    return contents;
                default:
                    return _data.GetData(format);
            }
        }

        /// <summary>A count, then one descriptor per file, each with its ANSI file name.</summary>
        static string[] ReadFileNames(MemoryStream descriptor)
        {
            var bytes = descriptor.ToArray();
            int count = BitConverter.ToInt32(bytes, 0);
            var names = new string[count];
            for (int i = 0; i < count; i++)
            {
                int at = 4 + i * FileDescriptorSize + FileNameOffset;
                // The name ends at its first zero byte; a name that fills all 260 bytes with no
                // zero is taken whole.
                int end = Array.IndexOf(bytes, (byte)0, at, FileNameLength);
                names[i] = Encoding.Default.GetString(bytes, at, (end < 0 ? at + FileNameLength : end) - at);
            }
            return names;
        }

        /// <summary>The contents of file <paramref name="index"/>, asked of the dragged COM data object by index.</summary>
        MemoryStream ReadFileContents(int index)
        {
            // lindex picks the file and either medium type is accepted; the medium actually
            // returned is checked below.
            var format = new ComTypes.FORMATETC
            {
                cfFormat = (short)DataFormats.GetDataFormat("FileContents").Id,
                dwAspect = ComTypes.DVASPECT.DVASPECT_CONTENT,
                lindex = index,
                tymed = ComTypes.TYMED.TYMED_ISTREAM | ComTypes.TYMED.TYMED_HGLOBAL,
            };
            ((ComTypes.IDataObject)_data).GetData(ref format, out ComTypes.STGMEDIUM medium);
            try
            {
                var result = new MemoryStream();
                // A medium of any other type leaves the result empty.
                if (medium.tymed == ComTypes.TYMED.TYMED_ISTREAM)
                {
                    var stream = (ComTypes.IStream)Marshal.GetObjectForIUnknown(medium.unionmember);
                    // The size the stream reports sets how many bytes are read into the single
                    // buffer.
                    stream.Stat(out ComTypes.STATSTG stat, 1);
                    var buffer = new byte[stat.cbSize];
                    stream.Read(buffer, buffer.Length, IntPtr.Zero);
                    result.Write(buffer, 0, buffer.Length);
                    Marshal.ReleaseComObject(stream);
                }
                else if (medium.tymed == ComTypes.TYMED.TYMED_HGLOBAL)
                {
                    // The block is locked to get a pointer to it, and the finally unlocks it even
                    // if copying fails.
                    IntPtr pointer = GlobalLock(medium.unionmember);
                    try
                    {
                        var buffer = new byte[(int)(ulong)GlobalSize(medium.unionmember)];
                        Marshal.Copy(pointer, buffer, 0, buffer.Length);
                        result.Write(buffer, 0, buffer.Length);
                    }
                    finally
                    {
                        GlobalUnlock(medium.unionmember);
                    }
                }
                // Rewound so the caller reads the contents from the start.
                result.Position = 0;
                return result;
            }
            finally
            {
                // Releases the medium in every case, after its data has been copied out.
                ReleaseStgMedium(ref medium);
            }
        }

        [DllImport("kernel32.dll")]
        static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        static extern UIntPtr GlobalSize(IntPtr hMem);

        [DllImport("ole32.dll")]
        static extern void ReleaseStgMedium(ref ComTypes.STGMEDIUM medium);
    }
}
