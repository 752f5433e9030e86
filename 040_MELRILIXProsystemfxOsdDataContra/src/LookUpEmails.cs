/*
 * Sealed serializable data contract that names an account, an application and an email category,
 * together with the From, To, Cc and Bcc addresses for that combination.
 */
using System;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    [DataContract()]
    [Serializable()]
    public sealed class LookUpEmails
    {
        [DataMember()]
        public int AccountID { get; set; }

        [DataMember()]
        public String OSDApplicationID { get; set; }

        /// <summary>
        /// An unset instance holds 0 here, which is outside the four PfxEmailTypes members.
        /// </summary>
        [DataMember()]
        public PfxEmailTypes EmailCategory { get; set; }

        [DataMember()]
        public string FromEmailAddress { get; set; }

        [DataMember()]
        public string ToEmailAddress { get; set; }

        [DataMember()]
        public string CcEmailAddress { get; set; }

        [DataMember()]
        public string BccEmailAddress { get; set; }

    }
}
