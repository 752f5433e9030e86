/*
 * Data contract for one released version of an application: display order, an enabled switch,
 * release text and links, and download file details. The ReleaseType enum tells a full release
 * from an update.
 */
using System;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    /// <summary>
    /// Full is 0, the enum default, so an ApplicationVersion whose ReleaseType is never set or
    /// never deserialized reads as Full.
    /// </summary>
    public enum ReleaseType
    {
        Full = 0,
        Update = 1
    }

    [Serializable]
    [DataContract]
    public class ApplicationVersion
    {

        public ApplicationVersion()
        {
        }

        [DataMember()]
        public string AppID { get; set; }

        [DataMember()]
        public int AppVersionID { get; set; }       

        [DataMember()]
        public int DisplayOrder { get; set; }

        [DataMember()]
        public bool Enabled { get; set; }      

        [DataMember()]
        public int Year { get; set; }
        
        [DataMember()]
        public string Version { get; set; }
        
        [DataMember()]
        public string ReleaseHeader { get; set; }
        
        [DataMember()]
        public string ReleaseDescription { get; set; }
        
        [DataMember()]
        public string ReleaseURL { get; set; }
        
        [DataMember()]
        public ReleaseType ReleaseType { get; set; }
        
        [DataMember()]
        public string ReleaseNoteUrl { get; set; }
        
        [DataMember()]
        public string Notes { get; set; }
        
        [DataMember()]
        public string FileName { get; set; }
        
        /// <summary>
        /// FileSize and DownloadTime are plain strings, so they keep whatever format the producer
        /// wrote. No unit or format is enforced here.
        /// </summary>
        [DataMember()]
        public string FileSize { get; set; }
        
        [DataMember()]
        public string DownloadTime { get; set; }        
    }
}
