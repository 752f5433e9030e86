using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// Represents the panel interface's IP dialer connection configuration record. This is an
	/// embedded type used with other classes.
	/// <br /><br />
	/// This is the section of the configuration pertaining to IP dialer connections. This section
	/// contains all of the information the panel's communicator requires in order to connect to
	/// and interact with IP dialer receivers.
	/// </summary>
	public sealed class IPDialer : IFlashDeviceRecord
	{
		// MaximumIPReportingTables
		//
		public const int MaximumIPReportingTables = 64;

		private PDeviceFlashHeader _deviceHeader;
		private ushort _udpProtocolPort;
		/// <summary>
		/// Table count is fixed at MaximumIPReportingTables (64) in flash, whatever number of
		/// groups is actually in use.
		/// </summary>
		private IPDialerTableEntry[] _iPDialerTables;

		/// <summary>
		/// Gets or sets the flash header for this record.
		/// </summary>
		public FlashHeader Header
		{
			// Header is a view into the device header, so DeviceHeader must be set before Header
			// is read or assigned.
			get { return _deviceHeader.Header; }
			set { _deviceHeader.Header = value; }
		}

		/// <summary>
		/// Gets or sets the header for the IP dialer configuration section.
		/// </summary>
		public PDeviceFlashHeader DeviceHeader
		{
			get { return _deviceHeader; }
			set { _deviceHeader = value; }
		}

		/// <summary>
		/// Gets or sets the UDP protocol port number for the entire IP dialer configuration.
		/// </summary>
		public ushort UdpProtocolPort
		{
			get { return _udpProtocolPort; }
			set { _udpProtocolPort = value; }
		}

		/// <summary>
		/// Gets or sets an array of IP dialer tables.
		/// </summary>
		public IPDialerTableEntry[] IPDialerTables
		{
			get { return _iPDialerTables; }
			set { _iPDialerTables = value; }
		}

		/// <summary>
		/// Serializes the member variables of this object into a stream.
		/// </summary>
		/// <param name="stream">The stream to serialize the object to.</param>
		public void Serialize(Stream stream)
		{
			// Device header first, then the 2-byte UDP port, then 64 fixed-size table entries;
			// this order is the flash layout.
			_deviceHeader.Serialize(stream);
			Structure.SerializeInt(stream, _udpProtocolPort, typeof(ushort));
			Structure.SerializeArray(stream, _iPDialerTables, MaximumIPReportingTables);
		}

		/// <summary>
		/// Deserializes the member variables of this object from a stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize the object from.</param>
		public void Deserialize(Stream stream)
		{
			// A fresh header object is created on every read, so a header set earlier is replaced
			// rather than filled in.
			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_udpProtocolPort = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
			_iPDialerTables = Structure.DeserializeArray<IPDialerTableEntry>(stream, MaximumIPReportingTables);
		}

		public void Init()
		{
			Structure.InitFields<IPDialer>(this);
			// Allocates the 64 table entries that InitFields does not create, so a new record can
			// be serialized right away.
			IPDialerTables = Structure.NewArray<IPDialerTableEntry>(MaximumIPReportingTables);
		}
	}
}
