/*
 * License dialog whose link handlers fetch license or key files from a WebDAV repository, load a
 * local .lic file, open the license folder or start a trial-request e-mail. Each repository action
 * first shows a login box owned by this window and stops when user name or password is empty.
 * LoadMemberLicense tries the current year's folder and then the previous year's through
 * LoadAndCheckLicense, which blocks on the WebDAV calls and writes the outcome to the
 * LicensingViewModel's IsValid and Information. The window closes when the view model's IsClosed
 * becomes true.
 */
using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Editor.ViewModels.Dialogs;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Windows;
using System.Windows.Navigation;
using WebDav;
using Microsoft.Win32;
using Aml.Editor.Util;
using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace Aml.Editor.Views.Dialogs
{
    public partial class Licensing
    {
        public Licensing()
        {
            InitializeComponent();
        }

        public Licensing(LicensingViewModel viewModel) : this()
        {
            DataContext = viewModel;
            // Only IsClosed changes reach the handler; nameof yields the plain property name
            // "IsClosed".
            PropertyChangedEventManager.AddHandler(viewModel, DialogPropertyChanged, nameof(viewModel.IsClosed));

            // The main window becomes the owner, so this dialog is tied to it.
            Owner = MainViewModel.Instance.View;
        }

        private void DialogPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender is cast to DialogViewModel, so the bound view model must derive from it;
            // the window closes only when IsClosed turned true, not on every change.
            if (((DialogViewModel)sender).IsClosed)
                Close();
        }

        /// <summary>
        /// Attempts to load a member license from the AML repository.
        /// </summary>
        private async void LoadMemberLicense(object sender, RequestNavigateEventArgs e)
        {
            LicensingViewModel viewModel = ((LicensingViewModel)DataContext);
            LoginBoxViewModel loginViewModel = new() { Title = "QuaviFen Cloud" };
            // ShowDialog blocks until the login box closes, after which its view model holds what
            // the user typed.
            new WPFLogInBox(loginViewModel) { Owner = this }.ShowDialog();

            if (string.IsNullOrEmpty(loginViewModel.UserName) || string.IsNullOrEmpty(loginViewModel.Password))
                return;

            // The password is stored only when the user chose to save it.
            if (loginViewModel.PWDSave)
                loginViewModel.SavePassword();

            int currentYear = DateTime.Now.Year;

            // Captures whether a license was already valid before this load; LoadAndCheckLicense
            // uses it to choose the renewal message.
            var isValid = viewModel.IsValid;

            // Try to validate with current year license file
            if (!LoadAndCheckLicense(currentYear, out var errors, ref loginViewModel, ref isValid))
            {
                // If the current year file could not be loaded due to invalidity, try it for the previous year
                if (LoadAndCheckLicense(currentYear - 1, out errors, ref loginViewModel, ref isValid)) return;
                // This overwrites any Information set by the failed attempts; errors comes from
                // the previous-year attempt and is null when no .lic file was found or a response
                // or exception caused the failure, leaving only the prefix.
                viewModel.Information = $"No valid license found. " + errors;
            }
        }

        /// <summary>
        /// Attempts to load a signature key from the AML repository.
        /// </summary>
        private async void LoadSignatureKey(object sender, RequestNavigateEventArgs e)
        {
            LicensingViewModel viewModel = ((LicensingViewModel)DataContext);

            LoginBoxViewModel loginViewModel = new() { Title = "QuaviFen Cloud" };
            new WPFLogInBox(loginViewModel) { Owner = this }.ShowDialog();

            if (string.IsNullOrEmpty(loginViewModel.UserName) || string.IsNullOrEmpty(loginViewModel.Password))
                return;

            if (loginViewModel.PWDSave)
                loginViewModel.SavePassword();

            // The configured key file name serves both as the remote path and as the local file
            // name.
            var ephexFile = Aml.Editor.Properties.Settings.Default.LibraryKey;

            try
            {
                // The user name and password typed in the login box become the WebDAV credentials.
                var webDavClient = new WebDavClient(new WebDavClientParams
                {
                    BaseAddress = new Uri("https://repository.example"),
                    Credentials = new NetworkCredential(loginViewModel.UserName, loginViewModel.Password)
                });

                // The downloaded key is kept in the editor's folder under its file name; failures
                // go to Information.
                using (var response = await webDavClient.GetRawFile(ephexFile))
                    if (response.IsSuccessful)
                    {
                        // Seeking is attempted only when the stream supports it.
                        if (response.Stream.CanSeek)
                            response.Stream.Seek(0, SeekOrigin.Begin);// reset the stream position
                        // CreateDirectory does nothing when the folder exists, so the first
                        // download also creates it.
                        Directory.CreateDirectory(AMLUtils.AutomationMLEditorLocalApplicationFolder);
                        // File.Create replaces any earlier key file of the same name.
                        using (var keyFile = File.Create(Path.Combine(AMLUtils.AutomationMLEditorLocalApplicationFolder, ephexFile)))
                            await response.Stream.CopyToAsync(keyFile);
                    }
                    else
                    {
                        viewModel.Information = response.Description;
                    }
            }
            catch (Exception ex)
            {
                // Any exception, including file errors, is shown as its message instead of leaving
                // the handler.
                viewModel.Information = ex.Message;
            }
        }

        private void OpenLicenseFolder(object sender, RequestNavigateEventArgs e)
        {
            // UseShellExecute lets the shell open the folder path rather than treat it as a
            // program.
            Process.Start(new ProcessStartInfo()
            {
                UseShellExecute = true,
                FileName = AMLUtils.UserLicenseFolder
            });
        }

        private void LoadLicenseFile(object sender, RequestNavigateEventArgs e)
        {
            OpenFileDialog openFileDialog = new()
            {
                Filter = "License File (*.lic)|*.lic",
                Title = "QuaviFen Editor License file: ",
                DefaultExt = "lic",
            };
            // The dialog result is ignored; a cancelled dialog leaves FileName empty, which the
            // next check catches.
            openFileDialog.ShowDialog();

            if (string.IsNullOrEmpty(openFileDialog.FileName))
                return;

            // On failure only Information changes; IsValid keeps its previous value.
            if (!Util.Licensing.LoadExistingLicenseFile(openFileDialog.FileName, out var error))
            {
                ((LicensingViewModel)DataContext).Information = error;
                return;
            }

            ((LicensingViewModel)DataContext).IsValid = true;
            ((LicensingViewModel)DataContext).Information = Util.Licensing.Information;

        }

        private void RequestTrial(object sender, RequestNavigateEventArgs e)
        {
            // The body is a template with two headings for the user to fill in.
            StringBuilder b = new StringBuilder();
            b.AppendLine("Desired test period:");
            b.AppendLine();
            b.AppendLine("Application purpose:");

            string body = WebUtility.HtmlEncode(b.ToString());

            // Starting a mailto URI through the shell opens the default mail client with
            // recipient, subject and body filled in.
            Process.Start(new ProcessStartInfo()
            {
                UseShellExecute = true,
                FileName = $"mailto:{"office@vendor.example"}?subject={"Request for QuaviFen Editor Trial License"}&body={body}"
            });
        }

        /// <summary>
        /// If the license for the passed year exists, it can the validated
        /// </summary>
        /// <param name="licYear">The year to search for</param>
        private bool LoadAndCheckLicense(int licYear, out string errors, ref LoginBoxViewModel loginData, ref bool isValid)
        {
            // A fixed file name passed to the loader together with the downloaded stream.
            const string amlLicenseFile = "AmlEditorQuaviFen.lic";
            var amlLicenseFolder = Aml.Editor.Properties.Settings.Default.AmlLicense;
            string base64EncodedLicenseFile = null;
            // The remote folder is the configured license folder plus the year: folder X and year
            // Y give "X/Y".
            var path = $"{amlLicenseFolder}/{licYear}";
            errors = null;

            try
            {
                var webDavClient = new WebDavClient(new WebDavClientParams
                {
                    BaseAddress = new Uri("https://repository.example"),
                    Credentials = new NetworkCredential(loginData.UserName, loginData.Password)
                });

                // Result blocks the calling thread until the folder listing completes.
                var folderResponse = webDavClient.Propfind(path).Result;
                // Every non-folder resource ending in .lic overwrites the variable, so it ends up
                // holding the URI of the last one listed.
                if (folderResponse.IsSuccessful)
                    foreach (var resource in folderResponse.Resources)
                        if (!resource.IsCollection && resource.Uri.EndsWith(".lic"))
                            base64EncodedLicenseFile = resource.Uri;

                // A failed listing or a folder without .lic files returns false with errors null
                // and Information untouched.
                if (string.IsNullOrEmpty(base64EncodedLicenseFile))
                    return false;

                using var getFileResponse = webDavClient.GetRawFile(base64EncodedLicenseFile).Result;
                if (getFileResponse.IsSuccessful)
                {
                    if (getFileResponse.Stream.CanSeek)
                        getFileResponse.Stream.Seek(0, SeekOrigin.Begin);// reset the stream position
                    // On a failed load errors carries the loader's message, and this method leaves
                    // the view model unchanged.
                    if (!Util.Licensing.LoadExistingLicenseFile(getFileResponse.Stream, amlLicenseFile, out errors))
                        return false;

                    // isValid reflects the state before this load, so a user who already had a
                    // valid license is told it was renewed.
                    if (isValid)
                    {
                        var viewModel = (LicensingViewModel)DataContext;
                        viewModel.IsValid = true;
                        viewModel.Information = "You have successfully renewed your license. " + Util.Licensing.Information;
                    }
                    else
                    {
                        var viewModel = (LicensingViewModel)DataContext;
                        viewModel.IsValid = true;
                        viewModel.Information = Util.Licensing.Information;
                    }
                }

                else
                {
                    ((LicensingViewModel)DataContext).Information = getFileResponse.Description;
                    // A failed download shows the response description but leaves errors null.
                    return false;
                }
            }
            catch (Exception e)
            {
                ((LicensingViewModel)DataContext).Information = e.Message;
                // Exceptions from the blocking calls arrive wrapped, as AggregateException, whose
                // message is shown.
                return false;
            }

            // Reached only after the license loaded and the view model was marked valid.
            return true;
        }
    }
}
