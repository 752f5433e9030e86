using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Net.Security;
using System.ServiceModel;

namespace MELRILIX.Pfx.MDS.Service.FirmEmployeeOrganizationService {
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough()]
    public class FirmEmployeeOrganizationServiceClient : ClientBase<FirmEmployeeOrganizationService>, FirmEmployeeOrganizationService {

        public FirmEmployeeOrganizationServiceClient() {
        }

        public FirmEmployeeOrganizationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        /// <summary>
        /// When initialized this way the remote address should specify the host name and port in any environment the application is deployed to.
        /// </summary>
        public FirmEmployeeOrganizationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public FirmEmployeeOrganizationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public FirmEmployeeOrganizationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public FirmPositionList CreateFirmPositions(FirmPositionList firmPositions) {
            return base.Channel.CreateFirmPositions(firmPositions);
        }

        public FirmPositionList UpdateFirmPositions(FirmPositionList firmPositions) {
            return base.Channel.UpdateFirmPositions(firmPositions);
        }

        public FirmPosition GetFirmPositionFromFirmPositionGUID(System.Guid firmPositionGuid) {
            return base.Channel.GetFirmPositionFromFirmPositionGUID(firmPositionGuid);
        }

        public FirmPositionList GetFirmPositionFromFirmGUID() {
            return base.Channel.GetFirmPositionFromFirmGUID();
        }

        public FirmPositionList GetAllFromFirmPosition() {
            return base.Channel.GetAllFromFirmPosition();
        }

        public FirmPositionList GetAllFromFirmPositionForDM() {
            return base.Channel.GetAllFromFirmPositionForDM();
        }

        public void DeleteFirmPositions(FirmPositionList firmPositions) {
            base.Channel.DeleteFirmPositions(firmPositions);
        }
    }
}
