using System.Configuration;
using System.Diagnostics;

namespace MELRILIX.CommonUIFramework.Infrastructure.Module.Services.HelpServices
{
    /// <summary>Opens a help topic in the browser: the app setting HelpBaseURL, then the subsystem and the topic id.</summary>
    public class HelpService : MELRILIX.CommonUIFramework.Infrastructure.Interface.Services.HelpServices.IHelpService
    {
        public void ShowHelp(string subsystemId, string contextId)
        {
            Process.Start(ConfigurationManager.AppSettings["HelpBaseURL"] + subsystemId + "/" + contextId);
        }
    }
}
