/*
 * Handles drag and drop onto the add-in's add-files target for two Outlook sources: whole messages
 * dragged from an Outlook explorer, and attachments dragged as a file group descriptor. The enter,
 * over and leave handlers accept either kind and offer only a copy effect. OnDragDrop checks the
 * dropped names against the current Outlook selection. It then either hands whole messages to the
 * module's ProcessOutlookDrop, or writes attachment contents to the user temp folder and passes
 * those paths to ProcessOutlookAttachmentDrop. IsDraggedFromOutlook tells the two kinds apart by
 * reading the OLE object descriptor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    using Melrilix.Pfx.OfficeAddin.Document.Outlook.Common;

    using MELRILIX.Document.UI.Common.UIClasses;
    using MELRILIX.Document.UI.DocumentCentral.Interface.DragDrop;

    using Microsoft.Office.Interop.Outlook;
    internal class OutlookAddFilesDragDropProcessor : IAddFilesDragDropProcessor
    {
        #region IAddFilesDragDropProcessor Members

        public bool OnDragEnter(object sender, DragEventArgs e)
        {
            if (IsDraggedFromOutlook(e.Data) || OutlookDataObject.IsFileGroupDescriptorDrag(e.Data))
            {
                // Masking with AllowedEffects gives Copy when the source allows copying and None
                // otherwise; returning true tells the caller this processor handles the drag.
                e.Effects = e.AllowedEffects & DragDropEffects.Copy;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Claims the leave event for the same two kinds of drag, without changing the effect.
        /// </summary>
        public bool OnDragLeave(object sender, DragEventArgs e)
        {
            if (IsDraggedFromOutlook(e.Data) || OutlookDataObject.IsFileGroupDescriptorDrag(e.Data))
            {
                return true;
            }

            return false;
        }

        public bool OnDragOver(object sender, DragEventArgs e)
        {
            if (IsDraggedFromOutlook(e.Data) || OutlookDataObject.IsFileGroupDescriptorDrag(e.Data))
            {
                e.Effects = e.AllowedEffects & DragDropEffects.Copy;
                return true;
            }

            return false;
        }
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public bool OnDragDrop(object sender, DragEventArgs e)
        {
            
            //Check that every item selected in Outlook is among the dropped file names
            try
            {
                // For a whole-message drag, accepts the drop only when each selected Outlook item's
                // file name is among the dropped descriptor names and the counts match. A selected item that is not a
                // MailItem, or a missing descriptor, throws and is logged, and the drop is
                // refused.
                OutlookDataObject out1 = new OutlookDataObject(e.Data);
                string[] filename1 = (string[])out1.GetData("FileGroupDescriptorW", false);
                Microsoft.Office.Interop.Outlook.Selection osel = DocumentOutlookPfxOfficeModule.Instance.Application.ActiveExplorer().Selection;
                // For a drag that isn't a whole-message drag, both the count check and the
                // per-item name check are skipped, though the descriptor and selection are still
                // read and can throw.
                if (filename1.Length == osel.Count || !IsDraggedFromOutlook(e.Data))
                {
                    for(int i=1;i<=osel.Count;i++)
                    {
                        Microsoft.Office.Interop.Outlook.MailItem m = osel[i] as Microsoft.Office.Interop.Outlook.MailItem;
                        if (IsDraggedFromOutlook(e.Data) && !filename1.Contains(m.GetValidFileNameForDragDrop()))
                        {
                            return false;
                        }
                    }
                    
                }
                else
                {
                    return false;
                }
            }
            catch(System.Exception ex)
            {
                Logger.Write(ex);
                return false;
            }

            if (IsDraggedFromOutlook(e.Data) || OutlookDataObject.IsFileGroupDescriptorDrag(e.Data))
            {
                e.Effects = e.AllowedEffects & DragDropEffects.Copy;
            }

            // A whole-message drag is handed over without reading any file contents.
            if (IsDraggedFromOutlook(e.Data))
            {
                DocumentOutlookPfxOfficeModule.Instance.ProcessOutlookDrop();
                return true;
            }

            if (OutlookDataObject.IsFileGroupDescriptorDrag(e.Data))
            {
                OutlookDataObject dataObject = new OutlookDataObject(e.Data);
                List<string> fileArray = new List<string>();

                // Names and contents are paired by position: filenames[i] belongs to
                // filestreams[i].
                string[] filenames = (string[])dataObject.GetData("FileGroupDescriptor");
                MemoryStream[] filestreams = (MemoryStream[])dataObject.GetData("FileContents");
                for (int index = 0; index < filenames.Length; index++)
                {
                    string fileName = filenames[index];
                    MemoryStream fileStream = filestreams[index];
                    // Only the name part of each descriptor entry is kept, placed in the user temp
                    // folder. A file already there is neither overwritten nor passed on, so a drop
                    // where every file already exists hands over an empty list.
                    fileName = Path.Combine(LocalCacheManager.UserTempFolderPath, Path.GetFileName(fileName));
                    if (!File.Exists(fileName))
                    {
                        using (FileStream stream = File.Create(fileName))
                        {
                            fileStream.WriteTo(stream);
                        }
                        fileArray.Add(fileName);
                    }
                }

                return DocumentOutlookPfxOfficeModule.Instance.ProcessOutlookAttachmentDrop(fileArray);
            }

            return false;
        }

        /// <summary>
        /// Reads the OLE object descriptor of the dragged data and checks
        /// whether its full user type name is "Outlook".
        /// </summary>
        /// <param name="dataObject">The dragged data.</param>
        /// <returns>True if the data was dragged from Outlook.</returns>
        public static bool IsDraggedFromOutlook(IDataObject dataObject)
        {
            const string OBJECT_DESCRIPTOR = "Object Descriptor";

            if (dataObject.GetDataPresent(OBJECT_DESCRIPTOR))
            {
                byte[] buf;
                using (System.IO.MemoryStream stream = (System.IO.MemoryStream)dataObject.GetData(OBJECT_DESCRIPTOR))
                {
                    buf = stream.ToArray();
                }

                // Buffers shorter than the fixed-size header are rejected; otherwise the header
                // bytes are copied to unmanaged memory just long enough to marshal them into the
                // struct.
                Type objDescriptorType = typeof(ObjectDescriptor);
                int objDescriptorSize = Marshal.SizeOf(objDescriptorType);

                if (objDescriptorSize <= buf.Length)
                {
                    IntPtr ptr = Marshal.AllocHGlobal(objDescriptorSize);

                    ObjectDescriptor odt;
                    try
                    {
                        Marshal.Copy(buf, 0, ptr, objDescriptorSize);
                        odt = (ObjectDescriptor)Marshal.PtrToStructure(ptr, objDescriptorType);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(ptr);
                    }
                    StringBuilder str = new StringBuilder();
                    // dwFullUserTypeName is a byte offset from the start of the descriptor to a
                    // UTF-16 string. The loop stops at a pair of zero bytes and keeps only
                    // non-zero bytes, so the bytes 'O',0,'u',0 yield "Ou".
                    for (int i = (int)odt.dwFullUserTypeName; buf[i] != 0 || buf[i + 1] != 0; i++)
                    {
                        if (buf[i] != 0)
                            str.Append((char)buf[i]);
                    }
                    // The whole name must equal outlook, ignoring case; a name that only contains
                    // it does not match.
                    if (String.Compare(str.ToString(), "outlook", StringComparison.OrdinalIgnoreCase) == 0)
                        return true;
                }
            }

            return false;
        }
        #endregion

        #region Nested Types

        /// <summary>
        /// Mirrors the OLE OBJECTDESCRIPTOR header. A C# struct defaults to sequential layout, so
        /// the fields must stay in native order for Marshal.SizeOf and PtrToStructure to read the
        /// right offsets.
        /// </summary>
        private struct ObjectDescriptor
        {
            public int cbSize;
            public Guid clsId;
            public uint dwDrawAspect;
            public SizeL sizel;
            public PointL pointl;
            public uint dwStatus;
            public uint dwFullUserTypeName;
            public uint dwSrcOfCopy;

            /// <summary>
            /// Equivalents of POINTL and SIZEL, two 32-bit ints each, which keep the offsets of the
            /// fields after them correct.
            /// </summary>
            public struct PointL
            {
                int x;
                int y;
            }
            public struct SizeL
            {
                int cx;
                int cy;
            }
        }
        #endregion
    }
}
