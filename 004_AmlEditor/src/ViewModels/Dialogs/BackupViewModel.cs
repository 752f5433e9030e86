/*
 * Lists the backup files named in MainViewModel.BackupFiles for a dialog, wrapping each path in a
 * BackupFileInfo that exposes its name, full path and last access time and can delete itself. The
 * first entry is preselected, and cancelling clears the selection, so a caller reading
 * SelectedBackupFile after a cancel gets null. Each item keeps a reference back to the view model
 * so that Delete can take it out of the shared list and drop the selection.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Aml.Editor.Plugin.Contracts;

namespace Aml.Editor.ViewModels.Dialogs
{
    public class BackupViewModel : CAEXEditors.DialogViewModel
    {
        #region Private Members

        private BackupFileInfo _selectedBackupFile;

        #endregion

        #region Constructors

        public BackupViewModel()
        {
            // The ObservableCollection copies the projected items, so the list is a snapshot taken
            // at construction and does not follow later changes to MainViewModel.BackupFiles.
            BackupFiles = new ObservableCollection<BackupFileInfo>(MainViewModel.BackupFiles.Select(x => new BackupFileInfo(new FileInfo(x),this)));
            // With no backups the selection stays null.
            SelectedBackupFile=BackupFiles.FirstOrDefault();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the collection of backup files present on the machine.
        /// </summary>
        public ObservableCollection<BackupFileInfo> BackupFiles { get; set; }

        public BackupFileInfo SelectedBackupFile
        {
            get { return _selectedBackupFile; }
            set { Set(ref _selectedBackupFile, value, "SelectedBackupFile"); }
        }

        #endregion

        #region Methods

        protected override void CancelCommandExecute(object parameter)
        {
            base.CancelCommandExecute(parameter);
            // Runs after the base cancel handling, so the dialog ends with no backup chosen.
            SelectedBackupFile = null;
        }

        #endregion

        #region Backup File Info

        public class BackupFileInfo
        {
            private readonly FileInfo _info;
            private readonly BackupViewModel _vm;

            public BackupFileInfo(FileInfo info, BackupViewModel viewModel)
            {
                _info = info;
                _vm = viewModel;
                DeleteCommand = new RelayCommand<object>(Delete, null);
            }

            public string Name => _info.Name;

            public string FullName => _info.FullName;

            public DateTime LastAccessTime => _info.LastAccessTime;

            public RelayCommand<object> DeleteCommand { get; }

            public void Delete(object o)
            {
                // The entry leaves the list before the file is deleted, and the selection is reset
                // only after File.Delete returns.
                _vm.BackupFiles.Remove(this);

                File.Delete(_info.FullName);
                if(_vm.SelectedBackupFile == this)
                    _vm.SelectedBackupFile = null;
            }
        }

        #endregion
    }
}
