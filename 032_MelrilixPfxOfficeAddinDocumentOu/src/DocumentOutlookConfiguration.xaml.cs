using System.Diagnostics.CodeAnalysis;

using System.Windows;
using System.Windows.Controls;
using Melrilix.Pfx.OfficeAddin.ConfigurationHelp;
using Melrilix.Pfx.OfficeAddin.Types;
using MELRILIX.CommonUIFramework.Controls;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
    /// <summary>
    /// Interaction logic for DocumentOutlookConfiguration.xaml
    /// </summary>
    [SupportedOfficeVersions(OfficeVersion.Office2003)]
    [SupportedOfficeVersions(OfficeVersion.Office2007)]
    [SupportedOfficeVersions(OfficeVersion.Office2010)]
    public partial class DocumentOutlookConfiguration : UserControl, IAddInConfigurator
    {
        public DocumentOutlookConfiguration()
        {
            // Creates the named check boxes; Load and Save depend on them existing.
            InitializeComponent();
        }

        #region IAddInConfigurator Interface functions

        /// <summary>
        /// Gets the Add-In configuration UI
        /// </summary>
        /// <returns>UI controls</returns>
        public UserControl GetUI()
        {
            // The host gets this same instance, so values set by Load stay on it until Save.
            return this;
        }

        /// <summary>
        /// Gets the Header Text Value.
        /// </summary>
        /// <returns></returns>
        public string GetHeaderText()
        {
            return Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.Config_Header_Outlook;
        }

        /// <summary>
        /// Save the valdiated data.
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // A fresh object is built rather than editing the loaded one, so only these four
            // options are set here.
            var configData = new ConfigurationData();

            // IsChecked is a nullable bool, so a box left in the indeterminate (null) state is
            // saved as false rather than throwing.
            configData.DeleteReceivedMessage = this.chkDeleteReceivedMessage.IsChecked ?? false;
            configData.PromptSaveToDocument = this.chkPromptSaveToDocument.IsChecked ?? false;
            configData.DeleteSentMessage = this.chkDeleteSentMessage.IsChecked ?? false;
            configData.RemindDragAndDrop = this.chkRemindDragAndDrop.IsChecked ?? false;

            ConfigurationCache.UpdateDocumentAddInConfig(configData);

            // Returns true whenever the update call returns; a failure surfaces only as an
            // exception.
            return true;
        }

        /// <summary>
        /// Validate data for the Add-In configuration.
        /// </summary>
        /// <returns>True if the data valid. Otherwise False.</returns>
        public bool Validate()
        {
            // No option here needs checking, so validation always passes.
            return true;
        }

        /// <summary>
        /// Load the configuration data
        /// </summary>
        public void Load()
        {
            ConfigurationData configData = ConfigurationCache.GetDocumentAddInConfig();
            this.chkDeleteReceivedMessage.IsChecked = configData.DeleteReceivedMessage;
            this.chkPromptSaveToDocument.IsChecked = configData.PromptSaveToDocument;
            this.chkDeleteSentMessage.IsChecked = configData.DeleteSentMessage;
            this.chkRemindDragAndDrop.IsChecked = configData.RemindDragAndDrop;
        }

       
        #endregion
    }
}
