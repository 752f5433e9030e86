/*
 * Provides the shared state and button commands for the editor's dialog view models. Each of the
 * four commands is created on first access and then reused. Every Execute method records a Windows
 * Forms DialogResult in Result, and all of them except Apply also set IsClosed. The add and edit
 * actions read Result after the dialog returns and act only on OK, while subclasses override the
 * virtual CanExecute and Execute methods.
 */
using Aml.Editor.MVVMBase;
using Aml.Editor.Plugin.Contracts;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Input;
using forms = System.Windows.Forms;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class DialogViewModel : ViewModelBase
    {
        private bool _isClosed;

        private string _title;

        private RelayCommand<object> _cancelCommand;

        private RelayCommand<object> _applyCommand;

        private RelayCommand<object> _closeCommand;

        private bool _hasCancelButton;

        private bool _hasCloseButton;

        private bool _hasApplyButton;

        private bool _hasOkButton;

        private RelayCommand<object> _okCommand;

        private forms.DialogResult _result;

        public DialogViewModel()
        {
            // Result stays None until a command runs, so a dialog closed without one does not
            // count as OK to callers that check for it.
            _result = forms.DialogResult.None;
        }

        /// <summary>
        /// The ?? assignment creates the command once and caches it in the field, so later reads
        /// return the same instance.
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand<object>(CancelCommandExecute, CancelCommandCanExecute));

        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand<object>(ApplyCommandExecute, ApplyCommandCanExecute));

        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand<object>(CloseCommandExecute, CloseCommandCanExecute));

        /// <summary>
        /// The Has*Button flags only store a value through the base class Set under the property's
        /// name. Nothing in this class reads them.
        /// </summary>
        public bool HasCancelButton
        {
            get
            {
                return _hasCancelButton;
            }
            set
            {
                Set(ref _hasCancelButton, value, "HasCancelButton");
            }
        }

        public bool HasApplyButton
        {
            get
            {
                return _hasApplyButton;
            }
            set
            {
                Set(ref _hasApplyButton, value, "HasApplyButton");
            }
        }

        public bool HasCloseButton
        {
            get
            {
                return _hasCloseButton;
            }
            set
            {
                Set(ref _hasCloseButton, value, "HasCloseButton");
            }
        }

        public bool HasOkButton
        {
            get
            {
                return _hasOkButton;
            }
            set
            {
                Set(ref _hasOkButton, value, "HasOkButton");
            }
        }

        public bool IsClosed
        {
            get
            {
                return _isClosed;
            }
            set
            {
                Set(ref _isClosed, value, "IsClosed");
            }
        }

        public ICommand OkCommand => _okCommand ?? (_okCommand = new RelayCommand<object>(OkCommandExecute, OkCommandCanExecute));

        public forms.DialogResult Result
        {
            get
            {
                return _result;
            }
            set
            {
                Set(ref _result, value, "Result");
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                Set(ref _title, value, "Title");
            }
        }

        protected virtual bool CancelCommandCanExecute(object parameter)
        {
            return true;
        }

        protected virtual void CancelCommandExecute(object parameter)
        {
            IsClosed = true;
            Result = forms.DialogResult.Cancel;
        }

        protected virtual bool ApplyCommandCanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Records OK without setting IsClosed, so the dialog can stay open after applying.
        /// </summary>
        protected virtual void ApplyCommandExecute(object parameter)
        {
            Result = forms.DialogResult.OK;
        }

        protected virtual bool CloseCommandCanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Ends with Result None, which callers checking for OK treat the same as Cancel.
        /// </summary>
        protected virtual void CloseCommandExecute(object parameter)
        {
            IsClosed = true;
            Result = forms.DialogResult.None;
        }

        protected virtual bool OkCommandCanExecute(object parameter)
        {
            return true;
        }

        protected virtual void OkCommandExecute(object parameter)
        {
            IsClosed = true;
            Result = forms.DialogResult.OK;
        }
    }
}
