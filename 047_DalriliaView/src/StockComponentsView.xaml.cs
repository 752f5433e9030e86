/*
 * Closing a tab deletes the forecast entity shown in it through the StockComponentsViewModel. Text
 * boxes select their text on double-click and get a transparent border brush when they lose focus.
 */
namespace Dalrilia.View;
using Dalrilia.ViewModel;
using System.Windows.Controls;
using Dalrilia.Model;
using System.Windows;

public partial class StockComponentsView : UserControl
{
    public StockComponentsView()
    {
        InitializeComponent();
    }

    private void XamTabControl_Closing(object sender, Infragistics.Windows.Controls.Events.TabClosingEventArgs e)
    {
        var context = this.DataContext as StockComponentsViewModel;
        // The closing tab's content must be an ObjectViewModel<Node>. The ForecastEntity of its
        // Node model is what gets deleted.
        var selectedNode = (e.OriginalSource as ContentControl).Content as ObjectViewModel<Node>;
        var entity = selectedNode.ModelObject.ForecastEntity;

        context.DeleteItem(entity);
        // Marking the routed event as handled keeps handlers further along the route from seeing
        // it.
        e.Handled = true;
    }

    private void TextBox_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        (sender as TextBox).BorderBrush = null;
        (sender as TextBox).SelectAll();
    }

    /// <summary>
    /// A transparent brush takes the place of the null brush that was set on double-click.
    /// </summary>
    private void TextBox_LostFocus(object sender, RoutedEventArgs e)
    {
        (sender as TextBox).BorderBrush = System.Windows.Media.Brushes.Transparent;
    }
}
