using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Enumeration which contains all the possible PFX Message Box Images. 
    /// </summary>
    public enum PFXMessageBoxImage
    {
        /// <summary>
        /// No image
        /// </summary>
        None,

        /// <summary>
        /// PFX Message box type image
        /// </summary>
        Error,

        /// <summary>
        /// PFX Message box type image
        /// </summary>
        Hand,

        /// <summary>
        /// PFX Message box type image
        /// </summary>
        Stop,

        /// <summary>
        /// PFX Message box type image
        /// </summary>
        Question,

        /// <summary>
        /// PFX Message box type image
        /// </summary>
        Exclamation,

        /// <summary>
        /// PFX Message box type image
        /// </summary>
        Warning,

        /// <summary>
        /// PFX Message box type image
        /// </summary>
        Information,

        /// <summary>
        /// PFX Message box type image
        /// </summary>
        Asterisk,

        /// <summary>
        /// PFX Message box type image
        /// </summary>
        Trash,

        /// <summary>
        /// PFX message box type image
        /// </summary>
        SplitReturn,

        /// <summary>
        /// PFX message box type image for due diligence error icon
        /// </summary>
        TaxCaution,

        /// <summary>
        /// PFX message box type image for an alert
        /// </summary>
        Alert,

        /// <summary>
        /// PFX message box type image for the hotfix prompt of the NGDeploy client agent
        /// </summary>
        Hotfix,

        Critical = Error
    }
}
