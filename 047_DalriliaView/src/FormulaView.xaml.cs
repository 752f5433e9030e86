/*
 * Passes focus and double-click events from the formula editor's elements to the FormulaViewModel
 * in DataContext. The view model is told whether the value field, the explorer or the operator
 * list has focus, and when an operator is double-clicked. The value editor also selects all of its
 * text when edit mode starts.
 */
namespace Dalrilia.View;
using System.Windows.Controls;
using System.Windows;
using Dalrilia.ViewModel;
using Infragistics.Windows.DataPresenter;
using Dalrilia.Model;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows;
using Infragistics.Windows.Editors.Events;
using Infragistics.Windows.Editors;
using System.Windows.Input;
using GridView = Infragistics.Windows.DataPresenter.GridView;

public partial class FormulaView : UserControl
{
    public FormulaView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each of these forwarding handlers requires DataContext to be a FormulaViewModel, because any
    /// other value becomes null in the cast.
    /// </summary>
    private void value_GotFocus(object sender, RoutedEventArgs e)
    {
        (this.DataContext as FormulaViewModel).ValueGotFocus();
    }
    private void ContentPresenter_GotFocus(object sender, RoutedEventArgs e)
    {
        (this.DataContext as FormulaViewModel).ExplorerGotFocus();
    }
    private void ListBox_GotFocus(object sender, RoutedEventArgs e)
    {
        (this.DataContext as FormulaViewModel).OperatorGotFocus();
    }
    private void OperatorListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        (this.DataContext as FormulaViewModel).DoubleClicked();
    }

    private void value_EditModeStarted(object sender, EditModeStartedEventArgs e)
    {
        // The empty catch silently ignores a sender that is not a XamMaskedEditor, and any failure
        // in SelectAll, so the edit still goes ahead.
        try
        {
            (sender as XamMaskedEditor).SelectAll();
        }
        catch
        {
        }
    }
}
