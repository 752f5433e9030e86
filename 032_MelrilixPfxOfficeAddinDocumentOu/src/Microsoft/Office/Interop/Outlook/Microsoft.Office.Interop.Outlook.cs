/*
 * Declares embedded COM delegate types for three Outlook events: a new inspector, an inspector
 * close, and an explorer inline response. Each TypeIdentifier pairs the Outlook type library GUID
 * with the full type name, so the runtime can treat these local types as equivalent to Outlook's
 * own.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Outlook
{
    #region Delegates
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.InspectorsEvents_NewInspectorEventHandler")]
    public delegate void InspectorsEvents_NewInspectorEventHandler([In, MarshalAs(UnmanagedType.Interface)] Inspector Inspector);
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.InspectorEvents_10_CloseEventHandler")]
    public delegate void InspectorEvents_10_CloseEventHandler();
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.ExplorerEvents_10_InlineResponseEventHandler")]
    public delegate void ExplorerEvents_10_InlineResponseEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Item);
    #endregion
}
