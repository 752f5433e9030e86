/*
 * Code-behind for a forecast selection view whose only code loads its XAML layout.
 */
using System.Windows.Controls;
using Infragistics.Controls.Charts;
using Dalrilia.ViewModel;
using System.Windows;
using Dalrilia.Model;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for a ForecastSelectionView.xaml
    /// </summary>
    /// 
    public partial class ForecastSelectionView : UserControl
    {
        #region Constructor

        public ForecastSelectionView()
        {
            this.InitializeComponent();
        }

        #endregion // Constructor
    }
}
