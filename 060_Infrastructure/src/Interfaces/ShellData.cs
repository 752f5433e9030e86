/*
 * Holds shell-wide UI state (save and cancel-update commands, the elements they target, button
 * visibility and enablement, a help id and left-nav enablement) and reports each change through
 * INotifyPropertyChanged so WPF bindings refresh. Each command is paired with a separate target
 * property, so a view can bind both and route the command to the chosen element. Most setters
 * store the value and raise PropertyChanged only when it differs. CancelUpdateButtonEnable and
 * LeftNavEnable raise the event on every assignment.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;

namespace Infrastructure.Interfaces
{
    public class ShellData : INotifyPropertyChanged
    {
        private IInputElement _cancelUpdateCommandTarget;
        private ICommand _shellCancelUpdateCommand;
        /// <summary>
        /// Left at default(Visibility), which is Visible, so the cancel-update button shows until a
        /// caller hides it.
        /// </summary>
        private Visibility _cancelUpdateButtonVisibility;
        /// <summary>
        /// Backs LeftNavEnable and starts true, so the left nav is enabled before anything assigns
        /// the property.
        /// </summary>
        private bool _parentTreeViewEnable = true;
        private IInputElement _saveCommandTarget;
        private ICommand _saveCommand;
        /// <summary>
        /// Also default Visible, like the cancel-update button.
        /// </summary>
        private Visibility _saveButtonVisibility;
        private bool _cancelUpdateButtonEnable;
        /// <summary>
        /// Starts at 0 until a caller assigns a help id.
        /// </summary>
        private int _helpID;

        public ShellData()
        {
        }

        public IInputElement CancelUpdateCommandTarget
        {
            get
            {
                return _cancelUpdateCommandTarget;
            }
            set
            {
                // Interface operands make this a reference comparison, so assigning the same
                // element again raises nothing.
                if (_cancelUpdateCommandTarget != value)
                {
                    _cancelUpdateCommandTarget = value;
                    OnPropertyChanged("CancelUpdateCommandTarget");
                }
            }
        }

        public ICommand ShellCancelUpdateCommand
        {
            get
            {
                return _shellCancelUpdateCommand;
            }
            set
            {
                // Reference comparison: a different command instance raises the event even if it
                // behaves the same.
                if (_shellCancelUpdateCommand != value)
                {
                    _shellCancelUpdateCommand = value;
                    OnPropertyChanged("ShellCancelUpdateCommand");
                }
            }
        }

        /// <summary>
        /// Control the visibility of the "Cancel Update" button.
        /// </summary>
        public Visibility CancelUpdateButtonVisibility
        {
            get
            {
                return _cancelUpdateButtonVisibility;
            }
            set
            {
                // Enum comparison, so setting Collapsed twice notifies only once.
                if (_cancelUpdateButtonVisibility != value)
                {
                    _cancelUpdateButtonVisibility = value;
                    OnPropertyChanged("CancelUpdateButtonVisibility");
                }
            }
        }

        public IInputElement SaveCommandTarget
        {
            get
            {
                return _saveCommandTarget;
            }
            set
            {
                if (_saveCommandTarget != value)
                {
                    _saveCommandTarget = value;
                    OnPropertyChanged("SaveCommandTarget");
                }
            }
        }

        public ICommand ShellSaveCommand
        {
            get
            {
                return _saveCommand;
            }
            set
            {
                if (_saveCommand != value)
                {
                    _saveCommand = value;
                    OnPropertyChanged("ShellSaveCommand");
                }
            }
        }

        /// <summary>
        /// Control the visibility of the save button.
        /// </summary>
        public Visibility SaveButtonVisibility
        {
            get
            {
                return _saveButtonVisibility;
            }
            set
            {
                if (_saveButtonVisibility != value)
                {
                    _saveButtonVisibility = value;
                    OnPropertyChanged("SaveButtonVisibility");
                }
            }
        }

        public int HelpID
        {
            get
            {
                return _helpID;
            }
            set
            {
                // Setting the same id again raises no notification; only a new value reaches
                // bindings.
                if (_helpID != value)
                {
                    _helpID = value;
                    OnPropertyChanged("HelpID");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the "Cancel Update" button should be enabled. 
        /// </summary>
        /// <returns>true if the "Cancel Update" button is enabled; false otherwise.
        /// The default is false.</returns>
        public bool CancelUpdateButtonEnable
        {
            get { return _cancelUpdateButtonEnable; }
            // No equality check here, so every assignment notifies bound views, even when the
            // value is unchanged.
            set
            {
                _cancelUpdateButtonEnable = value;
                OnPropertyChanged("CancelUpdateButtonEnable");
            }
        }

        /// <summary>
        /// gets or sets whether the left nav panel is enabled or not
        /// </summary>
        public bool LeftNavEnable
        {
            get { return _parentTreeViewEnable; }
            // Like CancelUpdateButtonEnable, this notifies on every set. The name raised is
            // LeftNavEnable, not the backing field's name.
            set
            {
                _parentTreeViewEnable = value;
                OnPropertyChanged("LeftNavEnable");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter passes its property name as a string literal, which must match the property
        /// name exactly or bindings on it will not refresh.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and the change is stored silently.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
