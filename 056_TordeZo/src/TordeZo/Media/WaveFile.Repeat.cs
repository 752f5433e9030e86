/*
 * Reads the header metadata of a Broadcast Wave file from a BinaryReader into properties only the
 * parsers set. Parse checks two four-byte tags, then walks chunks, each a four-byte id and an
 * Int32 length: the format and broadcast extension chunks go to their parsers, unknown chunks are
 * skipped, and the data chunk ends the walk once its length and offset are recorded.
 * DataLengthInSeconds derives a duration from DataLength, BlockAlign and SampleRate, so it is
 * meaningful only after Parse has passed both the format and data chunks.
 */
using System;
using System.IO;
using System.Text;

namespace TordeZo.Media
{
    /// <summary>
    /// Represents a Broadcast Wave File
    /// </summary>
    public class WaveFile
    {
        /// <summary>
        /// Gets the Wave Data Format Code.
        /// </summary>
        public WaveFormat WaveFormat { get; private set; }

        /// <summary>
        /// Gets the number of channels.
        /// </summary>
        public short Channels { get; private set; }

        /// <summary>
        /// Gets the sample rate.
        /// </summary>
        public int SampleRate { get; private set; }

        public int AverageBytesPerSecond { get; private set; }
        /// <summary>
        /// Bytes per block, used as the divisor in DataLengthInSeconds; 0 until a format chunk is
        /// parsed.
        /// </summary>
        public short BlockAlign { get; private set; }
        public short BitsPerSample { get; private set; }
        public string Description { get; private set; }
        public string Originator { get; private set; }
        internal string OriginatorReference { get; private set; }
        public string OriginatorDate { get; private set; }
        internal string OriginatorTime { get; private set; }

        /// <summary>
        /// Gets the Time Reference in Samples at the given Sample Rate.
        /// </summary>
        public long TimeReference { get; private set; }

        /// <summary>
        /// Gets the Broadcast File Version
        /// </summary>
        public short Version { get; private set; }

        /// <summary>
        /// Gets the 64-Byte SMPTE Time and Tape Identifier.
        /// </summary>
        internal byte[] SmpteId { get; private set; }

        /// <summary>
        /// The five loudness values are read only for extension version 2 and stay 0 otherwise.
        /// </summary>
        internal short LoudnessValue { get; private set; }

        internal short LoudnessRange { get; private set; }

        internal short MaxTruePeakLevel { get; private set; }

        internal short MaxMomentaryLoudness { get; private set; }

        internal short MaxShortTermLoudness { get; private set; }

        /// <summary>
        /// Gets the Coding History.
        /// </summary>
        public string CodingHistory { get; private set; }

        /// <summary>
        /// Gets the Data Length in Bytes.
        /// </summary>
        public long DataLength { get; private set; }

        /// <summary>
        /// Gets the Data Position in Bytes.
        /// </summary>
        public long DataPosition { get; private set; }

        public void Parse(BinaryReader input)
        {
            // ReadBytes returns fewer bytes at the end of the stream, so a short input fails this
            // comparison and throws ArgumentException rather than an end-of-stream error.
            if (Encoding.ASCII.GetString(input.ReadBytes(4)) != ecT.gcy.GcX(1716316982 ^ 1716316664))
            {
                throw new ArgumentException(
                    ecT.gcy.GcX(unchecked(-(-623643392)) ^ 623643098));
            }

            input.ReadUInt32(); // Overall Filesize

            if (Encoding.ASCII.GetString(input.ReadBytes(4)) != ecT.gcy.GcX(-677394419 ^ -677393671))
            {
                throw new ArgumentException(
                    ecT.gcy.GcX(657900193 << 3 ^ 968234504));
            }

            // Length is read and Position set on the base stream, so it must be seekable.
            Stream inputStream = input.BaseStream;

            // Parse remaining Chunks
            while (inputStream.Position < inputStream.Length)
            {
                string id = Encoding.ASCII.GetString(input.ReadBytes(4));
                int chunkLength = input.ReadInt32();

                if (id == ecT.gcy.GcX(-1701135386 ^ -1701136200))
                {
                    ParseWaveMetadataChunk(input, chunkLength);
                }
                else if (id == ecT.gcy.GcX(-659974446 ^ -659974712))
                {
                    ParseBroadcastExtensionChunk(input, chunkLength);
                }
                else if (id == ecT.gcy.GcX(unchecked(-(-1290672268)) ^ 1290673066))
                {
                    // DataPosition is the absolute offset where sample bytes start; returning
                    // leaves the stream there and reads no later chunk, so format and extension
                    // values come only from chunks before this one.
                    DataLength = chunkLength;
                    DataPosition = inputStream.Position;

                    // We are only interested in metadata
                    // and do not need to parse the whole file.
                    return;
                }
                else
                {
                    // A negative length would move Position backwards and could revisit the same
                    // chunk without end, so it is rejected.
                    if (chunkLength < 0)
                    {
                        throw new ArgumentException("Invalid chunk length.");
                    }

                    inputStream.Position += chunkLength;
                }
            }
        }

        private void ParseWaveMetadataChunk(BinaryReader input, int chunkLength)
        {
            // 16 bytes cover the fixed fields read below: 2 + 2 + 4 + 4 + 2 + 2.
            if (chunkLength < 16)
            {
                throw new ArgumentException(
                    ecT.gcy.GcX(unchecked(-(-1678461458)) ^ 1678461304));
            }

            long chunkStart = input.BaseStream.Position;
            WaveFormat = (WaveFormat)input.ReadUInt16();
            Channels = input.ReadInt16();
            SampleRate = input.ReadInt32();
            AverageBytesPerSecond = input.ReadInt32();
            BlockAlign = input.ReadInt16();
            BitsPerSample = input.ReadInt16();

            switch (WaveFormat)
            {
                case WaveFormat.ImaAdpcm:
                    input.ReadInt16(); // Chunk Extension
                    input.ReadInt16(); // Chunk Extension
                    break;
                case WaveFormat.Uncompressed32Bit:
                    input.ReadInt16(); // Chunk Extension
                    input.ReadInt16(); // Chunk Extension
                    input.ReadInt32(); // Chunk Extension
                    Guid guid = new Guid(input.ReadBytes(16));
                    break;
            }

            // Setting Position to the chunk's end skips any bytes not read above, whatever the
            // format, so the loop in Parse resumes at the next header.
            input.BaseStream.Position = chunkStart + chunkLength;
        }

        private void ParseBroadcastExtensionChunk(BinaryReader input,
                                                  int chunkLength)
        {
            // 602 is the fixed part read below: 256 + 32 + 32 + 10 + 8 + 8 + 2 = 348, plus 254
            // bytes per version.
            if (chunkLength < 602)
            {
                throw new ArgumentException(
                    ecT.gcy.GcX(-2082715246 >> 1 ^ -1041356893));
            }

            // NUL characters are trimmed from the three name fields; the date and time below keep
            // all 10 and 8 characters.
            Description = Encoding.ASCII.GetString(input.ReadBytes(256))
                                  .Trim('\0');
            Originator = Encoding.ASCII.GetString(input.ReadBytes(32))
                                 .Trim('\0');
            OriginatorReference
                = Encoding.ASCII.GetString(input.ReadBytes(32)).Trim('\0');
            OriginatorDate = Encoding.ASCII.GetString(input.ReadBytes(10));
            OriginatorTime = Encoding.ASCII.GetString(input.ReadBytes(8));
            TimeReference = input.ReadInt64();
            Version = input.ReadInt16();

            // Versions 0 to 2 each consume 254 bytes: 254, 64 + 190, and 64 + 5 × 2 + 180; any
            // other version reads none here.
            switch (Version)
            {
                case 0:
                    input.ReadBytes(254);
                    break;
                case 1:
                    SmpteId = input.ReadBytes(64);
                    input.ReadBytes(190);
                    break;
                case 2:
                    SmpteId = input.ReadBytes(64);
                    LoudnessValue = input.ReadInt16();
                    LoudnessRange = input.ReadInt16();
                    MaxTruePeakLevel = input.ReadInt16();
                    MaxMomentaryLoudness = input.ReadInt16();
                    MaxShortTermLoudness = input.ReadInt16();
                    input.ReadBytes(180);
                    break;
            }

            // Bytes past 602 are the coding history; a chunkLength of 650 reads 48 of them.
            if (chunkLength > 602)
            {
                CodingHistory
                    = Encoding.ASCII.GetString(input.ReadBytes(chunkLength - 602))
                              .Trim('\0');
            }
        }

        /// <summary>
        /// Returns the Duration in Seconds of the Wave Data.
        /// </summary>
        public double DataLengthInSeconds()
        {
            // A DataLength of 25600 with BlockAlign 256 and SampleRate 10100 gives 100 × 505 /
            // 10100 = 5 seconds for IMA ADPCM; uncompressed, 288000 bytes at BlockAlign 6 and
            // 48000 give 1 second.
            switch (WaveFormat)
            {
                case WaveFormat.ImaAdpcm:
                    // The cast to double comes first, so fractions survive and a zero BlockAlign
                    // or SampleRate yields Infinity or NaN instead of an exception.
                    return (double) DataLength / BlockAlign * 505 / SampleRate;
                case WaveFormat.Uncompressed24Bit:
                case WaveFormat.Uncompressed32Bit:
                    return (double) DataLength / BlockAlign / SampleRate;
                default:
                    // Every other format, including any uncompressed format not listed, throws a
                    // plain Exception.
                    throw new Exception(
                        ecT.gcy.GcX(2097294101
                                ^ 2097293751));
            }
        }
    }
}
