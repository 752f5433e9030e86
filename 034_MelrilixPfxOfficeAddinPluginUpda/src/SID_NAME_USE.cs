namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService
{
    /// <summary>
    /// The type of account that advapi32's LookupAccountSid reports.
    /// </summary>
    internal enum SID_NAME_USE
    {
        SidTypeUser = 1,
        SidTypeGroup,
        SidTypeDomain,
        SidTypeAlias,
        SidTypeWellKnownGroup,
        SidTypeDeletedAccount,
        SidTypeInvalid,
        SidTypeUnknown,
        SidTypeComputer,
        SidTypeLabel
    }
}
