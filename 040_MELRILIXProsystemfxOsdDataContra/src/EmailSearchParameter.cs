/*
 * Filter and sort criteria for an email search: account, an optional inserted-date range,
 * application, email type, sent and status flags, a sort field name and a numeric sort order.
 */
using System;
using System.Runtime.Serialization;
using Melrilix.Prosystemfx.Osd.DataContracts;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    [Serializable()]
    public class EmailSearchParameter
    {
        [DataMember()]
        public int AccountID { get; set; }
        
        [DataMember()]
        public DateTime? InsertedFromDate { get; set; }

        [DataMember()]
        public DateTime? InsertedToDate { get; set; }

        [DataMember()]
        public String OSDApplID { get; set; }

        /// <summary>
        /// This field is not nullable, so an unset instance holds 0, which matches no PfxEmailTypes
        /// member.
        /// </summary>
        [DataMember()]
        public PfxEmailTypes OSDEmailTypeID { get; set; }

        [DataMember()]
        public String SentFlag { get; set; }

        [DataMember()]
        public String StatusFlag { get; set; }

        [DataMember()]
        public String SortField { get; set; }

        [DataMember()]
        public int SortOrder { get; set; }        
    }
}
