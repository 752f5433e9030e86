/*
 * Sealed data contract for one email master record: the account, application, template, email type
 * and application version it refers to, a free-text field, and its ReleaseVersion entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    [DataContract()]
    public sealed class EmailMaster
    {
        [DataMember()]
        public int OSDEmailMasterID { get; set; }

        [DataMember()]
        public int AccountID { get; set; }

        [DataMember()]
        public String OSDApplID { get; set; }

        [DataMember()]
        public int OSDEmailTemplateID { get; set; }

        [DataMember()]
        public PfxEmailTypes OSDEmailTypeID { get; set; }

        [DataMember()]
        public int OSDApplicationVersionID { get; set; }

        [DataMember()]
        public String Miscellaneous { get; set; }

        /// <summary>
        /// No constructor creates this list, so it is null unless it is assigned or supplied by the
        /// payload.
        /// </summary>
        [DataMember()]
        public List<ReleaseVersion> ReleaseVersions { get; set; }
    }
}
