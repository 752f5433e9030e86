/*
 * View of the database upgrade page: DataContext carries the model, and the container constructor
 * queues the database alters to run after the control loads, storing their outcome in the model.
 */
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public partial class DBUpgradeLayout : UserControl, IDBUpgradeLayout
    {
        private IUnityContainer _container;

        public DBUpgradeLayout()
        {
            InitializeComponent();
        }

        public DBUpgradeLayout(IUnityContainer container)
        {
            InitializeComponent();
            _container = container;
            // The alters run once the page is on screen.
            Loaded += (sender, e) => Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new DispatcherOperationCallback(arg =>
            {
                // Each Loaded event queues another run, so a page added to the tree again runs the
                // alters again; the latest outcome lands in ISAltersExecuted.
                Model.ISAltersExecuted = Model.ExecuteDBAlters();
                return null;
            }), null);
        }

        public IDBUpgadePresentationModel Model
        {
            get { return DataContext as IDBUpgadePresentationModel; }
            set { DataContext = value; }
        }

        public IUnityContainer Container
        {
            get { return _container; }
            set { _container = value; }
        }
    }
}
