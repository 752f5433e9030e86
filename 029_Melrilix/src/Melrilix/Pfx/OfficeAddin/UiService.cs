namespace Melrilix.Pfx.OfficeAddin
{
    using MELRILIX.CommonUIFramework.Controls;
    using Melrilix.Document.Ui.Resources;
    using System;
    using System.Globalization;
    using System.ServiceModel;
    using System.ServiceModel.Security;

    /// <summary>
    /// Provides an implementation of IUiService abstraction with the native PRO SYSTEMfx framework.
    /// This class is unit testable because the abstractions hide any native reference. 
    /// All native UI references are abstracted when strategy pattern is implemented in OfficeUiService class.
    /// </summary>
    public class UiService : IUiService
    {
        /// <summary>
        /// Displays the error message box with Ok button.
        /// </summary>
        /// <param name="messageTitle">The message box title.</param>
        /// <param name="errorMessage">The error message.</param>
        public void DisplayErrorMessage(string messageTitle, string errorMessage)
        {
            // The trailing false argument is passed the same way by the error and warning boxes;
            // only the box type differs between them.
            PFXMessageBox.Show(PFXMessageBoxType.Ok, messageTitle, errorMessage, false);
        }

        /// <summary>
        /// Displays the warning message box wih Ok button.
        /// </summary>
        /// <param name="messageTitle">The message box title.</param>
        /// <param name="errorMessage">The error message.</param>
        public void DisplayWarningMessage(string messageTitle, string errorMessage)
        {
            PFXMessageBox.Show(PFXMessageBoxType.OkWarning, messageTitle, errorMessage, false);
        }

        /// <summary>
        /// Displays the information message box wih Ok button.
        /// </summary>
        /// <param name="messageTitle">The message box title.</param>
        /// <param name="message">The message text.</param>
        public void DisplayInformationMessage(string messageTitle, string message)
        {
            PFXMessageBox.Show(PFXMessageBoxType.InformationOk, messageTitle, message, null, false, PFXMessageBoxImage.Information);
        }

        /// <summary>
        /// Displays the Yes No message dialog.
        /// </summary>
        /// <param name="messageTitle">The message box title.</param>
        /// <param name="message">The message text.</param>
        /// <returns>The message dialog user selection.</returns>
        public PFXMessageBoxResult DisplayYesNoMessage(string messageTitle, string message)
        {
            return PFXMessageBox.Show(PFXMessageBoxType.YesNo, messageTitle, message, null, false, PFXMessageBoxImage.Question);
        }

        /// <summary>
        /// Displays the yes no cancel message.
        /// </summary>
        /// <param name="messageTitle">The message title.</param>
        /// <param name="message">The message.</param>
        /// <returns>The message dialog user selection.</returns>
        public PFXMessageBoxResult DisplayYesNoCancelMessage(string messageTitle, string message)
        {
            // This uses the YesNo box type rather than a distinct Yes-No-Cancel type, with the
            // image, a true flag and the value 1 passed in a different overload from
            // DisplayYesNoMessage.
            return PFXMessageBox.Show(PFXMessageBoxType.YesNo, messageTitle, message, string.Empty, PFXMessageBoxImage.Question, true, 1);
        }
         
        /// <summary>
        /// Uses the common branded title, so callers without their own title get the same caption
        /// as other add-in messages.
        /// </summary>
        public void Handle(Exception exception)
        {
            Handle(exception, Branding.Common_MessageBoxTitle);
        }

        /// <summary>
        /// Handles the specified exception.
        /// </summary>
        /// <param name="exception">The exception.</param> 
        /// <param name="title">The title.</param>
        public void Handle(Exception exception, string title)
        {
            // log the exception.
            Logger.Write(exception);

            // Endpoint failures get a fixed connection message with a branded name filled in,
            // rather than the raw WCF exception text.
            if (exception is EndpointNotFoundException)
            {
                PFXMessageBox.Show(
                    PFXMessageBoxType.Ok,
                    title,
                    String.Format(CultureInfo.CurrentCulture, OfficeAddin.Common_UnableToConnect, Branding.Common_UnableToConnectParam1),
                    false);
            }
            else if (exception is System.ApplicationException)
            {
                // Only ApplicationException messages reach the user verbatim; any other exception
                // shows a generic message, so its details appear only in the log.
                PFXMessageBox.Show(
                    PFXMessageBoxType.Ok,
                    title,
                    exception.Message,
                    false);
            }
            else
            {
                PFXMessageBox.Show(
                    PFXMessageBoxType.Ok,
                    title,
                    OfficeAddin.Exception_Msg_Generic,
                    false);
            }
        }
    }
}
