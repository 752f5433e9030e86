/*
 * Declares the Office ribbon COM interfaces the add-in calls. The Guid and TypeIdentifier
 * attributes let these match Office's own interface types when the add-in runs.
 */
namespace Microsoft.Office.Core
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [CompilerGenerated, Guid("000C0395-0000-0000-C000-000000000046"), TypeIdentifier]
    [ComImport]
    public interface IRibbonControl
    {
        [DispId(1)]
        string Id { [return: MarshalAs(UnmanagedType.BStr)] [DebuggerHidden] get; }
    }

    [Guid("000C03A7-0000-0000-C000-000000000046"), ComImport, TypeIdentifier, CompilerGenerated]
    public interface IRibbonUI
    {
        [DispId(2)]
        void InvalidateControl([In, MarshalAs(UnmanagedType.BStr)] string ControlID);
    }
}
