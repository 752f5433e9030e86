using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MELRILIX.CommonUIFramework.Controls
{
    public static class Utility
    {
        /// <summary>Enables or disables mouse and keyboard input to a window.</summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnableWindow(IntPtr hWnd, [MarshalAs(UnmanagedType.Bool)] bool bEnable);
    }

    /// <summary>
    /// Usage analytics of the controls: each event is written to the trace listeners, where the
    /// host's analytics collector (not part of this library) picks it up.
    /// </summary>
    public static class Analytics
    {
        public static void PublishAnalytics<T>(T source, object action, bool isUserAction, bool isNavigation)
        {
            Trace.WriteLine(string.Format("{0}: {1} (user action: {2}, navigation: {3})", typeof(T).Name, action, isUserAction, isNavigation), "Analytics");
        }
    }

    /// <summary>
    /// Opens the online help: BaseURL followed by the context ID, and the search text when given.
    /// </summary>
    public class HelpBrowser
    {
        public string BaseURL { get; set; }

        public string SearchString { get; set; }

        public string ID { get; set; }

        public void OpenHelp()
        {
            string url = BaseURL + ID;
            if (!string.IsNullOrEmpty(SearchString))
            {
                url += "?search=" + Uri.EscapeDataString(SearchString);
            }
            Process.Start(url);
        }
    }
}
