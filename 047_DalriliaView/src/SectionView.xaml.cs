/*
 * Code-behind for a section view with no logic of its own beyond loading the XAML.
 */
using System.Windows.Controls;
using Dalrilia.ViewModel;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for a SectionView.xaml.cs
    /// </summary>
    public partial class SectionView : UserControl
    {
        #region Constructor

        public SectionView()
        {
            this.InitializeComponent();
        }

        #endregion // Constructor
    }
}
