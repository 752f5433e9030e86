/*
 * Code-behind for a user control whose constructor only loads the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using Dalrilia.ViewModel;
using Dalrilia.Model;
using Infragistics.Windows.Controls;
using Infragistics.Windows.Ribbon;


namespace Dalrilia.View
{
	/// <summary>
	/// Interaction logic for OpenedForecastView.xaml
	/// </summary>
	public partial class OpenedForecastView : UserControl
	{
		public OpenedForecastView()
		{
			this.InitializeComponent();
		}
	}
}
