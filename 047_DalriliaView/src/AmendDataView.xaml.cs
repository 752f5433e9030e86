/*
 * Loads the XAML layout and selects all text in currency editors when they gain focus, so that
 * typing replaces the whole amount.
 */
namespace Dalrilia.View;
using Dalrilia.ViewModel;
using Infragistics.Windows.DataPresenter;
using System.Windows.Controls;
using System.Windows;
using GridView = Infragistics.Windows.DataPresenter.GridView;

public partial class AmendDataView : UserControl
{
    public AmendDataView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The handler must be attached only to XamCurrencyEditor elements, because any other sender
    /// becomes null in the cast.
    /// </summary>
    private void Editor_GotFocus(object sender, RoutedEventArgs e)
    {
        (sender as Infragistics.Windows.Editors.XamCurrencyEditor).SelectAll();
    }
}
