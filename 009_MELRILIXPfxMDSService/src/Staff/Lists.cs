// Collection contracts of Staff that the generated files name but do not hold.
namespace MELRILIX.Pfx.MDS.Service.Staff {
    /// <summary>
    /// An empty subclass of List&lt;Email&gt;: it adds only the wire names, so each item element is
    /// written as Email under the BaseList namespace.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="EmailList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Email")]
    public class EmailList : System.Collections.Generic.List<Email> {
    }

    /// <summary>
    /// Items are written as FirmAreaOfExpertiseLevel elements; the list name is the one the service
    /// contract expects.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmAreaOfExpertiseLevelList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmAreaOfExpertiseLevel")]
    public class FirmAreaOfExpertiseLevelList : System.Collections.Generic.List<FirmAreaOfExpertiseLevel> {
    }

    /// <summary>
    /// Items are written as FirmAreaOfExpertise elements under the shared BaseList namespace.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmAreaOfExpertiseList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmAreaOfExpertise")]
    public class FirmAreaOfExpertiseList : System.Collections.Generic.List<FirmAreaOfExpertise> {
    }

    /// <summary>
    /// Items are written as FirmDepartment elements; the behaviour is the List&lt;T&gt; it extends.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmDepartmentList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmDepartment")]
    public class FirmDepartmentList : System.Collections.Generic.List<FirmDepartment> {
    }

    /// <summary>
    /// Items are written as FirmOffice elements; changing Name, Namespace or ItemName changes the
    /// XML the serializer reads and writes.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmOfficeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmOffice")]
    public class FirmOfficeList : System.Collections.Generic.List<FirmOffice> {
    }

    /// <summary>
    /// Items are written as FirmPosition elements under the BaseList namespace.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmPositionList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmPosition")]
    public class FirmPositionList : System.Collections.Generic.List<FirmPosition> {
    }

    /// <summary>
    /// Items are written as FirmRegion elements under the BaseList namespace.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmRegionList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmRegion")]
    public class FirmRegionList : System.Collections.Generic.List<FirmRegion> {
    }

    /// <summary>
    /// Items are written as SimpleStaffBase elements; as a List subclass it accepts null items and
    /// duplicates.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="SimpleStaffBaseList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="SimpleStaffBase")]
    public class SimpleStaffBaseList : System.Collections.Generic.List<SimpleStaffBase> {
    }

    /// <summary>
    /// Items are written as Staff elements, so the list element is StaffList and each entry is
    /// Staff.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Staff")]
    public class StaffList : System.Collections.Generic.List<Staff> {
    }

    /// <summary>
    /// Items are written as StaffSkill elements under the BaseList namespace.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffSkillList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffSkill")]
    public class StaffSkillList : System.Collections.Generic.List<StaffSkill> {
    }

    /// <summary>
    /// Items are written as StaffTeam elements under the BaseList namespace.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffTeamList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffTeam")]
    public class StaffTeamList : System.Collections.Generic.List<StaffTeam> {
    }

    /// <summary>
    /// Items are written as TeamMemberRoleDetail elements under the BaseList namespace.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="TeamMemberRoleDetailList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="TeamMemberRoleDetail")]
    public class TeamMemberRoleDetailList : System.Collections.Generic.List<TeamMemberRoleDetail> {
    }

    /// <summary>
    /// Items are written as TeamStaff elements; like the other lists here, it declares no members
    /// of its own.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="TeamStaffList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="TeamStaff")]
    public class TeamStaffList : System.Collections.Generic.List<TeamStaff> {
    }
}
