using System;
using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Enumerator to determine which button was clicked by user
    /// </summary>
    public enum PFXMessageBoxResult
    {
        /// <summary>
        /// There is no Result
        /// </summary>
        None,

        /// <summary>
        /// User has clicked save button
        /// </summary>
        Save,

        /// <summary>
        /// User has clicked Don't Save button
        /// </summary>
        DontSave,

        /// <summary>
        /// User has clicked delete button
        /// </summary>
        Delete,

        /// <summary>
        /// User has clicked don't delete button
        /// </summary>
        DontDelete,

        /// <summary>
        /// User has clicked yes button
        /// </summary>
        Yes,

        /// <summary>
        /// User has clicked no button
        /// </summary>
        No,

        /// <summary>
        /// User has clicked Ok button
        /// </summary>
        Ok,

        /// <summary>
        /// User has clicked close button
        /// </summary>
        Close,

        /// <summary>
        /// User has clicked cancel button
        /// </summary>
        Cancel,

        /// <summary>
        /// User has clicked remove button
        /// </summary>
        Remove,

        /// <summary>
        /// User has clicked don't remove button
        /// </summary>
        DontRemove,

        /// <summary>
        /// User has clicked Try Again button
        /// </summary>
        TryAgain,

        /// <summary>
        /// User has clicked Stop button
        /// </summary>
        Stop,

        /// <summary>
        /// User has clicked Exit button
        /// </summary>
        Exit,

        /// <summary>
        /// User has clicked Link button
        /// </summary>
        Link,

        /// <summary>
        /// User has clicked Skip button
        /// </summary>
        Skip,

        /// <summary>
        /// User has clicked Don't Skip button
        /// </summary>
        DontSkip,

        /// <summary>
        /// User has clicked Open button
        /// </summary>
        Open,

        /// <summary>
        /// User has clicked Recover button
        /// </summary>
        Recover,
        OK = Ok
    }

    /// <summary>
    /// This class allows to determine the clicked button's ResultType from XAML.
    /// </summary>
    public interface IPFXMessageBoxResult
    {
        /// <summary>
        /// Enum to get the clicked ResultType.
        /// </summary>
        PFXMessageBoxResult resultType { get; set; }
        /// <summary>
        /// CheckBox Status
        /// </summary>
        Boolean IsShowCheckBoxStatus { get; set; }
        /// <summary>
        /// Custom Button ResultType. Represents which custom button is clicked
        /// </summary>
        PFXMessageBoxSelectedCustomButton customSelectedButton { get; set; }
    }
}
