/*
 * Backs the load screen: it keeps a working folder that is saved in application settings, lists
 * the .xldb projects and subfolders found in that folder, and fills each entry with summary info
 * either inline or on a background task that a newer refresh cancels. It also hands parsing to a
 * StereoWavWriter that it keeps between calls, and passes wav7, licence and file-information calls
 * through to static helpers. CheckLicense or ReadFileInformation has to run before
 * CheckLicenseOnlineAsync and GetInstrumentName, because those two read
 * SlmFile.CurrentFileInformation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DataExplorer
{
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Threading;
    using System.Windows;
    using DataExplorer.Licensing;
    using DataExplorer.SlmImport;
    using DataExplorer.DAL;
    

    /// <summary>
    /// Stuff for the load screen
    /// </summary>
    public class LoadProjectDataContext : ObservableModel
    {
        private string _folder;
        /// <summary>
        /// Fallback folder inside the user's Documents folder, used when no working folder is saved
        /// or the chosen one cannot be created.
        /// </summary>
        static readonly string _defaultFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
            "TordeZo\\Data Explorer");

        ObservableCollection<XldbFileSystemInfo> _projects;
        /// <summary>
        /// Folder that contains .xldb files
        /// </summary>
        public string Folder
        {
            get { return _folder; }
            set 
            { 
                // Every assignment, GotoDefaultFolder included, is written to the settings and
                // saved straight away, so the folder is still set at the next start.
                this._folder = value;
                // write to elements that are shown in WPF controls
                DataExplorer.Properties.Settings.Default.WorkingFolder = value;
                DataExplorer.Properties.Settings.Default.Save();

                this.OnPropertyChanged(nameof(Folder));
            }
        }

        public void GotoDefaultFolder()
        {
            this.Folder = _defaultFolder;
        }

        /// <summary>
        /// Projects (.xldb files)
        /// </summary>
        public ObservableCollection<XldbFileSystemInfo> Projects
        {
            get => _projects;
            set => _projects = value;
        }

        public LoadProjectDataContext()
        {
            // The field is set directly so that building the object does not save the settings
            // again; a null or empty saved value falls back to the default folder.
            this._folder = string.IsNullOrEmpty(DataExplorer.Properties.Settings.Default.WorkingFolder) ? _defaultFolder : DataExplorer.Properties.Settings.Default.WorkingFolder;
            this.Projects = new ObservableCollection<XldbFileSystemInfo>();
		}

        // disable warning comes from mscorlib, so SDK does not need to be installed, see https://github.com/dotnet/roslyn/issues/36590 
#pragma warning disable CS1685 // The predefined type 'System.Action' is defined in multiple assemblies in the global alias; using definition from 'System.Runtime, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a'
        /// <summary>
        /// Gets / refreshes the list of projects (from files with extension '.xldb')
        /// </summary>
        /// <returns></returns>
        public async Task RefreshProjectsAsync(bool runSync)
        {
            // Stops a background refresh that is still running, since the list is about to be
            // cleared and built again; RefreshProjectInfos checks the token after each item.
            _cts?.Cancel();

			var folder = this.Folder;
			if (!Directory.Exists(folder))
			{
				try
				{
					Directory.CreateDirectory(folder);
				}
				catch (Exception)
				{
					// If the folder cannot be created, only the field is reset, so the setting is
					// not overwritten, and the change event is raised by hand for the bindings.
					this._folder = LoadProjectDataContext._defaultFolder;
					folder = this._folder;
                    OnPropertyChanged(nameof(Folder));
				}
			}

			var dir = new DirectoryInfo(folder);
            this.Projects.Clear();
            // If listing fails part way, the exception is dropped and the entries added so far
            // stay in the list.
            try
            {
                foreach (var file in dir.GetFiles("*.xldb").OrderBy(x => x.Name))
                {
                    var item = new XldbFileSystemInfo(file);
                    // With runSync the summary is loaded here for each file; otherwise the item is
                    // added empty and filled later by RefreshProjectInfos.
                    if (runSync)
                    {
                        /*block for performance instead of async binding*/
                        LoadProjectDataContext.RefreshProjectInfoFromSqlite(item);
                    }

                    this.Projects.Add(item);
                }

                // A folder that has the same name as an .xldb file (its wrapper folder) is hidden.
                // The rest are inserted at index 0 in descending order, so they end up ascending
                // above the files: folders B and A give B at 0, then A at 0, which makes A, B,
                // files.
                foreach (var dirInfo in dir.GetDirectories().OrderByDescending(x => x.Name))
                {
                    if (!Projects.Any(x => Path.GetFileNameWithoutExtension(x.FileSystemInfo.Name).Equals(dirInfo.Name, StringComparison.CurrentCultureIgnoreCase)))
                        this.Projects.Insert(0, new XldbFileSystemInfo(dirInfo));
                }
            }
            catch { }


            if (!runSync)
            {
                var cts = new CancellationTokenSource();
                _cts = cts;
                var task = Task.Run(() => this.RefreshProjectInfos(cts.Token), cts.Token);
                await task;
                // The field is cleared only if no newer refresh has replaced it in the meantime;
                // otherwise the newer source would be lost.
                if (ReferenceEquals(_cts, cts))
                    _cts = null;
                cts.Dispose();
            }


        }

        private void RefreshProjectInfos(CancellationToken ct)
        {
            // Takes a copy holding only the file entries, because folders have no database to
            // read.
            var all = Projects.Where(x => x.FileSystemInfo is FileInfo).ToList();
            foreach (var item in all)
            {
                RefreshProjectInfoFromSqlite(item);
                if (ct.IsCancellationRequested)
                    break;
            }

            // Raised even after a cancel, so listeners can re-sort with whatever info has loaded.
            this.OnPropertyChanged("RefreshSort");
        }

        private static void RefreshProjectInfoFromSqlite(XldbFileSystemInfo item)
        {
            if (item.FileSystemInfo is FileInfo fileInfo &&
                fileInfo.Directory != null)
            {
                // Reads the cached info.bin in the wrapper folder first, e.g. C:\p\a.xldb gives
                // C:\p\a\info.bin. If it is missing or cannot be read, the database itself is
                // queried.
                var binFilePath = Path.Combine(Path.Combine(fileInfo.Directory.FullName, Path.GetFileNameWithoutExtension(fileInfo.Name)), "info.bin");
                if (File.Exists(binFilePath))
                {
                    try
                    {
                        var info = XldbInfo.Deserialize(binFilePath);
                        item.SetXldbInfo(info);
                        return;
                    }
                    catch
                    {

                    }
                }
                var connectionString = string.Format(Const.SQLITE_STRING, item.FileSystemInfo.FullName);

                // SetXldbInfo ignores a null result, so the item keeps its empty fields.
                item.SetXldbInfo(DataExplorer.DAL.Xldb.GetXldbInfo(connectionString));
            }
        }

        CancellationTokenSource? _cts;
#pragma warning restore CS1685 // The predefined type 'System.Action' is defined in multiple assemblies in the global alias; using definition from 'System.Runtime, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a'

        public string Parse(string file, bool createLog, string outputFolder, bool createWav7, bool setCorrectDates, 
            IProgress<ProgressWithMessage> progress,
            CancellationToken ct)
        {
            try
            {
                // A new writer is created when wav7 output is requested or none exists yet;
                // otherwise the previous writer is reused.
                if (createWav7 || _stereoWavWriter == null)
                    _stereoWavWriter = new StereoWavWriter();
                // The current working folder is passed on as well as the output folder.
                return _stereoWavWriter.ProcessSQLiteFile(file, createLog, this.Folder, outputFolder, createWav7, setCorrectDates, progress, ct);
            }
            catch (Exception)
            {
                // Any failure makes the writer delete its output, and then the exception is thrown
                // again to the caller.
                this._stereoWavWriter?.Delete();
                throw;
            }
        }


        /// <summary>
        /// Maximum size of program data folder exceeded 
        /// </summary>
        public void SetMaxSizeReached()
        {
            // Needs a writer created by an earlier Parse call.
            this._stereoWavWriter.SetMaxSizeReached();
        }

        internal StereoWavWriter.WavFileStatus GetExistingWavFileInfo(string destinationFolder, bool showInfoMessages=true)
        {
            return StereoWavWriter.GetStatusReportOfExistingWavFile(destinationFolder, showInfoMessages);
        }
        internal void DeleteWav7(string folder)
        {
            StereoWavWriter.DeleteWav7(folder);
        }


		internal async Task<StereoWavWriter.WavFileStatus> DefragWav7File()
		{
			return await StereoWavWriter.DefragWav7File();
		}


		internal string GetWav7Folder()
        {
            return StereoWavWriter.GetWav7Folder();
        }

        StereoWavWriter _stereoWavWriter;

        /// <summary>
        /// Reads the file and the licence held for its instrument; sets SlmFile.CurrentFileInformation.
        /// </summary>
        public SlmFile.LicenseStatus CheckLicense(string fileName, bool isXl2)
        {
            return SlmFile.Check(fileName, isXl2);
        }

        public void ReadFileInformation(string fileName)
        {
            // The log name is built from the path with its last extension removed, e.g.
            // C:\d\run1.xldb gives C:\d\run1; a path with no dot makes Remove throw.
            SlmFile.CurrentFileInformation = FileInformation.Read(fileName, SlmFile.GetLogFileName(fileName.Remove(fileName.LastIndexOf('.')), true));
        }

        /// <summary>
        /// Asks the MyTordeZo licence server for the instrument of the current file.
        /// </summary>
        public Task<SlmFile.LicenseStatus> CheckLicenseOnlineAsync()
        {
            return LicenseServer.CheckAsync(SlmFile.CurrentFileInformation);
        }

        public string GetInstrumentName()
        {
            // Gives an empty string when no file information has been read yet.
            return SlmFile.CurrentFileInformation?.InstrumentName ?? string.Empty;
        }

	

    }
}
