// Data contracts that this service's generated files name and do not hold: copies of the same contracts generated for ActivityLog.
namespace MELRILIX.Pfx.MDS.Service.Firm {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "LuEntity", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2008/03/24/LuEntity")]
    public partial class LuEntity : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string CodeField;

        private string NameField;

        private string DescriptionField;

        private byte DisplaySeqNoField;

        private bool DefaultFlagField;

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
        public string Code
        {
            get
            {
                return this.CodeField;
            }
            set
            {
                this.CodeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 2)]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public byte DisplaySeqNo
        {
            get
            {
                return this.DisplaySeqNoField;
            }
            set
            {
                this.DisplaySeqNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 4)]
        public bool DefaultFlag
        {
            get
            {
                return this.DefaultFlagField;
            }
            set
            {
                this.DefaultFlagField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name = "LuEntityList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "LuEntity")]
    public partial class LuEntityList : System.Collections.Generic.List<LuEntity>
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="stringList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="string")]
    public class stringList : System.Collections.Generic.List<string> {
    }
    [System.Runtime.Serialization.DataContractAttribute(Name="Criteria", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Firm")]
    public partial class Criteria {
    }
    [System.Runtime.Serialization.DataContractAttribute(Name="InitialSetup", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Firm")]
    public partial class InitialSetup {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WelcomeDetails WelcomeDetails { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public FirmDetail FirmDetail { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public FirmOfficeList FirmOffices { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public FirmDefaultSetup FirmDefaultSetup { get; set; }
    }
}
