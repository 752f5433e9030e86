/*
 * Shows a notice about automatic tax downloads, with a checkbox for whether to keep being
 * notified. Preferences are loaded when the window raises Loaded, and the checkbox is set from
 * them. Each of the two buttons writes the checkbox state back to preferences and closes the
 * window. Open also starts the client agent executable from this assembly's folder.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using Melrilix.Pfx.NGDeploy.Client.Common;

using Melrilix.Pfx.NGDeploy.Shared.Helper;

#endregion
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public partial class DownloadNotification : Window
    {
        /// <summary>
        /// Static, so it is shared by every instance of the window.
        /// </summary>
        static IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// Filled in by the Loaded handler; SaveAndClose depends on it having been loaded.
        /// </summary>
        private PreferenceManager preference;
        public DownloadNotification()
        {
            InitializeComponent();
            this.Loaded += DownloadNotification_Loaded;
            LocaliseControls();
        }

        /// <summary>
        /// Performs localisations.
        /// </summary>
        private void LocaliseControls()
        {
            List<Inline> alert = new List<Inline>();
            // The header ends with a newline, so the message run starts on its own line. The
            // colour is built from three strings parsed as base-16 bytes.
            Run headerText1 = new Run(localizationService.GetString("DLM_UI_Header_NotifyTaxAutoDownload") + Environment.NewLine) { FontSize = 18, Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16))) };
            Run headerText2 = new Run(localizationService.GetString("DLM_UI_Message_NotifyTaxAutoDownload"));

            HeaderMessage.Inlines.Add(headerText1);
            HeaderMessage.Inlines.Add(headerText2);

            btnExit.Content = localizationService.GetString("IU_UI_Exit");
            btnOpen.Content = localizationService.GetString("IUM_OPEN");
            chkNotify.Content = localizationService.GetString("DLM_UI_Preference_NotifyTaxAutoDownload");

            this.Title = IUManagerFields.IUM_ApplicationTitle;
        }

        private void SaveAndClose()
        {
            // The cast requires IsChecked to hold a value. An indeterminate (null) state would
            // throw InvalidOperationException.
            preference.NotifyTaxAutomaticdownload = (bool)chkNotify.IsChecked;
            PreferenceManager.SavePreferences(preference);
            Close();
        }

        private void DownloadNotification_Loaded(object sender, RoutedEventArgs e)
        {
            // Preferences are read only once, so if Loaded is raised again the in-memory
            // preference is kept.
            if (preference == null)
            {
                preference = PreferenceManager.ReadPreferences();
            }            
            chkNotify.IsChecked = preference.NotifyTaxAutomaticdownload;
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            SaveAndClose();
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            // Preferences are saved and the window closed before the agent is launched.
            SaveAndClose();
            string processFullName = "Melrilix.Pfx.NGDeploy.Client.ClientAgent.exe";
            string arguments = string.Empty;

            string assemblyLocation = (Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\").Substring(6);
            string processLocation = Path.Combine(assemblyLocation, processFullName);

            // FileName is the bare executable name, and the working directory is the assembly
            // folder derived above.
            Process p1 = new Process();
            p1.StartInfo = new ProcessStartInfo()
            {
                FileName = processFullName,
                WorkingDirectory = Path.GetDirectoryName(processLocation)
            };

            p1.Start();
        }
    }
}
