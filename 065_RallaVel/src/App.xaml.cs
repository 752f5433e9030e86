using System;
using System.Windows;
using Fenrevel.Registration;

namespace RallaVel
{
    /// <summary>
    /// RallaVel's start: keeps the command line, creates the application-wide services (licence
    /// features, panel models, transfer queue, communication options) and shows WindowMain, which
    /// runs the registration check and opens the command-line file.
    /// </summary>
    public partial class App : Application
    {
        public static string[] CommandLineArgs { get; private set; }

        public static new App Current => (App)Application.Current;

        public FeatureService FeatureService { get; private set; }
        internal PanelModels PanelModels { get; private set; }
        internal PDOTransfers PDOTransfers { get; private set; }
        internal PDOCommunicationOptions PDOCommunicationOptions { get; set; }
        internal UserControlTransfers UserControlTransfers { get; set; }
        public string MRUFilePath { get; set; }
        /// <summary>Engineering mode: every model and all SLC points; only with the USB dongle present.</summary>
        public bool IsEngMode { get; private set; }
        public bool AllowNetwork { get; set; }
        public bool ShowClearDCRError { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            CommandLineArgs = e.Args;
            int licenceType = 0;
            IsEngMode = DongleUtils.IsDonglePresent(ref licenceType);
            MRUFilePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            FeatureService = new FeatureService();
            PanelModels = new PanelModels();
            PDOTransfers = new PDOTransfers();
            PDOCommunicationOptions = PDOCommunicationOptions.ReadFromRegistry();
            MainWindow = new WindowMain();
            MainWindow.Show();
        }
    }
}
