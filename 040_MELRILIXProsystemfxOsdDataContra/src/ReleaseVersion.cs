/*
 * One application release as listed on an EmailMaster: application ID, year, version string,
 * description and release-note link.
 */
using System;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    public class ReleaseVersion
    {
        [DataMember()]
        public string AppID { get; set; }

        [DataMember()]
        public int Year { get; set; }

        [DataMember()]
        public string Version { get; set; }

        [DataMember()]
        public string Description { get; set; }

        [DataMember()]
        public string ReleaseNoteUrl { get; set; }
    }
}
