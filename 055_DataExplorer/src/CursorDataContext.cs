/*
 * Holds the cursor state that the charts share: a time position and resolution, lock flags, the
 * RTA bar chart readout and its data, the fetched audio and the tones. Only some setters call the
 * inherited OnPropertyChanged, so bindings refresh for those properties alone, while the rest are
 * plain stores. Reset clears most of this state in one pass through the setters.
 * ResetHorizontalCursor clears only the RTA frequency and value readout, so the other cursor state
 * is kept.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using DataExplorer.DAL;

namespace DataExplorer
{
    public class CursorDataContext : ObservableModel
    {
        /// <summary>
        /// Nullable so the cursor can have no position at all, which is the state Reset restores.
        /// </summary>
        DateTime? _position;
        public DateTime? Position
        {
            get => _position;
            set
            {
                _position = value;
                OnPropertyChanged(nameof(Position));
            }
        }

        private Resolution? _resolution;
        public Resolution? Resolution
        {
            get => _resolution;
            set
            {
                _resolution = value;
                OnPropertyChanged(nameof(Resolution));
            }
        }

        bool _insideCharts;
        public bool InsideCharts
        {
            get => _insideCharts;
            set
            {
                _insideCharts = value;
                OnPropertyChanged(nameof(InsideCharts));
            }
        }

        bool _locked;
        public bool Locked
        {
            get => _locked;
            set
            {
                _locked = value;
                OnPropertyChanged(nameof(Locked));
            }
        }

        bool _markerLocked;
        public bool MarkerLocked
        {
            get => _markerLocked;
            set
            {
                _markerLocked = value;
                OnPropertyChanged(nameof(MarkerLocked));
            }
        }

        /// <summary>
        /// This setter raises no change notification, unlike RtaFrequency and RtaValue, so anything
        /// bound to the index is not refreshed when it changes.
        /// </summary>
        int? _rtaFrequencyIndex;
        public int? RtaFrequencyIndex
        {
            get => _rtaFrequencyIndex;
            set => _rtaFrequencyIndex = value;
        }

        double? _rtaFrequency;
        public double? RtaFrequency
        {
            get => _rtaFrequency;
            set
            {
                _rtaFrequency = value;
                OnPropertyChanged(nameof(RtaFrequency));
            }
        }

        double? _rtaValue;
        public double? RtaValue
        {
            get => _rtaValue;
            set
            {
                _rtaValue = value;
                OnPropertyChanged(nameof(RtaValue));
            }
        }

        /// <summary>
        /// Replacing the list raises no notification, and changes made inside the list are not
        /// observed here either.
        /// </summary>
        List<double> _rtaData;
        public List<double> RtaData
        {
            get => _rtaData;
            set => _rtaData = value;
        }

        /// <summary>
        /// This is the title to be displayed in the RTA bar chart
        /// </summary>
        string _rtaTitle;
        public string RtaTitle
        {
            get => _rtaTitle;
            set => _rtaTitle = value;
        }

        string _rtaHeader;
        public string RtaHeader
        {
            get => _rtaHeader;
            set => _rtaHeader = value;
        }

        /// <summary>
        /// Color for the RTA column
        /// </summary>
        Color _rtaColor;
        public Color RtaColor
        {
            get => _rtaColor;
            set => _rtaColor = value;
        }

        /// <summary>
        /// Fetched audio for the current timestamp and channel
        /// </summary>
        AudioRow _audio;
        public AudioRow Audio
        {
            get => _audio;
            set => _audio = value;
        }

        bool _audioMode;
        public bool AudioMode
        {
            get => _audioMode;
            set => _audioMode = value;
        }

        /// <summary>
        /// Reset all values
        /// </summary>
        public void Reset()
        {
            // Goes through the setters, so each notifying property raises its event in this order.
            // RtaColor, Audio, Tones and ToneString are left untouched. InsideCharts ends up
            // false, although a new instance starts with true.
            this.Position = null;
            this.Resolution = null;
            this.InsideCharts = false;
            this.Locked = false;
            this.MarkerLocked = false;
            this.RtaFrequencyIndex = null;
            this.RtaFrequency = null;
            this.RtaValue = null;
            this.RtaData = null;
            this.RtaTitle = null;
            this.RtaHeader = null;
            this.AudioMode = false;
        }

        /// <summary>
        /// Clears only the RTA readout triple and keeps position, locks and RtaData. Of the three,
        /// only RtaFrequency and RtaValue raise change events.
        /// </summary>
        public void ResetHorizontalCursor()
        {
            this.RtaFrequencyIndex = null;
            this.RtaFrequency = null;
            this.RtaValue = null;
        }

        /// <summary>
        /// Tones
        /// </summary>
        List<int> _tones;
        public List<int> Tones
        {
            get => _tones;
            set => _tones = value;
        }

        /// <summary>
        /// String representation of the tone for UI
        /// </summary>
        string _toneString;
        public string ToneString
        {
            get => _toneString;
            set
            {
                _toneString = value;
                OnPropertyChanged(nameof(ToneString));
            }
        }

        public CursorDataContext()
        {
            // Writes the field directly, so no change event fires during construction. A fresh
            // cursor counts as inside the charts until Reset sets this to false.
            _insideCharts = true;
        }
    }
}
