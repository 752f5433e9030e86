/*
 * Code-behind that only loads the control's XAML-defined layout.
 */
namespace Dalrilia.View;
using System.Windows.Controls;

public partial class AccountRightCompanyLoginView : UserControl
{
    public AccountRightCompanyLoginView()
    {
        InitializeComponent();
    }
}
