using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Fenrevel.Registration
{
    /// <summary>One licensed feature and until when it is licensed.</summary>
    [DataContract]
    public class Feature
    {
        public enum FeatureNames
        {
            Feature1,
            Feature2,
            Feature3,
        }

        [DataMember]
        public FeatureNames Name { get; set; }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public DateTime ExpirationDate { get; set; }
    }

    /// <summary>The local copy of the licence: the features the server last granted.</summary>
    [CollectionDataContract]
    public class Features : List<Feature>
    {
        /// <summary>True while the feature is granted and not expired.</summary>
        public bool IsFeatureEnabled(Feature.FeatureNames name)
        {
            return this.Any(f => f.Name == name && f.Enabled && f.ExpirationDate > DateTime.Now);
        }

        public void DisableFeatures()
        {
            Clear();
        }
    }
}
