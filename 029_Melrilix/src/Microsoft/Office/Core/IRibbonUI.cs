namespace Microsoft.Office.Core
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This interface is used to mock the Ribbon UI in the earlier Versions of Office.
    /// This was taken from the VSTO code.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("000C03A7-0000-0000-C000-000000000046")]
    [CompilerGenerated]
    public interface IRibbonUI
    {
        /// <summary>
        /// Makes Office call every ribbon callback again so that control states refresh.
        /// </summary>
        [DispId(1)]
        void Invalidate();
    }
}
