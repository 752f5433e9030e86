/*
 * Holds one recording's metadata, set once by the internal constructor. The constructor also
 * derives Duration, the first line of the peak-level text, an AGC flag and a readable Format
 * label. AudioRange gives the same start and end as an inclusive span.
 */
using System;

namespace DataExplorer.DAL
{
    public class AudioRow
    {
        public int ID { get; private set; }
        public DateTime StartDate { get; private set; }
        public DateTime EndDate { get; private set; }
        public TimeSpan Duration { get; private set; }

        /// <summary>MainView's names for the recording's start and end.</summary>
        public DateTime Begin => StartDate;

        public DateTime End => EndDate;

        public DateTime SetDate => StartDate;

        /// <summary>
        /// Builds a new range from the current dates on every read.
        /// </summary>
        public AudioRange Range => new AudioRange(StartDate, EndDate);

        public int Channels { get; private set; }
        public int SampleRate { get; private set; }
        public int BitsPerSample { get; private set; }
        /// <summary>
        /// BlockAlign, AverageBytesPerSecond, WaveFormat and DataPosition stay settable after
        /// construction. Format is not recomputed when WaveFormat changes.
        /// </summary>
        public int BlockAlign { get; set; }
        public int AverageBytesPerSecond { get; set; }

        public TordeZo.Media.WaveFormat WaveFormat { get; set; }

        public string FullScalePeakLevel { get; private set; }
        public bool AutomaticGainControl { get; private set; }
        public string Originator { get; private set; }
        public int Version { get; private set; }
        public string CodingHistory { get; private set; }
        public long DataPosition { get; set; }
        public string Format { get; private set; }
        internal AudioRow(int id, DateTime startDate, DateTime endDate, int channels, int sampleRate, int bps, int blockAlign, int averageBytesPerSecond,
            TordeZo.Media.WaveFormat waveFormat, string fullScalePeakLevel, string originator, int version, string codingHistory, long dataPosition)
        {
            ID = id;
            StartDate = startDate;
            EndDate = endDate;
            // Duration is computed once here; StartDate and EndDate have private setters, so it
            // stays in step with them.
            Duration = EndDate - StartDate;
            Channels = channels;
            SampleRate = sampleRate;
            BitsPerSample = bps;
            BlockAlign = blockAlign;
            AverageBytesPerSecond = averageBytesPerSecond;
            WaveFormat = waveFormat;
            // Splitting a non-null string always gives at least one element, so this keeps the
            // text before the first carriage return. A null argument throws here.
            var dfss = fullScalePeakLevel.Split('\r');
            FullScalePeakLevel = dfss.Length == 0 ? null : dfss[0];
            // The AGC flag is set only when that first line ends with "AGC". It affects only the
            // ImaAdpcm label.
            AutomaticGainControl = FullScalePeakLevel != null && FullScalePeakLevel.EndsWith("AGC");
            Originator = originator;
            Version = version;
            CodingHistory = codingHistory;
            DataPosition = dataPosition;

            // The kHz figure uses integer division: 44100 shows as 44kHz and 48000 as 48kHz.
            switch (WaveFormat)
            {
                case TordeZo.Media.WaveFormat.Uncompressed24Bit:
                    Format = string.Format("24bit {0}kHz", sampleRate / 1000);
                    break;
                case TordeZo.Media.WaveFormat.Uncompressed32Bit:
                    Format = string.Format("32bit {0}kHz", sampleRate / 1000);
                    break;
                case TordeZo.Media.WaveFormat.ImaAdpcm:
                    Format = AutomaticGainControl ? "Compressed + AGC" : "Compressed";
                    break;
                default:
                    Format = "Unknown";
                    break;
            }
        }
    }

    /// <summary>The time span of a recording; both ends are inside.</summary>
    public struct AudioRange
    {
        public AudioRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; }

        public DateTime End { get; }

        /// <summary>
        /// Both ends count, so a time equal to End is inside.
        /// </summary>
        public bool Contains(DateTime time) => time >= Start && time <= End;
    }
}
