using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Enumeration defines which buttons to display in the PFXMessageBox.
    /// </summary>
    public enum PFXMessageBoxButtons
    {
        /// <summary>
        /// None Button
        /// </summary>
        None = 0,
        /// <summary>
        /// Close Button
        /// </summary>
        Close = 1,
        /// <summary>
        /// OK Button
        /// </summary>
        OK = 2,
        /// <summary>
        /// OK and Cancel Buttons
        /// </summary>
        OKCancel = 3,
        /// <summary>
        /// Yes and No Buttons
        /// </summary>
        YesNo = 4,
        /// <summary>
        /// Yes, No, and Cancel Buttons
        /// </summary>
        YesNoCancel = 5,
        /// <summary>
        /// Save and DontSave Buttons
        /// </summary>
        SaveDontSave = 6,
        /// <summary>
        /// Save, DontSave, and Cancel Buttons
        /// </summary>
        SaveDontSaveCancel = 7,
        /// <summary>
        /// Remove and Cancel Buttons
        /// </summary>
        RemoveCancel = 8,
        /// <summary>
        /// Remove and DontRemove Buttons
        /// </summary>
        RemoveDontRemove = 9,
        /// <summary>
        /// Remove, DontRemove, and Cancel Buttons
        /// </summary>
        RemoveDontRemoveCancel = 10,
        /// <summary>
        /// Delete and Cancel Buttons
        /// </summary>
        DeleteCancel = 11,
        /// <summary>
        /// Delete and DontDelete Buttons
        /// </summary>
        DeleteDontDelete = 12,
        /// <summary>
        /// Delete, DontDelete, and Cancel Buttons
        /// </summary>
        DeleteDontDeleteCancel = 13,
        /// <summary>
        /// Skip And DontSkip Buttons
        /// </summary>
        SkipDontSkip = 14,
        /// <summary>
        /// Open and Cancel Buttons
        /// </summary>
        OpenCancel = 15,
        /// <summary>
        /// TryAgain and Exit Buttons
        /// </summary>
        TryAgainExit = 16,
        /// <summary>
        /// Stop Button
        /// </summary>
        Stop = 17,
        /// <summary>
        /// Cancel Button
        /// </summary>
        Cancel = 18,
        /// <summary>
        /// Recover and Cancel Buttons
        /// </summary>
        RecoverCancel = 19,
        Ok = OK
    }
}
