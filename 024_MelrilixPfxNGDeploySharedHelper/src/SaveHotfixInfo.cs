#region

using System.Runtime.Serialization;

#endregion

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Members are serialized in the stated Order and all are required, so a missing value fails
    /// deserialization.
    /// </summary>
    [DataContract]
    public class SaveHotfixInfo
    {
        //Holds the Eligible hotfix name 
        [DataMember(IsRequired = true, Order = 0)]
        public string EligibleHotfixName { get; set; }

        //Holds the Property name that needs to be persisted in settings.xml
        [DataMember(IsRequired = true, Order = 1)]
        public string PropertyToBeSaved { get; set; }

        //Holds the Value that needs to be stored in settings.xml
        [DataMember(IsRequired = true, Order = 2)]
        public string ValueToBeSaved { get; set; }
    }
}
