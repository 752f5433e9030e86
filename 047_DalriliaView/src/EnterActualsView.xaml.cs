/*
 * Loads the XAML layout and passes print button clicks to the print command of the view model set
 * as DataContext.
 */
namespace Dalrilia.View;
using Dalrilia.ViewModel;
using System.Windows.Controls;
using System.Windows;

public partial class EnterActualsView : UserControl
{
    public EnterActualsView()
    {
        InitializeComponent();
    }

    /// <summary>Prints through the view model's PrintCommand, when printing is enabled.</summary>
    private void btnPrint_Click(object sender, RoutedEventArgs e)
    {
        // If DataContext is not an EnterActualsViewModel, the click does nothing.
        var viewModel = DataContext as EnterActualsViewModel;
        if (viewModel != null && viewModel.PrintCommand.CanExecute(null))
        {
            viewModel.PrintCommand.Execute(null);
        }
    }
}
