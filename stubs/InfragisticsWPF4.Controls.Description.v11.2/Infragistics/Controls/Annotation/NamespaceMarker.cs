// Stand-in for the Infragistics chart annotation namespace (Infragistics.Controls.Annotation), which no served
// package provides. 059 only imports the namespace; nothing of it is called, so it holds one empty internal type.
namespace Infragistics.Controls.Annotation
{
    internal static class NamespaceMarker
    {
    }
}
