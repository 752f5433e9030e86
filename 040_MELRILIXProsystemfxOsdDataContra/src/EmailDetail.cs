/*
 * Data contract for one email record as returned in a search. It holds the master, body and
 * account IDs, batch GUIDs and dates, status and sent flags, email type, address headers and body
 * text. The two flags are stored as single letters. Two read-only properties turn those letters
 * into PfxProcessStatuses names through one private switch.
 */
using System;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    [DataContract()]
    public class EmailDetail
    {
        [DataMember()]
        public int OSDEmailMasterID { get; set; }

        [DataMember()]
        public int OSDEmailID { get; set; }

        [DataMember()]
        public int AccountID { get; set; }

        [DataMember()]
        public String OSDApplID { get; set; }

        [DataMember()]
        public DateTime InsertedDate { get; set; }

        [DataMember()]
        public Guid GetBatchGUID { get; set; }

        [DataMember()]
        public String StatusFlag { get; set; }

        /// <summary>
        /// GetBatchDateTime, DateSent and ParentOSDEmailMasterID are nullable, so null means unset.
        /// The Guid fields default to Guid.Empty.
        /// </summary>
        [DataMember()]
        public DateTime? GetBatchDateTime { get; set; }

        [DataMember()]
        public DateTime? DateSent { get; set; }

        [DataMember()]
        public String SentFlag { get; set; }

        [DataMember()]
        public Guid SentBatchGUID { get; set; }

        [DataMember()]
        public int OSDEmailBodyID { get; set; }

        [DataMember()]
        public PfxEmailTypes OSDEmailTypeID { get; set; }

        [DataMember()]
        public String FromEmail { get; set; }

        [DataMember()]
        public String ToEmail { get; set; }

        [DataMember()]
        public String CcEmail { get; set; }

        [DataMember()]
        public String BccEmail { get; set; }

        [DataMember()]
        public String Subject { get; set; }

        [DataMember()]
        public String BodyText { get; set; }

        [DataMember()]
        public String Miscellaneous { get; set; }

        [DataMember()]
        public Int32? ParentOSDEmailMasterID { get; set; }

        /// <summary>
        /// This property has no DataMember attribute and no setter, so DataContractSerializer
        /// leaves it out. Only the raw letter flags are serialized.
        /// </summary>
        public String StatusFlagDescription
        {
            get { return GetPfxProcessStatusesDescription(StatusFlag); }
        }

        public String SentFlagDescription
        {
            get { return GetPfxProcessStatusesDescription(SentFlag); }              
        }

        /// <summary>
        /// Matching is exact and case-sensitive. For example, "Q" returns "Queued", while "q", an
        /// unknown letter such as "X", or null falls to default and comes back unchanged.
        /// </summary>
        private String GetPfxProcessStatusesDescription(String xmlValue)
        {
            switch(xmlValue)
            {
                case "C": 
                    return PfxProcessStatuses.Created.ToString();                 

                case "Q":
                    return PfxProcessStatuses.Queued.ToString();

                case "F":
                    return PfxProcessStatuses.Finished.ToString();

                case "R":
                    return PfxProcessStatuses.ReProcess.ToString();

                case "E":
                    return PfxProcessStatuses.Error.ToString();

                default:
                    return xmlValue;

            }
        }        
    }
}
