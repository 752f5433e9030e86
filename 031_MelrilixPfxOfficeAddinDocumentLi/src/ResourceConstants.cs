namespace Melrilix.Pfx.OfficeAddin.Document.Library
{
    /// <summary>
    /// Constants related to the common resources used by the plug-in
    /// </summary>
    public static class ResourceConstants
    {
        /// <summary>
        /// Name of the resource containing strings and icons used
        /// throughout the common plug-in.
        /// </summary>
        public static string ResourceFileName = "Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources";

        /// <summary>
        /// Common message resources
        /// </summary>
        public static class Common
        {
            /// <summary>
            /// Message title/caption for message boxes
            /// </summary>
            public static string MessageTitle = "00001";
            /// <summary>
            /// Prompt for confirmation to save changes
            /// </summary>
            public static string PromptSaveChanges = "00002";
            /// <summary>
            /// Indicates when an unhandled exception has occurred and to
            /// contact support.
            /// </summary>
            public static string GeneralErrorMessage = "00003";
            /// <summary>
            /// Title for error messages
            /// </summary>
            public static string GeneralErrorTitle = "00004";

            /// <summary>
            /// The application name
            /// </summary>
            public static string DocumentApplicationTitle = "00005";
            /// <summary>
            /// The application tool tip
            /// </summary>
            public static string DocumentApplicationToolTip = "00006";

            /// <summary>
            /// track my steps tootl tip
            /// </summary>
            public static string DocumentTrackMyStepsTootlTip = "00007";

            /// <summary>
            /// save To Document Outlook ToolTip
            /// </summary>
            public static string DocumentSaveToDocumentOutlookToolTip = "00008";

            /// <summary>
            /// Open add Files ToolTip
            /// </summary>
            public static string DocumentOpenAddFilesToolTip = "00009";

            /// <summary>
            /// Attach filesToolTip
            /// </summary>
            public static string DocumentAttachfilesToolTip = "00010";

            /// <summary>
            /// send And Save Toor tip
            /// </summary>
            public static string DocumentSendAndSaveToolTip = "00011";

            /// <summary>
            /// save To Document tool tip
            /// </summary>
            public static string DocumentSaveToDocumentToolTip = "00012";

            /// <summary>
            /// open From Document tool tip
            /// </summary>
            public static string DocumentOpenFromDocumentToolTip = "00013";
            
        }

        /// <summary>
        /// Outlook resources
        /// </summary>
        public static class Outlook
        {
            /// <summary>
            /// Ribbon menu title for the Save To Doc button
            /// </summary>
            public static string SaveToDocumentTitle = "10001";
            /// <summary>
            /// Tooltip for the Save To Doc button
            /// </summary>
            public static string SaveToDocumentToolTip = "10002";
            /// <summary>
            /// Ribbon menu title for the Open Add Files button
            /// </summary>
            public static string AddFilesTitle = "10003";
            /// <summary>
            /// Messages shown when trying to work offline while upload is active
            /// </summary>
            public static string AddFilesActiveUploadWait = "10004";
            /// <summary>
            /// Messages shown when trying to work offline while upload is active
            /// </summary>
            public static string AddFilesActiveUploadWarning = "10005";
            /// <summary>
            /// Ribbon menu title for the Track My Steps button
            /// </summary>
            public static string TrackMyStepsTitle = "10006";
            /// <summary>
            /// Tooltip for the Track My Steps button
            /// </summary>
            public static string TrackMyStepsToolTip = "10007";
            /// <summary>
            /// Ribbon menu title for the cleanup after save button
            /// </summary>
            public static string DeleteAfterSavingTitle = "10008";
            /// <summary>
            /// Tooltip for the Delete After Save button
            /// </summary>
            public static string DeleteAfterSavingToolTip = "10009";
            /// <summary>
            /// The main instruction text for the attach document wizard
            /// </summary>
            public static string AttachDocumentHeading = "10015";
            /// <summary>
            /// The attach button text for the attach document wizard
            /// </summary>
            public static string AttachDocumentAttachButtonText = "10016";
            /// <summary>
            /// The confirmation message shown when saving an email to a document
            /// </summary>
            public static string SaveToDocumentConfirmationMessage = "10017";

            /// <summary>
            /// Ribbon menu title for the Open Add Files button for Outlook
            /// </summary>
            public static string OpenAddFilesTitle = "10018";

            /// <summary>
            /// Error message shown when save drafts fails
            /// </summary>
            public static string SaveDraftsErrorMessage = "20017";
        }


        /// <summary>
        /// Resource constans relating to Word
        /// </summary>
        public static class Word
        {
            /// <summary>
            /// The Heading for the Open From Document Wizard
            /// </summary>
            public static string OpenFromDocumentHeading = "20015";

            /// <summary>
            /// The open button text for the Open From Document Wizard
            /// </summary>
            public static string OpenFromDocumentOpenButtonText = "20016";
        }
    } // end class
} // end namespace
