using System;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Global Properties are defined to be used across modules
    /// </summary>
    public class GlobalProperties
    {
        /// <summary>
        /// This hold the repository path
        /// </summary>
        public const string RepositoryPath = "REPOSITORY_PATH";

        /// <summary>
        /// This hold the Platform Version
        /// </summary>
        public const string PlatformCode = "PLATFORM_CODE";

        /// <summary>
        /// DB Version 
        /// </summary>
        public const string DBVersion = "DB_VERSION";

        /// <summary>
        /// Each constant is the key text under which a setting is stored, not the setting itself.
        /// Changing a string makes it name a different entry.
        /// </summary>
        public const string DBReleaseName = "DB_RELEASENAME";

        public const string DBUpdatedOn = "DB_UPDATEDON";

        public const string SQLServerVersion = "SQLSERVER_VERSION";

        public const string SQLServerHostName = "SQLSERVER_HOSTNAME";

        public const string SQLServerInstanceName = "SQLSERVER_INSTANCENAME";
    }
}
