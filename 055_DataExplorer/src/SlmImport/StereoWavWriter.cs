/*
 * Imports a measurement in three steps. It copies the measurement file to a temporary file beside
 * the project, copies its companion part files into the project folder (and, if asked, its wav
 * audio into the shared wav7 folder), then renames the temporary file to the project file. The
 * instance keeps the temporary path between ProcessSQLiteFile and Delete, so Delete can remove a
 * partial copy after a failed or cancelled import. It also keeps a flag that SetMaxSizeReached
 * raises to stop copying further parts. The static members check, clear and report on the wav7
 * folder.
 */
namespace DataExplorer.SlmImport
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using DataExplorer.DAL;
    using DataExplorer.Licensing;

    /// <summary>
    /// Imports a measurement file (an SQLite file) as a project: the file becomes "name.xldb" in the
    /// project folder, its log, report and audio files go to the folder "name" beside it, and the
    /// audio is kept in the wav7 folder under the program data.
    /// </summary>
    public class StereoWavWriter
    {
        public enum WavFileStatus
        {
            Missing,
            Present,
        }

        private string _tempFile;
        /// <summary>
        /// Set only by SetMaxSizeReached and never cleared, so it stops part copying for the rest
        /// of this instance's life.
        /// </summary>
        private bool _maxSizeReached;

        public string ProcessSQLiteFile(string file, bool createLog, string folder, string outputFolder, bool createWav7, bool setCorrectDates,
            IProgress<ProgressWithMessage> progress, CancellationToken ct)
        {
            var projectFile = Path.Combine(folder, outputFolder + ".xldb");
            var projectDirectory = Path.Combine(folder, outputFolder);
            // Copying to .tmp first means the project file is replaced only after the whole copy
            // has finished.
            this._tempFile = Path.Combine(folder, outputFolder + ".tmp");
            Directory.CreateDirectory(projectDirectory);

            using (var input = File.OpenRead(file))
            using (var output = File.Create(this._tempFile))
            {
                var buffer = new byte[81920];
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // A cancellation throws here, after the using blocks close the streams, and
                    // leaves the temporary file for Delete to remove.
                    ct.ThrowIfCancellationRequested();
                    output.Write(buffer, 0, read);
                    // Percent of bytes copied so far; for example 40960 of 81920 bytes reports 50.
                    // Math.Max keeps an empty input from dividing by zero.
                    progress?.Report(new ProgressWithMessage((int)(100 * input.Position / Math.Max(1, input.Length)), Path.GetFileName(file)));
                }
            }

            // Strips the last extension, so "rec.sqlite" becomes "rec". Every file in that folder
            // whose name starts with "rec" and whose extension is in SlmFile.PartExtensions counts
            // as a part.
            var basePath = file.Remove(file.LastIndexOf('.'));
            var parts = Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(file)), Path.GetFileName(basePath) + "*")
                .Where(x => SlmFile.PartExtensions.Contains(Path.GetExtension(x).ToLowerInvariant()));
            // .txt parts are copied only when createLog is set.
            foreach (var part in parts.Where(x => createLog || !x.EndsWith(".txt", StringComparison.OrdinalIgnoreCase)))
            {
                // Checked before each copy, so raising the flag lets the part in progress finish
                // and skips the rest.
                if (this._maxSizeReached)
                {
                    break;
                }

                File.Copy(part, Path.Combine(projectDirectory, Path.GetFileName(part)), true);
                if (createWav7 && part.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
                {
                    Directory.CreateDirectory(GetWav7Folder());
                    // Every wav part goes to the same outputFolder + ".wav7" name, so when there
                    // are several, the last one copied remains.
                    File.Copy(part, Path.Combine(GetWav7Folder(), outputFolder + ".wav7"), true);
                }
            }

            // File.Move does not overwrite, so an existing project file has to go first.
            if (File.Exists(projectFile))
            {
                File.Delete(projectFile);
            }

            File.Move(this._tempFile, projectFile);
            // Cleared so that a later Delete leaves the finished project alone.
            this._tempFile = null;
            return projectFile;
        }

        /// <summary>
        /// Removes the unfinished output of a failed import.
        /// </summary>
        public void Delete()
        {
            if (this._tempFile != null && File.Exists(this._tempFile))
            {
                File.Delete(this._tempFile);
            }
        }

        public void SetMaxSizeReached()
        {
            this._maxSizeReached = true;
        }

        public static WavFileStatus GetStatusReportOfExistingWavFile(string destinationFolder, bool showInfoMessages)
        {
            // Present as soon as the folder holds any .wav7 file; a missing folder counts as
            // Missing.
            return Directory.Exists(destinationFolder) && Directory.GetFiles(destinationFolder, "*.wav7").Any() ? WavFileStatus.Present : WavFileStatus.Missing;
        }

        public static void DeleteWav7(string folder)
        {
            if (Directory.Exists(folder))
            {
                foreach (var file in Directory.GetFiles(folder, "*.wav7"))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// The wav7 files are written whole, so there is nothing to join: reports their state.
        /// </summary>
        public static Task<WavFileStatus> DefragWav7File()
        {
            return Task.Run(() => GetStatusReportOfExistingWavFile(GetWav7Folder(), false));
        }

        public static string GetWav7Folder()
        {
            // Machine-wide program data, so all users of the computer share one wav7 folder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TordeZo", "Data Explorer", "wav7");
        }
    }
}
