using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// Represents the panel interface's ethernet option board's first core backup configuration
	/// record. This record may or may not exist on OEM'd panel interface units.
	/// </summary>
	public sealed class Fcb1000 : IFlashDeviceRecord
	{
		/// <summary>
		/// Defines the number of reserved entires at the end of the structure.
		/// </summary>
		public const int ReservedSize = 10;

		private PDeviceFlashHeader _deviceHeader;
		private EthernetOptions _options;
		/// <summary>
		/// Trailing padding of ReservedSize (10) uints, 40 bytes, keeps the record at its flash
		/// length.
		/// </summary>
		private uint[] _reserved;

		/// <summary>
		/// Gets or sets the flash header for this record.
		/// </summary>
		public FlashHeader Header
		{
			// Forwards to the device header, which must exist before this is used.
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
		/// Gets or sets the ethernet options.
		/// </summary>
		public EthernetOptions Options
		{
			get { return _options; }
			set { _options = value; }
		}

		/// <summary>
		/// Gets or sets the reserved bytes.
		/// </summary>
		public uint[] Reserved
		{
			get { return _reserved; }
			set { _reserved = value; }
		}

		/// <summary>
		/// Serializes the member variables of this object into a stream.
		/// </summary>
		/// <param name="stream">The stream to serialize the object to.</param>
		public void Serialize(Stream stream)
		{
			_deviceHeader.Serialize(stream);
			_options.Serialize(stream);
			// Reserved values are written back as they are, so unknown contents read from flash
			// survive a round trip.
			Structure.SerializeIntArray(stream, _reserved, ReservedSize, typeof(uint));
		}

		/// <summary>
		/// Deserializes the member variables of this object from a stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize the object from.</param>
		public void Deserialize(Stream stream)
		{
			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_options = new EthernetOptions();
			_options.Deserialize(stream);
			_reserved = Structure.DeserializeIntArray<uint>(stream, ReservedSize, typeof(uint));
		}

		public void Init()
		{
			// InitFields is the only initialisation here; options and reserved words are not
			// allocated in this method.
			Structure.InitFields<Fcb1000>(this);
		}
	}
}
