using System;
using System.IO;
using System.Threading;

namespace TordeZo.Media
{
	/// <summary>
	/// Averaged spectrum (Hann window, half-overlapping blocks) of a time range of a broadcast wave
	/// file, whose bext chunk gives the recording's start. Levels are dB re full scale; line i lies
	/// at i · fs / 2 / lines.
	/// </summary>
	public static class FourierTransformCalculator
	{
		/// <summary>The spectrum of the first channel from start to end; null where the range holds less than one block.</summary>
		public static float[] Calculate(string fileName, DateTime start, DateTime end, out double samplingFrequency, IProgress<int> progress, CancellationToken ct)
		{
			using (var reader = new BinaryReader(File.OpenRead(fileName)))
			{
				Chunks chunks = Chunks.Read(reader);
				samplingFrequency = chunks.SampleRate;
				int size = 1;
				while (size * 2 <= chunks.SampleRate) size *= 2;
				long first = Math.Max(0, (long)((start - chunks.Start).TotalSeconds * chunks.SampleRate));
				long last = Math.Min(chunks.Frames, (long)((end - chunks.Start).TotalSeconds * chunks.SampleRate));
				if (last - first < size)
					return null;
				double[] window = new double[size], power = new double[size / 2];
				for (int i = 0; i < size; i++) window[i] = 0.5 - 0.5 * Math.Cos(2 * Math.PI * i / size);
				double windowPower = 0;
				foreach (double w in window) windowPower += w * w;
				int blocks = 0;
				long count = (last - first - size) / (size / 2) + 1;
				for (long block = first; block + size <= last; block += size / 2)
				{
					if (ct.IsCancellationRequested) return null;
					double[] re = new double[size], im = new double[size];
					for (int i = 0; i < size; i++) re[i] = chunks.Sample(reader, block + i) * window[i];
					Fft(re, im);
					for (int i = 0; i < size / 2; i++) power[i] += (re[i] * re[i] + im[i] * im[i]) * (i == 0 ? 1 : 2) / windowPower;
					progress?.Report((int)(++blocks * 100 / count));
				}
				var spectrum = new float[size / 2];
				for (int i = 0; i < spectrum.Length; i++) spectrum[i] = (float)(10 * Math.Log10(Math.Max(power[i] / blocks, 1e-30)));
				return spectrum;
			}
		}

		/// <summary>The A-weighting (IEC 61672-1) in dB of each line of a spectrum of the given length.</summary>
		public static double[] GetAWeighting(int length, double samplingFrequency)
		{
			var weighting = new double[length];
			for (int i = 0; i < length; i++)
			{
				double f2 = Math.Pow(i * samplingFrequency / 2 / length, 2);
				double ra = 12194.0 * 12194.0 * f2 * f2 / ((f2 + 20.6 * 20.6) * Math.Sqrt((f2 + 107.7 * 107.7) * (f2 + 737.9 * 737.9)) * (f2 + 12194.0 * 12194.0));
				weighting[i] = i == 0 ? -200 : 20 * Math.Log10(ra) + 2.0;
			}
			return weighting;
		}

		private static void Fft(double[] re, double[] im)
		{
			int n = re.Length;
			for (int i = 1, j = 0; i < n; i++)
			{
				int bit = n >> 1;
				for (; (j & bit) != 0; bit >>= 1) j ^= bit;
				j ^= bit;
				if (i < j)
				{
					double t = re[i]; re[i] = re[j]; re[j] = t;
					t = im[i]; im[i] = im[j]; im[j] = t;
				}
			}
			for (int len = 2; len <= n; len <<= 1)
			{
				double angle = -2 * Math.PI / len;
				for (int i = 0; i < n; i += len)
					for (int k = 0; k < len / 2; k++)
					{
						double wr = Math.Cos(angle * k), wi = Math.Sin(angle * k);
						int a = i + k, b = a + len / 2;
						double xr = re[b] * wr - im[b] * wi, xi = re[b] * wi + im[b] * wr;
						re[b] = re[a] - xr; im[b] = im[a] - xi;
						re[a] += xr; im[a] += xi;
					}
			}
		}

		/// <summary>The format, start and data of a broadcast wave file, as WaveFile parses them (PCM, 16, 24 or 32 bits).</summary>
		private sealed class Chunks
		{
			internal int SampleRate, Channels, Bits;
			internal long DataPosition, Frames;
			internal DateTime Start;

			internal static Chunks Read(BinaryReader reader)
			{
				var wave = new WaveFile();
				wave.Parse(reader);
				DateTime.TryParse((wave.OriginatorDate ?? string.Empty).Length >= 10 ? wave.OriginatorDate.Substring(0, 10) : wave.OriginatorDate,
					System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime date);
				var chunks = new Chunks { SampleRate = wave.SampleRate, Channels = wave.Channels, Bits = wave.BitsPerSample, DataPosition = wave.DataPosition };
				chunks.Frames = Math.Min(wave.DataLength, reader.BaseStream.Length - wave.DataPosition) / Math.Max(1, (int)wave.BlockAlign);
				// The time reference counts samples since midnight of the origination date.
				chunks.Start = date.Date.AddSeconds(wave.TimeReference / (double)Math.Max(1, wave.SampleRate));
				return chunks;
			}

			/// <summary>The first channel's sample of a frame, scaled to ±1.</summary>
			internal double Sample(BinaryReader reader, long frame)
			{
				reader.BaseStream.Position = DataPosition + frame * Channels * (Bits / 8);
				switch (Bits)
				{
					case 16: return reader.ReadInt16() / 32768.0;
					case 24: byte[] b = reader.ReadBytes(3); return ((b[2] << 24 | b[1] << 16 | b[0] << 8) >> 8) / 8388608.0;
					default: return reader.ReadInt32() / 2147483648.0;
				}
			}
		}
	}
}
