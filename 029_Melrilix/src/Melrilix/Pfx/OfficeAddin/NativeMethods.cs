/*
 * Converts a GDI+ Bitmap into an OLE picture for Office: ExtensionMethods.ToPictureDisp wraps the
 * bitmap in PictDescBitmap and passes it to OleCreatePictureIndirect, while ToImage checks the
 * picture's Type against PictureTypeBitmap.
 */
using System;
using System.Runtime.InteropServices;

namespace Melrilix.Pfx.OfficeAddin
{
    /// <summary>
    /// Used to hold native members (functions, structs) used in building WPF client.
    /// </summary>
    internal static class NativeMethods
    {
        public const short PictureTypeBitmap = 1;

        /// <summary>
        /// Aggregate PictDescBitmap struct
        /// </summary>
        [StructLayout(LayoutKind.Sequential)] // Fixed definition order
        public class PictDescBitmap
        {
            /// <summary>
            /// Field order must match the native descriptor: size, type, bitmap handle, palette
            /// handle, then padding.
            /// </summary>
            internal int cbSizeOfStruct = Marshal.SizeOf(typeof(PictDescBitmap));
            internal int pictureType = PictureTypeBitmap;
            internal IntPtr hBitmap = IntPtr.Zero;
            internal IntPtr hPalette = IntPtr.Zero;
            internal int unused = 0;

            internal PictDescBitmap(System.Drawing.Bitmap bitmap)
            {
                // GetHbitmap makes a new GDI handle; ToPictureDisp passes fOwn true, so the
                // created picture owns it.
                this.hBitmap = bitmap.GetHbitmap();
            }
        }

        #region OleCreatePictureIndirect function
        [DllImport("oleaut32.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int OleCreatePictureIndirect(
            [In] PictDescBitmap pictdesc, ref Guid iid, bool fOwn,
            [MarshalAs(UnmanagedType.Interface)] out object ppVoid);

        #endregion
    }
}
