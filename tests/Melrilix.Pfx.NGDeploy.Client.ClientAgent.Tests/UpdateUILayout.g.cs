// What the XAML compiler makes of 021's UpdateUILayout.xaml: the named grid.
using MELRILIX.CommonUIFramework.Controls;

namespace Melrilix.PFX.NGDeploy.Client.UpdateUILayout.Views
{
    public partial class UpdateUILayout
    {
        internal PFXDataGrid grdUpdate;

        private void InitializeComponent()
        {
            grdUpdate = new PFXDataGrid();
        }
    }
}
