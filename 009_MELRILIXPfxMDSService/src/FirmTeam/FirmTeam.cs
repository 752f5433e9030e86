namespace MELRILIX.Pfx.MDS.Service.FirmTeam {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SortColumn", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/12/16/SortColumn")]
    public enum SortColumn : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Name = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Description = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreatedBy = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastUpdatedBy = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreatedDtTm = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastUpdatedDtTm = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InternalID = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastActiveDtTm = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastInactiveDtTm = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Status = 10,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffSortColumn", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2011/06/30/StaffSortColumn")]
    public enum StaffSortColumn : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        StaffReportName = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        StaffID = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OfficeName = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BusinessUnitName = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirmDepartmentName = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirmPositionName = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HiredTypeName = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IncludeFlag = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExcludeFlag = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeetCriteriaFlag = 10,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AssignedFlag = 11,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        StaffRoleName = 12,
    }
}
