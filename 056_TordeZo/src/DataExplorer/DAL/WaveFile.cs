/*
 * Parses a RIFF/WAVE header into properties: the fmt chunk gives the sample layout, an optional
 * bext chunk gives broadcast metadata, and parsing stops at the data chunk, recording its size and
 * offset so samples can be read from there. Unknown chunks are skipped by their declared size.
 * DataLengthInSeconds depends on Parse having filled WaveFormat, BlockAlign and SampleRate first.
 */
namespace DataExplorer.DAL {
	using System;
	using System.IO;
	using System.Text;

	#region enum WaveFormat

	/// <summary>
	/// Format tags from the fmt chunk that DataLengthInSeconds handles.
	/// </summary>
	public enum WaveFormat : ushort {
		Pcm							=  1,
		ImaAdpcm					= 17,
	}

	#endregion


	public class WaveFile {

		#region Properties


		public WaveFormat WaveFormat {
			get; private set;
		}

		public short Channels {
			get; private set;
		}

		public int SampleRate {
			get; private set;
		}

		public int AverageBytesPerSecond {
			get; private set;
		}

		public short BlockAlign {
			get; private set;
		}

		public short BitsPerSample {
			get; private set;
		}

		public byte[] ExtraInfo {
			get; private set;
		}


		public string Description {
			get; private set;
		}

		public string Originator {
			get; private set;
		}

		internal string OriginatorReference {
			get; private set;
		}

		public string OriginatorDate {
			get; private set;
		}

		internal string OriginatorTime {
			get; private set;
		}

		public long TimeReference {
			get; private set;
		}

		public short Version {
			get; private set;
		}

		internal byte[] UMID {
			get; private set;
		}

		internal short LoudnessValue {
			get; private set;
		}

		internal short LoudnessRange {
			get; private set;
		}

		internal short MaxTruePeakLevel {
			get; private set;
		}

		internal short MaxMomentaryLoudness {
			get; private set;
		}

		internal short MaxShortTermLoudness {
			get; private set;
		}

		public string CodingHistory {
			get; private set;
		}

		public long DataLength {
			get; private set;
		}

		public long DataPosition {
			get; private set;
		}

		#endregion

		#region Methods

		public void Parse(BinaryReader reader) {

			if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF")
				throw new ArgumentException("WaveFile: doesn't start with 'RIFF'.");

			// ChunkSize
			reader.ReadUInt32();

			if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "WAVE")
				throw new ArgumentException("WaveFile: doesn't contain 'WAVE'.");

			var stream = reader.BaseStream;

			// Each chunk starts with a 4-byte id and a 32-bit size; if no data chunk is found the
			// loop runs to the end and DataLength and DataPosition stay zero.
			while (stream.Position < stream.Length) {

				var chunkId		= Encoding.ASCII.GetString(reader.ReadBytes(4));
				var chunkSize	= reader.ReadInt32();

				switch (chunkId) {

					case "fmt ":	Parse_fmt(reader, chunkSize);				break;
					case "bext":	Parse_bext(reader, chunkSize);				break;
					case "data":
						DataLength	= chunkSize;
						// The stream is left at the first sample byte on return.
						DataPosition= stream.Position;
						return;
					
					default:		stream.Position += chunkSize;				break;
				}
			}
		}

		void Parse_fmt(BinaryReader reader, int chunkSize) {

			if (chunkSize < 16)
				throw new ArgumentException("Please use correct WAV or WAV-BWF file.");

			WaveFormat			= (WaveFormat)reader.ReadUInt16();
			Channels			= reader.ReadInt16();
			SampleRate			= reader.ReadInt32();
			AverageBytesPerSecond = reader.ReadInt32();
			BlockAlign			= reader.ReadInt16();
			BitsPerSample		= reader.ReadInt16();

			// Extra bytes follow only when the chunk is longer than the basic 16; their count
			// comes from the next 16-bit field.
			if (chunkSize > 16) {

				var cbSize		= reader.ReadInt16();
				ExtraInfo		= reader.ReadBytes(cbSize);
			}
		}

		void Parse_bext(BinaryReader reader, int chunkSize) {

			if (chunkSize < 602)
				throw new ArgumentException("Please use correct BWF file.");

			// Text fields are fixed-width and padded with NUL characters, which are trimmed; date
			// and time are kept as read.
			Description			= Encoding.ASCII.GetString(reader.ReadBytes(256)).Trim('\0');
			Originator			= Encoding.ASCII.GetString(reader.ReadBytes(32)).Trim('\0');
			OriginatorReference	= Encoding.ASCII.GetString(reader.ReadBytes(32)).Trim('\0');
			OriginatorDate		= Encoding.ASCII.GetString(reader.ReadBytes(10));
			OriginatorTime		= Encoding.ASCII.GetString(reader.ReadBytes(8));
			TimeReference		= reader.ReadInt64();
			Version				= reader.ReadInt16();

			// Each known version consumes 254 more bytes, so the fixed part adds up to
			// 256+32+32+10+8+8+2+254 = 602 bytes.
			switch (Version) {

				case 0:
					reader.ReadBytes(254);
					break;

				case 1:

					UMID			= reader.ReadBytes(64);
					reader.ReadBytes(190);
					break;

				case 2:

					UMID			= reader.ReadBytes(64);
					LoudnessValue	= reader.ReadInt16();
					LoudnessRange	= reader.ReadInt16();
					MaxTruePeakLevel	= reader.ReadInt16();
					MaxMomentaryLoudness= reader.ReadInt16();
					MaxShortTermLoudness= reader.ReadInt16();
					reader.ReadBytes(180);
					break;
			}

			// Anything past those 602 bytes is the coding history text.
			if (chunkSize > 602)
				CodingHistory = Encoding.ASCII.GetString(reader.ReadBytes(chunkSize - 602)).Trim('\0');
		}

		public double DataLengthInSeconds() {

			switch (WaveFormat) {

				// Example: 1,764,000 bytes with BlockAlign 4 at 44100 Hz is 441,000 frames, 10
				// seconds.
				case WaveFormat.Pcm:		return	(double)DataLength / BlockAlign /			   SampleRate;
				// Example: 25,600 bytes in 256-byte blocks is 100 blocks of 505 samples; at 22050
				// Hz that is about 2.29 seconds.
				case WaveFormat.ImaAdpcm:	return	(double)DataLength / BlockAlign * 505           / SampleRate;
				default:					throw new Exception("WaveFile: WaveFormat is not supported -> please improve :).");
			}
		}

		#endregion
	}

}
