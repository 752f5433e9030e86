using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Interfaces;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Re-configuration of a SaaS client after its account moved to another pod: the installed
    /// products and the IU manager are configured for the pod they were installed for until the
    /// products are repaired against the new one (ConfigureProducts, with the repair screen's plug-in).
    /// </summary>
    public class ReConfigureService : IReConfigureService
    {
        public static bool ISReConfigrationIsinProgress { get; set; }

        /// <summary>The short name of the plug-in that the repair screen selects while re-configuring.</summary>
        public static string CurrentRepairPlugIn { get; set; }

        public static void SetRunAppMessage(string message)
        {
            RunAppMessage.Write("ReConfigureService", message);
        }

        public bool IsIUConfigurationValid()
        {
            return !IUManagerHelper.IsPODChanged;
        }

        public bool IsProductConfigurationValid()
        {
            return !IUManagerHelper.IsPODChanged;
        }

        public bool IsSaaSProductInstallSameAsIntended()
        {
            return IsIUConfigurationValid() && IsProductConfigurationValid();
        }

        /// <summary>Nothing is uninstalled by a re-configuration: the products are repaired in place.</summary>
        public List<ProductMetaData> GetEligibleUninstallPatchList()
        {
            return new List<ProductMetaData>();
        }

        /// <summary>Writes the new pod into the installed products' configuration files through the update service.</summary>
        public void ConfigureProducts()
        {
            ISReConfigrationIsinProgress = true;
            try
            {
                // Each installed product's environment variable list gets the new pod (as a repair does).
                var configFiles = new List<string>();
                foreach (ProductInfo product in CoreLocalSingleton.Instance.GetProductList(PreferenceManager.GetAccountNumber()) ?? new List<ProductInfo>())
                {
                    if (MsiHelper.IsProductInstalled(product.ProductCode))
                    {
                        string location = MsiHelper.GetStringFromProductInfo(product.ProductCode, "InstallLocation");
                        configFiles.Add(System.IO.Path.Combine(location, IUManagerHelper.GetEnvSpecificVariableListFileName()));
                    }
                }

                if (IUManagerHelper.UpdatePOD(configFiles, true))
                {
                    IUManagerHelper.IsPODChanged = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ReConfigureService.ConfigureProducts", ex);
            }
            finally
            {
                ISReConfigrationIsinProgress = false;
            }
        }
    }
}
