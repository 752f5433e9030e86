/*
 * Code-behind for the administration screen that turns button clicks and list double-clicks on the
 * user, group and forecast sections into calls on the AdministrationViewModel held in DataContext.
 * Each handler casts DataContext with as, so the screen needs that view model set before any
 * button is used. The constructor watches DataContextChanged so that a context implementing
 * IRequestViewToClose can raise RequestClose. OnRequestClose then closes the XamDialogWindow that
 * hosts the control.
 */
using Dalrilia.ViewModel;
using Infragistics.Controls.Interactions;
using Infragistics.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dalrilia.View
{
	public partial class AdministrationView : UserControl
	{
		public AdministrationView()
		{
			this.InitializeComponent();
           
            // The subscription runs for the whole life of the control, so every later DataContext
            // assignment is checked for the close-request interface, not just the first one.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
		}

        private void btnAddUser_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as AdministrationViewModel).AddUser();
        }

        private void btnUpdateUser_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as AdministrationViewModel).UpdateUser();
        }
        
        private void btnDeleteUser_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as AdministrationViewModel).DeleteUser();
        }

        /// <summary>
        /// Double-clicking a user does the same as the Update button: it opens the update for the
        /// selected user.
        /// </summary>
        private void lstUser_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as AdministrationViewModel).UpdateUser();
        }

        private void btnAddGroup_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as AdministrationViewModel).AddGroup();
        }

        private void btnUpdateGroup_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as AdministrationViewModel).UpdateGroup();
        }

        private void btnDeleteGroup_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as AdministrationViewModel).DeleteGroup();
        }

        /// <summary>
        /// Double-clicking in the group list box does the same as the Update group button.
        /// </summary>
        private void ListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as AdministrationViewModel).UpdateGroup();
        }

        private void btnUpdateForecast_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as AdministrationViewModel).UpdateForecast();
        }

        /// <summary>
        /// Double-clicking a forecast does the same as the Update forecast button.
        /// </summary>
        private void lstforecast_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as AdministrationViewModel).UpdateForecast();
        }

        #region RequestClose

        /// <summary>
        /// Handles the DataContextChanged event of the UserControl.
        /// </summary>
        /// <param name="sender">The obect where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A context that does not implement IRequestViewToClose is ignored, so that view model
            // cannot close the dialog. A handler is added each time a context that does implement
            // it is set.
            if (e.NewValue is IRequestViewToClose iRequestCloseVew)
                iRequestCloseVew.RequestClose += new EventHandler(OnRequestClose);
        }

        /// <summary>
        /// Handles the RequestClose event of the underlying DataContext object.
        /// </summary>
        /// <param name="sender">The obect where the event handler is attached.</param>
        /// <param name="ev">The event data.</param>
        private void OnRequestClose(object sender, EventArgs ev)
        {
            
            // The walk starts at VisualParent, not at this control, and runs over every object the
            // helper returns for it.
            foreach (Object o in DependencyObjectHelper.GetSelfAndAncestors(VisualParent))
            {
                if (o is XamDialogWindow IDialog)
                {
                    // The loop does not stop after the first match, so every XamDialogWindow in
                    // that sequence is closed.
                    IDialog.Close();
                }
            }
        }

        #endregion  

	}
}
