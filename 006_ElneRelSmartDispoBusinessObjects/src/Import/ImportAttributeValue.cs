using System.Runtime.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects.Import
{
    /// <summary>
    /// Value of an attribute
    /// </summary>
    [DataContract]
    [System.Obsolete()]
    public class ImportAttributeValue
    {
        /// <summary>
        /// Parameterless constructor used by object initializers such as the one in AddAttribute.
        /// </summary>
        public ImportAttributeValue()
        {
        }
        /// <summary>
        /// Init class
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public ImportAttributeValue(string name, string value)
        {
            Name = name;
            Value = value;
        }
        /// <summary>
        /// Attribute name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Attribute value
        /// </summary>
        [DataMember]
        public string Value { get; set; }
    }
}
