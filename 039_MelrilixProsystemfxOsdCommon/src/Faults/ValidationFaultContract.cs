/*
 * SystemFaultContract built from an ApplicationException, copying its message and, when present,
 * its inner exception's message; other members keep the base defaults.
 */
using System;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.Common.Faults
{
    [DataContract(
    Namespace = ValidationConstants.ValidationFaultContractNamespace, 
    Name = "ValidationFaultContract")]
    public class ValidationFaultContract : SystemFaultContract
    {
        public ValidationFaultContract(string errorId, ApplicationException ex, Guid correlationId)
        {
			m_ErrorId = errorId;
			m_ErrorMessage = ex.Message;
			m_CorrelationId = correlationId;
            // No inner exception gives an empty string, not null.
            m_InnerErrorMessage = ex.InnerException != null ? ex.InnerException.Message : ""; 
        }
                
    }
}
