namespace MELRILIX.Pfx.MDS.Service.StaffCustomField
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class StaffCustomFieldServiceClient : System.ServiceModel.ClientBase<StaffCustomFieldService>, StaffCustomFieldService
    {

        public StaffCustomFieldServiceClient()
        {
        }

        public StaffCustomFieldServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public StaffCustomFieldServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public StaffCustomFieldServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public StaffCustomFieldServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public StaffCustomField CreateStaffCustomField(StaffCustomField staffCustomField)
        {
            StaffCustomField createStaffCustomFieldResult = Channel.CreateStaffCustomField(staffCustomField);
            createStaffCustomFieldResult.FirmCustomField = MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeFirmCustomField(createStaffCustomFieldResult.FirmCustomField);
            return createStaffCustomFieldResult;
        }

        public StaffCustomField UpdateStaffCustomField(StaffCustomField staffCustomField)
        {
            StaffCustomField updateStaffCustomFieldResult = Channel.UpdateStaffCustomField(staffCustomField);

            updateStaffCustomFieldResult.FirmCustomField = MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeFirmCustomField(updateStaffCustomFieldResult.FirmCustomField);
            return updateStaffCustomFieldResult;
        }

        public StaffCustomFieldList GetAllStaffCustomFields()
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffCustomFieldList(Channel.GetAllStaffCustomFields());
        }

        public StaffCustomFieldList GetAllStaffCustomFieldsForDM()
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffCustomFieldList(Channel.GetAllStaffCustomFieldsForDM());
        }

        public StaffCustomFieldList GetAllStaffCustomFieldsForUICategory(string staffCustomFieldUICategoryCd)
        {
            return Channel.GetAllStaffCustomFieldsForUICategory(staffCustomFieldUICategoryCd);
        }

        public StaffCustomField GetStaffCustomFieldDetails(System.Guid firmCustomFieldGuid)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffCustomField(Channel.GetStaffCustomFieldDetails(firmCustomFieldGuid));    
        }

        public FirmCustomFieldList OrderOrReorderStaffCustomFields(FirmCustomFieldList firmCustomFields)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeFirmCustomField(Channel.OrderOrReorderStaffCustomFields(firmCustomFields));
        }

        public StaffCustomFieldValueList CreateCustomFieldValueForStaff(StaffCustomFieldValueList staffCustomFieldValues)
        {
            return Channel.CreateCustomFieldValueForStaff(staffCustomFieldValues);
        }

        public StaffCustomFieldValueList UpdateCustomFieldValueForStaff(StaffCustomFieldValueList staffCustomFieldValueList)
        {
            return Channel.UpdateCustomFieldValueForStaff(staffCustomFieldValueList);
        }

        public CustomFieldValueForStaff GetCustomFieldValueForStaff(System.Guid staffGuid, string staffCustomFieldUICategoryCd)
        {
            CustomFieldValueForStaff customFieldValueForStaff = Channel.GetCustomFieldValueForStaff(staffGuid, staffCustomFieldUICategoryCd);
            customFieldValueForStaff.StaffCustomFields = 
                MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffCustomFieldList(customFieldValueForStaff.StaffCustomFields);
            return customFieldValueForStaff;
        }
    }
}
