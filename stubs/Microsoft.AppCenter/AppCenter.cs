// Stand-in for the App Center SDK (Microsoft.AppCenter, .Analytics, .Crashes; telemetry service,
// not served): Start records which services were asked for and sends nothing.
namespace Microsoft.AppCenter
{
    using System;
    using System.Collections.Generic;

    public static class AppCenter
    {
        private static readonly List<Type> started = new List<Type>();

        public static bool Configured { get; private set; }

        /// <summary>Starts the given services under the app secret; nothing is sent from here.</summary>
        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
            started.AddRange(services);
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    /// <summary>The analytics service, named in AppCenter.Start.</summary>
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    /// <summary>The crash-report service, named in AppCenter.Start.</summary>
    public class Crashes
    {
    }
}
