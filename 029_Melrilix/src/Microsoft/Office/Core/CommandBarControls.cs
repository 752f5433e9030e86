namespace Microsoft.Office.Core
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This interface is used to mock the CommandBarControl items in the earlier Versions of Office.
    /// This was taken from the VSTO code.
    /// </summary>
    [ComImport]
    [Guid("000C0306-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [DefaultMember("Item")]
    [CompilerGenerated]
    public interface CommandBarControls : _IMsoDispObj, IEnumerable
    {
        /// <summary>
        /// Every argument is optional; omitted arguments are sent as missing, so Office applies its
        /// defaults, and Type takes an MsoControlType value.
        /// </summary>
        [DispId(1610809344)] // 0x60030000
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl Add([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Type, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Id, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Parameter, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Before, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Temporary);
    }
}
