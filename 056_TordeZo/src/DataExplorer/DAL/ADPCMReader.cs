/*
 * Decodes IMA ADPCM blocks into floats in [-1, 1), treating each block as 505 samples: a 4-byte
 * header carrying the first sample and step index, then 4-bit codes. Codes decoded past a request
 * stay in the nibble buffer with the decoder state, so the next GetSamples call continues from
 * there. Seeking resets that state, moves to the containing block and decodes the samples before
 * the target to discard them.
 */
namespace DataExplorer.DAL{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using TordeZo.Media;
	using TordeZo.SampleAccess;

	class ADPCMReader : ISamplesReader {

		private readonly BinaryReader	reader;
		private readonly Stream			stream;
		private readonly long			dataStart;
		private readonly int			samplerate;
		private readonly short			blockAlign;


		readonly int					blockSize;
		readonly ImaAdpcmDecoder		ADPCM;
		readonly byte[]					sampleBytes;
		private ImaAdpcmDecoder.DecoderState	state;
		readonly List<byte>				buffer;

		public ADPCMReader(BinaryReader reader, long dataStart, int samplerate, short blockAlign) {

			buffer					= new List<byte>();

			this.reader				= reader; 
			this.stream				= reader.BaseStream;
			this.dataStart			= dataStart;
			this.samplerate			= samplerate;
			this.blockAlign			= blockAlign;

			blockSize				= samplerate * blockAlign / 505;
			sampleBytes				= new byte[Math.Max(blockSize, blockAlign)];

			// At time zero nothing is decoded, so the decoder created below is not yet needed.
			SeekAndReturnSamples(TimeSpan.Zero);

			ADPCM					= new ImaAdpcmDecoder();
		}

		public long SeekAndReturnSamples(TimeSpan time) {

			state.StepIndex			= 0;

			buffer.Clear();

			stream.Position			= dataStart;

			long samples			= (long)(time.TotalSeconds * samplerate);

			if (samples > 0) {
				
				// Example: samples 1000 gives blockStart 2, the stream moves to the second block,
				// and 1000 - 505 - 1 = 494 samples are decoded and dropped.
				int blockStart		= (int)Math.Ceiling(samples / 505.0);

				stream.Position		= dataStart + (blockStart - 1) * blockAlign;

				int samplesNeeded	= (int)(samples - (blockStart - 1) * 505) - 1;

				buffer.Clear();

				GetSamples(new NewFrameRequestedEventArgs(samplesNeeded));
			}

			return					samples;
		}


		public void GetSamples(NewFrameRequestedEventArgs e) {

			int wantedSamples		= e.Samples;
			int provided			= 0;

			for (; buffer.Count > 0 && provided < wantedSamples; provided++) {

				e.Buffer[provided]	= ADPCM.DecodeSample(buffer[0], ref state) / 2147483648f;
				buffer.RemoveAt(0);
			}

			for(int block = (int)Math.Ceiling((wantedSamples - provided) / 505.0), b = 0; b < block; b++) {

				int bytesRead		= reader.Read(sampleBytes, 0, blockAlign);

				if (bytesRead < 4) {

					e.Samples		= provided;
					return;
				}

				int count			= 0;

				while(count < bytesRead) {

					if (count == 0) {
						// read header 4bytes
						state.Predictor	= sampleBytes[0] | (sampleBytes[1] << 8);
						// The shift pair sign-extends the 16-bit little-endian header value.
						state.Predictor <<= 16;
						state.Predictor >>= 16;
						state.StepIndex	= sampleBytes[2];

						e.Buffer[provided]	= (state.Predictor << 16) / 2147483648f;

						// A nonzero reserved byte or a step index above 88 ends decoding with the
						// samples produced so far.
						if (sampleBytes[3] != 0) {
							e.Samples		= provided;
							return;
						}

						if (state.StepIndex > 88) {
							e.Samples	= provided;
							return;
						}

						count	+= 4;
						provided++;

					} else {

						// With blockAlign 256, the 252 bytes after the header give 504 codes, plus
						// the header sample making 505.
						buffer.Add((byte)(sampleBytes[count] & 0xF));
						buffer.Add((byte)((sampleBytes[count] >> 4) & 0xF));
						count++;
					}
				}

				// Codes beyond wantedSamples remain queued for the next call.
				for(; buffer.Count > 0 && provided < wantedSamples; provided++) {

					e.Buffer[provided]	= ADPCM.DecodeSample(buffer[0], ref state) / 2147483648f;
					buffer.RemoveAt(0);
				}
			}

			e.Samples				= provided;
		}
	}
}
