namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security
{
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "GetServiceHealthResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class GetServiceHealthResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public ServiceHealth GetServiceHealthResult;

        public GetServiceHealthResponse()
        {
        }

        public GetServiceHealthResponse(ServiceHealth GetServiceHealthResult)
        {
            this.GetServiceHealthResult = GetServiceHealthResult;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = false)]
    public partial class AuthenticateRequest
    {
        [MessageBodyMember(Namespace = "http://Melrilix.ProSystemFx.Sdk.MessageContracts/2010/06", Order = 0)]
        public AuthenticationRequestEx AuthenticationRequestEx;

        public AuthenticateRequest()
        {
        }

        public AuthenticateRequest(AuthenticationRequestEx AuthenticationRequestEx)
        {
            this.AuthenticationRequestEx = AuthenticationRequestEx;
        }
    }
}
