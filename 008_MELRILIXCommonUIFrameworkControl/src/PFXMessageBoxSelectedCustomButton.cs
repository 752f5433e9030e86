using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Enumerator to determine which button was clicked by user
    /// </summary>
    public enum PFXMessageBoxSelectedCustomButton
    {
        /// <summary>
        /// There is no selected ResultType of Custom button 
        /// </summary>
        None,
        /// <summary>
        /// First ResultType of Custom button is clicked
        /// </summary>
        First,
        /// <summary>
        /// Second ResultType of Custom button is clicked
        /// </summary>
        Second,
        /// <summary>
        /// Third ResultType of Custom button is clicked
        /// </summary>
        Third,

        // The names that the NGDeploy client (012, 063) gives the same buttons.
        Button1 = First,
        Ok = First,
        Button2 = Second,
        button2 = Second,
        custombtn2 = Second,
        btnOption1 = First,
        btnOption2 = Second,
        btnOption3 = Third
    }
}
