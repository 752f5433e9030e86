namespace Dalrilia.View;
using Dalrilia.ViewModel;
using System.Windows.Controls;
using System.Windows;

public partial class EnterActualsView : UserControl
{
    /// <summary>
    /// Has no code-behind logic; its buttons and tabs are driven from markup bindings.
    /// </summary>
    public EnterActualsView()
    {
        InitializeComponent();
    }
}
