using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// Represents the panel interface's serial gateway (SPG) configuration record. This record
	/// always exists on OEM'd panel interface units.
	/// </summary>
	public sealed class Spg1000 : IFlashDeviceRecord
	{
		/// <summary>
		/// Defines the number of reserved entires at the end of the structure.
		/// </summary>
		public const int ReservedSize = 8;

		private PDeviceFlashHeader _deviceHeader;
		private SpgParallel _parallelPort;
		private SpgRs232 _rs232Port;
		/// <summary>
		/// Eight ushorts (16 bytes) of trailing padding complete the record's fixed flash size.
		/// </summary>
		private ushort[] _reservedBytes;

		/// <summary>
		/// Gets or sets the flash header for this record.
		/// </summary>
		public FlashHeader Header
		{
			get { return _deviceHeader.Header; }
			set { _deviceHeader.Header = value; }
		}

		/// <summary>
		/// Gets or sets the header for the SPG configuration section.
		/// </summary>
		public PDeviceFlashHeader DeviceHeader
		{
			get { return _deviceHeader; }
			set { _deviceHeader = value; }
		}

		/// <summary>
		/// Gets or sets the parallel port configuration section.
		/// </summary>
		public SpgParallel ParallelPort
		{
			get { return _parallelPort; }
			set { _parallelPort = value; }
		}

		/// <summary>
		/// Gets or sets the RS-232 port configuration section.
		/// </summary>
		public SpgRs232 Rs232Port
		{
			get { return _rs232Port; }
			set { _rs232Port = value; }
		}

		/// <summary>
		/// Gets or sets the array of reserved bytes at the end of the entire record.
		/// </summary>
		public ushort[] ReservedBytes
		{
			get { return _reservedBytes; }
			set { _reservedBytes = value; }
		}

		/// <summary>
		/// Serializes the member variables of this object into a stream.
		/// </summary>
		/// <param name="stream">The stream to serialize the object to.</param>
		public void Serialize(Stream stream)
		{
			// The order is header, parallel port, RS-232 port, reserved words; the nested sections
			// carry no lengths of their own.
			_deviceHeader.Serialize(stream);
			_parallelPort.Serialize(stream);
			_rs232Port.Serialize(stream);
			Structure.SerializeIntArray(stream, _reservedBytes, ReservedSize, typeof(ushort));
		}

		/// <summary>
		/// Deserializes the member variables of this object from a stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize the object from.</param>
		public void Deserialize(Stream stream)
		{
			// Each nested section is built fresh and reads its own fixed span from the stream in
			// turn.
			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_parallelPort = new SpgParallel();
			_parallelPort.Deserialize(stream);
			_rs232Port = new SpgRs232();
			_rs232Port.Deserialize(stream);
			_reservedBytes = Structure.DeserializeIntArray<ushort>(stream, ReservedSize, typeof(ushort));
		}

		public void Init()
		{
			// Only top-level fields are reset; the port sections stay unallocated until they are
			// deserialized or assigned.
			Structure.InitFields<Spg1000>(this);
		}
	}
}
