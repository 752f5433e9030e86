// Stand-in for the Infragistics WPF v11.2 DataPresenter: the XAML namespace that views use for it.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]
