/*
 * Gathers an integration user name and password in a dialog and, on OK, hands them to the main
 * window view model and asks it to connect. Cancel, Next and the extra command do nothing, and the
 * extra command button stays hidden because HasCommand1 returns false.
 */
using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
    public class AccountRightCompanyLoginViewModel : DialogViewModel
    {
        MainWindowViewModel _mainWindow;

        public AccountRightCompanyLoginViewModel(MainWindowViewModel mainWindow) : base(null)
        {
            _mainWindow = mainWindow;
        }
        public override bool CanOk
        {
            get { return true; }
        }

        public override bool CanCancel
        {
            get { return true; }
        }

        public override bool HasCommand1
        {
            get { return false; }
        }

        public override string EnglishName => "Integration Login";

        public override string Command1ButtonName
        {
            // The label is localized, but the button showing it stays hidden while HasCommand1
            // returns false.
            get { return Localization.GetLocalizedLabel("Change SQL", null); }
        }

        string _comment = "";
        public string Comment 
        { 
            get {return _comment;}
            set { _comment = value; OnPropertyChanged(() => Comment); } 
        }
        
        string _userPassword = string.Empty;
        public string UserPassword 
        { 
            get{ return _userPassword; }
            set 
            {
                // Assigning the same text again returns early, so no change notification fires for
                // it.
                if (_userPassword == value) return;
                _userPassword = value;
                OnPropertyChanged("UserPassword"); 
            }
        }

        string _userName = string.Empty;
        public string UserName 
        {
            get { return _userName; }
            set 
            {
                if (_userName == value) return;
                _userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public override void Command1()
        {
        }

        protected override void OnClosingOk()
        {
            // Both credentials are stored on the main window before ConnectToIntegrationCompany
            // runs, so the connection attempt sees what the user typed.
            _mainWindow.IntegrationUserName = UserName;
            _mainWindow.IntegrationPassword = UserPassword;
            _mainWindow.ConnectToIntegrationCompany();
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
    }
}
