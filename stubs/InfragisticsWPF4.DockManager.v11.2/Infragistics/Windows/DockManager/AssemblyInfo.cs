// Stand-in for the Infragistics WPF v11.2 dock manager (InfragisticsWPF4.DockManager.v11.2): the XAML namespace
// that views use for it.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/DockManager", "Infragistics.Windows.DockManager")]
