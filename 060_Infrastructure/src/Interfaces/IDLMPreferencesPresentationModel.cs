/*
 * Presentation model paired with IDLMPreferencesLayout; it points back to its view and holds the
 * PreferenceManager data.
 */
namespace Infrastructure.Interfaces
{
    using Melrilix.Pfx.NGDeploy.Client.Common;

    public interface IDLMPreferencesPresentationModel
    {
        IDLMPreferencesLayout View { get; }

        PreferenceManager PreferenceManagerData { get; set; }
    }
}
