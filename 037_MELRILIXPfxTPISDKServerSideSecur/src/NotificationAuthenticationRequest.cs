using System.ServiceModel;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace MELRILIX.Pfx.TPI.SDK.ServerSide.Security {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class NotificationAuthenticationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://Melrilix.ProSystemFx.Sdk.MessageContracts/2010/06", Order=0)]
        public MELRILIX.Pfx.TPI.SDK.ServerSide.Security.NotificationAuthenticationRequestEx NotificationAuthenticationRequestEx;
        
        public NotificationAuthenticationRequest() {
        }
        
        public NotificationAuthenticationRequest(MELRILIX.Pfx.TPI.SDK.ServerSide.Security.NotificationAuthenticationRequestEx NotificationAuthenticationRequestEx) {
            this.NotificationAuthenticationRequestEx = NotificationAuthenticationRequestEx;
        }
    }
}
