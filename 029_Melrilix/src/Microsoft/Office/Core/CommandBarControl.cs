using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Microsoft.Office.Core
{
    /// <summary>
    /// This interface is used to mock the CommandBarControl items in the earlier Versions of Office.
    /// This was taken from the VSTO code.
    /// </summary>
    [CompilerGenerated]
    [TypeIdentifier]
    [ComImport]
    [Guid("000C0308-0000-0000-C000-000000000046")]
    public interface CommandBarControl : _IMsoOleAccDispObj, IAccessible
    {
        /// <summary>
        /// Parameter is the value CommandBarRibbonControl exposes as Id, so a button created here
        /// should set it to the ribbon control ID its callback expects.
        /// </summary>
        string Parameter
        {
            [DispId(1610874909)] // 0x6004001D, (BSTR)
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610874909)] // 0x6004001D, (BSTR)
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Both accessors share one DispId, as COM property get and set pairs do.
        /// </summary>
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
    }
}
