/*
 * Subject and body text written for one application version, identified by application ID and
 * version ID.
 */
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    public class EmailRelease
    {
        [DataMember()]
        public string OSDApplID { get; set; }

        [DataMember()]
        public int OSDApplicationVersionID { get; set; }

        [DataMember()]
        public string Body { get; set; }

        [DataMember()]
        public string Subject { get; set; }
    }
}
