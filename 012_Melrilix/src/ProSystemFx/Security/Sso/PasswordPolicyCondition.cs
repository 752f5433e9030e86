namespace Melrilix.ProSystemFx.Security.Sso
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "PasswordPolicyCondition", Namespace = "http://MELRILIX.Pfx.Security.DataContracts/2007/07")]
    public class PasswordPolicyCondition : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string LeftParanthesisField;

        private MustContainAtleastOne MustContainAtleastOneField;

        private string RightParanthesisField;

        private string AndOrField;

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
        public string LeftParanthesis
        {
            get
            {
                return this.LeftParanthesisField;
            }
            set
            {
                this.LeftParanthesisField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public MustContainAtleastOne MustContainAtleastOne
        {
            get
            {
                return this.MustContainAtleastOneField;
            }
            set
            {
                this.MustContainAtleastOneField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string RightParanthesis
        {
            get
            {
                return this.RightParanthesisField;
            }
            set
            {
                this.RightParanthesisField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public string AndOr
        {
            get
            {
                return this.AndOrField;
            }
            set
            {
                this.AndOrField = value;
            }
        }
    }
}
