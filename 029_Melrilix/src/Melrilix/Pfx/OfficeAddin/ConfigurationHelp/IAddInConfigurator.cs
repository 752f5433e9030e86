namespace Melrilix.Pfx.OfficeAddin.ConfigurationHelp
{
    using System.Windows.Controls;

    /// <summary>
    /// This interface takes a setup comonent and allows the add-in configuration dialog to treat all setup components the same
    /// </summary>
    public interface IAddInConfigurator
    {
        /// <summary>
        /// Gets the UI.
        /// </summary>
        /// <returns>the user control that defines the configurator's UI</returns>
        UserControl GetUI();

        /// <summary>
        /// Saves this instance.
        /// </summary>
        /// <returns>were the changes done in the UI saved</returns>
        bool Save();

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns>we the changes done in the UI valid</returns>
        bool Validate();

        /// <summary>
        /// Load this instance.
        /// </summary>
        void Load();

        /// <summary>
        /// Gets the header text.
        /// </summary>
        /// <returns>the text to be displayed in the header</returns>
        string GetHeaderText();
    }
}
