/*
 * Cuts a time range out of a wave file and writes it as a new wave file with a patched header.
 * Export parses the source with WaveFile and works out the file's start time from the originator
 * date plus the time reference. It then seeks the reader to the block or frame at the requested
 * start and sizes the output from the requested duration, cut to the data left. The copied header
 * bytes are patched in place (date, time, time reference, data length and overall size), and audio
 * is streamed in blocks. ProgressChanged is raised before each block, and the copy stops early
 * when AbortExport is set. Only mono IMA ADPCM and the 24- and 32-bit uncompressed formats are
 * accepted.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace TordeZo.Media
{
    /// <summary>
    /// Exports a section of a wave file.
    /// </summary>
    public partial class WaveExporter
    {
        /// <summary>
        /// Checked before each copied block. Setting it true makes Export return at once, leaving
        /// the output with the header and only the blocks written so far.
        /// </summary>
        public bool AbortExport;

        /// <summary>
        /// Exports a section of a wave file.
        /// </summary>
        /// <param name="filePath">Input file path.</param>
        /// <param name="start">Start time.</param>
        /// <param name="end">End time.</param>
        /// <param name="offset">Offset in milliseconds added to the written start time.</param>
        /// <param name="outFilePath">Destination file path.</param>
        /// <param name="extremeForce">Factor scaling the size of each copied block.</param>

        public void Export(
            string filePath,
            DateTime start,
            DateTime end,
            double offset,
            string outFilePath,
            double extremeForce)
        {
            using BinaryReader input =
                new BinaryReader(
                    File.Open(
                        filePath,
                        FileMode.Open,
                        FileAccess.Read,
                        FileShare.Read));

            WaveFile waveFile = new WaveFile();
            // Parse leaves the stream at the first audio byte and fills DataPosition, which the
            // header copy and the seek below depend on.
            waveFile.Parse(input);

            DateTime fileStart;

            // The originator date is parsed by DateTime.TryParse with current-culture rules; a
            // value that does not parse stops the export.
            if (!DateTime.TryParse(waveFile.OriginatorDate,
                                   out fileStart))
            {
                throw new Exception(string
                    .Format(ecT.gcy.GcX(1876721276 ^ 1876720766), filePath));
            }

            // TimeReference counts samples, so dividing by SampleRate gives seconds past the
            // originator date. For example, 158760000 at 44100 Hz adds 3600 s, so the file starts
            // at 01:00:00 on that date.
            fileStart =
                fileStart.Add(
                    TimeSpan.FromMilliseconds(
                        (double) waveFile.TimeReference
                        / waveFile.SampleRate * 1000));

            TimeSpan inStart = start - fileStart;

            // A start up to 10 ms before the file start is tolerated and clamped to zero below;
            // anything earlier throws.
            if (inStart < TimeSpan.FromMilliseconds(-10))
            {
                throw new Exception(ecT.gcy.GcX(-924542205 ^ -924542659));
            }
            if (inStart < TimeSpan.Zero)
            {
                inStart = TimeSpan.Zero;
            }

            // The reader is rewound so every byte from 0 up to the first audio byte can be copied
            // as the output header and then patched.
            input.BaseStream.Seek(0, SeekOrigin.Begin);

            // After this read the stream sits at DataPosition, which is where copying starts when
            // the start offset is zero.
            byte[] header = input.ReadBytes((int) waveFile.DataPosition);

            switch (waveFile.WaveFormat)
            {
                case WaveFormat.ImaAdpcm:

                    if (waveFile.Channels != 1)
                    {
                        input.Dispose();
                        throw new Exception(
                            ecT.gcy.GcX(unchecked(586458490 - 797615023)
                                    ^ -211156119));
                    }
                    // Each ADPCM block holds 505 samples, and the seek goes to the block holding
                    // the start sample. For example, 2 s at 22050 Hz is sample 44100; 44100 / 505
                    // rounds up to 88, minus 1 gives block 87, at DataPosition + 87 * BlockAlign.
                    long inDataDeltaAdpcm = (long) (inStart.TotalSeconds
                                   * waveFile.SampleRate);

                    // With a zero offset no seek is made and the stream stays at DataPosition.
                    if (inDataDeltaAdpcm > 0)
                    {
                        int currentBlock =
                            (int) Math.Ceiling(inDataDeltaAdpcm / 505.0)
                            - 1;

                        input.BaseStream.Position = waveFile.DataPosition
                                                    + currentBlock
                                                    * waveFile.BlockAlign;
                    }
                    break;

                case WaveFormat.Uncompressed24Bit:
                case WaveFormat.Uncompressed32Bit:
                    // Uncompressed data holds one frame per BlockAlign bytes. For example, 0.5 s
                    // at 48000 Hz with BlockAlign 6 is frame 24000, at DataPosition + 144000.
                    long inDataDeltaUncompressed
                        = (long) (inStart.TotalSeconds * waveFile.SampleRate);

                        input.BaseStream.Position
                            = waveFile.DataPosition
                              + (inDataDeltaUncompressed
                                 * waveFile.BlockAlign);
                break;

                default:
                    input.Dispose();
                    throw new Exception(ecT.gcy.GcX(~-1557141097 ^ 1557140682));
            }

            TimeSpan outDuration = end - start;

            // An end at or before start throws.
            if (outDuration <= TimeSpan.Zero)
            {
                throw new Exception(ecT.gcy.GcX(-2082715246 >> 1 ^ -1041357125));
            }

            long outDataLength = 0;

            switch (waveFile.WaveFormat)
            {
                case WaveFormat.ImaAdpcm:

                    // The length is rounded up to whole blocks. For example, 10 s at 22050 Hz is
                    // 220500 samples, 436.6 blocks rounded up to 437, and with BlockAlign 256 that
                    // gives 111872 bytes.
                    long outLengthAdpcm = (long) (outDuration.TotalSeconds
                                           * waveFile.SampleRate);

                    if (outLengthAdpcm > 0)
                    {
                        outDataLength = (int) Math.Ceiling(outLengthAdpcm
                                                           / 505.0)
                                        * waveFile.BlockAlign;
                    }
                    break;

                case WaveFormat.Uncompressed24Bit:
                case WaveFormat.Uncompressed32Bit:

                    // Frames times BlockAlign, with the frame count truncated to a whole number.
                    outDataLength = (int) ((long)(
                        outDuration.TotalSeconds * waveFile.SampleRate)
                                           * waveFile.BlockAlign);

                    break;

                default:
                    throw new Exception(ecT.gcy.GcX(~-459424062
                                                ^ 459424671));
            }

            // These are the data-chunk bytes left after the seek. The output length is cut to this
            // so the copy never reads past the source data.
            long inDataLength = waveFile.DataPosition + waveFile.DataLength
                                - input.BaseStream.Position;

            if (outDataLength > inDataLength)
            {
                outDataLength = inDataLength;
            }

            // Header bytes 0 to 3 and 8 to 11 must match fixed tags, otherwise an
            // ArgumentException is thrown.
            if (Encoding.ASCII.GetString(header, 0, 4) != ecT.gcy.GcX(460520913
                                                                  ^ -661812053
                                                                  ^ -1006668876))
            {
                throw new ArgumentException(
                    ecT.gcy.GcX(unchecked(183923365 - -1299515275)
                            ^ 1483438314));
            }
            if (Encoding.ASCII.GetString(header, 8, 4) != ecT.gcy.GcX(
                    unchecked(-(-97244054)) ^ 97243490))
            {
                throw new ArgumentException(
                    ecT.gcy.GcX(unchecked(-1822778868 - 1161230801)
                            ^ 1310958395));
            }

            // The chunk walk starts after the 12 bytes checked above, which also hold the size
            // field patched at the end.
            int i = 12;

            while (i < header.Length)
            {

                // Each chunk header is a 4-byte id followed by a 4-byte length, and i ends up at
                // the chunk's content.
                string id = Encoding.ASCII.GetString(header, i, 4);
                i += 4;
                int chunkLength = BitConverter.ToInt32(header, i);
                i += 4;

                // This branch demands the 602-byte fixed layout that WaveFile.BextHandler reads,
                // and writes the shifted start's date text into its date field at offset 320 (256
                // + 32 + 32).
                if (id == ecT.gcy.GcX(953508941 >> 2 ^ 238377481))
                {
                    CheckChunkLength(header, i, chunkLength, 602);

                    Encoding.ASCII.GetBytes(start.AddMilliseconds(offset).ToString(ecT.gcy.GcX(1210152570 ^ 1210152264)))
                                               .CopyTo(header, i + 256 + 32 +
                                                               32);
                    // The time text goes into the 8-byte field that follows, at offset 330.
                    Encoding.ASCII.GetBytes(start.AddMilliseconds(offset).ToString(ecT.gcy.GcX(-675184129 ^ -675183947)))
                                               .CopyTo(header,
                                                       i + 256 + 32 + 32 + 10);

                    // The 64-bit time reference at offset 338 becomes seconds past midnight of the
                    // shifted start, times SampleRate. A reader adding it to the date therefore
                    // gets start + offset. For example, 01:00:00.5 at 48000 Hz gives 172824000.
                    TimeSpan set = start.AddMilliseconds(offset).TimeOfDay;
                    BitConverter.GetBytes((long)(
                        set.TotalMilliseconds / 1000 * waveFile.SampleRate)).CopyTo(header,
                                              i + 256 + 32 + 32 + 10 + 8);

                    i += chunkLength;
                }
                else if (id == ecT.gcy.GcX(-1141816468 ^ -1141817270))
                {
                    // The length field just read, 4 bytes before i, is overwritten with the cut
                    // output length. i is not advanced by chunkLength, so this relies on this
                    // chunk header being the last bytes of header, which holds because header ends
                    // at DataPosition.
                    byte[] wavData
                        = BitConverter.GetBytes(
                            (int)outDataLength);

                    i -= 4;
                    wavData.CopyTo(header, i);
                    i += 4;
                }
                else
                {
                    // Any other chunk is only range-checked and then skipped.
                    CheckChunkLength(header, i, chunkLength, 0);

                    i += chunkLength;
                }
            }

            // The size field at byte 4 counts everything after the first 8 bytes: the rest of the
            // header plus the output audio.
            BitConverter.GetBytes((int)(header.Length - 8 + outDataLength))
                        .CopyTo(header, 4);

            // FileMode.Create replaces any existing file at outFilePath.
            using (BinaryWriter output =
                new BinaryWriter(
                    File.Open(
                        outFilePath,
                        FileMode.Create,
                        FileAccess.ReadWrite,
                        FileShare.Write)))
            {
                output.Write(header);

                Stream inStream = input.BaseStream;
                // endPosition is measured in the source stream, so the loop copies exactly
                // outDataLength bytes from the seek position.
                long endPosition = inStream.Position + outDataLength;

                // This is the block size in bytes: bytes per millisecond of output times
                // extremeForce, plus 1 so it is at least one byte when extremeForce is zero. For
                // example, 960000 bytes over 10000 ms with extremeForce 1 gives 97.
                double forcingLoadSize
                           = (outDataLength
                              * extremeForce / (end - start)
                               .TotalMilliseconds) + 1;

                // The counter counts blocks, not a percentage; only the final event reports 100.
                int progressCounter = 0;

                while (inStream.Position < endPosition)
                {
                    OnProgressChanged(
                        this,
                        new ProgressChangedEventArgs(progressCounter++, null));

                    if (AbortExport)
                    {
                        return;
                    }

                    // The last block is cut to the bytes remaining, and the int cast truncates the
                    // fractional size.
                    double bytesToRead = Math.Min(forcingLoadSize,
                                    (endPosition - inStream.Position));

                    output.Write(input.ReadBytes((int)bytesToRead));
                }

                // This is sent only when the loop finishes; an abort returns before it.
                OnProgressChanged(this, new ProgressChangedEventArgs(100, null));
            }
        }

        /// <summary>
        /// Throws when a chunk is shorter than minimum or its declared length runs past the end of
        /// header from position.
        /// </summary>
        private static void CheckChunkLength(byte[] header, int position,
                                             int chunkLength, int minimum)
        {
            if (chunkLength < minimum || chunkLength > header.Length - position)
            {
                throw new ArgumentException("Invalid chunk length.");
            }
        }

        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Raises ProgressChanged synchronously on the calling thread; with no subscribers nothing
        /// happens.
        /// </summary>
        private void OnProgressChanged(object sender,
                                       ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(sender, e);
            }
        }
    }
}
