using System;
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// Represents the panel interface's fiber-optic interface board's configuration record. This
	/// record may or may not exist on OEM'd panel interface units.
	/// </summary>
	public sealed class Fib1000 : IFlashDeviceRecord
	{
		/// <summary>
		/// Defines the number of reserved entires at the end of the structure.
		/// </summary>
		public const int ReservedSize = 8;

		private PDeviceFlashHeader _deviceHeader;
		private Fib1000Flags _flags;
		/// <summary>
		/// Eight reserved ushorts pad the record out to its flash length.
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
		/// Gets or sets the header for the extra device configuration section.
		/// </summary>
		public PDeviceFlashHeader DeviceHeader
		{
			get { return _deviceHeader; }
			set { _deviceHeader = value; }
		}

		/// <summary>
		/// Gets or sets the flags for the FIB configuration.
		/// </summary>
		public Fib1000Flags Flags
		{
			get { return _flags; }
			set { _flags = value; }
		}

		/// <summary>
		/// Gets or sets the reserved bytes.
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
			// Header, a 4-byte flags word, then 16 reserved bytes.
			_deviceHeader.Serialize(stream);
			Structure.SerializeInt(stream, _flags, typeof(uint));
			Structure.SerializeIntArray(stream, _reservedBytes, ReservedSize, typeof(ushort));
		}

		/// <summary>
		/// Deserializes the member variables of this object from a stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize the object from.</param>
		public void Deserialize(Stream stream)
		{
			// The header is always replaced with a new instance on read.
			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_flags = Structure.DeserializeInt<Fib1000Flags>(stream, typeof(uint));
			_reservedBytes = Structure.DeserializeIntArray<ushort>(stream, ReservedSize, typeof(ushort));
		}

		public void Init()
		{
			Structure.InitFields<Fib1000>(this);
		}
	}
}
