/*
 * A property bag for one ledger account entry: its codes, names, node and section types, flags
 * held as strings and a balance array. Nothing is computed, so each property holds only what a
 * caller sets.
 */
namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class IntegrationRecordInfo
    {
        /// <summary>
        /// The arguments are ignored; every property stays at its default, with the arrays null.
        /// </summary>
        public IntegrationRecordInfo(params object[] args)
        {
        }

        public MYOB.AccountRight.SDK.Contracts.Version2.GeneralLedger.AccountType AccountType { get; set; }

        public string Active { get; set; }

        /// <summary>
        /// Null until assigned; no length is enforced.
        /// </summary>
        public decimal[] Balance { get; set; }

        public string Budget { get; set; }

        public string Code { get; set; }

        public string DebugName { get; set; }

        public string IntegrationGlCodeId { get; set; }

        /// <summary>
        /// A double, with no link to the string form below; each is set apart.
        /// </summary>
        public double IntegrationNodeType { get; set; }

        public string Name { get; set; }

        public NodeType NodeType { get; set; }

        public string Postable { get; set; }

        public string RecordCode2 { get; set; }

        public string RecordCode3 { get; set; }

        public string SectionName { get; set; }

        public NodeType SectionType { get; set; }

        public string StringIntegrationNodeType { get; set; }

        public string[] costcenter { get; set; }
    }
}
