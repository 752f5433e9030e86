using System;
using System.Configuration;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Fenrevel.Registration
{
    /// <summary>The desktop program a computer is registered for.</summary>
    public enum EnumPCApp
    {
        RallaVel = 1,
    }

    /// <summary>A request to the licence server; each kind names its own address under URLServer.</summary>
    [DataContract]
    public abstract class RegistrationDTO
    {
        public abstract string GetPostUrl();
    }

    /// <summary>
    /// Where the licence server is (appSetting "URLServer", ending in a slash) and which program
    /// asks. There is no default address: without the setting every request fails.
    /// </summary>
    public sealed class RegistrationSettings
    {
        public static RegistrationSettings Instance { get; } = new RegistrationSettings();

        private RegistrationSettings()
        {
            URLServer = ConfigurationManager.AppSettings["URLServer"];
            PCApp = EnumPCApp.RallaVel;
        }

        public string URLServer { get; set; }
        public EnumPCApp PCApp { get; set; }
    }

    /// <summary>What the user enters to register this computer with an account.</summary>
    public class RegistrationAccountViewModel : INotifyPropertyChanged
    {
        private string _email;
        private string _password;
        private string _computerName = Environment.MachineName;
        private string _computerDescription;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Email { get => _email; set { _email = value; OnPropertyChanged(nameof(Email)); } }
        public string Password { get => _password; set { _password = value; OnPropertyChanged(nameof(Password)); } }
        public string ComputerName { get => _computerName; set { _computerName = value; OnPropertyChanged(nameof(ComputerName)); } }
        public string ComputerDescription { get => _computerDescription; set { _computerDescription = value; OnPropertyChanged(nameof(ComputerDescription)); } }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>The server's answer to a registration: the identity this computer uses from then on.</summary>
    [DataContract]
    public class RegistrationResponseDTO
    {
        [DataMember]
        public string ComputerID { get; set; }

        [DataMember]
        public string AuthKey { get; set; }
    }

    /// <summary>A request for this computer's licensed features.</summary>
    [DataContract]
    public class FeatureRequestDTO : RegistrationDTO
    {
        [DataMember]
        public string ComputerID { get; set; }

        [DataMember]
        public string AuthKey { get; set; }

        [DataMember]
        public EnumPCApp PCApp { get; set; }

        public override string GetPostUrl()
        {
            string strUrl = RegistrationSettings.Instance.URLServer;
            if (String.IsNullOrEmpty(strUrl))
            {
                throw new Exception("Web service url is invalid.");
            }
            return strUrl + @"api/Features/";
        }
    }
}
