using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Enumeration which contains all the possible PFX Message Box Default Buttons. 
    /// </summary>
    public enum PFXMessageBoxDefaultButton
    {
        /// <summary>
        /// None Button
        /// </summary>
        None = 0,
        /// <summary>
        /// Save Button
        /// </summary>
        Save = 1,
        /// <summary>
        /// DontSave Button
        /// </summary>
        DontSave = 2,
        /// <summary>
        /// Delete Button
        /// </summary>
        Delete = 3,
        /// <summary>
        /// DontDelete Button
        /// </summary>
        DontDelete = 4,
        /// <summary>
        /// Yes Button
        /// </summary>
        Yes = 5,
        /// <summary>
        /// No Button
        /// </summary>
        No = 6,
        /// <summary>
        /// OK Button
        /// </summary>
        OK = 7,
        /// <summary>
        /// Close Button
        /// </summary>
        Close = 8,
        /// <summary>
        /// Cancel Button
        /// </summary>
        Cancel = 9,
        /// <summary>
        /// Remove Button
        /// </summary>
        Remove = 10,
        /// <summary>
        /// DontRemove Button
        /// </summary>
        DontRemove = 11,
        /// <summary>
        /// Stop Button
        /// </summary>
        Stop = 12,
        /// <summary>
        /// Exit Button
        /// </summary>
        Exit = 13,
        /// <summary>
        /// Open Button
        /// </summary>
        Open = 14
    };
}
