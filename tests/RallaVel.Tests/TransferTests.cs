using System;
using System.IO;
using System.Text;
using System.Threading;
using RallaVel;
using Xunit;

namespace RallaVel.Tests
{
    /// <summary>Transfers queued as the transfers pane queues them, against the panel's TFTP stand-in.</summary>
    [Collection("RallaVel")]
    public class TransferTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own port and its own
        /// empty Files.
        /// </summary>
        readonly TftpPanel _panel = new TftpPanel();
        /// <summary>
        /// The transfers read this name for the panel's login reply.
        /// </summary>
        const string Login = "Fenrevel_Fenrevel.Fenrevel_login";

        public TransferTests()
        {
            Panels.Start();
        }

        public void Dispose()
        {
            _panel.Dispose();
        }

        PDOTransfer Run(PDOTransfer.EnumTransfer type, string filename)
        {
            var transfer = new PDOTransfer { TransferType = type, TransferMedium = PDOTransfer.EnumMedium.IP, URI = _panel.Address, Filename = filename, AutoOpen = false };
            App.Current.PDOTransfers.Add(transfer);
            // Polls every 100 ms for up to 300 rounds, about 30 s. The transfer is returned
            // whatever its status, so one that never finishes fails the status asserts that
            // follow.
            for (int i = 0; i < 300 && (transfer.Status == PDOTransfer.EnumStatus.Pending || transfer.Status == PDOTransfer.EnumStatus.Connecting); i++)
                Thread.Sleep(100);
            return transfer;
        }

        static byte[] Text(string text) => Encoding.ASCII.GetBytes(text);

        [Fact]
        public void DownloadSendsTheFileToAPanelOfItsModel()
        {
            var image = Panels.Image(Panels.Panel(1));
            var path = Panels.TempFile(image);
            // The login reply is two zero-terminated strings: the result, then model and version.
            _panel.Files[Login] = Text("Login Successful\0PFC4064 V5.00\0");

            var transfer = Run(PDOTransfer.EnumTransfer.Download, path);
            Assert.Equal(PDOTransfer.EnumStatus.Complete, transfer.Status);
            // A successful download leaves the image on the panel under the _cfg name, byte for
            // byte.
            Assert.Equal(image, _panel.Files["Fenrevel_Fenrevel.Fenrevel_cfg"]);

            // Clearing drops the _cfg written by the first run, so the later absence check means
            // something.
            _panel.Files.Clear();
            // This model differs from the one in the first login reply, so the same image is
            // refused before anything is written.
            _panel.Files[Login] = Text("Login Successful\0PFC6075 V5.00\0");
            transfer = Run(PDOTransfer.EnumTransfer.Download, path);
            Assert.Equal(PDOTransfer.EnumStatus.Failed, transfer.Status);
            Assert.Contains("do not match", transfer.ExtendedError);
            Assert.False(_panel.Files.ContainsKey("Fenrevel_Fenrevel.Fenrevel_cfg"));
            File.Delete(path);
        }

        [Fact]
        public void UploadHistoryAndStatusSaveWhatThePanelSends()
        {
            var image = Panels.Image(Panels.Panel(1));
            _panel.Files["Fenrevel_Fenrevel.Fenrevel_cfg"] = image;
            _panel.Files["Fenrevel_Fenrevel.Fenrevel_hist_csv"] = Text("Date,Event\r\n2026-12-01 08:00,Fire alarm Lobby\r\n");
            // The status upload takes the model from foo.txt; with PFC6075 it is allowed.
            _panel.Files["foo.txt"] = Text("PFC6075 V5.00");
            _panel.Files["Fenrevel_Fenrevel.Fenrevel_ds_csv"] = Text("Address,Status\r\n1.1,Normal\r\n");
            var folder = Path.Combine(Path.GetTempPath(), "RallaVel.Tests " + Guid.NewGuid());
            Directory.CreateDirectory(folder);

            var upload = Run(PDOTransfer.EnumTransfer.Upload, Path.Combine(folder, "panel.fpcf"));
            var history = Run(PDOTransfer.EnumTransfer.History, Path.Combine(folder, "history.csv"));
            var status = Run(PDOTransfer.EnumTransfer.Status, Path.Combine(folder, "status.csv"));

            Assert.Equal(PDOTransfer.EnumStatus.Complete, upload.Status);
            Assert.Equal(image, File.ReadAllBytes(upload.Filename));
            Assert.Equal(PDOTransfer.EnumStatus.Complete, history.Status);
            Assert.Contains("Fire alarm Lobby", File.ReadAllText(history.Filename));
            Assert.Equal(PDOTransfer.EnumStatus.Complete, status.Status);
            Assert.Contains("1.1,Normal", File.ReadAllText(status.Filename));

            // Switching foo.txt to a PFC4064 model makes the status upload fail with the message
            // checked below.
            _panel.Files["foo.txt"] = Text("PFC4064 V5.00");
            status = Run(PDOTransfer.EnumTransfer.Status, Path.Combine(folder, "status2.csv"));
            Assert.Equal(PDOTransfer.EnumStatus.Failed, status.Status);
            Assert.Equal("Detector Status Upload not supported on PFC-4064", status.ExtendedError);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ARefusedUploadLeavesTheFileThatWasThere()
        {
            var path = Panels.TempFile(Text("saved panel"));
            // A _cfg answer that reads as a failed login must fail the upload without replacing
            // the saved file.
            _panel.Files["Fenrevel_Fenrevel.Fenrevel_cfg"] = Text("Login Failed\0");

            var upload = Run(PDOTransfer.EnumTransfer.Upload, path);
            Assert.Equal(PDOTransfer.EnumStatus.Failed, upload.Status);
            Assert.Equal("saved panel", File.ReadAllText(path));
            File.Delete(path);
        }

        [Fact]
        public void ClearDcrNeedsAnEnabledPanel()
        {
            // An "OK" reply to the _oem request completes the clear; no local file is used.
            _panel.Files["Fenrevel_Fenrevel.Fenrevel_oem"] = Text("OK\0");
            Assert.Equal(PDOTransfer.EnumStatus.Complete, Run(PDOTransfer.EnumTransfer.ClearDCR, string.Empty).Status);

            // A "Panel Not Enabled" reply fails the clear, and its first part becomes the error
            // text.
            _panel.Files["Fenrevel_Fenrevel.Fenrevel_oem"] = Text("Panel Not Enabled.  Use Data Transfer Menu\0IPA100 V1.00");
            var refused = Run(PDOTransfer.EnumTransfer.ClearDCR, string.Empty);
            Assert.Equal(PDOTransfer.EnumStatus.Failed, refused.Status);
            Assert.StartsWith("Panel Not Enabled", refused.ExtendedError);
        }
    }
}
