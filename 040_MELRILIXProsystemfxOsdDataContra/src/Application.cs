/*
 * Serializable data contract for one application: its ID, its name, its license years and the
 * ApplicationVersion entries released for it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    [DataContract()]
    [Serializable()]
    public class Application
    {
        public Application()
        {
            // Only the version list is created here. LicenseYears stays null until it is assigned,
            // and either setter can replace its list with null.
            this.applicationVersionList = new List<ApplicationVersion>();
        }

        private List<ApplicationVersion> applicationVersionList;

        [DataMember()]
        public String AppID { get; set; }

        [DataMember()]
        public String AppName { get; set; }

        [DataMember()]
        public List<Int32> LicenseYears { get; set; }

        [DataMember()]
        public List<ApplicationVersion> ApplicationVersionList
        {
            get { return this.applicationVersionList; }
            set { this.applicationVersionList = value; }
        }        
    }
}
