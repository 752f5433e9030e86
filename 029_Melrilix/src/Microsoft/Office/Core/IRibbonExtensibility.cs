namespace Microsoft.Office.Core
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This interface is used to mock the Ribbon Extensibility in the earlier Versions of Office.
    /// This was taken from the VSTO code.
    /// </summary>
    [ComImport]
    [Guid("000C0396-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [CompilerGenerated]
    public interface IRibbonExtensibility
    {
        /// <summary>
        /// Office passes the ribbon ID, such as a RibbonName value, and expects the ribbon XML for
        /// that window back, or null for none.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomUI([In] [MarshalAs(UnmanagedType.BStr)] string RibbonID);
    }
}
