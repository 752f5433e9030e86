/*
 * Collects ValidationDetail entries into one fault contract, named and namespaced by
 * ValidationConstants, which Utilities wraps in a FaultException.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.Common.Faults
{
    [DataContract(
        Name = ValidationConstants.ValidationFaultContractName, 
        Namespace = ValidationConstants.ValidationFaultContractNamespace)]
    public class ValidationFault
    {
        private IList<ValidationDetail> details;

        public ValidationFault() : this(new ValidationDetail[]{}) { }

        public ValidationFault(IEnumerable<ValidationDetail> details)
        {
            // Copies the sequence into a new List, so later changes to the caller's collection do
            // not reach this fault.
            this.details = new List<ValidationDetail>(details);
        }

        public void Add(ValidationDetail detail)
        {
            details.Add(detail);
        }

        public bool IsValid
        {
            get
            {
                // Valid means no details at all; IsValid has no DataMember, so it is computed
                // again on each side.
                return details.Count == 0;
            }
        }
        
        [DataMember]
        public IList<ValidationDetail> Details
        {
            get
            {
                return this.details;
            }

            set
            {
                this.details = value;
            }
        }
    }
}
