// Stand-in for the Infragistics WPF v11.2 controls namespace (Infragistics.Windows.Controls), which no served
// package provides. 008 only imports the namespace; nothing of it is called, so it holds one empty internal type.
namespace Infragistics.Windows.Controls
{
    internal static class NamespaceMarker
    {
    }
}
