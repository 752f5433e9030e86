/*
 * WCF data contract describing a system-level fault, named and namespaced by SystemFaultConstants,
 * with five members serialized in the order set by DataMember.Order. Its fields are protected so
 * ValidationFaultContract can fill them directly, and KnownType lets a ValidationFaultContract
 * travel where this type is declared. Utilities.GetSystemFault builds one with the parameterless
 * constructor, then sets ErrorId and ErrorMessage.
 */
using System;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.Common.Faults
{
    [DataContract(
    Namespace=SystemFaultConstants.SystemFaultContractNamespace, 
    Name=SystemFaultConstants.SystemFaultContractName)]
    [KnownType(typeof(ValidationFaultContract))]
    public class SystemFaultContract
    {
        protected string m_ErrorId;
        protected string m_ErrorMessage;
        protected string m_InnerErrorMessage;
        protected Guid m_CorrelationId;
        protected string m_StatusCode;
        protected string m_StatusMessage;


        /// <summary>
        /// Standard constructor
        /// </summary>
        public SystemFaultContract()
            : this(String.Empty, String.Empty, Guid.Empty)
        {
        }

        /// <summary>
        /// Sets three members only; StatusCode and StatusMessage stay null until their setters are
        /// called. The parameterless constructor passes empty strings and Guid.Empty here.
        /// </summary>
        public SystemFaultContract(string errorId, string errorMessage, Guid correlationId)
        {
            m_ErrorId = errorId;
            m_ErrorMessage = errorMessage;
            m_CorrelationId = correlationId;
        }

        /// <summary>
        /// Gets or sets the ErrorCode
        /// </summary>
        [DataMember(Name = "ErrorId", Order = 1, IsRequired = true)]
        public string ErrorId
        {
            get { return m_ErrorId; }
            set { m_ErrorId = value; }
        }

        /// <summary>
        /// Gets or sets the ErrorMessage
        /// </summary>
        [DataMember(Name = "ErrorMessage", Order = 2, IsRequired = true)]
        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }

        /// <summary>
        /// Gets or sets the CorrelationId
        /// </summary>
        [DataMember(Name = "CorrelationId", Order = 3, IsRequired = true)]
        public Guid CorrelationId
        {
            get { return m_CorrelationId; }
            set { m_CorrelationId = value; }
        }

        /// <summary>
        /// Gets or sets the StatusCode
        /// </summary>
        [DataMember(Name = "StatusCode", Order = 4, IsRequired = true)]
        public string StatusCode
        {
            // Every DataMember is IsRequired, which only demands that the element be present when
            // reading; a null value is still written, as a nil element.
            get { return m_StatusCode; }
            set { m_StatusCode = value; }
        }

        /// <summary>
        /// Gets or sets the StatusMessage
        /// </summary>
        [DataMember(Name = "StatusMessage", Order = 5, IsRequired = true)]
        public string StatusMessage
        {
            get { return m_StatusMessage; }
            set { m_StatusMessage = value; }
        }
    }
}
