using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// Preferences of an on-premise (OP) server or download client: account, repository and
    /// database settings, run-as credentials, sync schedule, download folders and the remote
    /// office e-mail list. OPServerPreferenceManger stores it with XmlSerializer, so the public
    /// read/write properties form the stored file format.
    /// </summary>
    [Serializable]
    public class OPPreferencesData
    {
        public OPPreferencesData()
        {
            DownloadPathCollection = new List<UserList>();
            EmailAddressList = new BindingList<EmailData>();
        }

        public string AccountNumber { get; set; }
        public string AdminEmailAddress { get; set; }
        public bool ISPrimaryServer { get; set; }
        public bool LicensceInfoUpdated { get; set; }
        public bool FirstTimeServerInstall { get; set; }

        public string DBHostName { get; set; }
        public string DBInstanceName { get; set; }
        public string DBName { get; set; }
        public string DBPort { get; set; }
        public string DBUserName { get; set; }
        public string DBPassWord { get; set; }
        public string FoundationDBHostName { get; set; }
        public string FoundationDBInstanceName { get; set; }

        public string Domain { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsElevatedCredentials { get; set; }

        public string RepositoryLocation { get; set; }
        public bool IsLocalRepositoryConfigured { get; set; }
        public bool ISFirstTimeSync { get; set; }
        public bool ISAutoSync { get; set; }
        public bool ISSyncManual { get; set; }
        public Weekdays ScheduleDay { get; set; }
        public DateTime ScheduleTime { get; set; }
        public bool AutoInstall { get; set; }
        public bool NotifyInstall { get; set; }

        public bool FirstTimeDownload { get; set; }
        public bool PromptBrowseWindowEveryTime { get; set; }
        public bool IsDownloadPathConfigured { get; set; }
        public List<UserList> DownloadPathCollection { get; set; }

        public BindingList<EmailData> EmailAddressList { get; set; }
    }

    /// <summary>
    /// One remote office e-mail address of the OP preferences; IsSelected marks the addresses
    /// that the licence mail goes to.
    /// </summary>
    [Serializable]
    public class EmailData : INotifyPropertyChanged
    {
        private string _emailAddress;
        private bool _isSelected;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; OnPropertyChanged("EmailAddress"); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
