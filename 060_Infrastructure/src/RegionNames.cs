namespace Infrastructure
{
    /// <summary>
    /// Represents all the views of the application that can be loaded in regions
    /// </summary>
    public static class RegionNames
    {
        /// <summary>
        /// Region name strings; views are placed by these names, so a rename must match every place
        /// that uses them.
        /// </summary>
        public const string MainRegion = "MainRegion";
        public const string InstallRegion = "InstallRegion";
        public const string UpdateRegion = "UpdateRegion";
        public const string InstallServerRegion = "InstallServerRegion";
        public const string InstallClientRegion = "InstallClientRegion";
        public const string UpgradeRegion = "UpgradeRegion";
    }
}
