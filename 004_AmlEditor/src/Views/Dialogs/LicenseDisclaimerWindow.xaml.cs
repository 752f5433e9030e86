/*
 * Window showing a disclaimer text that is read, when present, from a file next to the executing
 * assembly, and closing on OK.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for LicenseDisclaimerWindow.xaml
    /// </summary>
    public partial class LicenseDisclaimerWindow
    {
        private const string LicenseFileName = "QuaviFen-Editor-Disclaimer.txt";

        public LicenseDisclaimerWindow()
        {
            InitializeComponent();
            SetTextBoxText();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SetTextBoxText()
        {
           // GetDirectoryName returns null when the assembly location has no directory part, which
           // is turned into InvalidOperationException instead of a null path.
           var licenseFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? throw new InvalidOperationException(), LicenseFileName);
           // A missing file leaves the text area empty and shows no error.
           if (!File.Exists(licenseFilePath))
           {
                return;
           }

           var licenseText = File.ReadAllText(licenseFilePath);

            
            // The whole file content is added as one inline run.
            licenseTextBox.Inlines.Add(licenseText);
        
        }
    }
}
