/*
 * Startup for the add-in in its host Office application. It sets the UI culture, makes sure a WPF
 * Application exists with explicit shutdown, creates the UI service, starts the logger for the
 * given application type, and composes the tracker temp folder path. The static fields are shared
 * by the rest of the add-in, and AuthenticationService is not assigned here.
 */
namespace Melrilix.Pfx.OfficeAddin
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Threading;
    using System.Windows;
    using MELRILIX.Pfx.TPI.SDK.ServerSide.Common;

    public static class Main
    {
        internal static string TrackerTempFolder;

        public static IAuthenticationService AuthenticationService;

        public static UiService FrameworkUiService;

        // Only kept alive here; held as object so that Main loads where WPF is absent (Mono).
        static object currentApplication;

        public static void Intialize(Types.AppType appType)
        {
            // Only the calling thread's UI culture changes. An unknown culture name throws here,
            // before any other setup.
            CultureInfo cultureInfo = new CultureInfo(CultureProvider.ProductCultureName);
            Thread.CurrentThread.CurrentUICulture = cultureInfo;

            // Only one WPF Application can exist per AppDomain, so one is created only when none
            // exists yet.
            if (Application.Current == null)
            {
                currentApplication = new Application();
            }

            // With explicit shutdown, closing the last window, such as a login dialog, does not
            // end the Application, so later dialogs can still be shown.
            if (Application.Current.ShutdownMode != ShutdownMode.OnExplicitShutdown)
            {
                Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            }

            FrameworkUiService = new UiService();

            Logger.InitializeLogger(appType);

            // Only the path is composed here; the folder is not created.
            TrackerTempFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                @"eldetec\logs");
        }
    }
}
