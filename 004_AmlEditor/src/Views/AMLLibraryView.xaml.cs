/*
 * Brings this docking pane to the front whenever its AMLLibraryViewModel raises a property change
 * named "Activate". The view model is taken from each new DataContext and subscribed through the
 * weak PropertyChangedEventManager, filtered to that name, so the view model holds no strong
 * reference back to the view.
 */
namespace Aml.Editor.Views
{
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using Aml.Editor.ViewModels;
	using Infragistics.Windows.DockManager;

	public partial class AMLLibraryView : ContentPane
	{
		public AMLLibraryView()
		{
			InitializeComponent();

			DataContextChanged += AMLLibraryView_DataContextChanged;
			_treeViewModel = DataContext as AMLLibraryViewModel;
		}

		AMLLibraryViewModel _treeViewModel;

		void TreeViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName != "Activate")
				return;

			Activate();
		}

		void AMLLibraryView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			_treeViewModel = e.NewValue as AMLLibraryViewModel;
			if (_treeViewModel != null)
			{
				PropertyChangedEventManager.AddHandler(_treeViewModel, TreeViewModelPropertyChanged,
					"Activate");
			}
		}
	}
} 
