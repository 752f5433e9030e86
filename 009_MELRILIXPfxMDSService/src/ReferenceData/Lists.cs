// Collection contracts of ReferenceData that the generated files name but do not hold.
namespace MELRILIX.Pfx.MDS.Service.ReferenceData {
    /// <summary>
    /// List of FiduciaryType items serialized under the BaseList namespace, each element named
    /// FiduciaryType; Name and Namespace must match the service contract's names for the list to
    /// round-trip.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FiduciaryTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FiduciaryType")]
    public class FiduciaryTypeList : System.Collections.Generic.List<FiduciaryType> {
    }
    [System.Runtime.Serialization.DataContractAttribute(Name="Language", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class Language {
        /// <summary>
        /// With no Order set, DataContractSerializer writes members alphabetically: Code,
        /// Description, Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        /// <summary>
        /// The element name is the property name, because the attribute sets none.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    /// <summary>
    /// Language items are serialized under the same BaseList namespace as the other lists, each
    /// element named Language.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="LanguageList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Language")]
    public class LanguageList : System.Collections.Generic.List<Language> {
    }
}
