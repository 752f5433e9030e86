// Stand-in for the Infragistics WPF core controls (Infragistics.Controls, InfragisticsWPF4.v11.2), which no served
// package provides: the surface viewer (a templated control) and XamDock, a panel that docks its children. They
// draw nothing of their own.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls")]

namespace Infragistics.Controls
{
    public class SurfaceViewer : Control
    {
    }

    public class XamDock : DockPanel
    {
    }
}
