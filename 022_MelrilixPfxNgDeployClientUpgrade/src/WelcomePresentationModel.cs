#region INCLUDES
using System.ComponentModel;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Infrastructure.Interfaces;

#endregion

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    /// <summary>
    /// Welcome Presentation Layout Model
    /// </summary>
    ///
    public class WelcomePresentationModel : IWelcomePresentationModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Regions
        /// </summary>
        private readonly IRegionManager _regions;

        /// <summary>
        /// Upgrade Service
        /// </summary>
        private IUpgradeService _upgradeManager;

        /// <summary>
        /// View
        /// </summary>
        public IUpgradeWelcomeLayout View { get; set; }

        /// <summary>
        /// Get Set Upgrade Manager Data
        /// </summary>
        public IUpgradeService UpgradeManagerData
        {
            get
            {
                return _upgradeManager;
            }
            set
            {
                // The reference is compared, so assigning the same service instance raises no
                // notification.
                if (_upgradeManager != value)
                {
                    _upgradeManager = value;
                    InvokePropertyChanged("UpgradeManagerData");
                }
            }
        }

        /// <summary>
        /// Welcome Presentation Layout Model Constructor
        /// </summary>
        /// <param name="view">View</param>
        /// <param name="region">Region Manager</param>
        /// <param name="container">Container</param>
        /// <param name="upgradeservice">Upgrade Service</param>
        ///
        public WelcomePresentationModel(IUpgradeWelcomeLayout view, IRegionManager region, IUnityContainer container, IUpgradeService upgradeservice)
        {
            View = view;
            // The view's Model setter stores this in its DataContext, so bindings in the view
            // resolve against this model.
            View.Model = this;
            View.Container = container;
            // The field is set directly, so no PropertyChanged event is raised during
            // construction.
            _upgradeManager = upgradeservice;
            _regions = region;
        }

        /// <summary>
        /// Invoke Change Notification
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        private void InvokePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler changed;

            // The handler is copied first so that a subscriber removed after the null check cannot
            // cause a call on null.
            changed = PropertyChanged;

            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region Interface Implementations
        /// <summary>
        /// Property Changed Event Handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
