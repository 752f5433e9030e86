/*
 * Code-behind for a record view whose only code loads its XAML layout through InitializeComponent.
 */
using System.Windows.Controls;
using Dalrilia.ViewModel;
using System.Windows;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for a RecordsView.xaml.cs
    /// </summary>
    public partial class RecordView: UserControl
    {
        #region Constructor

        public RecordView()
        {
            this.InitializeComponent();
        }
       
        #endregion // Constructor
    }
}
