using System;

namespace Melrilix.Pfx.OfficeAddin
{
    /// <summary>
    /// The exception used to report errors while executing the office add-in framework.
    /// </summary>
    /// <seealso cref="System.ApplicationException" />
    [Serializable]
    public class PfxOfficeAddinException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PfxOfficeAddinException"/> class.
        /// </summary>
        public PfxOfficeAddinException()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PfxOfficeAddinException"/> class
        /// with specified message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public PfxOfficeAddinException(string message)
            : base(message)
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PfxOfficeAddinException"/> class with
        /// specified and inner exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or null if no inner exception is specified.</param>
        public PfxOfficeAddinException(string message, System.Exception innerException)
            : base(message, innerException)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PfxOfficeAddinException"/> class
        /// with serialized data.
        /// </summary>
        /// <param name="info">The data that is required to serialize or deserialize an object.</param>
        /// <param name="context">Describes the source and destination of a given serialized stream and provides an additional caller-defined context. </param>
        /// <exception cref="T:System.ArgumentNullException">The class name is null or <see cref="P:System.Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is null or <see cref="P:System.Exception.HResult"/> is zero (0). </exception>
        protected PfxOfficeAddinException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {

        }

    }
}
