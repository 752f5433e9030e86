/*
 * Presentation model for the database backup page. The constructor binds it to the view. Validate
 * then asks the upgrade service two questions in order: whether the backup is valid, and whether
 * the database hotfixes ran. It raises one of three visibility flags that the view binds to,
 * showing progress and which step failed.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Infrastructure.Interfaces;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    /// <summary>
    /// Backs the database backup page of the server upgrade: Validate checks the backup through the
    /// upgrade service, then runs the database hotfixes, and shows which step failed.
    /// </summary>
    public class DBBackupPresentationModel : IDBBackupPresentationModel, INotifyPropertyChanged
    {
        private readonly IRegionManager _regions;
        private IUpgradeService _upgradeManager;
        private Visibility _backupExecution = Visibility.Collapsed;
        private Visibility _backupExecutionFailure = Visibility.Collapsed;
        private Visibility _dbHotFixExecutionFailure = Visibility.Collapsed;

        public DBBackupPresentationModel(IDBBackupLayout view, IRegionManager region, IUnityContainer container, IUpgradeService upgradeservice)
        {
            View = view;
            // Setting View.Model makes this model the view's DataContext, so bindings to the flags
            // below start working here.
            View.Model = this;
            View.Container = container;
            _upgradeManager = upgradeservice;
            _regions = region;
        }

        public IDBBackupLayout View { get; set; }

        public IUpgradeService UpgradeManagerData
        {
            get { return _upgradeManager; }
            set
            {
                // A reference comparison, so assigning the same service again raises nothing.
                if (_upgradeManager != value)
                {
                    _upgradeManager = value;
                    InvokePropertyChanged("UpgradeManagerData");
                }
            }
        }

        /// <summary>
        /// True when the backup is valid and the database hotfixes ran; a failure of the service is
        /// logged and shown as a backup failure.
        /// </summary>
        public bool Validate()
        {
            BackupExecution = Visibility.Visible;
            // Clears both failures from any earlier run, so a retry shows only the new result.
            BackupExecutionFailure = Visibility.Collapsed;
            DBHotFixExecutionFailure = Visibility.Collapsed;
            bool valid = false;
            try
            {
                valid = _upgradeManager.IsBackupValid();
                if (!valid)
                {
                    BackupExecutionFailure = Visibility.Visible;
                }
                else if (!_upgradeManager.IsDBHotFixExecuted())
                {
                    // The hotfix check runs only after a valid backup. For example, if the backup
                    // is valid but the hotfixes did not run, the result is false and only the
                    // hotfix failure is shown.
                    valid = false;
                    DBHotFixExecutionFailure = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DBBackupPresentationModel.Validate", ex);
                // Any exception from either call ends as false with the backup failure shown, even
                // when the hotfix check was the one that threw.
                BackupExecutionFailure = Visibility.Visible;
            }
            // Reached on every path, because the catch does not rethrow.
            BackupExecution = Visibility.Collapsed;
            return valid;
        }

        public Visibility BackupExecution
        {
            get { return _backupExecution; }
            // Raises the change even when the value is the same, unlike UpgradeManagerData.
            set { _backupExecution = value; InvokePropertyChanged("BackupExecution"); }
        }

        public Visibility BackupExecutionFailure
        {
            get { return _backupExecutionFailure; }
            set { _backupExecutionFailure = value; InvokePropertyChanged("BackupExecutionFailure"); }
        }

        public Visibility DBHotFixExecutionFailure
        {
            get { return _dbHotFixExecutionFailure; }
            set { _dbHotFixExecutionFailure = value; InvokePropertyChanged("DBHotFixExecutionFailure"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void InvokePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
