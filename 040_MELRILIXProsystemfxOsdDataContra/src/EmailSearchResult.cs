/*
 * Data contract for one email search reply: the matching EmailDetail rows, a total record count,
 * and counters grouped by email type and by status.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    [DataContract()]
    public class EmailSearchResult
    {
        [DataMember()]
        public List<EmailDetail> lstEmails { get; set; }

        /// <summary>
        /// TotalRecords is set independently of lstEmails. Nothing in this class keeps it equal to
        /// lstEmails.Count.
        /// </summary>
        [DataMember()]
        public int TotalRecords { get; set; }
        
        /// <summary>
        /// These four counters line up one-to-one with the PfxEmailTypes members WELCOME,
        /// PRODUCT_WELCOME, ORDER_ACK and RELEASE_NOTI.
        /// </summary>
        [DataMember()]
        public int cntWelCome { get; set; }

        [DataMember()]
        public int cntProductWelCome { get; set; }

        [DataMember()]
        public int cntOrderAck { get; set; }

        [DataMember()]
        public int cntReleaseNoti { get; set; }

        /// <summary>
        /// The ME and E counter groups each follow the five PfxProcessStatuses in this order:
        /// Created, Queued, Finished, ReProcess, Error.
        /// </summary>
        [DataMember()]
        public int cntMECreated { get; set; }

        [DataMember()]
        public int cntMEQueued { get; set; }

        [DataMember()]
        public int cntMEFinished { get; set; }

        [DataMember()]
        public int cntMEReProcess { get; set; }

        [DataMember()]
        public int cntMEError { get; set; }

        [DataMember()]
        public int cntECreated { get; set; }

        [DataMember()]
        public int cntEQueued { get; set; }

        [DataMember()]
        public int cntEFinished { get; set; }

        [DataMember()]
        public int cntEReProcess { get; set; }

        [DataMember()]
        public int cntEError { get; set; }

    }
}
