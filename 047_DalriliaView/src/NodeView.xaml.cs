/*
 * Code-behind for a node editor that focuses the nodeName box when the view loads and when its
 * data context changes. On a data context change it also selects all the text, and text boxes
 * select all their text when they gain focus or are double-clicked.
 */
using System.Windows;
using System.Windows.Controls;
using Dalrilia.ViewModel;
using System.Windows.Input;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for a NodeView.xaml.cs
    /// </summary>
    public partial class NodeView : UserControl
    {
        public NodeView()
        {
            this.InitializeComponent();
        }

        #region General Event Handlers

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // On load the name box receives focus, but its text is not selected, unlike in the
            // data context handler.
            this.Focus();
            this.nodeName.Focus();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.Focus();
            this.nodeName.Focus();
            // Selecting all the text lets typing replace the previous node's name straight away.
            this.nodeName.SelectAll();
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.SelectAll();
            e.Handled = true;
        }

        private void TextBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.SelectAll();
            e.Handled = true;
        }
        #endregion // General Event Handlers

        #region Name
        private void nodeName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The name box is refocused on every text change, including changes made in code or by
            // a binding.
            this.nodeName.Focus();
        }
        #endregion // Name
    }
}
