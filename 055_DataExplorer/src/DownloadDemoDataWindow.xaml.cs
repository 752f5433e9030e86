/*
 * Downloads a demo-data zip from the URL in application settings into a randomly named temp file,
 * then extracts it into the target directory held by the window's DownloadDemoDataContext. It
 * moves DemoDataState through Download, Unzip and then Success or Error. A download starts
 * whenever the window becomes visible. Download progress arrives from ProgressMessageHandler as a
 * percentage, while unzip progress is scaled to the bar's maximum. A single cancellation source,
 * triggered by the cancel button, is shared by the file copy and the unzip, and the temp zip is
 * deleted at the end.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Handlers;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace DataExplorer
{
    public partial class DownloadDemoDataWindow : Window
    {
        /// <summary>
        /// Created in the constructor on the UI thread, so Progress&lt;double&gt; posts each report
        /// back to that thread before progressBar is touched.
        /// </summary>
        readonly IProgress<double> _progress;

        /// <summary>
        /// One source serves the whole lifetime of the window. Once cancelled it stays cancelled
        /// for any later download.
        /// </summary>
        readonly CancellationTokenSource _cancellationTokenSource;

        public DownloadDemoDataWindow()
        {
            _cancellationTokenSource = new();
            InitializeComponent();
            _progress = new Progress<double>(Progress_ProgressChanged);
        }

        private async void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is the new IsVisible value. Only a change to visible starts a download;
            // hiding the window does nothing.
            if ((bool)e.NewValue)
            {
                // Download
                await DownloadData();
            }
        }

        internal async Task DownloadData()
        {
            // Without a DownloadDemoDataContext nothing is downloaded and no state is set.
            if (DataContext is DownloadDemoDataContext context)
            {
                // FileMode.CreateNew below makes the open throw if a file of this name already
                // exists, which ends in Error instead of overwriting it.
                var tempZipPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");
                try
                {
                    context.DemoDataState = DemoDataState.Download;

                    // Progress handler for downloading
                    var httpClientHandler = new HttpClientHandler()
                    {
                        UseDefaultCredentials = true
                    };
                    var progressMessageHandler = new ProgressMessageHandler(httpClientHandler);
                    progressMessageHandler.HttpReceiveProgress += ProgressMessageHandler_HttpReceiveProgress;

                    // Demo data zip file
                    var cloudDataUrl = Properties.Settings.Default.UrlDemoData;

                    var httpClient = new HttpClient(progressMessageHandler);

                    // ResponseHeadersRead returns once the headers arrive. The body is then
                    // streamed into the file, so receive progress fires as it copies instead of
                    // the whole zip being buffered first.
                    using (var sourceStream = await (await httpClient.GetAsync(cloudDataUrl, HttpCompletionOption.ResponseHeadersRead, _cancellationTokenSource.Token)).Content.ReadAsStreamAsync())
                    {
                        using (var targetStream = new FileStream(tempZipPath, FileMode.CreateNew))
                        {
                            // Copies in 81920-byte chunks. A cancel during the copy throws, and
                            // the catch below turns that into Error.
                            await sourceStream.CopyToAsync(targetStream, 81920, _cancellationTokenSource.Token);
                        }
                    }

                    // A cancel during the copy already throws, so this check covers a cancel that
                    // arrives after the copy finished but before unzipping begins.
                    if (!_cancellationTokenSource.IsCancellationRequested)
                    {
                        context.DemoDataState = DemoDataState.Unzip;
                        var unzipProgress = new Progress<double>(UnzipProgress_ProgressChanged);
                        await ZipFileWithProgress.UnzipAsync(tempZipPath, context.TargetDir, unzipProgress,
                            _cancellationTokenSource);

                        context.DemoDataState = DemoDataState.Success;
                    }
                }
                catch (Exception)
                {
                    // Every failure, including a cancel, ends in Error; there is no separate
                    // cancelled state.
                    context.DemoDataState = DemoDataState.Error;
                }

                // Delete temporary zip file
                if (File.Exists(tempZipPath))
                    File.Delete(tempZipPath);
            }
        }

        private void UnzipProgress_ProgressChanged(double progress)
        {
            // Treats the value as a fraction of the bar, so 0.25 with Maximum 100 gives 25.
            progressBar.Value = progress * progressBar.Maximum;
        }

        private void ProgressMessageHandler_HttpReceiveProgress(object sender, HttpProgressEventArgs e)
        {
            // TotalBytes is null when the response gives no content length, and then the bar does
            // not move during the download.
            if (e.TotalBytes != null)
            {
                // For example, 3,000 of 12,000 bytes gives 25.0. Truncating makes 24.99 show as
                // 24. The percentage is used directly as the bar value, which assumes a 0 to 100
                // range.
                var progress = e.BytesTransferred * 100.0 / e.TotalBytes.Value;
                _progress.Report(Math.Truncate(progress));
            }
        }

        private void Progress_ProgressChanged(double progress)
        {
            progressBar.Value = progress;
        }

        private void btnCancelCheck_Click(object sender, RoutedEventArgs e)
        {
            // Stops whichever step is running, the copy or the unzip, since both use this token.
            _cancellationTokenSource?.Cancel();
        }
    }

    public class DownloadDemoDataContext : ObservableModel
    {
        DemoDataState _demoDataState;
        public DemoDataState DemoDataState
        {
            get => _demoDataState;
            set
            {
                _demoDataState = value;
                OnPropertyChanged(nameof(DemoDataState));
            }
        }

        string _targetDir;
        public string TargetDir
        {
            get => _targetDir;
            set
            {
                _targetDir = value;
                OnPropertyChanged(nameof(TargetDir));
            }
        }

        public DownloadDemoDataContext()
        {
        }
    }
}
