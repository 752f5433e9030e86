namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmNoteCategory", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/13/FirmNoteCategory")]
    public partial class FirmNoteCategory : MELRILIX.Pfx.MDS.Service.Firm.EntityObject
    {
        
        private System.Guid FirmGuidField;
        
        private string NameField;

        private string DescriptionField;

        private long DisplaySeqNoField;

        private bool SuccessFlagField;

        private stringList ExceptionMessagesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public long DisplaySeqNo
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool SuccessFlag
        {
            get
            {
                return this.SuccessFlagField;
            }
            set
            {
                this.SuccessFlagField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public stringList ExceptionMessages
        {
            get
            {
                return this.ExceptionMessagesField;
            }
            set
            {
                this.ExceptionMessagesField = value;
            }
        }
    }
}
