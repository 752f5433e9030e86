using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Dalrilia.ViewModel;

namespace Dalrilia.View
{
    public partial class EmployeeCollectionView : UserControl
    {
        public EmployeeCollectionView()
        {
            InitializeComponent();
        }

        private void Groups_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Focus moves to the name box on each group change, and its GotFocus handler selects
            // the text for overwriting.
            GroupName.Focus();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            GroupName.Focus();
        }

        private void dataPanel_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Clearing first keeps presenters from a previous group from piling up when the
            // context changes.
            dataPanel.Children.Clear();
            // The DataContext must be null or an ObservableCollection<ValueListViewModel>; any other type
            // throws here. One ContentPresenter is added per value list, so the view for each
            // comes from templates.
            var lists = (ObservableCollection<ValueListViewModel>)dataPanel.DataContext;
            if (lists == null)
                return;
            foreach (var child in lists)
            {
                var cp = new ContentPresenter();
                cp.Content = child;
                dataPanel.Children.Add(cp);
            }
        }

        private void TextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
    }
}
