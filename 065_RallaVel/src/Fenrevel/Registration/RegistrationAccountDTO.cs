/*
 * Builds an account-registration payload from a view model plus shared settings, serialised
 * through its data-contract members, and supplies the endpoint it is posted to from the configured
 * server address.
 */
using System;
using System.Runtime.Serialization;

namespace Fenrevel.Registration
{
    [DataContract()]
    public class RegistrationAccountDTO : RegistrationDTO
    {
        [DataMember()]
        public string Email { get; set; }

        [DataMember()]
        public string Password { get; set; }

        [DataMember()]
        public string ComputerID { get; set; }

        [DataMember()]
        public string ComputerName { get; set; }

        [DataMember()]
        public string ComputerDescription { get; set; }

        [DataMember()]
        public EnumPCApp PCApp;

        [DataMember()]
        public string Version;

        public RegistrationAccountDTO(RegistrationAccountViewModel RegistrationAccountViewModel)
        {
            Email = RegistrationAccountViewModel.Email;
            Password = RegistrationAccountViewModel.Password;
            ComputerName = RegistrationAccountViewModel.ComputerName;
            ComputerDescription = RegistrationAccountViewModel.ComputerDescription;

            // PCApp and Version come from the settings singleton and the running assembly, not
            // from the view model.
            this.PCApp = RegistrationSettings.Instance.PCApp;
            // Version is the executing assembly's four-part version, for example 1.2.0.0.
            this.Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public override string GetPostUrl()
        {
            string strUrl = RegistrationSettings.Instance.URLServer;

            // A null or empty server address throws instead of producing a relative path.
            if (String.IsNullOrEmpty(strUrl))
            {
                throw new Exception("Web service url is invalid.");
            }
            // No separator is inserted, so the configured address must already end with a slash.
            return strUrl + @"api/RegisterComputers/";
        }
    }
}
