/*
 * Reads the header of a RIFF wave file into properties: the format block, the broadcast extension
 * fields, and the position and length of the audio data. Parse walks the chunks in file order and
 * hands fmt and bext to their handlers. It skips other chunks and stops at data, leaving the
 * stream at the first audio byte. Values are set only by Parse, and a property whose chunk never
 * appears keeps its default. DataLengthInSeconds turns DataLength into a duration from the parsed
 * format, so Parse must run first.
 */
using System;
using System.Text;
using System.IO;

namespace TordeZo.Media
{
    /*
 * https://tech.ebu.ch/docs/tech/tech3306-2018.pdf ebu16bit header version tables
 */
    public class WaveFile
    {
        /// <summary>
        /// Extension fields with private setters and internal getters. umid is filled only for bext
        /// version 1 or 2, and the loudness values only for version 2; otherwise they stay null or
        /// 0.
        /// </summary>
        private string originatorReference;
        private string originationTime;
        private byte[] umid;
        private short loudnessValue;
        private short loudnessRange;
        private short maxTruePeakLevel;
        private short maxMomentaryLoudness;
        private short maxShortTermLoudness;

        public WaveFormat WaveFormat { get; private set; }
        public short Channels { get; private set; }
        /// <summary>
        /// SampleRate is the divisor for every time calculation here and in WaveExporter.
        /// </summary>
        public int SampleRate { get; private set; }
        public int AverageBytesPerSecond { get; private set; }
        /// <summary>
        /// BlockAlign is the byte size of one ADPCM block or one uncompressed frame.
        /// </summary>
        public short BlockAlign { get; private set; }
        public short BitsPerSample { get; private set; }

        public string Description { get; private set; }
        public string Originator { get; private set; }
        /// <summary>
        /// Kept as the raw 10 characters of the bext date field.
        /// </summary>
        public string OriginatorDate { get; private set; }
        /// <summary>
        /// A sample count read from bext, left at 0 when there is no bext chunk.
        /// </summary>
        public long TimeReference { get; private set; }
        public short Version { get; private set; }

        public string CodingHistory { get; private set; }

        /// <summary>
        /// DataLength is the declared data chunk length. DataPosition is the stream offset of its
        /// first byte, and stays 0 if no data chunk is found.
        /// </summary>
        public long DataLength { get; private set; }
        public long DataPosition { get; private set; }

        internal string GetOriginatorReference()
        {
            return originatorReference;
        }

        private void SetOriginatorReference(string value)
        {
            originatorReference = value;
        }

        internal string GetOriginationTime()
        {
            return originationTime;
        }

        private void SetOriginationTime(string value)
        {
            originationTime = value;
        }

        internal byte[] GetUmid()
        {
            return umid;
        }

        private void SetUmid(byte[] value)
        {
            umid = value;
        }

        internal short GetLoudnessValue()
        {
            return loudnessValue;
        }

        private void SetLoudnessValue(short value)
        {
            loudnessValue = value;
        }

        internal short GetLoudnessRange()
        {
            return loudnessRange;
        }

        private void SetLoudnessRange(short value)
        {
            loudnessRange = value;
        }

        internal short GetMaxTruePeakLevel()
        {
            return maxTruePeakLevel;
        }

        private void SetMaxTruePeakLevel(short value)
        {
            maxTruePeakLevel = value;
        }

        internal short GetMaxMomentaryLoudness()
        {
            return maxMomentaryLoudness;
        }

        private void SetMaxMomentaryLoudness(short value)
        {
            maxMomentaryLoudness = value;
        }

        internal short GetMaxShortTermLoudness()
        {
            return maxShortTermLoudness;
        }

        private void SetMaxShortTermLoudness(short value)
        {
            maxShortTermLoudness = value;
        }

        /// <summary>
        /// Expects the reader at the start of the file, since the tags are read from its current
        /// position.
        /// </summary>
        public void Parse(BinaryReader br)
        {
            // The file must start with the RIFF tag. The 4-byte size field after it is skipped.
            if (Encoding.ASCII.GetString(br.ReadBytes(4)) != Resources.ResourceDecryptor.LoadResourceString(-1239158701 ^ -779694288 ^ 1738882477)) throw new ArgumentException(Resources.ResourceDecryptor.LoadResourceString(160150477 ^ -966700864 ^ -806690345));

            br.ReadUInt32();//Filesize-8 not needed

            if (Encoding.ASCII.GetString(br.ReadBytes(4)) != Resources.ResourceDecryptor.LoadResourceString(-1112167376 ^ -1112166716)) throw new ArgumentException(Resources.ResourceDecryptor.LoadResourceString(-723729493 ^ -723730261));

            var stream = br.BaseStream;
            // This walks the chunks in file order. Chunks other than fmt, bext and data are
            // skipped by their declared length.
            while (stream.Position < stream.Length)
            {
                var name = Encoding.ASCII.GetString(br.ReadBytes(4));
                var length = br.ReadInt32();
                switch (name)
                {
                    case "fmt ":
                        FmtHandler(br, length);
                        break;
                    case "bext":
                        BextHandler(br, length);
                        break;
                    case "data":
                        // Parsing stops at the data chunk. The stream is left at the first audio
                        // byte, and DataPosition records that offset for seeking.
                        DataLength = length;
                        DataPosition = stream.Position;
                        //do not read further
                        return;
                    default:
                        // Only skipped chunks are checked for a negative length; fmt and bext
                        // check their own minimums.
                        if (length < 0) throw new ArgumentException("Invalid chunk length.");
                        stream.Position += length;
                        break;
                }
            }
        }

        private void FmtHandler(BinaryReader br, int length)
        {
            // The base format block is 16 bytes: format tag, channels, rate, byte rate, block
            // align and bits per sample.
            if (length < 16) throw new ArgumentException(Resources.ResourceDecryptor.LoadResourceString(~-853191533 ^ 853190662));
            var chunkStart = br.BaseStream.Position;
            // The format tag is cast without validation. An unknown tag keeps its number and is
            // rejected later by DataLengthInSeconds or WaveExporter.
            WaveFormat = (WaveFormat)br.ReadUInt16();
            Channels = br.ReadInt16();
            SampleRate = br.ReadInt32();
            AverageBytesPerSecond = br.ReadInt32();
            BlockAlign = br.ReadInt16();
            BitsPerSample = br.ReadInt16();
            switch (WaveFormat)
            {
                case WaveFormat.ImaAdpcm:
                    // The IMA ADPCM extension adds 4 bytes, so a 20-byte fmt chunk is consumed
                    // exactly.
                    br.ReadInt16();//extension size currently always 2
                    br.ReadInt16();//number of samples per block
                    break;
                // The extensible format carries 24 more bytes: size, valid bits, channel mask and
                // a 16-byte subformat GUID.
                case WaveFormat.Uncompressed32Bit:
                    br.ReadInt16();//extension size
                    br.ReadInt16();//valid bits per sample
                    br.ReadInt32();//channel mask
                    new Guid(br.ReadBytes(16));//subformat
                    break;
            }
            // Seeking to chunkStart + length consumes the whole declared chunk, whatever the
            // extension held, so the next chunk header is read at the right place.
            br.BaseStream.Position = chunkStart + length;
        }

        /// <summary>
        /// Handles EBU broadcast extension header parsing 
        /// </summary>
        private void BextHandler(BinaryReader br, int length)
        {
            // The fixed part of bext is 602 bytes: 256 + 32 + 32 + 10 + 8 + 8 (TimeReference) + 2
            // (Version) + 254.
            if (length < 602) throw new ArgumentException(Resources.ResourceDecryptor.LoadResourceString(~-853191533 ^ 853190662));
            // The text fields are null-padded, so trailing nulls are trimmed.
            Description = Encoding.ASCII.GetString(br.ReadBytes(256)).Trim('\0');
            Originator = Encoding.ASCII.GetString(br.ReadBytes(32)).Trim('\0');
            SetOriginatorReference(Encoding.ASCII.GetString(br.ReadBytes(32)).Trim('\0'));
            // The date and time fields are kept as raw fixed-width text without trimming.
            OriginatorDate = Encoding.ASCII.GetString(br.ReadBytes(10));
            SetOriginationTime(Encoding.ASCII.GetString(br.ReadBytes(8)));
            // BinaryReader reads this 64-bit value as little-endian.
            TimeReference = br.ReadInt64();
            Version = br.ReadInt16();
            // Each version consumes exactly 254 bytes after Version. Version 1 reads 64 + 190, and
            // version 2 reads 64 + 5 * 2 + 180. Any other version reads nothing here.
            switch (Version)
            {
                case 0:
                    br.ReadBytes(254);
                    break;
                case 1:
                    SetUmid(br.ReadBytes(64));
                    br.ReadBytes(190);
                    break;
                case 2:
                    SetUmid(br.ReadBytes(64));
                    SetLoudnessValue(br.ReadInt16());
                    SetLoudnessRange(br.ReadInt16());
                    SetMaxTruePeakLevel(br.ReadInt16());
                    SetMaxMomentaryLoudness(br.ReadInt16());
                    SetMaxShortTermLoudness(br.ReadInt16());
                    br.ReadBytes(180);
                    break;
            }

            //coding history is the rest
            if (length > 602) CodingHistory = Encoding.ASCII.GetString(br.ReadBytes(length - 602)).Trim('\0');
        }

        /// <summary>
        /// Returns the data duration in seconds, and throws for any format other than the three
        /// handled.
        /// </summary>
        public double DataLengthInSeconds()
        {
            switch (WaveFormat)
            {
                case WaveFormat.ImaAdpcm:
                    // Whole blocks times 505 samples gives the sample count. For example, 1024000
                    // bytes with BlockAlign 256 gives 4000 blocks, which is 2020000 samples, about
                    // 91.6 s at 22050 Hz.
                    return ((double)DataLength / BlockAlign * 505/*Istrumet specific!*/) / SampleRate;
                case WaveFormat.Uncompressed24Bit:
                case WaveFormat.Uncompressed32Bit:
                    // PCM holds one sample frame per BlockAlign bytes.
                    return ((double)DataLength / BlockAlign) / SampleRate;
                default: throw new Exception(Resources.ResourceDecryptor.LoadResourceString((1498762209 + -338479351) ^ 1160282184));
            }
        }
    }
}
