// Stand-in for the Infragistics WPF v11.2 core library: the XAML namespace that views use for its controls.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Windows", "Infragistics.Windows.Controls")]
