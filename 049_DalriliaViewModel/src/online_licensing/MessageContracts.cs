// Message contracts of the online licensing client (svcutil style), which service1.cs and
// OnlineLicensingProxy.cs use and did not hold. The licence server is not here.
namespace Dalrilia.ViewModel.online_licensing
{
    /// <summary>
    /// Request body of LogVersion. Its three strings are written in Order 0, 1 and 2, each as an
    /// element named after its field, and EmitDefaultValue=false leaves out any field that is null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class LogVersionRequestBody
    {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string serialno;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string versionno;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string notes;

        public LogVersionRequestBody()
        {
        }
    }

    /// <summary>
    /// Request body of GetDemoLicense: the application id first, then the e-mail address. A null
    /// field is left out of the message instead of being sent as nil.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetDemoLicenseRequestBody
    {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string appid;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string email;

        public GetDemoLicenseRequestBody()
        {
        }
    }

    /// <summary>
    /// Response body of DeActivateLicense. The service's answer is one string, read from
    /// DeActivateLicenseResult.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class DeActivateLicenseResponseBody
    {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string DeActivateLicenseResult;

        public DeActivateLicenseResponseBody()
        {
        }
    }

    /// <summary>
    /// IsWrapped=false puts Body directly into the SOAP body as the element named
    /// DeActivateLicense, with no extra wrapper element named after this contract.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DeActivateLicenseRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeActivateLicense", Namespace="http://tempuri.org/", Order=0)]
        public DeActivateLicenseRequestBody Body;

        public DeActivateLicenseRequest()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DeActivateLicenseResponse
    {
        /// <summary>
        /// Unwrapped like the request, so the reply's DeActivateLicenseResponse element is read
        /// straight into Body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeActivateLicenseResponse", Namespace="http://tempuri.org/", Order=0)]
        public DeActivateLicenseResponseBody Body;

        public DeActivateLicenseResponse()
        {
        }
    }

    /// <summary>
    /// Response body of GetLicense, carrying the service's single string answer in
    /// GetLicenseResult.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetLicenseResponseBody
    {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetLicenseResult;

        public GetLicenseResponseBody()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLicenseRequest
    {
        /// <summary>
        /// The GetLicense request travels as its body element alone, because the contract is not
        /// wrapped.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicense", Namespace="http://tempuri.org/", Order=0)]
        public GetLicenseRequestBody Body;

        public GetLicenseRequest()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLicenseResponse
    {
        /// <summary>
        /// Receives the GetLicenseResponse element of the reply into Body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicenseResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetLicenseResponseBody Body;

        public GetLicenseResponse()
        {
        }
    }

    /// <summary>
    /// Response body of LogVersion; LogVersionResult holds the service's string answer.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class LogVersionResponseBody
    {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string LogVersionResult;

        public LogVersionResponseBody()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LogVersionRequest
    {
        /// <summary>
        /// Sends the serial number, version and notes of LogVersionRequestBody as the LogVersion
        /// element of the SOAP body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogVersion", Namespace="http://tempuri.org/", Order=0)]
        public LogVersionRequestBody Body;

        public LogVersionRequest()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LogVersionResponse
    {
        /// <summary>
        /// Reads the LogVersionResponse element of the reply into Body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogVersionResponse", Namespace="http://tempuri.org/", Order=0)]
        public LogVersionResponseBody Body;

        public LogVersionResponse()
        {
        }
    }

    /// <summary>
    /// Response body of GetNewLicense, holding its string result.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetNewLicenseResponseBody
    {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetNewLicenseResult;

        public GetNewLicenseResponseBody()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetNewLicenseRequest
    {
        /// <summary>
        /// GetNewLicense request, unwrapped, with its body element named GetNewLicense.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNewLicense", Namespace="http://tempuri.org/", Order=0)]
        public GetNewLicenseRequestBody Body;

        public GetNewLicenseRequest()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetNewLicenseResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNewLicenseResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetNewLicenseResponseBody Body;

        public GetNewLicenseResponse()
        {
        }
    }

    /// <summary>
    /// Response body of GetDemoLicense; GetDemoLicenseResult carries the returned string.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetDemoLicenseResponseBody
    {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetDemoLicenseResult;

        public GetDemoLicenseResponseBody()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDemoLicenseRequest
    {
        /// <summary>
        /// Sends GetDemoLicenseRequestBody, which holds the application id and e-mail, as the
        /// GetDemoLicense element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDemoLicense", Namespace="http://tempuri.org/", Order=0)]
        public GetDemoLicenseRequestBody Body;

        public GetDemoLicenseRequest()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDemoLicenseResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDemoLicenseResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetDemoLicenseResponseBody Body;

        public GetDemoLicenseResponse()
        {
        }
    }

    /// <summary>
    /// Response body of GenerateDemoLicense, holding its string result.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GenerateDemoLicenseResponseBody
    {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GenerateDemoLicenseResult;

        public GenerateDemoLicenseResponseBody()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GenerateDemoLicenseRequest
    {
        /// <summary>
        /// GenerateDemoLicense request, unwrapped, with its body element named GenerateDemoLicense.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GenerateDemoLicense", Namespace="http://tempuri.org/", Order=0)]
        public GenerateDemoLicenseRequestBody Body;

        public GenerateDemoLicenseRequest()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GenerateDemoLicenseResponse
    {
        /// <summary>
        /// Reads the GenerateDemoLicenseResponse element of the reply into Body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GenerateDemoLicenseResponse", Namespace="http://tempuri.org/", Order=0)]
        public GenerateDemoLicenseResponseBody Body;

        public GenerateDemoLicenseResponse()
        {
        }
    }
}
