// Stand-in for the Enterprise Library Validation Application Block's WCF integration
// (Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF), which no package serves:
// the validation fault detail that the MDS services return, with the data-contract namespace
// that the service contracts name.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF
{
    [DataContract(Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
    public class ValidationFault
    {
        [DataMember]
        public ValidationDetail[] Details { get; set; }
    }

    [DataContract(Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
    public class ValidationDetail
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string Tag { get; set; }
    }
}
