/*
 * Data contracts of the admin service: the signed-in user, and the entities that documents are
 * filed to. Only members marked DataMember are serialized. DisplayNameWithID has no DataMember
 * mark, so it is never sent: the receiver builds it again from Name and EntityID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.Document.Services.AdminService
{
    /// <summary>The signed-in user as the document server knows them.</summary>
    [DataContract]
    public partial class User
    {
        [DataMember] public long UserIntID { get; set; }
        [DataMember] public Guid UserGuid { get; set; }
        [DataMember] public long FirmIntID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public string AccountNumber { get; set; }
    }

    /// <summary>
    /// Members take their default numbers in order: Client 0, Staff 1, Firm 2. The file and search
    /// namespaces list the same names in another order, so a cast by number between them gives the
    /// wrong member.
    /// </summary>
    public enum EntityType
    {
        Client,
        Staff,
        Firm,
        Nonclient, Shareholder, Project, BusinessUnit, Office, Distribution, Incoming, Collaboration, Library, Personal
    }

    /// <summary>A client, staff member or the firm, to which documents are filed.</summary>
    [DataContract]
    public partial class Entity
    {
        [DataMember] public long EntityIntID { get; set; }
        [DataMember] public Guid EntityGuid { get; set; }
        [DataMember] public EntityType EntityType { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string DisplayName { get; set; }
        [DataMember] public string EntityID { get; set; }
        [DataMember] public long FirmIntID { get; set; }
        [DataMember] public Guid BusinessUnitGuid { get; set; }
        [DataMember] public Guid OfficeGuid { get; set; }
        [DataMember] public string EmailId { get; set; }

        /// <summary>
        /// Stays null until a value is set. While it is null, the getter builds the text again from
        /// Name and EntityID on every read.
        /// </summary>
        private string _displayNameWithID;

        /// <summary>The name with the entity's id, unless one was set.</summary>
        public string DisplayNameWithID
        {
            // Example: Name "A" with EntityID "12" gives "A (12)". A null or empty EntityID gives
            // Name alone.
            get { return _displayNameWithID ?? (string.IsNullOrEmpty(EntityID) ? Name : Name + " (" + EntityID + ")"); }
            // Setting null goes back to the text computed from Name and EntityID.
            set { _displayNameWithID = value; }
        }
    }
}
