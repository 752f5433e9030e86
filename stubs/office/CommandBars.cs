// Stand-in for the Office core type library (office.dll, Microsoft.Office.Core): the command-bar interfaces of the
// pre-ribbon menus, the union of the NoPIA copies in 029 and 032. GUIDs and DispIds are the copies'.
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using Accessibility;

namespace Microsoft.Office.Core
{
    [ComImport, Guid("000C0300-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IMsoDispObj
    {
    }

    [ComImport, Guid("000C0301-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IMsoOleAccDispObj : IAccessible
    {
    }

    /// <summary>
    /// Office's own CommandBar has many more members (Name, Visible, Position, Delete and others);
    /// this copy declares only Controls and FindControl, so nothing else can be called through it.
    /// </summary>
    [ComImport, Guid("000C0304-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CommandBar : _IMsoOleAccDispObj, IAccessible
    {
        [DispId(1610874883)]
        CommandBarControls Controls { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>Null when no control matches; Recursive searches pop-ups too.</summary>
        [DispId(0x60040007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl FindControl([In, Optional, MarshalAs(UnmanagedType.Struct)] object Type, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Id, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Tag, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Visible, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Recursive);
    }

    [ComImport, Guid("000C0308-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CommandBarControl : _IMsoOleAccDispObj, IAccessible
    {
        [DispId(1610874909)]
        string Parameter { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1610874915)]
        string Tag { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport, Guid("000C0306-0000-0000-C000-000000000046"), DefaultMember("Item"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CommandBarControls : _IMsoDispObj, IEnumerable
    {
        /// <summary>Omitted arguments go as missing, so Office applies its defaults; Type takes an MsoControlType.</summary>
        [DispId(1610809344)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object Type, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Id, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Parameter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Before, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Temporary);
    }

    /// <summary>
    /// Here Caption, BeginGroup, Enabled and TooltipText are declared on the pop-up, while in
    /// Office they are members of CommandBarControl; through CommandBarControl this copy offers
    /// only Parameter and Tag.
    /// </summary>
    [ComImport, Guid("000C030A-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CommandBarPopup : CommandBarControl, _IMsoOleAccDispObj, IAccessible
    {
        [DispId(1610874880)]
        bool BeginGroup { get; [param: In] set; }

        [DispId(1610874883)]
        string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1610874915)]
        new string Tag { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1610874917)]
        string TooltipText { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1610940417)]
        CommandBarControls Controls { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(1610874894)]
        bool Enabled { get; [param: In] set; }
    }

    /// <summary>Values are the type library's constants: they go to Office as integers.</summary>
    public enum MsoControlType
    {
        msoControlCustom = 0, msoControlButton = 1, msoControlEdit = 2, msoControlDropdown = 3, msoControlComboBox = 4,
        msoControlButtonDropdown = 5, msoControlSplitDropdown = 6, msoControlOCXDropdown = 7, msoControlGenericDropdown = 8,
        msoControlGraphicDropdown = 9, msoControlPopup = 10, msoControlGraphicPopup = 11, msoControlButtonPopup = 12,
        msoControlSplitButtonPopup = 13, msoControlSplitButtonMRUPopup = 14, msoControlLabel = 15, msoControlExpandingGrid = 16,
        msoControlSplitExpandingGrid = 17, msoControlGrid = 18, msoControlGauge = 19, msoControlGraphicCombo = 20,
        msoControlPane = 21, msoControlActiveX = 22, msoControlSpinner = 23, msoControlLabelEx = 24, msoControlWorkPane = 25,
        msoControlAutoCompleteCombo = 26,
    }
}
