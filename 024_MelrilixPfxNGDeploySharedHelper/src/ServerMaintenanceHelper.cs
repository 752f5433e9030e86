/*
 * Decides whether maintenance counts as active for a given installed component type, working from
 * a status string. IsMaintenaceActive accepts only IUClient and IUServer and passes the status on
 * to ProcessMaintenanceStatus. That method parses the string into MaintenanceStatusEnum and looks
 * up a per-type result. Any exception raised in parsing or validation is logged and ends up as
 * false.
 */
using System;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Contains methods in order to get and update Server Maintenance Status
    /// </summary>
    public class ServerMaintenanceHelper
    {
        /// <summary>
        /// Method to check Maintenance status
        /// </summary>
        /// <param name="maintenaceStatus">Represents the maintenance status</param>
        /// <param name="iuComponentType">Represents IU component type to know which type of proceudre needs to be performed</param>
        /// <returns></returns>
        public bool IsMaintenaceActive(string maintenaceStatus, IUComponentType iuComponentType)
        {
            bool isMaintenanceActive = false;

            // The same two-type check is repeated inside each case of ProcessMaintenanceStatus.
            // For any other type that method is never reached.
            if (iuComponentType == IUComponentType.IUClient || iuComponentType == IUComponentType.IUServer)
            {
                isMaintenanceActive = this.ProcessMaintenanceStatus(maintenaceStatus, iuComponentType);
            }
            else
            {
                // If the helper does not throw, the method returns false.
                IUExceptionHelper.ThrowValidationException(IUExceptionHelper.IUErrorConstant.ProvidedIUComponentTypeNotSupported);
            }

            return isMaintenanceActive;
        }

        /// <summary>
        /// Processes the MaintenanceStatus values
        /// </summary>
        /// <param name="maintenaceStatus">Maintenance Status</param>
        /// <param name="iuComponentType">Represents IU component type to know which type of proceudre needs to be performed</param>
        /// <returns></returns>
        private bool ProcessMaintenanceStatus(string maintenaceStatus, IUComponentType iuComponentType)
        {
            bool isMaintenanceProcessActive = false;

            try
            {
                // Parsing ignores case, so "ready", "READY" and "Ready" are all read as Ready. A
                // null or unrecognized name throws inside the try, and the catch turns that into
                // false.
                MaintenanceStatusEnum maintenanceStatusName = (MaintenanceStatusEnum)Enum.Parse(typeof(MaintenanceStatusEnum), maintenaceStatus, true);
                // Results per status: Notified and NotificationFailed give true for both types.
                // Unknown, Completed and Failed give false for both. Ready and InProgress give
                // true only for IUClient.
                switch (maintenanceStatusName)
                {
                    case MaintenanceStatusEnum.Unknown:
                        if (iuComponentType == IUComponentType.IUClient || iuComponentType == IUComponentType.IUServer)
                        {
                            isMaintenanceProcessActive = false;
                        }
                        break;
                    case MaintenanceStatusEnum.Notified:
                        if (iuComponentType == IUComponentType.IUClient || iuComponentType == IUComponentType.IUServer)
                        {
                            isMaintenanceProcessActive = true;
                        }
                        break;
                    case MaintenanceStatusEnum.NotificationFailed:
                        if (iuComponentType == IUComponentType.IUClient || iuComponentType == IUComponentType.IUServer)
                        {
                            isMaintenanceProcessActive = true;
                        }
                        break;
                    case MaintenanceStatusEnum.Ready:
                        if (iuComponentType == IUComponentType.IUServer)
                        {
                            isMaintenanceProcessActive = false;
                        }
                        else if (iuComponentType == IUComponentType.IUClient)
                        {
                            isMaintenanceProcessActive = true;
                        }
                        break;
                    // There is no IUServer branch here, so a server keeps the initial false.
                    case MaintenanceStatusEnum.InProgress:
                        if (iuComponentType == IUComponentType.IUClient)
                        {
                            isMaintenanceProcessActive = true;
                        }
                        break;
                    case MaintenanceStatusEnum.Completed:
                        if (iuComponentType == IUComponentType.IUClient || iuComponentType == IUComponentType.IUServer)
                        {
                            isMaintenanceProcessActive = false;
                        }
                        break;
                    case MaintenanceStatusEnum.Failed:
                        if (iuComponentType == IUComponentType.IUClient || iuComponentType == IUComponentType.IUServer)
                        {
                            isMaintenanceProcessActive = false;
                        }
                        break;
                    // Reached only by a parsed value that no named case covers, such as a numeric
                    // string. If the validation helper throws here, the catch below logs it and
                    // false is returned.
                    default:
                        IUExceptionHelper.ThrowValidationException(IUExceptionHelper.IUErrorConstant.ProvidedMaintenanceStatusNotSupported);
                        break;
                }
            }
            catch (Exception exption)
            {
                // All failures are swallowed at this point, so callers cannot tell a parse error
                // from an inactive status.
                Helper.LogHelper.LogHelperInstance.WriteErrorLog("IUManagerUpdateWindow.ProcessMaintenanceStatus", exption.ToString());
            }

            return isMaintenanceProcessActive;
        }
    }
}
