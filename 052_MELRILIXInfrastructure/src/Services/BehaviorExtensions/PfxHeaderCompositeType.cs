using System;

namespace MELRILIX.Infrastructure.Services.BehaviorExtensions
{
    /// <summary>
    /// Composite type to store the required header parameters of service
    /// </summary>
    [Serializable]
    public class PfxHeaderCompositeType
    {
        /// <summary>
        /// identifies if service diagosis is enabled 
        /// </summary>
        public string IsDiagnosisRequired { get; set; }

        /// <summary>
        /// Identifies the StartTime of the service request
        /// </summary>
        public DateTime RequestTimeStamp { get; set; }

        /// <summary>
        /// Identifies the threshold limit for the service operation
        /// </summary>
        public double ThresoldLimit { get; set; }
    }
}
