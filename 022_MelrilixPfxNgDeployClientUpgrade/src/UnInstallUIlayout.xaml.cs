/*
 * Starts the model's uninstall after the page has loaded, but only when the control is built with
 * a container. The model is whatever DataContext holds, so it must be assigned before Loaded
 * fires.
 */
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public partial class UnInstallUIlayout : UserControl, IUnInstallUIlayout
    {
        private IUnityContainer _container;

        /// <summary>
        /// Leaves the container unset and never queues the uninstall.
        /// </summary>
        public UnInstallUIlayout()
        {
            InitializeComponent();
        }

        public UnInstallUIlayout(IUnityContainer container)
        {
            InitializeComponent();
            _container = container;
            // The old products are removed once the page is on screen.
            Loaded += (sender, e) => Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new DispatcherOperationCallback(arg =>
            {
                // Queued at Loaded priority, so it runs after layout. Model is null here unless
                // DataContext was set to an IUnInstallPresentationModel first.
                Model.StartUninstall();
                return null;
            }), null);
        }

        public IUnInstallPresentationModel Model
        {
            // The as cast yields null for any other DataContext instead of throwing.
            get { return DataContext as IUnInstallPresentationModel; }
            set { DataContext = value; }
        }

        public IUnityContainer Container
        {
            get { return _container; }
            set { _container = value; }
        }
    }
}
