// Stand-in for the Excel primary interop assembly (Microsoft.Office.Interop.Excel): the NoPIA copy of 030 (Workbooks.Open
// and the application event handlers), with the Workbook and Window types it names. Excel itself is not here; later
// parts add the members they call.
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbook
    {
    }

    [ComImport, Guid("00020893-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Window
    {
    }

    [ComImport, Guid("000208DB-0000-0000-C000-000000000046"), DefaultMember("_Default"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbooks : IEnumerable
    {
        [DispId(0x783), LCIDConversion(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Format, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Origin, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Delimiter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Editable, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Notify, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Converter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
    }

    public delegate void AppEvents_WindowActivateEventHandler([In, MarshalAs(UnmanagedType.Interface)] Workbook Wb, [In, MarshalAs(UnmanagedType.Interface)] Window Wn);

    public delegate void AppEvents_WorkbookActivateEventHandler([In, MarshalAs(UnmanagedType.Interface)] Workbook Wb);

    /// <summary>Setting Cancel to true keeps the workbook open.</summary>
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler([In, MarshalAs(UnmanagedType.Interface)] Workbook Wb, [In, Out] ref bool Cancel);

    public delegate void AppEvents_WorkbookDeactivateEventHandler([In, MarshalAs(UnmanagedType.Interface)] Workbook Wb);
}
