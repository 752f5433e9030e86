/*
 * Code-behind for the new-user dialog that moves groups between lists through the
 * NewUserDialogViewModel in DataContext. The Add button and a double-click on the available list
 * call AddGroup. The Remove button and a double-click on the other list box call RemoveGroup.
 */
using Dalrilia.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dalrilia.View
{
	/// <summary>
	/// Interaction logic for NewUserView.xaml
	/// </summary>
	public partial class NewUserView : UserControl
	{
		public NewUserView()
		{
			this.InitializeComponent();
		}

        private void btnAddGroup_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as NewUserDialogViewModel).AddGroup();
        }

        private void btnRemoveGroup_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as NewUserDialogViewModel).RemoveGroup();
        }

        /// <summary>
        /// This double-click on the assigned-groups list box removes, mirroring the Remove button.
        /// The available list adds instead.
        /// </summary>
        private void ListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as NewUserDialogViewModel).RemoveGroup();
        }

        private void lstAvailable_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as NewUserDialogViewModel).AddGroup();
        }

        
	}
}
