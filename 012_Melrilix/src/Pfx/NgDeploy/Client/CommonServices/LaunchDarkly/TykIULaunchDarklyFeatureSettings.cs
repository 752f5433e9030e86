/*
 * Carries the mobile key and flag name that LaunchDarklyClientProvider reads, with Keys naming
 * their appSettings entries.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.LaunchDarkly
{
    public sealed class TykIULaunchDarklyFeatureSettings
    {
        public static class Keys
        {
            public const string ToggleKey = "TYKIULDFeatureToggleKey";
            public const string Flag = "TYKIULDFeatureFlag";
        }

        public string ToggleKey { get; set; }
        public string Flag { get; set; }
    }
}
