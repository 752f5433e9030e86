namespace Infrastructure.Interfaces
{
    using System.Collections.Generic;

    using Melrilix.Pfx.NGDeploy.Client.Common;

    /// <summary>
    /// Checks that IU and product configuration match what is intended.
    /// </summary>
    public interface IReConfigureService
    {
        /// <summary>
        /// Determines whether [is client configuration valid].
        /// </summary>
        bool IsIUConfigurationValid();

        /// <summary>
        /// Determines whether [is product configuration valid].
        /// </summary>
        bool IsProductConfigurationValid();

        /// <summary>
        /// Gets the Current eligible Uninstall patch list.
        /// </summary>
        /// <returns>current uninstall patch list in ngdeploy tables</returns>
        List<ProductMetaData> GetEligibleUninstallPatchList();

        /// <summary>
        /// Determines whether [is saa S product install same as intended].
        /// </summary>
        bool IsSaaSProductInstallSameAsIntended();
    }
}
