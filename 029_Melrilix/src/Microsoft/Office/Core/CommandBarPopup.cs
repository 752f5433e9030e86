namespace Microsoft.Office.Core
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This interface is used to mock the CommandBarPopup items in the earlier Versions of Office.
    /// This was taken from the VSTO code.
    /// </summary>
    [CompilerGenerated]
    [ComImport]
    [TypeIdentifier]
    [Guid("000C030A-0000-0000-C000-000000000046")]
    public interface CommandBarPopup : CommandBarControl, _IMsoOleAccDispObj, IAccessible
    {
        /// <summary>
        /// Redeclared members use the base interface's DispIds, so the late-bound calls reach the
        /// same Office properties.
        /// </summary>
        bool BeginGroup
        {
            [DispId(1610874880)] // 0x60040000
            get;
            [DispId(1610874880)] // 0x60040000
            [param: In]
            set;
        }

        /// <summary>
        /// Caption is the text shown on the popup menu entry.
        /// </summary>
        string Caption
        {
            [DispId(1610874883)] // 0x60040003, (BSTR)
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610874883)] // 0x60040003, (BSTR)
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string Tag
        {
            [DispId(1610874915)] // 0x60040023, (BSTR)
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610874915)] // 0x60040023, (BSTR)
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string TooltipText
        {
            [DispId(1610874917)] // 0x60040025, (BSTR)
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610874917)] // 0x60040025, (BSTR)
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Controls has a DispId of its own, separate from CommandBar.Controls, so each interface
        /// must keep its own number.
        /// </summary>
        CommandBarControls Controls
        {
            [DispId(1610940417)] // 0x60050001
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
