/*
 * Presentation model contract for preferences: exposes the linked view and preference data, and
 * checks install state of the deployment assistant.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;

namespace Melrilix.Pfx.NGDeploy.Client.Preferences.Views
{
    public interface IPreferencesPresentationModel
    {
        IPreferencesLayout View { get; }

        PreferenceManager PreferenceManagerData { get; set; }

        SystemProductInfo CheckforADISyncUpdate();

        bool IsADIInstalled();
    }
}
