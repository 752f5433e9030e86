namespace Microsoft.Office.Core
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This interface is used to mock the Ribbon Control in the earlier Versions of Office.
    /// This was taken from the VSTO code.
    /// </summary>
    [CompilerGenerated]
    [Guid("000C0395-0000-0000-C000-000000000046")]
    [ComImport]
    [TypeIdentifier]
    public interface IRibbonControl
    {
        /// <summary>
        /// Office calls these by DispId 1 to 3, so their order and numbers must stay as they are.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Id { get; }

        /// <summary>
        /// Marshalled as IDispatch; for command-bar wrappers this is null.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Context { get; }

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Tag { get; }
    }
}
