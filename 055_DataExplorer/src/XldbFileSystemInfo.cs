namespace DataExplorer
{
    using System;
    using System.IO;
    using System.Linq;
    using DataExplorer.DAL;

    /// <summary>
    /// Useful data from sqlite database (xldb file) for WPF-databinding.
    /// </summary>
    public class XldbFileSystemInfo : ObservableModel
    {
        /// <summary>
        /// Wrappper Directory or File (xldb) info
        /// </summary>
        public FileSystemInfo FileSystemInfo { get; private set; }

        /// <summary>
        /// Sn of recorder
        /// </summary>
        string _sn;
        /// <summary>
        /// Stop date first archiving interval
        /// </summary>
        DateTime? _startDate;
        /// <summary>
        /// Start date last archiving interval
        /// </summary>
        DateTime? _endDate;
        /// <summary>
        /// Resolution at which recorder rta was configured (second or qhalf)
        /// </summary>
        RtaResolution? _resolution;

        /// <summary>
        /// Full name of wav7 file in voicenote folder
        /// </summary>
        internal string voicenoteFileName;

        /// <summary>
        /// True if voicenote.wav in _SN... folder exists 
        /// </summary>
        bool? _voiceNote;
        bool _isPlaying;

        public XldbFileSystemInfo(FileSystemInfo fileSystemInfo)
        {
            this.FileSystemInfo = fileSystemInfo;
        }

        /// <summary>The voice note file that the project browser plays.</summary>
        public string FileNameMp3 => voicenoteFileName;

        public bool IsDirectory => this.FileSystemInfo is DirectoryInfo;
        /// <summary>
        /// Null for directories, which have no length.
        /// </summary>
        public long? Length => this.FileSystemInfo is FileInfo fileInfo ? fileInfo.Length : null;

        public string SN
        {
            get => this._sn;
            set { this._sn = value; OnPropertyChanged(nameof(SN)); }
        }

        public DateTime? StartDate
        {
            get => this._startDate;
            set
            {
                this._startDate = value;
                OnPropertyChanged(nameof(StartDate));
                OnPropertyChanged(nameof(IntervalDuration));
            }
        }

        public DateTime? EndDate
        {
            get => this._endDate;
            set
            {
                this._endDate = value;
                OnPropertyChanged(nameof(EndDate));
                OnPropertyChanged(nameof(IntervalDuration));
            }
        }

        /// <summary>
        /// Null until both dates are known; recomputed whenever either date changes.
        /// </summary>
        public TimeSpan? IntervalDuration
        {
            get
            {
                // StartDate and EndDate both notify this property, so bound views update it.
                if (this._endDate == null ||
                    this._startDate == null)
                    return null;

                return this._endDate.Value - this._startDate.Value;
            }
        }

        public RtaResolution? Resolution
        {
            get => this._resolution;
            set { this._resolution = value; OnPropertyChanged(nameof(Resolution)); }
        }

        public override string ToString()
        {
            return FileSystemInfo != null ? FileSystemInfo.Name : string.Empty;
        }

        /// <summary>
        /// Sets the fields that are bound to WPF controls.
        /// </summary>
        /// <param name="info">Relevant data from database</param>
        public void SetXldbInfo(XldbInfo? info)
        {
            // A null result leaves the previous values in place.
            if (info == null)
                return;

            this.SN = info.SN;
            this.StartDate = info.StartDate;
            this.EndDate = info.EndDate;
            this.Resolution = info.Resolution;

            // Directory items take the details but have no voice note path.
            if (FileSystemInfo is not FileInfo ok)
                return;

            // For "C:\p\A.xldb" the voice note is expected at "C:\p\A\voicenote.wav".
            var wrapperFolder = Path.Combine(ok.DirectoryName!, Path.GetFileNameWithoutExtension(ok.Name));
            this.voicenoteFileName = System.IO.Path.Combine(wrapperFolder, "voicenote.wav"); //Won't exist first time, before parse
            // Checked only when details are set, so a note created later shows only after the next
            // refresh.
            this.Voicenote = File.Exists(voicenoteFileName);
        }

        /// <summary>
        /// True if voicenote.wav in _SN... folder exists 
        /// </summary>
        public bool? Voicenote
        {
            get => _voiceNote;
            set { _voiceNote = value; this.OnPropertyChanged(nameof(Voicenote)); }
        }

        public bool IsPlaying
        {
            get { return this._isPlaying; }
            set
            {
                // Only raises the change notification; playback itself is handled elsewhere.
                this._isPlaying = value;
                OnPropertyChanged(nameof(IsPlaying));
            }
        }
    }


}
