// Data contracts that this service's generated files name and do not hold: copies of the same contracts generated for ClientContact.
namespace MELRILIX.Pfx.MDS.Service.ClientNote {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientContactNoteList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientContactNote")]
    public class ClientContactNoteList : System.Collections.Generic.List<ClientContactNote> {
    }
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientNote", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ClientNote")]
    public partial class ClientNote {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDateTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdatedDateTime { get; set; }
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientNoteList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientNote")]
    public class ClientNoteList : System.Collections.Generic.List<ClientNote> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientContactNote", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ClientNote")]
    public partial class ClientContactNote {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDateTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdatedDateTime { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientContactNoteDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ClientNote")]
    public partial class ClientContactNoteDetails {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClientContactNoteList ClientContactNote { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Suffix Suffix { get; set; }
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientNoteDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientNoteDetails")]
    public class ClientNoteDetailsList : System.Collections.Generic.List<ClientNoteDetails> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientNoteDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ClientNote")]
    public partial class ClientNoteDetails {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDateTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdatedDateTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Suffix Suffix { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Suffix", Namespace="http://schemas.example/ProSystemfx/MDS/2007/03/15/Suffix")]
    public class Suffix : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string DescriptionField;
        
        private string NameField;
        
        private string CodeField;
        
        private byte DisplaySeqNoField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
    }
}
