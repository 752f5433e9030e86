/*
 * Collects a problem report and, when the dialog result is OK, turns it into an email in the
 * user's default mail client. Any change of the view model's Result closes the window; OnClosed
 * then reads that result, builds a plain-text body of editor, OS and runtime versions plus the
 * description and reproduction text, and opens a mailto URI through the shell. Errors on the way
 * go to the text logger instead of the user. Two buttons open the local application folder and run
 * the main view model's open-folder command.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using Aml.Editor.Logger;
using Aml.Editor.Util;
using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.CAEXEditors;
using MahApps.Metro.Controls;

namespace Aml.Editor.Views;

public partial class ProblemReport : MetroWindow
{
    private readonly ReportViewModel _viewModel;
    public ProblemReport()
    {
        InitializeComponent();
        _viewModel = new ReportViewModel
        {
            IncludeLogFile = true
        };
        DataContext = _viewModel;
        // Filtered to Result, so only that property reaches DialogPropertyChanged; setting it to
        // OK or to any other value closes the window.
        PropertyChangedEventManager.AddHandler(_viewModel, DialogPropertyChanged, nameof(_viewModel.Result));
    }

    protected override void OnClosed(EventArgs e)
    {
        try
        {
            if (DataContext is ReportViewModel senderDialog && senderDialog.Result == System.Windows.Forms.DialogResult.OK)
            {
                StringBuilder sb = new StringBuilder();

                // Each range spans a whole rich text document, so its Text gives all the typed
                // text without formatting.
                var desTextRange = new TextRange(DescriptionText.Document.ContentStart, DescriptionText.Document.ContentEnd);
                var reproTextRange = new TextRange(ReproText.Document.ContentStart, ReproText.Document.ContentEnd);

                sb.AppendLine(ReportViewModel.EditorVersion);
                // "\r\n" is a CRLF inserted as a paragraph break in the mail
                // body, next to the plain line breaks from AppendLine.
                sb.Append("\r\n");
                sb.AppendLine(ReportViewModel.OSversion);
                sb.AppendLine(ReportViewModel.CLRversion);
                sb.Append("\r\n");
                sb.AppendLine("Description");
                sb.AppendLine(desTextRange.Text);
                sb.Append("\r\n");
                sb.AppendLine("Steps to Reproduce");
                sb.AppendLine(reproTextRange.Text);
                sb.Append("\r\n");

                // With the escaping below, a description of "a&b" is sent as a%26b and each CRLF
                // as %0D%0A, so user text cannot end the body parameter early.
                string body = sb.ToString();
                // The body is URL-encoded before it goes into the mailto URI.
                var mailto =
                    $"mailto:{"support@editor-vendor.example"}?subject={"AutomationML Editor Problem"}&body={Uri.EscapeDataString(body)}";
                // open mail client
                var ps = new ProcessStartInfo(mailto)
                {
                    UseShellExecute = true
                };
                // UseShellExecute hands the mailto URI to the shell, which opens the mail client
                // registered for it.
                Process.Start(ps);
            }
        }
        catch (Exception ex)
        {
            LoggerService.GetTextLogger()?.WriteLog(LogLevel.Error, $"Error message: {ex.Message}, Stack: {ex.StackTrace} ");
        }
    }

    void DialogPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(_viewModel.Result))
        {
            this.Close();
        }
    }

    private void OpenLogFileFolderButton_Click(object sender, RoutedEventArgs e)
    {
        // Shell-executing a folder path opens that folder in the system file manager.
        var ps = new ProcessStartInfo(AMLUtils.AutomationMLEditorLocalApplicationFolder)
        {
            UseShellExecute = true
        };
        Process.Start(ps);
    }

    private void OpenDocFileFolderButton_Click(object sender, RoutedEventArgs e)
    {
        MainViewModel.Instance.OpenFileFolderCommand.Execute(null);
    }
}
