namespace TordeZo.Media
{
    using System;
    using System.Windows.Threading;

    /// <summary>
    /// Plays a project's audio (wav or mp3) for the window whose handle it gets, through WPF's media
    /// player on that window's dispatcher. The gain is given in dB; the player's volume is its linear
    /// value, at most full scale, so a positive gain plays at full volume.
    /// </summary>
    public sealed class MediaPlayer : IDisposable
    {
        private readonly System.Windows.Media.MediaPlayer _player;
        private double _gainLog;

        public MediaPlayer(IntPtr windowHandle, Dispatcher dispatcher)
        {
            _player = dispatcher.Invoke(() => new System.Windows.Media.MediaPlayer());
            _player.MediaEnded += (sender, e) =>
            {
                IsPlaying = false;
                IsPaused = false;
                MediaEndedEvent?.Invoke(this, EventArgs.Empty);
            };
        }

        public event EventHandler MediaEndedEvent;

        public string FileName { get; private set; }
        public bool IsPlaying { get; private set; }
        public bool IsPaused { get; private set; }

        /// <summary>
        /// Automatic gain control of the recording; kept for the audio settings of the project.
        /// </summary>
        public bool AutomaticGainControl { get; set; }

        public double GainLog
        {
            get => _gainLog;
            set
            {
                _gainLog = value;
                _player.Volume = Math.Min(1.0, Math.Pow(10, value / 20));
            }
        }

        public TimeSpan Position
        {
            get => _player.Position;
            set => _player.Position = value;
        }

        /// <param name="startMilliseconds">Where playback starts.</param>
        public void Open(string fileName, int startMilliseconds)
        {
            FileName = fileName;
            _player.Open(new Uri(fileName, UriKind.Absolute));
            _player.Position = TimeSpan.FromMilliseconds(startMilliseconds);
        }

        public void Play()
        {
            _player.Play();
            IsPlaying = true;
            IsPaused = false;
        }

        public void Pause()
        {
            _player.Pause();
            IsPaused = true;
        }

        public void Stop()
        {
            _player.Stop();
            IsPlaying = false;
            IsPaused = false;
        }

        public void Close()
        {
            Stop();
            _player.Close();
            FileName = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
