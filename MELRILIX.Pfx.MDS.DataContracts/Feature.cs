// Members of the feature settings that the Document add-in library (031) reads.
namespace MELRILIX.Pfx.MDS.DataContracts {
    public partial class FeatureCollection : System.Collections.Generic.List<Feature> {
    }

    public partial class Feature {
        /// <summary>
        /// None of these members sets an Order, so they go out ordinally: Accounts, FeatureCode,
        /// FeatureValue, IsAvailableforBetaTesting, Status, TaxYear.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] public string FeatureCode { get; set; }
        /// <summary>
        /// A short holds -32768 to 32767; an absent element reads as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] public short TaxYear { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FeatureValue { get; set; }
        /// <summary>
        /// An absent element reads as false, the same as an explicit false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsAvailableforBetaTesting { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Accounts { get; set; }
    }
}
