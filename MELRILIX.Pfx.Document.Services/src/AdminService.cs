using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.Document.Services.AdminService
{
    /// <summary>The signed-in user as the document server knows them.</summary>
    [DataContract]
    public class User
    {
        [DataMember] public long UserIntID { get; set; }
        [DataMember] public Guid UserGuid { get; set; }
        [DataMember] public long FirmIntID { get; set; }
        [DataMember] public string Name { get; set; }
    }

    public enum EntityType
    {
        Client,
        Staff,
        Firm
    }

    /// <summary>A client, staff member or the firm, to which documents are filed.</summary>
    [DataContract]
    public class Entity
    {
        [DataMember] public long EntityIntID { get; set; }
        [DataMember] public Guid EntityGuid { get; set; }
        [DataMember] public EntityType EntityType { get; set; }
        [DataMember] public string Name { get; set; }
    }

    /// <summary>The firm's contact details.</summary>
    [DataContract]
    public class FirmContact
    {
        [DataMember] public string FirmName { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string Phone { get; set; }
    }
}
