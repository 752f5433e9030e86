/*
 * Serializable fault payload carrying an error id, message, correlation id, inner-exception
 * message and stack trace, each a required data member ordered 1 to 5. It is filled either from
 * explicit values or from an exception. ToString lists its read/write properties by reflection.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Reflection;

namespace MELRILIX.Infrastructure.Services
{
    /// <summary>
    /// The explicit Name and Namespace keep the contract's wire name fixed even if the class is
    /// renamed. The Order values fix the element sequence.
    /// </summary>
    [DataContract(Namespace = "http://MELRILIX.Infrastructure.Services", Name = "PfxTransientServerFault")]
    public class PfxTransientServerFault
    {
        protected Int32 m_ErrorId;

        [DataMember(IsRequired = true, Name = "ErrorId", Order = 1)]
        public Int32 ErrorId
        {
            get { return m_ErrorId; }
            set { m_ErrorId = value; }
        }

        protected String m_ErrorMessage;

        [DataMember(IsRequired = true, Name = "ErrorMessage", Order = 2)]
        public String ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }

        protected String m_InnerErrorMessage;

        /// <summary>
        /// InnerErrorMessage's backing field is declared earlier, but the member serializes fourth,
        /// after CorrelationId, because Order rather than declaration position sets the sequence.
        /// </summary>
        protected Guid m_CorrelationId;
        [DataMember(IsRequired = true, Name = "CorrelationId", Order = 3)]
        public Guid CorrelationId
        {
            get { return m_CorrelationId; }
            set { m_CorrelationId = value; }
        }

        [DataMember(IsRequired = true, Name = "InnerErrorMessage", Order = 4)]
        public String InnerErrorMessage
        {
            get { return m_InnerErrorMessage; }
            set { m_InnerErrorMessage = value; }
        }

        protected String m_StackTrace;

        [DataMember(IsRequired = true, Name = "StackTrace", Order = 5)]
        public String StackTrace
        {
            get { return m_StackTrace; }
            set { m_StackTrace = value; }
        }

        /// <summary>
        /// Leaves ErrorId at 0, CorrelationId at Guid.Empty and every string null.
        /// </summary>
        public PfxTransientServerFault()
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PfxTransientServerFault" /> class.
        /// </summary>
        /// <param name="errorId">The error id.</param>
        /// <param name="errorMessage">The error message.</param>
        public PfxTransientServerFault(Int32 errorId, String errorMessage, Guid correlationId)
        {
            // This overload leaves InnerErrorMessage and StackTrace null.
            this.m_ErrorId = errorId;
            this.m_ErrorMessage = errorMessage;
            this.m_CorrelationId = correlationId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PfxTransientServerFault" /> class.
        /// </summary>
        /// <param name="errorId">The error id.</param>
        /// <param name="ex">The ex.</param>
        /// <param name="errorMessage">The error message.</param>
        public PfxTransientServerFault(Int32 errorId, Exception ex, String errorMessage, Guid correlationId)
        {
            this.m_ErrorId = errorId;
            this.m_ErrorMessage = errorMessage;
            this.m_CorrelationId = correlationId;

            // ex must be non-null or this throws NullReferenceException. Only the direct inner
            // exception's message is kept, and it becomes "" when there is none.
            this.InnerErrorMessage = ex.InnerException != null ? ex.InnerException.Message : "";
            // An exception that was created but never thrown has a null StackTrace.
            this.StackTrace = ex.StackTrace;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            // GetType gives the runtime type, so properties added by a derived class are listed
            // too.
            Type t = this.GetType();
            ret.Append("[").AppendLine(t.Name);
            foreach (PropertyInfo pi in t.GetProperties())
            {
                // Only properties with both a getter and a setter are printed, and all five here
                // qualify.
                if (pi.CanWrite && pi.CanRead)
                {
                    // A null value prints as nothing after the colon. For example, ErrorId 100
                    // prints the line "ErrorId : 100" after the opening "[PfxTransientServerFault"
                    // line.
                    ret.AppendLine(pi.Name + " : " + pi.GetValue(this, null));
                }
            }
            ret.AppendLine("]");

            return ret.ToString();
        }
    }
}
