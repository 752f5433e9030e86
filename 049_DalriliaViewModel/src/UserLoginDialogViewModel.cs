/*
 * Collects a user name and password and logs in through UserMaintenance when the dialog is
 * accepted. When opened from SelectDatabaseForecastViewModel, an extra "Change SQL" command
 * switches that parent to tab 1, and a successful log-in refreshes it and the main window. An
 * existing session for the same user can be replaced after confirmation. Invalid credentials show
 * a message and reopen a fresh login dialog for the same parent.
 */
using System;
using System.Windows;

using Dalrilia.Common;
using Dalrilia.Model;
using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
    #region Login to Dalrilia

    public class UserLoginDialogViewModel : DialogViewModel
    {
        SelectDatabaseForecastViewModel _selectDatabaseForecastVM;

        public override bool CanOk { get { return true; } }
        public override bool CanCancel { get { return true; } }
        /// <summary>
        /// The extra command is offered only when the dialog was built with a parent view model.
        /// </summary>
        public override bool HasCommand1 { get { return _selectDatabaseForecastVM != null; } }

        public override string EnglishName
        {
            get { return "Login to Dalrilia"; }
        }

        public override string Command1ButtonName
        {
            get
            {
                return DataAccessLayer.Localization.GetLocalizedLabel("Change SQL");
            }
        }

        public string Comment
        {
            get
            {
                // Builds text of the form server\[database] from the current connection details.
                return "You are logging into database '" + 
                    DalriliaDb.DatabaseDetails.ServerName + "\\[" + DalriliaDb.DatabaseDetails.DatabaseName + "]'";
            }
        }

        //=================================================================================

        public UserLoginDialogViewModel(SelectDatabaseForecastViewModel selectDatabaseForecastVM)
            : base(null)
        {
            _selectDatabaseForecastVM = selectDatabaseForecastVM;
        }

        public UserLoginDialogViewModel()
            : base(null)
        {
        }

        //=================================================================================

        public override void Command1()
        {
            // Switches the parent dialog to tab index 1.
            _selectDatabaseForecastVM.SelectedTabIndex = 1;
        }

        protected override void OnClosingOk()
        {
            try
            {
                // The third argument is false on the first attempt and true only after the user
                // agrees to close the existing session.
                UserMaintenance.UserLogIn(UserName, UserPassword, false);
            }
            // Someone is already logged in with this username and UserSessionMode in System
            catch (UserAlreadyInUseException e)
            {
                // The message text starts with the exception's type name, followed by the question
                // and the warning.
                if (DialogFactory.ShowMessageBoxYesNo(e.GetType().Name +
                    Environment.NewLine + Environment.NewLine +
                    "Do you want to close this user session and logon again? " + Environment.NewLine + Environment.NewLine +
                    "Note: Removing users from the system whilst they are currently working in the program could cause data corruption."))
                {
                    UserMaintenance.UserLogIn(UserName, UserPassword, true);
                }
                else
                {
                    // Declining skips the refresh, so nothing is updated.
                    return;
                }
            }
            // UserName or Password cannot be found
            catch (InvalidUsernameOrPasswordException e)
            {
                // Invalid Login attempt.
                DialogFactory.ShowMessageBoxOk(e.GetType().Name);

                // After an invalid attempt, a new login dialog is opened for the same parent, and
                // this one returns without refreshing.
                DialogFactory.ShowDialog(new UserLoginDialogViewModel(_selectDatabaseForecastVM));
                return;
            }

            // Reached only after a successful log-in; it refreshes the parent and the main window
            // for the new user.
            _selectDatabaseForecastVM.Refresh();
            MainWindowViewModel.MainWindowVM.UpdateDalrilia();
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }

        //=========================================================================
        public string UserPassword
        {
            get { return _userPassword; }
            set
            {
                // Equal values return early, so no change notification is raised.
                if (_userPassword == value)
                    return;

                _userPassword = value;

                OnPropertyChanged("UserPassword");
            }
        }

        /// <summary>
        /// Starts empty, so the log-in call gets empty strings rather than null if nothing is
        /// entered.
        /// </summary>
        private string _userPassword = String.Empty;

        public string UserName
        {
            get { return _userName; }
            set
            {
                if (_userName == value)
                    return;

                _userName = value;

                OnPropertyChanged("UserName");
            }
        }

        private string _userName = String.Empty;
    }

    #endregion // Login to Dalrilia
}
