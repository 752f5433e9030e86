/*
 * Holds the date range, time shift, audio options and naming for exporting one region of a loaded
 * dataset, and runs that export. SetMinMax supplies the bounds and step that the StartDate and
 * EndDate setters clamp against, so it must be called before either date is assigned. ExportRegion
 * writes the region into a temporary SQLite file through a DalSqliteWrite, with data supplied by
 * MainViewDataContext.InternalExportData. Audio streams may be copied into a folder alongside. The
 * temporary file is then either renamed to the target name or, on cancellation, removed together
 * with that folder.
 */
using DataExplorer.DAL;
using System;
using System.IO;
using System.Threading;

namespace DataExplorer
{
    /// <summary>
    /// Date setters raise change notifications for the other range properties as well, because
    /// setting one date can move the other.
    /// </summary>
    public class ExportRegionDataContext : ObservableModel
    {
        /// <summary>
        /// Bounds of the available data; until SetMinMax runs they hold default values and the
        /// minimum duration is zero.
        /// </summary>
        private DateTime _minDate, _maxDate;
        private TimeSpan _interval, _minDuration;

        public void SetMinMax(DateTime minDate, DateTime maxDate, TimeSpan interval)
        {
            _minDate = minDate;
            _maxDate = maxDate;
            _interval = interval;
            // The shortest selectable range is two steps; for example, a 500 ms interval gives a
            // minimum of 1000 ms.
            _minDuration = TimeSpan.FromMilliseconds(interval.TotalMilliseconds * 2);
        }

        DateTime _start;

        public DateTime StartDate
        {
            get => _start;
            set
            {
                // The value goes through Truncate with the interval and minimum date before
                // clamping, so the range check sees the adjusted value.
                value = value.Truncate(_interval, _minDate);
                _start = value < _minDate ? _minDate : value;
                // If the range is now shorter than the minimum, the end is pushed forward; if that
                // passes the maximum, the end is pinned there and the start moves back. With a 1 s
                // interval (2 s minimum), a 10:00:05 maximum and start set to 10:00:04, the end
                // becomes 10:00:05 and the start 10:00:03.
                if (_end - _start < _minDuration)
                {
                    _end = _start + _minDuration;
                    if (_end > _maxDate)
                    {
                        _end = _maxDate;
                        _start = _end - _minDuration;
                    }
                }
                OnPropertyChanged(nameof(StartDate));
                OnPropertyChanged(nameof(EndDate));
                OnPropertyChanged(nameof(Duration));
                OnPropertyChanged(nameof(DefaultName));
            }
        }

        DateTime _end;

        public DateTime EndDate
        {
            get => _end;
            set
            {
                value = value.Truncate(_interval, _minDate);
                _end = value > _maxDate ? _maxDate : value;
                
                // Mirror of the StartDate rule: a range that is too short pulls the start back,
                // and if that falls below the minimum, the start is pinned and the end moves
                // forward.
                if (_end - _start < _minDuration)
                {
                    _start = _end - _minDuration;
                    if (_start < _minDate)
                    {
                        _start = _minDate;
                        _end = _start + _minDuration;
                    }
                }

                OnPropertyChanged(nameof(StartDate));
                OnPropertyChanged(nameof(EndDate));
                OnPropertyChanged(nameof(Duration));
            }
        }

        bool _showMsShift;
        public bool ShowMsShift
        {
            get => _showMsShift;
            set
            {
                _showMsShift = value;
                OnPropertyChanged(nameof(ShowMsShift));
            }
        }

        long _msShift;
        public long MsShift
        {
            get => _msShift;
            set
            {
                _msShift = value;
                OnPropertyChanged(nameof(MsShift));
                OnPropertyChanged(nameof(DefaultName));
            }
        }

        public TimeSpan Duration
        {
            get => EndDate.Subtract(StartDate);
            // Assigning goes through the EndDate setter, so the same truncation and clamping
            // apply; a value below the minimum duration is raised to it first.
            set => EndDate = StartDate.Add(value < _minDuration ? _minDuration : value);
        }

        bool _includeAudio = true;
        public bool IncludeAudio
        {
            get => _includeAudio;
            set
            {
                _includeAudio = value;
                OnPropertyChanged(nameof(IncludeAudio));
            }
        }

        bool _hasAudio;
        public bool HasAudio
        {
            get => _hasAudio;
            set
            {
                _hasAudio = value;
                OnPropertyChanged(nameof(HasAudio));
            }
        }

        string _name = string.Empty;
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// The name is the source project name followed by the shifted start time in the pattern
        /// _yyyy-MM-dd_HH-mm-ss, so MsShift changes the time in the name but not the exported
        /// range.
        /// </summary>
        public string DefaultName => SourceProjectName + StartDate.AddMilliseconds(MsShift).ToString("_yyyy-MM-dd_HH-mm-ss");

        bool _calculating;
        public bool Calculating
        {
            get => _calculating;
            set
            {
                _calculating = value;
                OnPropertyChanged(nameof(Calculating));
            }
        }

        string _sourceProjectName;
        public string SourceProjectName
        {
            get => _sourceProjectName;
            set
            {
                _sourceProjectName = value;
                OnPropertyChanged(nameof(SourceProjectName));
                OnPropertyChanged(nameof(DefaultName));
            }
        }

        string _workingDirectory;
        public string WorkingDirectory
        {
            get => _workingDirectory;
            set
            {
                _workingDirectory = value;
                OnPropertyChanged(nameof(WorkingDirectory));
            }
        }

        MainViewDataContext _mainViewDataContext;
        public MainViewDataContext MainViewDataContext
        {
            get => _mainViewDataContext;
            set => _mainViewDataContext = value;
        }

        /// <summary>
        /// Runs on a worker thread; Calculating stays true for the whole run so the window can tell
        /// whether a cancel request applies.
        /// </summary>
        public void ExportRegion(string targetFileName, string tempFileName, string targetFolder, IProgress<int> progress, CancellationToken token)
        {
            Calculating = true;

            // A leftover temporary file from an earlier run is removed so the export starts from
            // an empty database.
            if (File.Exists(tempFileName))
            {
                File.Delete(tempFileName);
            }

            if (HasAudio && IncludeAudio)
            {
                Directory.CreateDirectory(targetFolder);
            }

            string connectionString = string.Format(Const.SQLITE_STRING, tempFileName);
            // The connection string is set globally on SqlInfo as well as on this instance, so
            // other SqlInfo users will see the temporary file.
            SqlInfo.SetConnectionString(connectionString);
            var info = new SqlInfo(connectionString);
            // The index mode is switched before writing and restored on both the success and
            // failure paths.
            info.ApplyIndexMode();

            var dalSqlite = new DalSqliteWrite(info, progress, token);

            try
            {
                MainViewDataContext.InternalExportData(dalSqlite, StartDate, EndDate, MsShift);

                if (HasAudio && IncludeAudio)
                {
                    dalSqlite.CopyStreams(MainViewDataContext.Audio, Path.Combine(WorkingDirectory, SourceProjectName), targetFolder, MsShift);
                }

                info.RestoreIndexMode();
            }
            catch (Exception)
            {
                info.RestoreIndexMode();
                Calculating = false;
                throw;
            }

            // Cancellation is checked only after the writers return, so partial output is cleaned
            // up here and not mid-write.
            if (token.IsCancellationRequested)
            {
                if (HasAudio && IncludeAudio && Directory.Exists(targetFolder))
                {
                    // Files are deleted first because Directory.Delete without the recursive flag
                    // needs an empty directory.
                    foreach (string file in Directory.GetFiles(targetFolder))
                    {
                        File.Delete(file);
                    }
                    Directory.Delete(targetFolder);
                }
                if (File.Exists(tempFileName))
                {
                    File.Delete(tempFileName);
                }
            }
            else if (File.Exists(tempFileName))
            {
                // Writing under a temporary name means the target file appears only after a
                // complete, uncancelled export; File.Move fails if the target already exists,
                // which is why the window deletes it first.
                File.Move(tempFileName, targetFileName);
            }

            Calculating = false;
        }
    }
}
