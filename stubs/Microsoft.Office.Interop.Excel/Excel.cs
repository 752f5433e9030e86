// Stand-in for the Excel primary interop assembly (Microsoft.Office.Interop.Excel): the NoPIA copy of 030 (Workbooks.Open
// and the application event handlers), with the Workbook, Window and Application types it names and the members 030 calls. Excel itself is not here.
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbook
    {
        [DispId(0x6e)] string Name { get; }
        [DispId(0x121)] string FullName { get; }
        [DispId(0x123)] string Path { get; }
        [DispId(0x11b)] void Save();
        /// <summary>
        /// In the interop assembly, every SaveAs parameter is optional and AccessMode defaults to
        /// xlNoChange, but all twelve must be passed here, and Close's three likewise.
        /// </summary>
        [DispId(0x785)] void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local);
        [DispId(0x130)] void Activate();
        [DispId(0x115)] void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    /// <summary>The Excel application with the events the add-ins subscribe (AppEvents).</summary>
    [Guid("000208D5-0000-0000-C000-000000000046")]
    public interface Application
    {
        /// <summary>
        /// This interface has neither ComImport nor a CoClass, unlike the interop assembly's
        /// Application, so new Application() does not compile against it.
        /// </summary>
        Workbook ActiveWorkbook { get; }
        Workbooks Workbooks { get; }
        string Version { get; }
        event AppEvents_WindowActivateEventHandler WindowActivate;
        event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        event AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivate;
        event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
    }

    public enum XlFileFormat
    {
        xlCSV = 6,
        xlTemplate = 17,
        xlTextWindows = 20,
        xlXMLSpreadsheet = 46,
        xlOpenXMLWorkbook = 51,
        xlOpenXMLWorkbookMacroEnabled = 52,
        xlOpenXMLTemplate = 54,
        xlExcel8 = 56
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    /// <summary>
    /// Excel's Window has many members, but this one declares none, so a Window can only be held
    /// and passed along.
    /// </summary>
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
