/*
 * Declares a shared, assignable string value and an interface of three string-returning operations
 * that take product and application identifiers.
 */
using System;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService.Common
{
    public static class IPCServiceConstants
    {

        #region Public Fields

        /// <summary>
        /// This is a static field rather than a const, so other code can reassign it at run time.
        /// </summary>
        public static string ServerInstanceName= "ConfigManager_{199D24D5-3F20-4ff1-ACB0-D101DDEFADDC}";
        #endregion
    }

    public interface IIPCServiceInterface
    {
        string UpdateOfficePlugIn(Guid productGuid, string appType, string supportedVersion,
                                   bool isOPInstall);
        string GetOfficeAddinConfig();
        string RemoveOfficePlugIn(string productKey,string appType);
    }
}
