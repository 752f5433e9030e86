/*
 * Serializable data contract tying an account, identified by both a string and an integer ID, to
 * its list of Application entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    [DataContract]
    [Serializable()]
    public class AccountApplications
    {            
        public AccountApplications()
        {
            // Constructed instances start with an empty list. Deserialization skips constructors,
            // so a deserialized instance holds only the list the payload carries.
            this.applicationList = new List<Application>();
        }
        private List<Application> applicationList;

        [DataMember()]
        public String SAccountID { get; set; }

        [DataMember()]
        public int AccountID { get; set; }

        [DataMember()]
        public List<Application> ApplicationList 
        {
            get { return this.applicationList; }
            set { this.applicationList = value; }
        }        
    }
}
