/*
 * Code-behind for a dialog that moves users between an available list and a valid list through the
 * NewUserGroupDialogViewModel in DataContext. The Add button and a double-click on the available
 * list both call AddUser. The Remove button and a double-click on the valid list both call
 * RemoveUser.
 */
using Dalrilia.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dalrilia.View
{
	/// <summary>
	/// Interaction logic for NewUserGroupView.xaml
	/// </summary>
	public partial class NewUserGroupView : UserControl
	{
		public NewUserGroupView()
		{
            this.InitializeComponent();
           
		}

        /// <summary>
        /// Despite the Group in its name, this handler adds a user with AddUser.
        /// </summary>
        private void btnAddGroup_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as NewUserGroupDialogViewModel).AddUser();
        }

        /// <summary>
        /// Despite its name, this handler removes a user with RemoveUser, the same call as a
        /// double-click on the valid list.
        /// </summary>
        private void btnRemoveGroup_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as NewUserGroupDialogViewModel).RemoveUser();
        }

        private void lstAvailable_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as NewUserGroupDialogViewModel).AddUser();
        }

        private void lstValid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as NewUserGroupDialogViewModel).RemoveUser();
        }
        

	}
}
