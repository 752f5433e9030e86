using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF;

namespace MELRILIX.Pfx.MDS.FaultContracts
{
    /// <summary>
    /// The fault every MDS operation declares for a server-side failure.
    /// </summary>
    [DataContract(Name = "SystemFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
    [KnownType(typeof(ValidationFaultContract))]
    public class SystemFaultContract
    {
        [DataMember(Order = 1)]
        public string ErrorId { get; set; }

        [DataMember(Order = 2)]
        public string ErrorMessage { get; set; }

        [DataMember(Order = 3)]
        public Guid CorrelationId { get; set; }
    }

    /// <summary>
    /// A system fault that carries the validation details.
    /// </summary>
    [DataContract(Name = "ValidationFaultContract", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
    public class ValidationFaultContract : SystemFaultContract
    {
        [DataMember(Order = 4)]
        public ValidationDetail[] Details { get; set; }
    }

    /// <summary>
    /// The validation fault of the MDS contracts (the validation block's data contract).
    /// </summary>
    [DataContract(Name = "ValidationFault", Namespace = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
    public class ValidationFault
    {
        [DataMember]
        public ValidationDetail[] Details { get; set; }
    }
}
