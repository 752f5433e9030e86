namespace Microsoft.Office.Core
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This interface is used to mock the CommandBar items in the earlier Versions of Office.
    /// This was taken from the VSTO code.
    /// </summary>
    [ComImport]
    [Guid("000C0304-0000-0000-C000-000000000046")]
    [CompilerGenerated]
    [TypeIdentifier]
    public interface CommandBar : _IMsoOleAccDispObj, IAccessible
    {
        CommandBarControls Controls
        {
            // The DispId must match the Office type library entry, because the call is dispatched
            // by this number and not by the member name.
            [DispId(1610874883)] // 0x60040003, (LPDISPATCH)
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
