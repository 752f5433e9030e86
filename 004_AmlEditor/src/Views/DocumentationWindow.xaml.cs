/*
 * Shows Markdown documentation in a window. Once the window is loaded it sets a Markdig pipeline
 * on the viewer, then reads the release notes from the Documentation folder beside the entry
 * assembly. Relative links load further pages the same way through Navigate, hyperlink commands
 * hand their target to the OS shell, and image clicks only show the URL in a message box.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;
using MahApps.Metro.Controls;
using Markdig;
using Markdig.Wpf;

namespace Aml.Editor.Views
{
    public partial class DocumentationWindow : MetroWindow
    {
        public DocumentationWindow()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void ClickOnImage(object sender, ExecutedRoutedEventArgs e)
        {
            MessageBox.Show($"URL: {e.Parameter}");
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The pipeline is set before the first document is assigned, so the first page is
            // already rendered with the supported extensions.
            var builder = new MarkdownPipelineBuilder();
            builder.UseSupportedExtensions();
            Viewer.Pipeline = builder.Build();

            //navigate to initial page
            Navigate("Documentation/ReleaseNotes.md");
        }

        void OpenHyperlink(object sender, ExecutedRoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Parameter?.ToString()))
            {
                // UseShellExecute passes the link to the OS shell, which opens it with its
                // associated program rather than starting it as an executable.
                var ps = new ProcessStartInfo(e.Parameter.ToString())
                {
                    UseShellExecute = true
                };
                Process.Start(ps);
            }
        }

        void Navigate(string document)
        {
            try
            {
                // Without an entry assembly this is null, Path.Combine throws, and the catch shows
                // the error instead of loading a page.
                var baseUri = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location);
                this.Viewer.Markdown = File.ReadAllText(Path.Combine(baseUri, document));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Link_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Link targets are treated as paths under Documentation; a rooted target makes
            // Path.Combine return it unchanged.
            Navigate(Path.Combine("Documentation", e.Uri.OriginalString));
        }
    }
}
