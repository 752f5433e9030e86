namespace DataExplorer.Licensing
{
    using System.Threading.Tasks;

    /// <summary>
    /// Stand-in for the MyTordeZo licence server, which is not here: it always refuses.
    /// </summary>
    public static class LicenseServer
    {
        public static Task<SlmFile.LicenseStatus> CheckAsync(FileInformation information)
        {
            return Task.FromResult(SlmFile.LicenseStatus.NotLicensed);
        }
    }
}
