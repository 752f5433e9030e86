/*
 * Carries the newly active document to ActiveDocumentChanged handlers; it may be null.
 */
using System;

namespace AML.Editor.API
{
    public class ActiveDocumentChangedEventArgs : EventArgs
    {
        internal ActiveDocumentChangedEventArgs(AMLDocument document)
        {
            ActiveDocument = document;
        }

        public AMLDocument ActiveDocument { get; }
    }
}
