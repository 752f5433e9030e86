/*
 * Result record for processing one email. It can be serialized by both XmlSerializer and
 * DataContractSerializer under the same root name, osdEmailOutput. It carries the master and email
 * IDs, an error type, code and message, and the retry count and limit.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Melrilix.Prosystemfx.Osd.DataContracts;

namespace MELRILIX.Gfx.QueueManager.Shared.OSD
{
    [Serializable()]
    [XmlRootAttribute("osdEmailOutput")]
    [DataContract(Name = "osdEmailOutput")]
    public class OSDEmailOutputDataContract
    {
        [XmlElementAttribute()]
        [DataMember()]
        public Int32 OSDEmailMasterID { get; set; }

        [DataMember()]
        [XmlElementAttribute()]
        public Int32 OSDEmailID { get; set; }

        /// <summary>
        /// PfxErrorTypes starts at None = 1, so a new instance holds 0 here until ErrorType is set.
        /// </summary>
        [XmlElementAttribute()]
        [DataMember()]
        public PfxErrorTypes ErrorType { get; set; }

        [XmlElementAttribute()]
        [DataMember()]
        public int ErrorCode { get; set; }

        [XmlElementAttribute()]
        [DataMember()]
        public String ErrorMessage { get; set; }

        [DataMember()]
        [XmlElementAttribute()]
        public int RetryCount { get; set; }

        [XmlElementAttribute()]
        [DataMember()]
        public int MaxRetryLimit { get; set; }        
    }
}
