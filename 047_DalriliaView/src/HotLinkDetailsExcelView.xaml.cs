/*
 * Code-behind for a view of Excel hot link details: changing the combo box selection or the tab
 * selection tells the view model's selected worksheet, if there is one, that its cells changed.
 */
using System.Windows.Controls;

namespace Dalrilia.View
{
	/// <summary>
	/// Interaction logic for HotLinkDetailsExcelView.xaml
	/// </summary>
	public partial class HotLinkDetailsExcelView : UserControl
	{
		public HotLinkDetailsExcelView()
		{
			InitializeComponent();
		}

		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Both handlers cast DataContext to HotLinkDetailsExcelViewModel; when no worksheet is
			// selected, nothing happens.
			if (((ViewModel.HotLinkDetailsExcelViewModel)DataContext).SelectedWorksheet != null)
			{
				((ViewModel.HotLinkDetailsExcelViewModel)DataContext).SelectedWorksheet.CellsChanged();
			}
		}

		private void XamTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (((ViewModel.HotLinkDetailsExcelViewModel)DataContext).SelectedWorksheet != null)
			{
				((ViewModel.HotLinkDetailsExcelViewModel)DataContext).SelectedWorksheet.CellsChanged();
			}
		}
	}
}
