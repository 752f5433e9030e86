using System;
using System.Runtime.Serialization;

namespace MELRILIX.Infrastructure.Services
{
    /// <summary> 
    /// Describes the health of the service
    /// </summary> 
    [DataContract]
    [Serializable]
    public class ServiceHealth
    {
        /// <summary>
        /// Because of [Serializable], formatters other than DataContract use these private field
        /// names. Renaming them changes that serialized form.
        /// </summary>
        private bool isHealthy;
        /// <summary>
        /// True if service is healthy
        /// </summary>
        [DataMember]
        public bool IsHealthy
        {
            get { return isHealthy; }
            set { isHealthy = value; }
        }

        private long uniqueValue;
        /// <summary>
        /// A value that should be unique for the service
        /// </summary>
        [DataMember]
        public long UniqueValue
        {
            get { return uniqueValue; }
            set { uniqueValue = value; }
        }
    }
}
