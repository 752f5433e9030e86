using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security {
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class BatchAuthenticateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Melrilix.ProSystemFx.Sdk.MessageContracts/2010/06", Order=0)]
        public MELRILIX.Pfx.TPI.SDK.ServerSide.Security.BatchAuthenticationRequest BatchAuthenticationRequest;
        
        public BatchAuthenticateRequest() {
        }
        
        public BatchAuthenticateRequest(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.BatchAuthenticationRequest BatchAuthenticationRequest) : 
                base() {
            this.BatchAuthenticationRequest = BatchAuthenticationRequest;
        }
    }
}
