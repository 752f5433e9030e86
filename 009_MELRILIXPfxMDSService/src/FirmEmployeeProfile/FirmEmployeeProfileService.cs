namespace MELRILIX.Pfx.MDS.Service.FirmEmployeeProfile {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmStaffCustomField", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/21/FirmStaffCustomField")]
    public partial class FirmStaffCustomField : EntityObject {
        private string AllowOtherValuesFlgField;
        private string CustomFieldDataTypeCdField;
        private string DefaultValueField;
        private string DescriptionField;
        private byte DisplaySeqNoField;
        private string MandatoryFieldFlgField;
        private decimal MaxNumericValueField;
        private short MaxStringValueLengthField;
        private decimal MinNumericValueField;
        private string NameField;
        private string StaffCustomFieldUICategoryCdField;
        private FirmStaffCustomFieldListValueList FirmStaffCustomFieldListValuesField;
        private StaffCustomFieldValueList StaffCustomFieldValuesField;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string AllowOtherValuesFlg {
            get {
                return this.AllowOtherValuesFlgField;
            }
            set {
                this.AllowOtherValuesFlgField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CustomFieldDataTypeCd {
            get {
                return this.CustomFieldDataTypeCdField;
            }
            set {
                this.CustomFieldDataTypeCdField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DefaultValue {
            get {
                return this.DefaultValueField;
            }
            set {
                this.DefaultValueField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string MandatoryFieldFlg {
            get {
                return this.MandatoryFieldFlgField;
            }
            set {
                this.MandatoryFieldFlgField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public decimal MaxNumericValue {
            get {
                return this.MaxNumericValueField;
            }
            set {
                this.MaxNumericValueField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short MaxStringValueLength {
            get {
                return this.MaxStringValueLengthField;
            }
            set {
                this.MaxStringValueLengthField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public decimal MinNumericValue {
            get {
                return this.MinNumericValueField;
            }
            set {
                this.MinNumericValueField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StaffCustomFieldUICategoryCd {
            get {
                return this.StaffCustomFieldUICategoryCdField;
            }
            set {
                this.StaffCustomFieldUICategoryCdField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public FirmStaffCustomFieldListValueList FirmStaffCustomFieldListValues {
            get {
                return this.FirmStaffCustomFieldListValuesField;
            }
            set {
                this.FirmStaffCustomFieldListValuesField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public StaffCustomFieldValueList StaffCustomFieldValues {
            get {
                return this.StaffCustomFieldValuesField;
            }
            set {
                this.StaffCustomFieldValuesField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmStaffCustomFieldListValue", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/21/FirmStaffCustomFieldListValue")]
    public partial class FirmStaffCustomFieldListValue : EntityObject {
        private System.Guid FirmStaffCustomFieldGuidField;
        private byte DisplaySeqNoField;
        private string ValueTextField;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmStaffCustomFieldGuid {
            get {
                return this.FirmStaffCustomFieldGuidField;
            }
            set {
                this.FirmStaffCustomFieldGuidField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string ValueText {
            get {
                return this.ValueTextField;
            }
            set {
                this.ValueTextField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffCustomFieldValue", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/27/StaffCustomFieldValue")]
    public partial class StaffCustomFieldValue : EntityObject {
        private long StaffIntIDField;
        private string FieldValueField;
        private System.Guid StaffGuidField;
        private System.Guid FirmCustomFieldGuidField;
        private string CustomFieldDataTypeCdField;
        private System.Guid StaffCustomFieldClientListValueGuidField;
        private System.Guid StaffCustomFieldStaffListValueGuidField;
        private System.Guid StaffCustomFieldClientAssociateListValueGuidField;
        private System.Guid StaffCustomFieldOfficeListValueGuidField;
        private System.Guid StaffCustomFieldDeptListValueGuidField;
        private System.Guid StaffCustomFieldDropdownTypeListValueGuidField;
        private System.Guid StaffCustomFieldValueGuidField;
        private System.Guid FieldValueGuidField;
        private string ActualValueNameField;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long StaffIntID {
            get {
                return this.StaffIntIDField;
            }
            set {
                this.StaffIntIDField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string FieldValue {
            get {
                return this.FieldValueField;
            }
            set {
                this.FieldValueField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid FirmCustomFieldGuid {
            get {
                return this.FirmCustomFieldGuidField;
            }
            set {
                this.FirmCustomFieldGuidField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CustomFieldDataTypeCd {
            get {
                return this.CustomFieldDataTypeCdField;
            }
            set {
                this.CustomFieldDataTypeCdField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Guid StaffCustomFieldClientListValueGuid {
            get {
                return this.StaffCustomFieldClientListValueGuidField;
            }
            set {
                this.StaffCustomFieldClientListValueGuidField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.Guid StaffCustomFieldStaffListValueGuid {
            get {
                return this.StaffCustomFieldStaffListValueGuidField;
            }
            set {
                this.StaffCustomFieldStaffListValueGuidField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Guid StaffCustomFieldClientAssociateListValueGuid {
            get {
                return this.StaffCustomFieldClientAssociateListValueGuidField;
            }
            set {
                this.StaffCustomFieldClientAssociateListValueGuidField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Guid StaffCustomFieldOfficeListValueGuid {
            get {
                return this.StaffCustomFieldOfficeListValueGuidField;
            }
            set {
                this.StaffCustomFieldOfficeListValueGuidField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.Guid StaffCustomFieldDeptListValueGuid {
            get {
                return this.StaffCustomFieldDeptListValueGuidField;
            }
            set {
                this.StaffCustomFieldDeptListValueGuidField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public System.Guid StaffCustomFieldDropdownTypeListValueGuid {
            get {
                return this.StaffCustomFieldDropdownTypeListValueGuidField;
            }
            set {
                this.StaffCustomFieldDropdownTypeListValueGuidField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.Guid StaffCustomFieldValueGuid {
            get {
                return this.StaffCustomFieldValueGuidField;
            }
            set {
                this.StaffCustomFieldValueGuidField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public System.Guid FieldValueGuid {
            get {
                return this.FieldValueGuidField;
            }
            set {
                this.FieldValueGuidField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string ActualValueName {
            get {
                return this.ActualValueNameField;
            }
            set {
                this.ActualValueNameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmAreaOfExpertise", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/15/FirmAreaOfExpertise")]
    public partial class FirmAreaOfExpertise : EntityObject {
        private string DescriptionField;
        private long DisplaySeqNoField;
        private string NameField;
        private System.Guid FirmGuidField;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
    }

    /// <summary>
    /// The FirmStaffCustomFieldListValueList class represents a list of firm staff custom field list values.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmStaffCustomFieldListValueList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmStaffCustomFieldListValue")]
    public partial class FirmStaffCustomFieldListValueList : System.Collections.Generic.List<FirmStaffCustomFieldListValue> {
    }

    /// <summary>
    /// The StaffCustomFieldValueList class represents a list of StaffCustomFieldValues.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffCustomFieldValueList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffCustomFieldValue")]
    public partial class StaffCustomFieldValueList : System.Collections.Generic.List<StaffCustomFieldValue> {
    }

    /// <summary>
    /// The FirmAreaOfExpertiseList class represents a list of firm areas of expertise.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmAreaOfExpertiseList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmAreaOfExpertise")]
    public partial class FirmAreaOfExpertiseList : System.Collections.Generic.List<FirmAreaOfExpertise> {
    }

    /// <summary>
    /// The FirmAreaOfExpertiseLevelList class represents a list of FirmAreaOfExpertiseLevel.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmAreaOfExpertiseLevelList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmAreaOfExpertiseLevel")]
    public partial class FirmAreaOfExpertiseLevelList : System.Collections.Generic.List<FirmAreaOfExpertiseLevel> {
    }

    /// <summary>
    /// The FirmStaffCustomFieldList class represents a list of firm staff custom fields.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmStaffCustomFieldList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmStaffCustomField")]
    public partial class FirmStaffCustomFieldList : System.Collections.Generic.List<FirmStaffCustomField> {
    }
}

namespace MELRILIX.Pfx.MDS.Service.FirmEmployeeProfile {
    /// <summary>
    /// Service Class
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class FirmEmployeeProfileServiceClient : System.ServiceModel.ClientBase<FirmEmployeeProfileService>, FirmEmployeeProfileService {
        public FirmEmployeeProfileServiceClient() {
        }

        public FirmEmployeeProfileServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public FirmEmployeeProfileServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public FirmEmployeeProfileServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public FirmEmployeeProfileServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Create method to create firm area of expertise entity.
        /// </summary>
        /// <param name="request">FirmAreaOfExpertise</param>
        public FirmAreaOfExpertise CreateFirmAreaOfExpertise(FirmAreaOfExpertise request) {
            return base.Channel.CreateFirmAreaOfExpertise(request);
        }

        /// <summary>
        /// Update method to update the firm area of expertise details.
        /// </summary>
        /// <param name="request">FirmAreaOfExpertise</param>
        public FirmAreaOfExpertise UpdateFirmAreaOfExpertise(FirmAreaOfExpertise request) {
            return base.Channel.UpdateFirmAreaOfExpertise(request);
        }

        /// <summary>
        /// Manage Area of Expertise to update/new/delete the area of expertise.
        /// </summary>
        /// <param name="areaOfExpertiseList">FirmAreaOfExpertiseList</param>
        public FirmAreaOfExpertiseList ManageAreaOfExpertise(FirmAreaOfExpertiseList areaOfExpertiseList) {
            return base.Channel.ManageAreaOfExpertise(areaOfExpertiseList);
        }

        /// <summary>
        /// GetFirmAreaOfExpertiseFromGUID method to get the firm area of expertise details from unique GUID.
        /// </summary>
        /// <param name="firmAreaOfExpertiseGuid">Guid</param>
        public FirmAreaOfExpertise GetFirmAreaOfExpertiseFromGUID(System.Guid firmAreaOfExpertiseGuid) {
            return base.Channel.GetFirmAreaOfExpertiseFromGUID(firmAreaOfExpertiseGuid);
        }

        /// <summary>
        /// DeleteFirmAreaOfExpertise method to delete Firm Area of Expertise.
        /// </summary>
        /// <param name="firmAreaOfExpertise">FirmAreaOfExpertise</param>
        public void DeleteFirmAreaOfExpertise(FirmAreaOfExpertise firmAreaOfExpertise) {
            base.Channel.DeleteFirmAreaOfExpertise(firmAreaOfExpertise);
        }

        /// <summary>
        /// Create method to create Firm Area of Expertise Level entity.
        /// </summary>
        /// <param name="request">FirmAreaOfExpertiseLevelList</param>
        public FirmAreaOfExpertiseLevelList CreateFirmAreaOfExpertiseLevel(FirmAreaOfExpertiseLevelList request) {
            return base.Channel.CreateFirmAreaOfExpertiseLevel(request);
        }

        /// <summary>
        /// Update method to update Firm Area of Expertise Level details
        /// </summary>
        /// <param name="request">FirmAreaOfExpertiseLevelList</param>
        public FirmAreaOfExpertiseLevelList UpdateFirmAreaOfExpertiseLevel(FirmAreaOfExpertiseLevelList request) {
            return base.Channel.UpdateFirmAreaOfExpertiseLevel(request);
        }

        /// <summary>
        /// Method to get Firm Area of Expertise Level details from unique GUID
        /// </summary>
        /// <param name="firmAreaOfExpertiseLevelGuid">Guid</param>
        public FirmAreaOfExpertiseLevel GetFirmAreaOfExpertiseLevelFromGUID(System.Guid firmAreaOfExpertiseLevelGuid) {
            return base.Channel.GetFirmAreaOfExpertiseLevelFromGUID(firmAreaOfExpertiseLevelGuid);
        }

        /// <summary>
        /// GetFirmAreaOfExpertiseByFirmGUID method to get the firm area of expertise list.
        /// </summary>
        public FirmAreaOfExpertiseList GetFirmAreaOfExpertiseByFirmGUID() {
            return base.Channel.GetFirmAreaOfExpertiseByFirmGUID();
        }

        /// <summary>
        /// GetAllFirmAreaOfExpertiseForDM method to get all the firm area of expertise list.
        /// </summary>
        public FirmAreaOfExpertiseList GetAllFirmAreaOfExpertiseForDM() {
            return base.Channel.GetAllFirmAreaOfExpertiseForDM();
        }

        /// <summary>
        /// GetFirmAreaOfExpertiseLevelFromFirmGUID method to get the firm area of expertise level.
        /// </summary>
        public FirmAreaOfExpertiseLevelList GetFirmAreaOfExpertiseLevelFromFirmGUID() {
            return base.Channel.GetFirmAreaOfExpertiseLevelFromFirmGUID();
        }

        /// <summary>
        /// GetAllFirmAreaOfExpertiseLevelForDM method to get all the firm area of expertise level list.
        /// </summary>
        public FirmAreaOfExpertiseLevelList GetAllFirmAreaOfExpertiseLevelForDM() {
            return base.Channel.GetAllFirmAreaOfExpertiseLevelForDM();
        }

        /// <summary>
        /// DeleteFirmAreaOfExpertiseLevel method to delete Firm Area of Expertise Level.
        /// </summary>
        /// <param name="firmAreaOfExpertiseLevel">FirmAreaOfExpertiseLevel</param>
        public void DeleteFirmAreaOfExpertiseLevel(FirmAreaOfExpertiseLevel firmAreaOfExpertiseLevel) {
            base.Channel.DeleteFirmAreaOfExpertiseLevel(firmAreaOfExpertiseLevel);
        }
        
        /// <summary>
        /// Method to get the all firm staff custom fields
        /// </summary>
        /// <param name="firmGuid">Guid</param>
        public FirmStaffCustomFieldList GetAllFirmStaffCustomFields(System.Guid firmGuid) {
            return base.Channel.GetAllFirmStaffCustomFields(firmGuid);
        }
                
        /// <summary>
        /// The CreateFirmStaffCustomField method  is responsible to create a firmStaffCustomField.
        /// </summary>
        /// <param name="request">FirmStaffCustomField</param>
        public FirmStaffCustomField CreateFirmStaffCustomField(FirmStaffCustomField request) {
            return base.Channel.CreateFirmStaffCustomField(request);
        }

        /// <summary>
        /// The UpdateFirmStaffCustomField method is responsible to update a firmStaffCustomField.
        /// </summary>
        /// <param name="request">FirmStaffCustomField</param>
        public FirmStaffCustomField UpdateFirmStaffCustomField(FirmStaffCustomField request) {
            return base.Channel.UpdateFirmStaffCustomField(request);
        }
        
        /// <summary>
        /// Get Firm staff custom field from firm staff custom field GUID
        /// </summary>
        /// <param name="firmStaffCustomFieldGuid">Guid</param>
        public FirmStaffCustomField GetFirmStafffCustomFieldFromFirmStaffCustomFieldGUID(System.Guid firmStaffCustomFieldGuid) {
            return base.Channel.GetFirmStafffCustomFieldFromFirmStaffCustomFieldGUID(firmStaffCustomFieldGuid);
        }
        
        /// <summary>
        /// Gets all the records from the FirmStaffCustomField
        /// </summary>
        public FirmStaffCustomFieldList GetAllFromFirmStaffCustomField() {
            return base.Channel.GetAllFromFirmStaffCustomField();
        }
        
        /// <summary>
        /// Method to retrieve all the firm staff custom fields for a firm GUID
        /// </summary>
        /// <param name="firmGuid">Guid</param>
        public FirmStaffCustomFieldList GetAllFirmStaffCustomFieldsFirmGuid(System.Guid firmGuid) {
            return base.Channel.GetAllFirmStaffCustomFieldsFirmGuid(firmGuid);
        }
        
        /// <summary>
        /// The DeleteFirmStaffCustomField method is responsible to delete a firmStaffCustomField.
        /// </summary>
        /// <param name="request">FirmStaffCustomField</param>
        public void DeleteFirmStaffCustomField(FirmStaffCustomField request) {
            base.Channel.DeleteFirmStaffCustomField(request);
        }
        
        /// <summary>
        /// Gets all the records from the FirmStaffCustomFieldListValue
        /// </summary>
        public FirmStaffCustomFieldListValueList GetAllFromFirmStaffCustomFieldListValue() {
            return base.Channel.GetAllFromFirmStaffCustomFieldListValue();
        }
        
        /// <summary>
        /// Method to get the firm staff custom field list values from a firm staff custom field int id
        /// </summary>
        /// <param name="firmStaffCustomFieldIntlId">System.Int64</param>
        public FirmStaffCustomFieldListValueList GetFirmStaffCustomFieldListValueByFirmStaffCustomFieldIntId(long firmStaffCustomFieldIntlId) {
            return base.Channel.GetFirmStaffCustomFieldListValueByFirmStaffCustomFieldIntId(firmStaffCustomFieldIntlId);
        }
    }
}
