/*
 * Loads the XAML layout, moves keyboard focus to the years element once the control has loaded,
 * and selects all text in currency editors when they gain focus.
 */
namespace Dalrilia.View;
using Dalrilia.ViewModel;
using Infragistics.Windows.DataPresenter;
using System.Windows.Controls;
using System.Windows;
using Infragistics.Windows.Editors;
using GridView = Infragistics.Windows.DataPresenter.GridView;

public partial class ForecastExtentView : UserControl
{
    public ForecastExtentView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Focus is set in Loaded and not in the constructor, because a WPF element can take focus only
    /// once it is part of a loaded visual tree.
    /// </summary>
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        years.Focus();
    }
    /// <summary>
    /// The sender must be a XamCurrencyEditor, because any other type becomes null in the cast.
    /// </summary>
    private void Editor_GotFocus(object sender, RoutedEventArgs e)
    {
        (sender as Infragistics.Windows.Editors.XamCurrencyEditor).SelectAll();
    }
}
