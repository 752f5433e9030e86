// Stand-in for the Infragistics WPF v11.2 editors (InfragisticsWPF4.Editors.v11.2): the XAML namespace that views
// use for them.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]
