/*
 * Declares local COM interop definitions for the ribbon and Word members the add-in uses: ribbon
 * control identity and invalidation, the Documents collection's Count and Open, and two
 * application event delegate shapes. Each interface is a ComImport carrying TypeIdentifier and a
 * Guid, so the runtime treats it as equivalent to the Office type with that interface id. Calls
 * dispatch through the DispId given on each member. DocumentRibbon reads IRibbonControl.Id in
 * every callback, uses IRibbonUI to make Office re-query callbacks, and reads Documents.Count
 * before saving.
 */
namespace Microsoft.Office.Core
{
    /// <summary>
    /// Office passes an object of this interface to each ribbon callback; Id is the member declared
    /// here, and it is the string every DocumentRibbon switch tests.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("000C0395-0000-0000-C000-000000000046")]
    public interface IRibbonControl
    {
        /// <summary>
        /// The getter returns a BSTR that interop marshals to a .NET string.
        /// </summary>
        string Id
        {
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// The handle Office hands to the ribbon's load callback; DocumentRibbon stores it and calls it
    /// to refresh controls.
    /// </summary>
    [System.Runtime.InteropServices.Guid("000C03A7-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.ComImport]
    public interface IRibbonUI
    {
        /// <summary>
        /// Makes Office discard cached values for every control on the ribbon and call the get
        /// callbacks again when the controls are next drawn.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void Invalidate();

        /// <summary>
        /// Does the same for a single control, named by the id string from the ribbon XML, such as
        /// togBtnTrackMySteps.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        void InvalidateControl([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ControlID);
    }
}
namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Inherits IEnumerable, so the open documents can be walked with foreach; DocumentRibbon reads
    /// Count to detect that nothing is open.
    /// </summary>
    [System.Runtime.InteropServices.Guid("0002096C-0000-0000-C000-000000000046")]
    [System.Reflection.DefaultMember("Item")]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.ComImport]
    public interface Documents : System.Collections.IEnumerable
    {
        int Count
        {
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }

        /// <summary>
        /// Every argument is a ref object marshalled as a VARIANT, and all after FileName are
        /// Optional, so C# lets callers of this COM method drop ref and leave out the optional
        /// arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(19)]
        Document Open([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object FileName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ConfirmConversions, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ReadOnly, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object AddToRecentFiles, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object PasswordDocument, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object PasswordTemplate, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Revert, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object WritePasswordDocument, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object WritePasswordTemplate, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Format, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Encoding, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Visible, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object OpenAndRepair, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object DocumentDirection, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object NoEncodingDialog, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XMLTransform);
    }

    /// <summary>
    /// Cancel is marshalled in and out by reference, so a value the handler writes to it is passed
    /// back to Word.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentBeforeCloseEventHandler")]
    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Document Doc, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool Cancel);

    /// <summary>
    /// The handler receives both the document and the window that was activated.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.ApplicationEvents4_WindowActivateEventHandler")]
    public delegate void ApplicationEvents4_WindowActivateEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Document Doc, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Window Wn);
}
