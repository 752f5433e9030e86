/*
 * Copies each entry of a name-value collection onto an Activity as a tag, lowercasing both the key
 * and the value.
 */
using System.Collections.Specialized;
using System.Diagnostics;

namespace ELDETEC.OpenTelemetry.Shared.Extensions
{
    public static class ActivityExtensions
    {
        public static void SetTags(this Activity activity, NameValueCollection tags)
        {
            if (activity is not null && tags != null && tags.Count > 0)
            {
                foreach (string key in tags.AllKeys)
                {
                    // A key added more than once arrives as a single comma-joined value from the
                    // indexer.
                    activity.SetTag(key?.ToLower(), tags[key]?.ToString().ToLower());
                }
            }
        }
    }
}
