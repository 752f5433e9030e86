/*
 * Holds the settings for exporting a time range as a bindable model and runs the export itself.
 * SetMinMax must be called first: it fixes the bounds and the rounding step that the StartDate,
 * EndDate and Duration setters use to keep the range inside [Min, Max] and at least two intervals
 * long. ExportRegion then builds a SQL Server Compact database at a temporary path and fills it
 * through MainViewDataContext. It adds waveform files to a project folder when audio is present
 * and wanted. On success the temporary file is renamed to the final path; on cancellation
 * everything it wrote is removed.
 */
using System;
using System.IO;
using System.Threading;

using DataExplorer.DAL;
using Nti.Kernel.Models;
using SqlCe.Native;

namespace DataExplorer
{
    public class ExportRegionDataContext : ObservableModel
    {
        /// <summary>
        /// The shortest allowed range is twice the sample interval, e.g. an interval of 500 ms
        /// gives a minimum of 1 s.
        /// </summary>
        public void SetMinMax(DateTime min, DateTime max, TimeSpan interval)
        {
            Min = min;
            Max = max;
            _Interval = interval;
            _MinInterval = TimeSpan.FromMilliseconds(interval.TotalMilliseconds * 2);
        }

        #region Properties

        private DateTime Min;

        private DateTime Max;

        private TimeSpan _Interval;

        private TimeSpan _MinInterval;

        private DateTime _StartDate;

        public DateTime StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                // The value is snapped to the export grid relative to Min before clamping, so
                // clamping then works on grid-aligned times.
                value = value.RoundForExport(_Interval, Min);
                _StartDate = value < Min ? Min : value;
                // If the range becomes too short, the end is pushed forward. If that passes Max,
                // the whole range slides back against Max. Example on grid values: Min 10:00:00,
                // Max 10:00:10, interval 1 s (minimum 2 s), end 10:00:10. Setting start to
                // 10:00:09 gives end 10:00:11, which passes Max, so end becomes 10:00:10 and start
                // becomes 10:00:08.
                if (_EndDate - _StartDate < _MinInterval)
                {
                    _EndDate = _StartDate.Add(_MinInterval);
                    if (_EndDate > Max)
                    {
                        _EndDate = Max;
                        _StartDate = _EndDate.Subtract(_MinInterval);
                    }
                }

                // Both ends may have moved, so every dependent property is announced, including
                // DefaultName, which embeds the start time.
                OnPropertyChanged("StartDate");
                OnPropertyChanged("EndDate");
                OnPropertyChanged("Duration");
                OnPropertyChanged("DefaultName");
            }
        }

        private DateTime _EndDate;

        public DateTime EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                value = value.RoundForExport(_Interval, Min);
                _EndDate = value > Max ? Max : value;
                // This mirrors the StartDate setter. A too-short range pulls the start back, and
                // if that drops below Min the range slides forward from Min.
                if (_EndDate - _StartDate < _MinInterval)
                {
                    _StartDate = _EndDate.Subtract(_MinInterval);
                    if (_StartDate < Min)
                    {
                        _StartDate = Min;
                        _EndDate = _StartDate.Add(_MinInterval);
                    }
                }

                OnPropertyChanged("StartDate");
                OnPropertyChanged("EndDate");
                OnPropertyChanged("Duration");
            }
        }
        
        private bool _ShowMsShift;

        public bool ShowMsShift
        {
            get
            {
                return _ShowMsShift;
            }
            set
            {
                _ShowMsShift = value;
                OnPropertyChanged("ShowMsShift");
            }
        }

        private long _MsShift;

        public long MsShift
        {
            get
            {
                return _MsShift;
            }
            set
            {
                _MsShift = value;
                OnPropertyChanged("MsShift");
                OnPropertyChanged("DefaultName");
            }
        }

        public TimeSpan Duration
        {
            get 
            {
                // Read through the properties, so this is always the already-clamped span.
                return EndDate.Subtract(StartDate);
            }
            set
            {
                // Only the end moves. A requested span shorter than the minimum is raised to it,
                // and EndDate's setter may still clamp against Max and shift the start.
                var start = StartDate;
                EndDate = start.Add(value < _MinInterval ? _MinInterval : value);
            }
        }

        private bool _IncludeAudio = true;

        public bool IncludeAudio
        {
            get
            {
                return _IncludeAudio;
            }
            set
            {
                _IncludeAudio = value;
                OnPropertyChanged("IncludeAudio");
            }
        }

        private bool _hasAudio;

        public bool HasAudio
        {
            get
            {
                return _hasAudio;
            }
            set
            {
                _hasAudio = value;
                OnPropertyChanged("HasAudio");
            }
        }

        private string _Name = string.Empty;

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                OnPropertyChanged("Name");
            }
        }

        public string DefaultName
        {
            get
            {                
                // The export time shift is applied to the start before formatting, so the name
                // reflects the shifted timestamp that is written.
                return SourceProjectName + StartDate.AddMilliseconds(MsShift).ToString("_yyyy-MM-dd_HH-mm-ss");
            }
        }

        private bool _Calculating;

        public bool Calculating
        {
            get
            {
                return _Calculating;
            }
            set
            {
                _Calculating = value;
                OnPropertyChanged("Calculating");
            }
        }

        private string _SourceProjectName;

        public string SourceProjectName
        {
            get
            {
                return _SourceProjectName;
            }
            set
            {
                _SourceProjectName = value;
                OnPropertyChanged("SourceProjectName");
                OnPropertyChanged("DefaultName");
            }
        }

        private string _WorkingDirectory;

        public string WorkingDirectory
        {
            get
            {
                return _WorkingDirectory;
            }
            set
            {
                _WorkingDirectory = value;
                OnPropertyChanged("WorkingDirectory");
            }
        }


        private MainViewDataContext _MainViewDataContext;

        public MainViewDataContext MainViewDataContext
        {
            get
            {
                return _MainViewDataContext;
            }
            set
            {
                _MainViewDataContext = value;
            }
        }

#endregion



        public void ExportRegion(string pathName, string pathNameTmp, string projPath, IProgress<int> progress, CancellationToken cancellationToken)
        {
            // Calculating gates the window's cancel handling, so it is cleared on both the failure
            // path and the normal exit.
            Calculating = true;
            // Any stale temporary file from an earlier run is removed before the database is
            // created at that path.
            if (File.Exists(pathNameTmp))
            {
                File.Delete(pathNameTmp);
            }

            if (HasAudio && IncludeAudio)
            {
                Directory.CreateDirectory(projPath);
            }

            var connectionString = string.Format(Const.DB_CONNECTION, pathNameTmp);

            SqlCeEngine.UnregisterEngine(connectionString);

            var engine = new SqlCeEngine(connectionString);
            // The new database exists only at the temporary path until the export finishes.
            engine.CreateDatabase();

            ExportManager manager = new ExportManager(engine, progress, cancellationToken);
            try
            {
                MainViewDataContext.ExportDataToSqlServerCE_SPECIFIC_RANGE(
                                            manager,
                                            StartDate, // date start
                                            EndDate,
                                            MsShift);

                if (HasAudio && IncludeAudio)
                {
                    manager.ExportWaveForm(MainViewDataContext.Audio, Path.Combine(WorkingDirectory, SourceProjectName), projPath, MsShift);
                }

                // The engine is disposed before the temporary file is moved or deleted below.
                engine.Dispose();

            }
            catch (Exception)
            {
                engine.Dispose();
                Calculating = false;
                throw;

            }

            // Cancellation is checked only after the export calls return, so it decides whether
            // the output is kept or discarded.
            if (cancellationToken.IsCancellationRequested)
            {
                if (HasAudio && IncludeAudio && Directory.Exists(projPath))
                {
                    var files = Directory.GetFiles(projPath);

                    // The files are deleted first because Directory.Delete without the recursive
                    // flag requires an empty directory.
                    foreach (var file in files)
                    {
                        File.Delete(file);
                    }
                    Directory.Delete(projPath);
                }

                if (File.Exists(pathNameTmp))
                {
                    File.Delete(pathNameTmp);
                }
            }
            else if (File.Exists(pathNameTmp))
            {
                // File.Move fails if pathName already exists. The window deletes an existing file
                // after the user confirms the overwrite.
                File.Move(pathNameTmp, pathName);
            }
            Calculating = false;
        }
    }
}
