// Stand-in for the Office core type library (office.dll, Microsoft.Office.Core): the ribbon interfaces that the
// add-in framework (029) and its modules (030, 032, 033) carried as NoPIA copies, merged into one type each.
// The GUIDs and DispIds are the copies'; calls bind by DispId (IDispatch). Office itself is not here.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    /// <summary>The control whose callback Office calls: Id and Tag as given in the ribbon markup.</summary>
    [ComImport, Guid("000C0395-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRibbonControl
    {
        [DispId(1)]
        string Id { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(2)]
        object Context { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(3)]
        string Tag { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>Office asks the add-in for the ribbon XML of a window type.</summary>
    [ComImport, Guid("000C0396-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRibbonExtensibility
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomUI([In, MarshalAs(UnmanagedType.BStr)] string RibbonID);
    }

    /// <summary>The loaded ribbon: makes Office query the callbacks again, for all controls or one.</summary>
    [ComImport, Guid("000C03A7-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRibbonUI
    {
        [DispId(1)]
        void Invalidate();

        [DispId(2)]
        void InvalidateControl([In, MarshalAs(UnmanagedType.BStr)] string ControlID);
    }

    public enum RibbonControlSize
    {
        RibbonControlSizeRegular = 0,
        RibbonControlSizeLarge = 1,
    }
}
