/*
 * Entry points for the add-in's configuration dialog and its help page.
 */
using MELRILIX.CommonUIFramework.Infrastructure.Module.Services.HelpServices;

namespace Melrilix.Pfx.OfficeAddin.ConfigurationHelp
{
    public class ConfigurationHelper
    {
        /// <summary>
        /// Opens the configuration.
        /// </summary>
        public void OpenConfiguration()
        {
            // ShowDialog blocks until the window closes, so callers resume only after OK or
            // Cancel.
            var configurationLayout = new ConfigurationLayout();
            configurationLayout.ShowDialog();
        }

        public void OpenHelp()
        {
            var objHelpService = new HelpService();
            // Both arguments are fixed, so every caller opens the same help entry.
            objHelpService.ShowHelp("DOCUMENT", "14604");
        }
    }
}
