/*
 * Sealed serializable data contract for one email: its own ID, the master and template IDs it
 * refers to, user credential fields, and the body, subject and address headers.
 */
using System;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    [DataContract()]
    [Serializable()]
    public sealed class Email
    {
        [DataMember()]
        public int EmailID { get; set; }

        [DataMember()]
        public int OSDEmailMasterID { get; set; }

        [DataMember()]
        public int OSDEmailTemplateID { get; set; }

        /// <summary>
        /// UserID, EncryptedPassword and InitialPassword are carried as plain strings. This class
        /// does no encryption or hashing of its own.
        /// </summary>
        [DataMember()]
        public String UserID { get; set; }

        [DataMember()]
        public String EncryptedPassword { get; set; }

        [DataMember()]
        public String InitialPassword { get; set; }

        [DataMember()]
        public String Body { get; set; }

        [DataMember()]
        public String ToEmail { get; set; }

        [DataMember()]
        public String FromEmail { get; set; }

        [DataMember()]
        public String CcEmail { get; set; }

        [DataMember()]
        public String BccEmail { get; set; }

        [DataMember()]
        public String Subject { get; set; }
    }
}
