/*
 * View of the upgrade's database backup page: the presentation model sits in DataContext, and
 * Validate hands straight through to it.
 */
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public partial class DBBackupLayout : UserControl, IDBBackupLayout
    {
        private IUnityContainer _container;

        public DBBackupLayout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the container; the parameterless constructor leaves it null until the Container
        /// setter runs.
        /// </summary>
        public DBBackupLayout(IUnityContainer container)
        {
            InitializeComponent();
            _container = container;
        }

        public IDBBackupPresentationModel Model
        {
            get { return DataContext as IDBBackupPresentationModel; }
            set { DataContext = value; }
        }

        public IUnityContainer Container
        {
            get { return _container; }
            set { _container = value; }
        }

        public bool Validate()
        {
            // Needs Model set first, which the presentation model's constructor does.
            return Model.Validate();
        }
    }
}
