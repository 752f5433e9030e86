// Stand-in for the Infragistics port of System.Windows.Media (Infragistics.System.Windows.Media), which no served
// package provides. 059 only imports the namespace; nothing of it is called, so it holds one empty internal type.
// It lives in this assembly alone: wherever it is referenced, code inside an Infragistics.* namespace resolves a
// qualified "System." name to Infragistics.System.
namespace Infragistics.System.Windows.Media
{
    internal static class NamespaceMarker
    {
    }
}
