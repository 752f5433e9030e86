/*
 * Base for dialog view models kept on the static stack MainWindowViewModel.CurrentDialogsVM. Each
 * instance pushes itself in the constructor. Ok and Cancel run the subclass hook, record a data
 * change on the selected forecast if there is one, pop the top of the stack and refresh the main
 * window; Ok also refreshes the dialog left on top. Subclasses supply EnglishName, which is
 * localized into Name, and the three hooks, while the virtual members give default button states.
 * The OnPropertyChanged override adds CanCancel and CanOk notifications to every change.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public abstract class DialogViewModel : ViewModelBase, IDialogViewModel
    {
        /// <summary>
        /// Built lazily with tab 0. Building it pushes another dialog onto the stack, which is
        /// popped again at once, so this dialog stays on top.
        /// </summary>
        private AdministrationViewModel _adminVM;
        public RelayCommand OkCommand { get; set; }
        public RelayCommand CancelCommand { get; set; }
        public RelayCommand NextCommand { get; set; }

        /// <summary>
        /// Defaults to true, and every assignment raises a notification even when the value is
        /// unchanged.
        /// </summary>
        private bool _activated = true;
        protected int _selectedTabIndex;
        private bool _canCancel = true;
        private bool _canOk = true;
        /// <summary>
        /// Subclasses set this to report an accepted OK. Its setter raises no notification.
        /// </summary>
        private bool bValidOK = false;

        public abstract string EnglishName { get; }
        protected abstract void OnClosingOk();
        protected abstract void OnClosingCancel();
        protected abstract void OnNext();
        /// <summary>
        /// Both Forecast and ForecastVM come from the main window's selected forecast. Forecast is
        /// null when no forecast is selected.
        /// </summary>
        public virtual Dalrilia.Model.Forecast Forecast {
            get {
                if (ForecastVM == null) {
                    return null;
                }
                return ForecastVM.Forecast;
            }
        }

        public bool Activated
        {
            get { return _activated; }
            set
            {
                _activated = value;
                OnPropertyChanged(() => Activated);
            }
        }

        public virtual ForecastViewModel ForecastVM {
            get {
                return MainWindowViewModel.MainWindowVM.SelectedForecastVM;
            }
        }

        public virtual TabbedViewModel PeriodsTabbedVM {
            get {
                return ForecastVM.PeriodsTabbedVM;
            }
        }

        public virtual AdministrationViewModel AdminVM {
            get {
                if (_adminVM == null) {
                    _adminVM = new AdministrationViewModel(0);
                    // The pop happens only when the new instance is exactly the top entry;
                    // otherwise it stays on the stack.
                    if (MainWindowViewModel.CurrentDialogsVM.Count > 0 && MainWindowViewModel.CurrentDialogsVM.Peek() == _adminVM) {
                        MainWindowViewModel.CurrentDialogsVM.Pop();
                    }
                }
                return _adminVM;
            }
        }

        public virtual bool CanCancel {
            get { return _canCancel; }
        }

        public virtual bool CanOk {
            get { return _canOk; }
        }

        public virtual bool ShowNext {
            get { return false; }
        }

        public virtual bool ShowCancel {
            get { return true; }
        }

        public virtual bool CanRefresh {
            get { return false; }
        }

        public override string Name {
            get { return Localization.GetLocalizedLabel(EnglishName); }
        }

        public virtual bool HasCommand1 {
            get { return false; }
        }

        public virtual bool Command1WillClose {
            get { return true; }
        }

        public virtual string Command1ButtonName {
            get { return null; }
        }
        public virtual void Command1() { }

        /// <summary>
        /// Assigning the same value does nothing. A change raises three notifications, and through
        /// the override each of those also re-raises CanCancel.
        /// </summary>
        public int SelectedTabIndex {
            get { return _selectedTabIndex; }
            set {
                if (_selectedTabIndex == value) {
                    return;
                }
                _selectedTabIndex = value;
                OnPropertyChanged(() => SelectedTabIndex);
                OnPropertyChanged(() => CanOk);
                OnPropertyChanged(() => CanCancel);
            }
        }

        /// <summary>
        /// Because base constructors run first, every subclass instance is already on the stack
        /// before its own constructor body runs.
        /// </summary>
        public DialogViewModel(object obj = null) : base(obj) {
            MainWindowViewModel.CurrentDialogsVM.Push(this);
        }

        public void Next() {
            // Cancels this dialog, then runs OnNext.
            Cancel();
            OnNext();
        }

        /// <summary>
        /// The hook runs first so its changes are in place before RecordDataChanged and the
        /// refreshes. The pop removes whatever entry is on top, and then that dialog's successor on
        /// top is refreshed.
        /// </summary>
        public void Ok() {
            OnClosingOk();
            if (ForecastVM != null) {
                ForecastVM.RecordDataChanged();
            }
            if (MainWindowViewModel.CurrentDialogsVM.Count > 0) {
                MainWindowViewModel.CurrentDialogsVM.Pop();
            }
            if (MainWindowViewModel.CurrentDialogsVM.Count > 0) {
                MainWindowViewModel.CurrentDialogsVM.Peek().Refresh();
            }
            MainWindowViewModel.MainWindowVM.Refresh();
        }

        /// <summary>
        /// Unlike Ok, this refreshes only the main window and not the dialog left on top of the
        /// stack.
        /// </summary>
        public void Cancel() {
            OnClosingCancel();
            if (ForecastVM != null) {
                ForecastVM.RecordDataChanged();
            }
            if (MainWindowViewModel.CurrentDialogsVM.Count > 0) {
                MainWindowViewModel.CurrentDialogsVM.Pop();
            }
            MainWindowViewModel.MainWindowVM.Refresh();
        }

        /// <summary>
        /// Every change also raises CanCancel, and re-enables Ok if it was off.
        /// </summary>
        internal override void OnPropertyChanged(string propertyName) {
            // While _canCancel is true, CanCancel is raised alongside every property. CanOk is
            // raised only when it goes from false to true.
            if (_canCancel) {
                base.OnPropertyChanged("CanCancel");
            }
            if (!_canOk) {
                _canOk = true;
                base.OnPropertyChanged("CanOk");
            }
            base.OnPropertyChanged(propertyName);
        }

        public bool ValidOK {
            get {
                return bValidOK;
            }
            set {
                if (bValidOK == value)
                    return;
                bValidOK = value;
            }
        }

    }
}
