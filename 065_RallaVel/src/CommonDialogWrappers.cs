/*
 * Shows the shell's folder picker and turns its answer into a path. ShowDialog fills a BROWSEINFO
 * record whose callback is OnBrowseEvent, blocks in SHBrowseForFolderW, then turns the returned
 * item id list into a path and frees the list. The callback reads InitialExpandedFolder and
 * OKButtonText while the dialog opens, so they must be set before ShowDialog.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Interop;

namespace CommonDialogWrappers
{
    /// <summary>
    /// The Windows shell's folder picker (SHBrowseForFolder) as a modal dialog: a title, the folder it opens at,
    /// the text of its OK button, and the folder chosen.
    /// </summary>
    internal sealed class BrowseForFolderDialog
    {
        /// <summary>
        /// Only file-system folders can be chosen, in the resizable new-style dialog.
        /// </summary>
        const uint BIF_RETURNONLYFSDIRS = 0x0001;
        const uint BIF_NEWDIALOGSTYLE = 0x0040;
        const uint BFFM_INITIALIZED = 1;
        /// <summary>
        /// Messages to the open dialog are WM_USER (0x0400) plus the shell's offset.
        /// </summary>
        const uint BFFM_SETSELECTIONW = 0x0400 + 103;
        const uint BFFM_SETOKTEXT = 0x0400 + 105;

        public string Title { get; set; }
        public string InitialExpandedFolder { get; set; }
        public string OKButtonText { get; set; }
        /// <summary>
        /// Set only when ShowDialog returns true; after a cancel it keeps its earlier value.
        /// </summary>
        public string SelectedFolder { get; private set; }

        public bool? ShowDialog(Window owner)
        {
            // With no owner window the handle is zero. The 260-character display-name buffer is
            // MAX_PATH, the Windows path limit.
            var info = new BROWSEINFO
            {
                hwndOwner = owner == null ? IntPtr.Zero : new WindowInteropHelper(owner).Handle,
                pszDisplayName = new string('\0', 260),
                lpszTitle = Title,
                ulFlags = BIF_RETURNONLYFSDIRS | BIF_NEWDIALOGSTYLE,
                lpfn = OnBrowseEvent,
            };
            IntPtr pidl = SHBrowseForFolderW(ref info);
            // A zero item id list means the user cancelled.
            if (pidl == IntPtr.Zero)
            {
                return false;
            }
            try
            {
                var path = new StringBuilder(260);
                // An item with no file-system path fails here, and the dialog also answers false.
                if (!SHGetPathFromIDListW(pidl, path))
                {
                    return false;
                }
                SelectedFolder = path.ToString();
                return true;
            }
            finally
            {
                // The shell allocates the list with the COM task allocator, so it is freed that
                // way on every path out.
                Marshal.FreeCoTaskMem(pidl);
            }
        }

        /// <summary>Once the dialog is up, it is moved to the initial folder and its OK button gets its text.</summary>
        int OnBrowseEvent(IntPtr hwnd, uint msg, IntPtr lParam, IntPtr data)
        {
            if (msg == BFFM_INITIALIZED)
            {
                if (!string.IsNullOrEmpty(InitialExpandedFolder))
                {
                    // A wParam of 1 marks lParam as a path string rather than an item id list.
                    SendMessageW(hwnd, BFFM_SETSELECTIONW, new IntPtr(1), InitialExpandedFolder);
                }
                if (!string.IsNullOrEmpty(OKButtonText))
                {
                    SendMessageW(hwnd, BFFM_SETOKTEXT, IntPtr.Zero, OKButtonText);
                }
            }
            return 0;
        }

        delegate int BrowseCallback(IntPtr hwnd, uint msg, IntPtr lParam, IntPtr data);

        /// <summary>
        /// Field order and Unicode string marshaling follow the Windows BROWSEINFO layout. A zero
        /// pidlRoot starts the tree at the desktop.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct BROWSEINFO
        {
            public IntPtr hwndOwner;
            public IntPtr pidlRoot;
            public string pszDisplayName;
            public string lpszTitle;
            public uint ulFlags;
            public BrowseCallback lpfn;
            public IntPtr lParam;
            public int iImage;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr SHBrowseForFolderW(ref BROWSEINFO info);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        static extern bool SHGetPathFromIDListW(IntPtr pidl, StringBuilder path);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr SendMessageW(IntPtr hwnd, uint msg, IntPtr wParam, string lParam);
    }
}
