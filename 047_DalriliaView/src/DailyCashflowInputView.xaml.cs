/*
 * Code-behind for a user control whose constructor only loads the XAML markup, so all layout,
 * bindings and behaviour come from that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using Dalrilia.ViewModel;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Dalrilia.Common;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for DailyCashflowInputView.xaml
    /// </summary>
    public partial class DailyCashflowInputView : UserControl
    {
        public DailyCashflowInputView()
        {
            InitializeComponent();
        }
    }
}
