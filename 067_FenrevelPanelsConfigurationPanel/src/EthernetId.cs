using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// Represents the panel interface's ethernet ID core (either primary or alternate) record.
	/// This record always exists on OEM'd panel interface units.
	/// </summary>
	/// <remarks>
	/// Unlike most interface board configuration record types, this is the first stored core of
	/// the unit's ethernet interface card configuration, not the actual configuration. As such,
	/// the header of this record conforms to the generic firmware header found on all outer,
	/// raw firmware types that are sent out by distributors.
	///
	/// Because of this, we'll have to use a special hook in panelql's record decoder which can
	/// extract the first bytes from the raw flash, and then check the checksum on the data that
	/// was extracted. As well, serializing will have to pad the raw flash block to its intended
	/// 256-byte length.
	/// </remarks>
	public sealed class EthernetId : IFlashRecord
	{
		/// <summary>
		/// Defines the number of reserved entires in the structure.
		/// </summary>
		public const int ReservedSize = 9;

		/// <summary>
		/// This record holds a bare FlashHeader rather than a PDeviceFlashHeader, so its header
		/// layout differs from the device records.
		/// </summary>
		private FlashHeader _header;
		private EthernetOptions _options;
		private ushort _pcConnectionPort;
		private ushort _reservedUshort;
		private uint[] _reserved;

		/// <summary>
		/// Gets or sets the flash header for this record.
		/// </summary>
		public FlashHeader Header
		{
			get { return _header; }
			set { _header = value; }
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
		/// Gets or sets the PC connection port number.
		/// </summary>
		public ushort PcConnectionPort
		{
			get { return _pcConnectionPort; }
			set { _pcConnectionPort = value; }
		}

		/// <summary>
		/// Gets or sets the reserved ushort value.
		/// </summary>
		public ushort ReservedUshort
		{
			get { return _reservedUshort; }
			set { _reservedUshort = value; }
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
			// Writes the header, the 51-byte options block, two ushorts and nine reserved uints.
			_header.Serialize(stream);
			_options.Serialize(stream);
			Structure.SerializeInt(stream, _pcConnectionPort, typeof(ushort));
			Structure.SerializeInt(stream, _reservedUshort, typeof(ushort));
			// Padding up to the full raw block length is not done here.
			Structure.SerializeIntArray(stream, _reserved, ReservedSize, typeof(uint));
		}

		/// <summary>
		/// Deserializes the member variables of this object from a stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize the object from.</param>
		public void Deserialize(Stream stream)
		{
			// Reads fields in Serialize order starting at the stream's current position.
			_header = new FlashHeader();
			_header.Deserialize(stream);
			_options = new EthernetOptions();
			_options.Deserialize(stream);
			_pcConnectionPort = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
			_reservedUshort = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
			_reserved = Structure.DeserializeIntArray<uint>(stream, ReservedSize, typeof(uint));
		}

		public void Init()
		{
			Structure.InitFields<EthernetId>(this);
		}
	}
}
