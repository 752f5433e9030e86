/*
 * Cuts a time window out of a Broadcast Wave file and writes it as a new wave file with a
 * rewritten header. WaveFile parses the input, and its originator date plus time reference give
 * the absolute time of the first sample. The requested start becomes a read position in the data
 * chunk and the duration becomes a byte count, both in whole ADPCM blocks or whole frames. The
 * header bytes before the sample data are copied and their RIFF, fact, data and bext fields
 * patched for the excerpt. The samples are then streamed in steps while progress events fire and
 * AbortExport is polled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.ComponentModel;

namespace TordeZo.Media
{
    public partial class WaveExporter
    {
        /// <summary>
        /// Throws if the originator date cannot be parsed, for ADPCM with more than one channel,
        /// for formats other than IMA ADPCM and 24/32-bit uncompressed, and when endTime is not
        /// after startTime.
        /// </summary>
        public void Export(string inFilename, DateTime startTime, DateTime endTime, string outFilename, double approximateFileSize/*bytes*/)
        {
            using var br = new BinaryReader(File.Open(inFilename, FileMode.Open, FileAccess.Read, FileShare.Read));
            var wf = new WaveFile();
            wf.Parse(br);

            //determine the date of the original wav file
            DateTime fileStartTime;
            if (!DateTime.TryParse(wf.OriginatorDate, out fileStartTime)) throw new Exception(string.Format("Given Wav file {0} is not valid and has no time information! Conversion not possible.", inFilename));
            // TimeReference counts samples from the originator time, so dividing by the sample
            // rate gives seconds; 172800000 at 48000 Hz adds one hour.
            fileStartTime = fileStartTime.Add(TimeSpan.FromMilliseconds(wf.TimeReference / (double)wf.SampleRate * 1000));

            // A start up to 10 ms before the file's first sample is tolerated and clamped to zero
            // below.
            var startDelay = startTime - fileStartTime;
            //check overlap
            if (startDelay < TimeSpan.FromMilliseconds(-10)) throw new Exception("Not enought data in the wav file to extract given time interval!");
            //if offset time is < 10ms, fix at 0
            if (startDelay < TimeSpan.Zero) startDelay = TimeSpan.Zero;
            
            //jump to data
            br.BaseStream.Seek(0, SeekOrigin.Begin);

            // This holds every header byte up to the start of the data chunk. It is patched below
            // with the excerpt's sizes (RIFF, fact, data) and written out unchanged in length.
            var headerData = br.ReadBytes((int)wf.DataPosition);
            //cut of beginning
            switch (wf.WaveFormat)
            {
                case WaveFormat.ImaAdpcm:
                    if (wf.Channels != 1) { br.Dispose(); throw new Exception("Can cope with only 1 channel ADPCM!"); }
                    const int adpcmSamplesPerBlock1Channel = 505;
                    { 
                        var delaySampleCount = (long)(startDelay.TotalSeconds * wf.SampleRate);
                        if (delaySampleCount > 0)
                        {
                            //IMA ADPCM requires block reading from beginning
                            var blocks = (int)Math.Ceiling(delaySampleCount / (double)adpcmSamplesPerBlock1Channel);
                            // Lands on the block boundary at or before the requested sample, so
                            // output can start up to one block early; a delay of 1000 samples
                            // gives blocks = 2 and starts at block 1, sample 505.
                            br.BaseStream.Position = wf.DataPosition + (blocks - 1) * wf.BlockAlign;
                        }
                    }
                    break;
                case WaveFormat.Uncompressed24Bit:
                case WaveFormat.Uncompressed32Bit:
                    long delayFrameCount = (long)(startDelay.TotalSeconds * wf.SampleRate);
                    // Uncompressed data is cut at whole frames; a 2 s delay at 48000 Hz with
                    // BlockAlign 6 starts 576000 bytes into the data.
                    br.BaseStream.Position = wf.DataPosition + delayFrameCount * wf.BlockAlign;
                    break;
                default:
                    br.Dispose(); throw new Exception("Samples conversion not yet supported! Has to be added");
            }

            //cut of rest
            var writeLength = endTime - startTime;
            if (writeLength <= TimeSpan.Zero)
            {
                throw new Exception("Time information in file invalid! End Time < StartTime");
            }

            long trimLength = 0;
            switch (wf.WaveFormat)
            {
                case WaveFormat.ImaAdpcm:
                    const int adpcmSamplesPerBlock1Channel = 505;
                    var maxSamples = (long)(writeLength.TotalSeconds * wf.SampleRate);
                    // Rounded up to whole blocks; 1000 samples become 2 blocks, 2 * BlockAlign
                    // bytes.
                    if (maxSamples > 0) trimLength = (int)Math.Ceiling(maxSamples / (double)adpcmSamplesPerBlock1Channel) * wf.BlockAlign;
                    break;
                case WaveFormat.Uncompressed24Bit:
                case WaveFormat.Uncompressed32Bit:
                    trimLength = (int)((long)(writeLength.TotalSeconds * wf.SampleRate) * wf.BlockAlign);
                    break;
                default: throw new Exception("Time limiting not (yet) supported for this format");
            }
            // Bytes left in the data chunk after the chosen start; the excerpt is clamped to them.
            var rest = wf.DataPosition + wf.DataLength - br.BaseStream.Position;
            if (trimLength > rest) trimLength = rest;
            if (Encoding.ASCII.GetString(headerData, 0, 4) != "RIFF") throw new ArgumentException("Given wave file is invalid!");
            if (Encoding.ASCII.GetString(headerData, 8, 4) != "WAVE") throw new ArgumentException("Given wave file is invalid!");
            var offset = 12;

            // Each chunk has a 4-byte ASCII id and a 4-byte length; the data chunk header is the
            // last thing in headerData, so skipping its length ends the loop.
            while (offset < headerData.Length)
            {
                var name = Encoding.ASCII.GetString(headerData, offset, 4); offset += 4;
                var length = BitConverter.ToInt32(headerData, offset); offset += 4;

                switch (name)
                {
                    case "fact":
                        //Set the sample count of the trimmed wave data
                        {
                            var frames = trimLength / wf.BlockAlign;
                            // fact stores a sample count, and each ADPCM block holds 505 samples.
                            var n = BitConverter.GetBytes((int)(wf.WaveFormat == WaveFormat.ImaAdpcm ? frames * 505 : frames));
                            n.CopyTo(headerData, offset);
                            offset += length;
                        }
                        break;
                    case "data":
                        //Set Length to trimmed wave data length
                        BitConverter.GetBytes((int)trimLength).CopyTo(headerData, offset - 4);
                        offset += length;
                        break;
                    case "bext":
                        // The bext date and time follow the 256-byte description, 32-byte
                        // originator and 32-byte originator reference fields.
                        Encoding.ASCII.GetBytes(startTime.ToString("yyyy-MM-dd")).CopyTo(headerData, offset + 256 + 32 + 32);//OriginationDate
                        Encoding.ASCII.GetBytes(startTime.ToString("HH:mm:ss")).CopyTo(headerData, offset + 256 + 32 + 32 + 10);//OriginationTime
                        var tif = startTime.TimeOfDay;//midnight concern
                        // Samples since midnight of startTime, matching the date written above.
                        BitConverter.GetBytes((long)((tif.TotalMilliseconds / 1000f) * wf.SampleRate)).CopyTo(headerData, offset + 256 + 32 + 32 + 10 + 8);//TimeReference 
                        offset += length;
                        break;
                    default:
                        offset += length;
                        break;
                }
            }

            // The RIFF size excludes the 8 bytes of the RIFF id and size field.
            BitConverter.GetBytes((int)(headerData.Length - 8 + trimLength)).CopyTo(headerData, 4);//RIFF size

            using (var bw = new BinaryWriter(File.Open(outFilename, FileMode.Create, FileAccess.ReadWrite, FileShare.Write)))
            {
                bw.Write(headerData);
                var stream = br.BaseStream;
                var maxpos = stream.Position + trimLength;
                // Bytes per write step; the + 1 keeps every step at least one byte so the loop
                // advances.
                var incr = (trimLength * approximateFileSize / (endTime - startTime).TotalMilliseconds) + 1;
                int i = 0;
                while (stream.Position < maxpos)
                {
                    // i counts steps, not percent; only the final event reports 100.
                    OnProgressChanged(this, new ProgressChangedEventArgs(i++, null));
                    // Returning here keeps only the bytes written so far; the using blocks close
                    // both files.
                    if (AbortExport) { return; }
                    var step = Math.Min(incr, maxpos - stream.Position);
                    bw.Write(br.ReadBytes((int)step));
                }
                OnProgressChanged(this, new ProgressChangedEventArgs(100, null));//fix last step to avoid incomplete progress (e.g. 99%)
            }
        }
    }
}
