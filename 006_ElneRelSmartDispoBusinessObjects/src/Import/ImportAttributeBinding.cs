using System.Runtime.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects.Import
{
    /// <summary>
    /// Binds attribute names and ids
    /// </summary>
    [DataContract]
    [System.Obsolete()]
    public class ImportAttributeBinding
    {
        /// <summary>
        /// Name of attribute
        /// </summary>
        [DataMember]
        public string SourceName { get; set; }

        /// <summary>
        /// ID des Attribut
        /// </summary>
        [DataMember]
        public long TargetID { get; set; }
    }
}
