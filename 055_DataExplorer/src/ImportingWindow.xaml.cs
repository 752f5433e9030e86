using System.Windows;
using DataExplorer.DAL;

namespace DataExplorer
{
	/// <summary>
	/// Interaction logic for ImportingWindow.xaml
	/// </summary>
	public partial class ImportingWindow : Window
	{
		/// <summary>
		/// Progress window holding a message line and a progress bar; callers drive both through
		/// the named elements.
		/// </summary>
		public ImportingWindow()
		{
			InitializeComponent();
		}
	}
}
