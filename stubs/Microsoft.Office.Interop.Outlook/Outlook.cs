// Stand-in for the Outlook primary interop assembly (Microsoft.Office.Interop.Outlook): the NoPIA copy of 032 (event
// handler delegates) with the Inspector type it names. Outlook itself is not here; later parts add what they call.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    [ComImport, Guid("00063005-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface Inspector
    {
    }

    public delegate void InspectorsEvents_NewInspectorEventHandler([In, MarshalAs(UnmanagedType.Interface)] Inspector Inspector);

    public delegate void InspectorEvents_10_CloseEventHandler();

    public delegate void ExplorerEvents_10_InlineResponseEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Item);
}
