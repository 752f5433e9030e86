using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ComponentModel;

namespace Dalrilia.ViewModel.online_licensing
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetNewLicenseRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string appid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string serialno;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string systemid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string company;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string computername;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ipaddress;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string email;
        
        public GetNewLicenseRequestBody()
        {
        }
        
        public GetNewLicenseRequestBody(string appid, string serialno, string systemid, string company, string computername, string ipaddress, string email)
        {
            this.appid = appid;
            this.serialno = serialno;
            this.systemid = systemid;
            this.company = company;
            this.computername = computername;
            this.ipaddress = ipaddress;
            this.email = email;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GenerateDemoLicenseRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string appid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string serialno;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string systemid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string company;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string computername;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ipaddress;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string email;
        
        public GenerateDemoLicenseRequestBody()
        {
        }
        
        public GenerateDemoLicenseRequestBody(string appid, string serialno, string systemid, string company, string computername, string ipaddress, string email)
        {
            this.appid = appid;
            this.serialno = serialno;
            this.systemid = systemid;
            this.company = company;
            this.computername = computername;
            this.ipaddress = ipaddress;
            this.email = email;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="online_licensing.Service1Soap")]
    public interface Service1Soap
    {
        
        // CODEGEN: Generating message contract since the operation DeActivateLicense is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeActivateLicense", ReplyAction="*")]
        DeActivateLicenseResponse DeActivateLicense(DeActivateLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeActivateLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<DeActivateLicenseResponse> DeActivateLicenseAsync(DeActivateLicenseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetLicense", ReplyAction = "*")]
        GetLicenseResponse GetLicense(GetLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLicenseResponse> GetLicenseAsync(GetLicenseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/LogVersion", ReplyAction = "*")]
        LogVersionResponse LogVersion(LogVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LogVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<LogVersionResponse> LogVersionAsync(LogVersionRequest request);
        
        // CODEGEN: Generating message contract since the operation GetNewLicense is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNewLicense", ReplyAction="*")]
        GetNewLicenseResponse GetNewLicense(GetNewLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNewLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<GetNewLicenseResponse> GetNewLicenseAsync(GetNewLicenseRequest request);
        
        // CODEGEN: Generating message contract since the operation GetDemoLicense is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDemoLicense", ReplyAction="*")]
        GetDemoLicenseResponse GetDemoLicense(GetDemoLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDemoLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDemoLicenseResponse> GetDemoLicenseAsync(GetDemoLicenseRequest request);
        
        // CODEGEN: Generating message contract since the operation GenerateDemoLicense is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GenerateDemoLicense", ReplyAction="*")]
        GenerateDemoLicenseResponse GenerateDemoLicense(GenerateDemoLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GenerateDemoLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<GenerateDemoLicenseResponse> GenerateDemoLicenseAsync(GenerateDemoLicenseRequest request);

    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Service1SoapClient : System.ServiceModel.ClientBase<Service1Soap>, Service1Soap
    {
        
        public Service1SoapClient()
        {
        }
        
        public Service1SoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public Service1SoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public Service1SoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public Service1SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Dalrilia.ViewModel.online_licensing.DeActivateLicenseResponse online_licensing.Service1Soap.DeActivateLicense(Dalrilia.ViewModel.online_licensing.DeActivateLicenseRequest request)
        {
            return base.Channel.DeActivateLicense(request);
        }
        
        public string DeActivateLicense(string appid, string serialno, string systemid, string company, string computername)
        {
            Dalrilia.ViewModel.online_licensing.DeActivateLicenseRequest inValue = new Dalrilia.ViewModel.online_licensing.DeActivateLicenseRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.DeActivateLicenseRequestBody();
            inValue.Body.appid = appid;
            inValue.Body.serialno = serialno;
            inValue.Body.systemid = systemid;
            inValue.Body.company = company;
            inValue.Body.computername = computername;
            Dalrilia.ViewModel.online_licensing.DeActivateLicenseResponse retVal = ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).DeActivateLicense(inValue);
            return retVal.Body.DeActivateLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.DeActivateLicenseResponse> Dalrilia.ViewModel.online_licensing.Service1Soap.DeActivateLicenseAsync(Dalrilia.ViewModel.online_licensing.DeActivateLicenseRequest request)
        {
            return base.Channel.DeActivateLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.DeActivateLicenseResponse> DeActivateLicenseAsync(string appid, string serialno, string systemid, string company, string computername)
        {
            Dalrilia.ViewModel.online_licensing.DeActivateLicenseRequest inValue = new Dalrilia.ViewModel.online_licensing.DeActivateLicenseRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.DeActivateLicenseRequestBody();
            inValue.Body.appid = appid;
            inValue.Body.serialno = serialno;
            inValue.Body.systemid = systemid;
            inValue.Body.company = company;
            inValue.Body.computername = computername;
            return ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).DeActivateLicenseAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Dalrilia.ViewModel.online_licensing.GetLicenseResponse Dalrilia.ViewModel.online_licensing.Service1Soap.GetLicense(Dalrilia.ViewModel.online_licensing.GetLicenseRequest request)
        {
            return base.Channel.GetLicense(request);
        }
        
        public string GetLicense(string appid, string serialno, string systemid, string company, string computername, string ipaddress, string versionno, string email)
        {
            Dalrilia.ViewModel.online_licensing.GetLicenseRequest inValue = new Dalrilia.ViewModel.online_licensing.GetLicenseRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.GetLicenseRequestBody();
            inValue.Body.appid = appid;
            inValue.Body.serialno = serialno;
            inValue.Body.systemid = systemid;
            inValue.Body.company = company;
            inValue.Body.computername = computername;
            inValue.Body.ipaddress = ipaddress;
            inValue.Body.versionno = versionno;
            inValue.Body.email = email;
            Dalrilia.ViewModel.online_licensing.GetLicenseResponse retVal = ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).GetLicense(inValue);
            return retVal.Body.GetLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.GetLicenseResponse> Dalrilia.ViewModel.online_licensing.Service1Soap.GetLicenseAsync(Dalrilia.ViewModel.online_licensing.GetLicenseRequest request)
        {
            return base.Channel.GetLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.GetLicenseResponse> GetLicenseAsync(string appid, string serialno, string systemid, string company, string computername, string ipaddress, string versionno, string email)
        {
            Dalrilia.ViewModel.online_licensing.GetLicenseRequest inValue = new Dalrilia.ViewModel.online_licensing.GetLicenseRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.GetLicenseRequestBody();
            inValue.Body.appid = appid;
            inValue.Body.serialno = serialno;
            inValue.Body.systemid = systemid;
            inValue.Body.company = company;
            inValue.Body.computername = computername;
            inValue.Body.ipaddress = ipaddress;
            inValue.Body.versionno = versionno;
            inValue.Body.email = email;
            return ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).GetLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Dalrilia.ViewModel.online_licensing.LogVersionResponse Dalrilia.ViewModel.online_licensing.Service1Soap.LogVersion(Dalrilia.ViewModel.online_licensing.LogVersionRequest request)
        {
            return base.Channel.LogVersion(request);
        }

        public string LogVersion(string serialno, string versionno, string notes)
        {
            Dalrilia.ViewModel.online_licensing.LogVersionRequest inValue = new Dalrilia.ViewModel.online_licensing.LogVersionRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.LogVersionRequestBody();
            inValue.Body.serialno = serialno;
            inValue.Body.versionno = versionno;
            inValue.Body.notes = notes;
            Dalrilia.ViewModel.online_licensing.LogVersionResponse retVal = ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).LogVersion(inValue);
            return retVal.Body.LogVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.LogVersionResponse> Dalrilia.ViewModel.online_licensing.Service1Soap.LogVersionAsync(Dalrilia.ViewModel.online_licensing.LogVersionRequest request)
        {
            return base.Channel.LogVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.LogVersionResponse> LogVersionAsync(string serialno, string versionno, string notes)
        {
            Dalrilia.ViewModel.online_licensing.LogVersionRequest inValue = new Dalrilia.ViewModel.online_licensing.LogVersionRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.LogVersionRequestBody();
            inValue.Body.serialno = serialno;
            inValue.Body.versionno = versionno;
            inValue.Body.notes = notes;
            return ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).LogVersionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Dalrilia.ViewModel.online_licensing.GetNewLicenseResponse Dalrilia.ViewModel.online_licensing.Service1Soap.GetNewLicense(Dalrilia.ViewModel.online_licensing.GetNewLicenseRequest request)
        {
            return base.Channel.GetNewLicense(request);
        }
        
        public string GetNewLicense(string appid, string serialno, string systemid, string company, string computername, string ipaddress, string email)
        {
            Dalrilia.ViewModel.online_licensing.GetNewLicenseRequest inValue = new Dalrilia.ViewModel.online_licensing.GetNewLicenseRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.GetNewLicenseRequestBody();
            inValue.Body.appid = appid;
            inValue.Body.serialno = serialno;
            inValue.Body.systemid = systemid;
            inValue.Body.company = company;
            inValue.Body.computername = computername;
            inValue.Body.ipaddress = ipaddress;
            inValue.Body.email = email;
            Dalrilia.ViewModel.online_licensing.GetNewLicenseResponse retVal = ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).GetNewLicense(inValue);
            return retVal.Body.GetNewLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.GetNewLicenseResponse> Dalrilia.ViewModel.online_licensing.Service1Soap.GetNewLicenseAsync(Dalrilia.ViewModel.online_licensing.GetNewLicenseRequest request)
        {
            return base.Channel.GetNewLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.GetNewLicenseResponse> GetNewLicenseAsync(string appid, string serialno, string systemid, string company, string computername, string ipaddress, string email)
        {
            Dalrilia.ViewModel.online_licensing.GetNewLicenseRequest inValue = new Dalrilia.ViewModel.online_licensing.GetNewLicenseRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.GetNewLicenseRequestBody();
            inValue.Body.appid = appid;
            inValue.Body.serialno = serialno;
            inValue.Body.systemid = systemid;
            inValue.Body.company = company;
            inValue.Body.computername = computername;
            inValue.Body.ipaddress = ipaddress;
            inValue.Body.email = email;
            return ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).GetNewLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Dalrilia.ViewModel.online_licensing.GetDemoLicenseResponse Dalrilia.ViewModel.online_licensing.Service1Soap.GetDemoLicense(Dalrilia.ViewModel.online_licensing.GetDemoLicenseRequest request)
        {
            return base.Channel.GetDemoLicense(request);
        }
        
        public string GetDemoLicense(string appid, string email)
        {
            Dalrilia.ViewModel.online_licensing.GetDemoLicenseRequest inValue = new Dalrilia.ViewModel.online_licensing.GetDemoLicenseRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.GetDemoLicenseRequestBody();
            inValue.Body.appid = appid;
            inValue.Body.email = email;
            Dalrilia.ViewModel.online_licensing.GetDemoLicenseResponse retVal = ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).GetDemoLicense(inValue);
            return retVal.Body.GetDemoLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.GetDemoLicenseResponse> Dalrilia.ViewModel.online_licensing.Service1Soap.GetDemoLicenseAsync(Dalrilia.ViewModel.online_licensing.GetDemoLicenseRequest request)
        {
            return base.Channel.GetDemoLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.GetDemoLicenseResponse> GetDemoLicenseAsync(string appid, string email)
        {
            Dalrilia.ViewModel.online_licensing.GetDemoLicenseRequest inValue = new Dalrilia.ViewModel.online_licensing.GetDemoLicenseRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.GetDemoLicenseRequestBody();
            inValue.Body.appid = appid;
            inValue.Body.email = email;
            return ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).GetDemoLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseResponse Dalrilia.ViewModel.online_licensing.Service1Soap.GenerateDemoLicense(Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseRequest request)
        {
            return base.Channel.GenerateDemoLicense(request);
        }
        
        public string GenerateDemoLicense(string appid, string serialno, string systemid, string company, string computername, string ipaddress, string email)
        {
            Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseRequest inValue = new Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseRequestBody();
            inValue.Body.appid = appid;
            inValue.Body.serialno = serialno;
            inValue.Body.systemid = systemid;
            inValue.Body.company = company;
            inValue.Body.computername = computername;
            inValue.Body.ipaddress = ipaddress;
            inValue.Body.email = email;
            Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseResponse retVal = ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).GenerateDemoLicense(inValue);
            return retVal.Body.GenerateDemoLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseResponse> Dalrilia.ViewModel.online_licensing.Service1Soap.GenerateDemoLicenseAsync(Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseRequest request)
        {
            return base.Channel.GenerateDemoLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseResponse> GenerateDemoLicenseAsync(string appid, string serialno, string systemid, string company, string computername, string ipaddress, string email)
        {
            Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseRequest inValue = new Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseRequest();
            inValue.Body = new Dalrilia.ViewModel.online_licensing.GenerateDemoLicenseRequestBody();
            inValue.Body.appid = appid;
            inValue.Body.serialno = serialno;
            inValue.Body.systemid = systemid;
            inValue.Body.company = company;
            inValue.Body.computername = computername;
            inValue.Body.ipaddress = ipaddress;
            inValue.Body.email = email;
            return ((Dalrilia.ViewModel.online_licensing.Service1Soap)(this)).GenerateDemoLicenseAsync(inValue);
        }
    }
}
