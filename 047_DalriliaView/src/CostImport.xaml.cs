/*
 * Code-behind that only loads the XAML-defined layout and holds no logic.
 */
namespace Dalrilia.View;
using Dalrilia.ViewModel;
using Infragistics.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

public partial class CostImport : UserControl
{
    public CostImport()
    {
        InitializeComponent();
    }
}
