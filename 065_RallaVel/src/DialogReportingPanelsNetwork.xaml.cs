/*
 * Shows a dialog for editing the selection flags of network reporting panels through view-model
 * copies. Each view model keeps a reference to its source panel. Only OK writes the edited flags
 * back, so Cancel leaves the originals unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
	/// <summary>
	/// Interaction logic for DialogReportingPanelsNetwork.xaml
	/// </summary>
	internal partial class DialogReportingPanelsNetwork : Window
	{
		private bool _isloaded;

		public DialogReportingPanelsNetwork(NetworkReportingAccountPanelCollection networkReportingAccountPanelCollection)
		{
			// ToList keeps one set of view models; a lazy Select would build fresh ones on each
			// enumeration, so OK would read unedited copies.
			ReportingPanels = networkReportingAccountPanelCollection.Select(n => new NetworkPanelReportingPanelVM
			{
				PanelName = n.NetworkPanelName,
				PanelID = n.PanelNumber,
				IsSelected = n.Selected,
				ReferenceToOriginalData = n
			}).ToList();

			DataContext = this;
			InitializeComponent();
		}

		public IEnumerable<NetworkPanelReportingPanelVM> ReportingPanels { get; set; }

		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			foreach (var panel in ReportingPanels)
			{
				panel.ReferenceToOriginalData.Selected = panel.IsSelected;
			}
			DialogResult = true;
		}

		private void buttonCancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			if (_isloaded == false)
			{
				_isloaded = true;
				DataContext = this;
			}
		}
	}
}
