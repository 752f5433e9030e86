/*
 * Reads interleaved little-endian PCM and turns each channel value into a float in [-1, 1) by
 * left-aligning it in 32 bits; seek results and sample counts are in single channel values, not
 * frames.
 */
namespace DataExplorer.DAL{
	using System;
	using System.IO;
	using TordeZo.Media;
	using TordeZo.SampleAccess;

	class BitmapSampleReader : ISamplesReader {

		private readonly BinaryReader	reader;
		private readonly Stream			stream;
		private readonly long			dataStart;
		private readonly int			samplerate;
		private readonly short			bytesPerFrame;
		private readonly int			channels;
		private readonly int			count;
		private readonly int			bytesPerSample; 

		readonly byte[]					sampleBytes;

		public BitmapSampleReader(BinaryReader reader, long dataStart, int samplerate, short bytesPerFrame, int channels) {

			this.reader				= reader; 
			this.stream				= reader.BaseStream;
			this.dataStart			= dataStart;
			this.samplerate			= samplerate;
			this.bytesPerFrame		= bytesPerFrame;
			this.channels			= channels;
			this.bytesPerSample		= bytesPerFrame / channels;
			
			count					= samplerate * bytesPerFrame;

			// Holds one second of frames; a request of e.Samples values must fit in it.
			sampleBytes				= new byte[count];

			SeekAndReturnSamples(TimeSpan.Zero);
		}

		public long SeekAndReturnSamples(TimeSpan time) {

			long samples			= (long)(time.TotalSeconds * samplerate);
			stream.Position			= dataStart + samples * channels * bytesPerSample;

			// Example: 2 seconds of 44100 Hz stereo returns 176400.
			return					samples * channels;
		}

		public void GetSamples(NewFrameRequestedEventArgs e) {

			int bytesRequested		= e.Samples * bytesPerSample;

			int bytesRead			= reader.Read(sampleBytes, 0, bytesRequested);
			// e.Samples becomes the count actually read, rounded down to whole values.
			e.Samples				= bytesRead / bytesPerSample;

			if (bytesRead == 0)
				return;

			for (int i = 0, j = 0; j < bytesRead; i++) {

				// For 16-bit data the two bytes are shifted by 16 and 24, so 0x8000 becomes
				// int.MinValue and maps to -1; 8-bit values get the sign bit flipped, so 128 maps
				// to 0.
				int value			= 0;

				// little endian, left-aligned to 32 bits
				for (int h = 1; h <= bytesPerSample; h++)
					value			+= sampleBytes[j + h - 1] << 8 * (h + 3 - bytesPerSample);

				// 8-bit PCM is unsigned
				if (bytesPerSample == 1)
					value			^= int.MinValue;

				e.Buffer[i]			= value / 2147483648f;

				j					+= bytesPerSample;
			}
		}
	}
}
