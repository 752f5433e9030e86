namespace Melrilix.ProSystemFx.Security.Sso
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "PasswordPolicy", Namespace = "http://MELRILIX.Pfx.Security.DataContracts/2007/07")]
    public class PasswordPolicy : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private int MinimumLengthField;

        private int MaximumLengthField;

        private bool AllowUserIdInPasswordField;

        private PasswordPolicyCondition[] ConditionsField;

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
        public int MinimumLength
        {
            get
            {
                return this.MinimumLengthField;
            }
            set
            {
                this.MinimumLengthField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 1)]
        public int MaximumLength
        {
            get
            {
                return this.MaximumLengthField;
            }
            set
            {
                this.MaximumLengthField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 2)]
        public bool AllowUserIdInPassword
        {
            get
            {
                return this.AllowUserIdInPasswordField;
            }
            set
            {
                this.AllowUserIdInPasswordField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public PasswordPolicyCondition[] Conditions
        {
            get
            {
                return this.ConditionsField;
            }
            set
            {
                this.ConditionsField = value;
            }
        }
    }
}
