/*
 * Declares the dialogs callers use to show titled messages, ask yes/no or yes/no/cancel questions
 * answered as a PFXMessageBoxResult, and report exceptions.
 */
namespace Melrilix.Pfx.OfficeAddin
{
    using MELRILIX.CommonUIFramework.Controls;
    using System;

    public interface IUiService
    {
        void DisplayErrorMessage(string messageTitle, string errorMessage);
        void DisplayWarningMessage(string messageTitle, string errorMessage);
        void DisplayInformationMessage(string messageTitle, string message);
        PFXMessageBoxResult DisplayYesNoCancelMessage(string messageTitle, string message);
        PFXMessageBoxResult DisplayYesNoMessage(string messageTitle, string message); 
        void Handle(Exception exception, string title);
        /// <summary>
        /// UiService supplies its default branded title for this overload.
        /// </summary>
        void Handle(Exception exception); 
    }
}
