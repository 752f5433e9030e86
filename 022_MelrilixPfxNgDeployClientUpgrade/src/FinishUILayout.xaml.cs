/*
 * View of the upgrade's finish page: it holds the model in DataContext and a container, and runs
 * nothing on load.
 */
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public partial class FinishUILayout : UserControl, IFinishUILayout
    {
        private IUnityContainer _container;

        public FinishUILayout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor leaves the container null until the Container setter runs.
        /// </summary>
        public FinishUILayout(IUnityContainer container)
        {
            InitializeComponent();
            _container = container;
        }

        public IFinishPresentationModel Model
        {
            get { return DataContext as IFinishPresentationModel; }
            set { DataContext = value; }
        }

        public IUnityContainer Container
        {
            get { return _container; }
            set { _container = value; }
        }
    }
}
