/*
 * Context-menu commands for the forecast explorer tree. Each command forwards to the item selected
 * in the explorer of the forecast currently selected in the main window. That item is looked up
 * again on every call, so a command acts on whatever is selected when it runs. The action methods
 * are virtual so a subclass can change their target or behavior.
 */
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class ContextMenu
    {
        #region Properties
        public RelayCommand AddSectionCommand { get; private set; }
        public RelayCommand AddFolderCommand { get; private set; }
        public RelayCommand AddRecordCommand { get; private set; }
        public RelayCommand DeleteCommand { get; private set; }

        public ForecastViewModel ForecastVM
        {
            get
            {
                return MainWindowViewModel.MainWindowVM.SelectedForecastVM;
            }
        }

        /// <summary>
        /// Returns null when the main window has no selected forecast; otherwise returns that
        /// forecast's explorer selection, which may itself be null.
        /// </summary>
        public virtual TreeViewItemViewModel SelectedItemVM
        {
            get
            {
                if (ForecastVM == null)
                    return null;

                return ForecastVM.ForecastExplorerVM.SelectedItemVM;
            }
        }
        #endregion Properties


        #region Constructor
        public ContextMenu()
        {
            #region Explorer Context Menu commands
            // The command parameter is ignored; each command acts on the current selection rather
            // than on anything the binding passes in.
            AddSectionCommand = new RelayCommand((object param) => this.AddSection());
            AddFolderCommand = new RelayCommand((object param) => this.AddFolder());
            AddRecordCommand = new RelayCommand((object param) => this.AddRecord());
            DeleteCommand = new RelayCommand((object param) => this.Delete());
            #endregion Explorer Context Menu commands
        }
        #endregion Constructor


        #region Methods
        #region Explorer Context Menu commands
        /// <summary>
        /// Expects a forecast to be selected and an item chosen in its explorer, because
        /// SelectedItemVM is dereferenced without a null check.
        /// </summary>
        public virtual void AddSection()
        {
            SelectedItemVM.AddSection();
        }

        public virtual void AddFolder()
        {
            SelectedItemVM.AddFolder();
        }

        public virtual void AddRecord()
        {
            SelectedItemVM.AddRecord();
        }

        public virtual void Delete()
        {
            SelectedItemVM.Delete();
        }
        #endregion Explorer Context Menu commands
        #endregion Methods
    }
}
