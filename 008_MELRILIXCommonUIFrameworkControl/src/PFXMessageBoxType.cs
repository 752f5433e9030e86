using System;
using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Enumeration which contains all the possible PFX Message Box Types. 
    /// </summary>
    public enum PFXMessageBoxType
    {
        /// <summary>
        /// Save Confirmation Type Message Box
        /// </summary>
        SaveConfirmation = 0,

        /// <summary>
        /// Delete Confirmation Type Message Box
        /// </summary>
        DeleteConfirmation = 1,

        /// <summary>
        /// Default Confirmation Type Message Box
        /// </summary>
        DefaultConfirmtion = 2,

        /// <summary>
        /// Error Type Message Box
        /// </summary>
        Error = 3,

        /// <summary>
        /// Custom Type Message Box
        /// </summary>
        Custom = 4,

        /// <summary>
        /// Warning Type Message Box
        /// </summary>
        Warning = 5,

        /// <summary>
        /// Information Type Message Box
        /// </summary>
        Information = 6,

        /// <summary>
        /// Remove Item Confirmation Type Message Box
        /// </summary>
        RemoveItemConfirmation = 7,

        Ok = 8,

        OK = Ok,

        OkWarning = 9,

        InformationOk = 10,

        YesNo = 11
    }
}
