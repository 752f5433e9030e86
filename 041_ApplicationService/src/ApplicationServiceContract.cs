using System;
using System.Collections.Generic;
using Melrilix.Prosystemfx.Osd.Common;
using Melrilix.Prosystemfx.Osd.DataContracts;
namespace ApplicationService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ApplicationServiceClient : System.ServiceModel.ClientBase<ApplicationService.IApplicationService>, ApplicationService.IApplicationService
    {
        private string secureAuth = string.Empty;
        public ApplicationServiceClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public ApplicationServiceClient(string endpointConfigurationName, string secureAuth) : base(endpointConfigurationName)
        {
            this.secureAuth = secureAuth;
        }

        public AccountApplications GetTaxAccountApplications(int accountID)
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                return base.Channel.GetTaxAccountApplications(accountID);
            }
        }

        public List<Application> GetApplicationVersionDetails()
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                Utilities.AddCustomHeader(secureAuth);
                return base.Channel.GetApplicationVersionDetails();
            }
        }
        public List<Application> GetApplications()
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                Utilities.AddCustomHeader(secureAuth);
                return base.Channel.GetApplications();
            }
        }

        public List<ApplicationVersion> GetApplicationVersions(string appID)
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                Utilities.AddCustomHeader(secureAuth);
                return base.Channel.GetApplicationVersions(appID);
            }
        }

        public void SaveApplicationVersion(ApplicationVersion appVersion)
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                Utilities.AddCustomHeader(secureAuth);
                base.Channel.SaveApplicationVersion(appVersion);
            }
        }

        public void DeleteApplicationVersion(int AppVersionID)
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                Utilities.AddCustomHeader(secureAuth);
                base.Channel.DeleteApplicationVersion(AppVersionID);
            }
        }

        public AccountApplications GetAccountApplications()
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                Utilities.AddCustomHeader(secureAuth);
                return base.Channel.GetAccountApplications();
            }
        }

        public void NewReleaseNotification(ReleaseVersion releaseVersion)
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                Utilities.AddReleaseNotificationKey(secureAuth);
                base.Channel.NewReleaseNotification(releaseVersion);
            }
        }
        public List<EmailDetail> GetBatchEmails(EmailSearchParameter parameter)
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                Utilities.AddCustomHeader(secureAuth);
                return base.Channel.GetBatchEmails(parameter);            
            }
        }
        public  EmailDetail GetEmailDetails(int OSDEmailID)
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                Utilities.AddCustomHeader(secureAuth);
                return base.Channel.GetEmailDetails(OSDEmailID);
            }
        }
        public bool ReProcessEmailMaster(int OSDEmailMasterID)
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                Utilities.AddCustomHeader(secureAuth);
                return base.Channel.ReProcessEmailMaster(OSDEmailMasterID);
            }
        }
        public bool ReSubmitEmail(int OSDEmailID)
        {
            using (new System.ServiceModel.OperationContextScope(base.InnerChannel))
            {
                Utilities.AddCustomHeader(secureAuth);
                return base.Channel.ReSubmitEmail(OSDEmailID);
            }
        }
    }
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Melrilix.ProSystemFx.ApplicationService/2010/06", ConfigurationName="ApplicationService.IApplicationService", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IApplicationService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetTaxAccountApplic" +
            "ations", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetTaxAccountApplic" +
            "ationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetTaxAccountApplic" +
            "ationsValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetTaxAccountApplic" +
            "ationsSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        AccountApplications GetTaxAccountApplications(int accountID);

        [System.ServiceModel.OperationContractAttribute(Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplicationVe" +
            "rsionDetails", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplicationVe" +
            "rsionDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplicationVe" +
            "rsionDetailsSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplicationVe" +
            "rsionDetailsValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        List<Application> GetApplicationVersionDetails();

        [System.ServiceModel.OperationContractAttribute(Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplications" +
            "", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplications" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplications" +
            "ValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplications" +
            "SystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        List<Application> GetApplications();

        [System.ServiceModel.OperationContractAttribute(Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplicationVe" +
            "rsions", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplicationVe" +
            "rsionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplicationVe" +
            "rsionsValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetApplicationVe" +
            "rsionsSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        List<ApplicationVersion> GetApplicationVersions(string appID);

        [System.ServiceModel.OperationContractAttribute(Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/SaveApplicati" +
            "onVersion", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/SaveApplicati" +
            "onVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/SaveApplicati" +
            "onVersionValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/SaveApplicati" +
            "onVersionSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        void SaveApplicationVersion(ApplicationVersion appVersion);

        [System.ServiceModel.OperationContractAttribute(Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/DeleteApplica" +
            "tionVersion", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/DeleteApplica" +
            "tionVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/DeleteApplica" +
            "tionVersionSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/DeleteApplica" +
            "tionVersionValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        void DeleteApplicationVersion(int AppVersionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetAccountApp" +
            "lications", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetAccountApp" +
            "licationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetAccountApp" +
            "licationsSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetAccountApp" +
            "licationsValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        AccountApplications GetAccountApplications();

        [System.ServiceModel.OperationContractAttribute(Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/NewReleaseNot" +
            "ification", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/NewReleaseNot" +
            "ificationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/NewReleaseNot" +
            "ificationValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/NewReleaseNot" +
            "ificationSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        void NewReleaseNotification(ReleaseVersion releaseVersion);

        [System.ServiceModel.OperationContractAttribute(Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetBatchEmail" +
            "s", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetBatchEmail" +
            "sResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetBatchEmail" +
            "sValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetBatchEmail" +
            "sSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        List<EmailDetail> GetBatchEmails(EmailSearchParameter parameter);

        [System.ServiceModel.OperationContractAttribute(Action="http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetEmailDeta" +
            "ils", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetEmailDeta" +
            "ilsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetBatchEmail" +
            "sSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetBatchEmail" +
            "sValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        EmailDetail GetEmailDetails(int OSDEmailID);
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/ReProcessEmailM" +
           "aster", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/ReProcessEmailM" +
           "asterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetBatchEmail" +
           "sSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetBatchEmail" +
           "sValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        bool ReProcessEmailMaster(int OSDEmailMasterID);

        [System.ServiceModel.OperationContractAttribute(Action = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/ReSubmitEmail" +
           "", ReplyAction = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/ReSubmitEmail" +
           "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.SystemFaultContract), Action = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetBatchEmail" +
           "sSystemFaultContractFault", Name = "SystemFaultContract", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Prosystemfx.Osd.Common.Faults.ValidationFault), Action = "http://Melrilix.ProSystemFx.ApplicationService/2010/06/IApplicationService/GetBatchEmail" +
           "sValidationFaultFault", Name = "ValidationFault", Namespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06")]
        bool ReSubmitEmail(int OSDEmailID);
    }

}
