using System.Windows.Controls;
using Infrastructure;
using Infrastructure.Interfaces;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NGDeploy.Client.Update.Views;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Melrilix.PFX.NGDeploy.Client.UpdateUILayout.Views
{
    /// <summary>
    /// The update list: a grid of the update products of the model it is given, 021's (update list) or
    /// 020's (the updates tab).
    /// </summary>
    public partial class UpdateUILayout : UserControl, IUpdateUILayout, IUpdateLayout
    {
        public UpdateUILayout()
        {
            InitializeComponent();
            UpdateDatagrid = grdUpdate;
        }

        public IUpdateUILayoutPresentationModel Model
        {
            get { return DataContext as IUpdateUILayoutPresentationModel; }
            set { DataContext = value; }
        }

        IUpdatePresentationModel IUpdateLayout.Model
        {
            get { return DataContext as IUpdatePresentationModel; }
            set { DataContext = value; }
        }

        public IUType IUInstallType { get; set; }

        public IUnityContainer Container { get; set; }

        public IRegionManager RegionManger { get; set; }

        public PFXDataGrid UpdateDatagrid { get; set; }
    }
}
