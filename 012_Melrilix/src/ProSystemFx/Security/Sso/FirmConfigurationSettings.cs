namespace Melrilix.ProSystemFx.Security.Sso
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "FirmConfigurationSettings", Namespace = "http://MELRILIX.Pfx.Security.DataContracts/2007/07")]
    public class FirmConfigurationSettings : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Guid FirmGuidField;

        private bool AllowSavePasswordField;

        private bool CreditHoldField;

        private bool IsCustomSecurityQuestionExistField;

        private bool IsPasswordEmailEnabledField;

        private bool IsPasswordExpirationEmailEnabledField;

        private int LaptopCheckoutTimeField;

        private AuthenticationMode ModeOfAuthenticationField;

        private int[] PasswordExpiryListField;

        private int PasswordExpiryTimeField;

        private int PasswordHistoryField;

        private int[] PasswordHistoryListField;

        private PolicyMode PasswordPolicyModeField;

        private int ScheduleUserSyncField;

        private PolicyMode SecurityQuestionPolicyModeField;

        private PfxQuestionAnswer[] SecurityQuestionsField;

        private int SessionTimeOutField;

        private int[] SessionTimeoutListField;

        private PasswordPolicy PasswordPolicyField;

        private bool IsCustomPasswordPolicyExistField;

        private string AuthroizationHostAddressField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public System.Guid FirmGuid
        {
            get
            {
                return this.FirmGuidField;
            }
            set
            {
                this.FirmGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 1)]
        public bool AllowSavePassword
        {
            get
            {
                return this.AllowSavePasswordField;
            }
            set
            {
                this.AllowSavePasswordField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 2)]
        public bool CreditHold
        {
            get
            {
                return this.CreditHoldField;
            }
            set
            {
                this.CreditHoldField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public bool IsCustomSecurityQuestionExist
        {
            get
            {
                return this.IsCustomSecurityQuestionExistField;
            }
            set
            {
                this.IsCustomSecurityQuestionExistField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 4)]
        public bool IsPasswordEmailEnabled
        {
            get
            {
                return this.IsPasswordEmailEnabledField;
            }
            set
            {
                this.IsPasswordEmailEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 5)]
        public bool IsPasswordExpirationEmailEnabled
        {
            get
            {
                return this.IsPasswordExpirationEmailEnabledField;
            }
            set
            {
                this.IsPasswordExpirationEmailEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 6)]
        public int LaptopCheckoutTime
        {
            get
            {
                return this.LaptopCheckoutTimeField;
            }
            set
            {
                this.LaptopCheckoutTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 7)]
        public AuthenticationMode ModeOfAuthentication
        {
            get
            {
                return this.ModeOfAuthenticationField;
            }
            set
            {
                this.ModeOfAuthenticationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 8)]
        public int[] PasswordExpiryList
        {
            get
            {
                return this.PasswordExpiryListField;
            }
            set
            {
                this.PasswordExpiryListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 9)]
        public int PasswordExpiryTime
        {
            get
            {
                return this.PasswordExpiryTimeField;
            }
            set
            {
                this.PasswordExpiryTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 10)]
        public int PasswordHistory
        {
            get
            {
                return this.PasswordHistoryField;
            }
            set
            {
                this.PasswordHistoryField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 11)]
        public int[] PasswordHistoryList
        {
            get
            {
                return this.PasswordHistoryListField;
            }
            set
            {
                this.PasswordHistoryListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 12)]
        public PolicyMode PasswordPolicyMode
        {
            get
            {
                return this.PasswordPolicyModeField;
            }
            set
            {
                this.PasswordPolicyModeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 13)]
        public int ScheduleUserSync
        {
            get
            {
                return this.ScheduleUserSyncField;
            }
            set
            {
                this.ScheduleUserSyncField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 14)]
        public PolicyMode SecurityQuestionPolicyMode
        {
            get
            {
                return this.SecurityQuestionPolicyModeField;
            }
            set
            {
                this.SecurityQuestionPolicyModeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 15)]
        public PfxQuestionAnswer[] SecurityQuestions
        {
            get
            {
                return this.SecurityQuestionsField;
            }
            set
            {
                this.SecurityQuestionsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 16)]
        public int SessionTimeOut
        {
            get
            {
                return this.SessionTimeOutField;
            }
            set
            {
                this.SessionTimeOutField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 17)]
        public int[] SessionTimeoutList
        {
            get
            {
                return this.SessionTimeoutListField;
            }
            set
            {
                this.SessionTimeoutListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 18)]
        public PasswordPolicy PasswordPolicy
        {
            get
            {
                return this.PasswordPolicyField;
            }
            set
            {
                this.PasswordPolicyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 19)]
        public bool IsCustomPasswordPolicyExist
        {
            get
            {
                return this.IsCustomPasswordPolicyExistField;
            }
            set
            {
                this.IsCustomPasswordPolicyExistField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 20)]
        public string AuthroizationHostAddress
        {
            get
            {
                return this.AuthroizationHostAddressField;
            }
            set
            {
                this.AuthroizationHostAddressField = value;
            }
        }
    }
}
