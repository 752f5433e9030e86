using System.Net;
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// Represents the panel interface's IP dialer connection configuration record. This is an
	/// embedded type used with other classes.
	/// <br /><br />
	/// This is the section of the configuration pertaining to a specific IP dialer receiver
	/// connection. This section contains all of the information the panel's communicator requires
	/// in order to connect to and interact with a specific IP dialer receiver.
	/// </summary>
	public sealed class IPDialerTarget : IFlashSerializable
	{
		// ReceiverNumber
		//
		public const int IPReceiverNumberLength = 7;

		// AccountPrefix
		//
		public const int IPDialerAccountPrefixLength = 7;

		// ReportingAccountId
		//
		public const int IPDialerAccountIdLength = 11;

		// EncryptionKey
		//
		public const int EncryptionKeyLength = 65;

		/// <summary>
		/// Field order and widths here mirror the flash layout; Serialize and Deserialize must walk
		/// these fields in the same sequence, or every later field shifts.
		/// </summary>
		private string _receiverNumber;
		private string _accountPrefix;
		private string _reportingAccountId;
		private uint _receiverStaticIP;
		private ushort _udpPortNumber;
		private ushort _supervisionInterval;
		private string _encryptionKey;
		private IPDialerTargetProtocol _targetProtocol;
		private IPDialerTargetFormat _targetFormat;
		private IPDialerTargetEncryption _targetEncryption;
		private IPDialerTargetDeliveryFlags _targetDeliveryFlags;
		private IPDialerTargetFlags _targetFlags;

		/// <summary>
		/// Gets or sets the receiver number for this IP dialer configuration.
		/// </summary>
		public string ReceiverNumber
		{
			get { return _receiverNumber; }
			set { _receiverNumber = value; }
		}

		/// <summary>
		/// Gets or sets the account prefix for this IP dialer configuration.
		/// </summary>
		public string AccountPrefix
		{
			get { return _accountPrefix; }
			set { _accountPrefix = value; }
		}

		/// <summary>
		/// Gets or sets the static account ID for this IP dialer configuration.
		/// </summary>
		public string ReportingAccountId
		{
			get { return _reportingAccountId; }
			set { _reportingAccountId = value; }
		}

		/// <summary>
		/// Gets or sets the IP address of the IP reporting receiver.
		/// </summary>
		public IPAddress ReceiverStaticIP
		{
			// The address is kept as a packed uint so it fits the 4-byte flash slot; the byte
			// order used is whatever ToIPAddress and ToUInt agree on.
			get { return _receiverStaticIP.ToIPAddress(); }
			// A null address reaches ToUInt as is, so the caller must supply an address before
			// setting.
			set { _receiverStaticIP = value.ToUInt(); }
		}

		/// <summary>
		/// Gets or sets the UDP port number to use when communicating with the receiver.
		/// </summary>
		public ushort UdpPortNumber
		{
			get { return _udpPortNumber; }
			set { _udpPortNumber = value; }
		}

		/// <summary>
		/// Gets or sets the supervision interval to use with this target.
		/// </summary>
		public ushort SupervisionInterval
		{
			get { return _supervisionInterval; }
			set { _supervisionInterval = value; }
		}

		/// <summary>
		/// Gets or sets the encryption key for this IP dialer configuration.
		/// </summary>
		public string EncryptionKey
		{
			get { return _encryptionKey; }
			set { _encryptionKey = value; }
		}

		/// <summary>
		/// Gets or sets the IP dialer protocol for this configuration.
		/// </summary>
		public IPDialerTargetProtocol TargetProtocol
		{
			get { return _targetProtocol; }
			set { _targetProtocol = value; }
		}

		/// <summary>
		/// Gets or sets the IP dialer format for this configuration.
		/// </summary>
		public IPDialerTargetFormat TargetFormat
		{
			get { return _targetFormat; }
			set { _targetFormat = value; }
		}

		/// <summary>
		/// Gets or sets the IP dialer encryption setting for the target.
		/// </summary>
		public IPDialerTargetEncryption TargetEncryption
		{
			get { return _targetEncryption; }
			set { _targetEncryption = value; }
		}

		/// <summary>
		/// Gets or sets additional target configuration flags.
		/// </summary>
		public IPDialerTargetDeliveryFlags TargetDeliveryFlags
		{
			get { return _targetDeliveryFlags; }
			set { _targetDeliveryFlags = value; }
		}

		/// <summary>
		/// Gets or sets additional target configuration flags.
		/// </summary>
		public IPDialerTargetFlags TargetFlags
		{
			get { return _targetFlags; }
			set { _targetFlags = value; }
		}

		/// <summary>
		/// Serializes the member variables of this object into a stream.
		/// </summary>
		/// <param name="stream">The stream to serialize the object to.</param>
		public void Serialize(Stream stream)
		{
			// Strings are written into fixed slots, so the record length stays constant whatever
			// the string length; the receiver number always takes 7 bytes.
			Structure.SerializeString(stream, _receiverNumber, IPReceiverNumberLength);
			Structure.SerializeString(stream, _accountPrefix, IPDialerAccountPrefixLength);
			Structure.SerializeString(stream, _reportingAccountId, IPDialerAccountIdLength);
			// Fixed width per field: 4 bytes for the address, then 2 each for the port and the
			// supervision interval.
			Structure.SerializeInt(stream, _receiverStaticIP, typeof(uint));
			Structure.SerializeInt(stream, _udpPortNumber, typeof(ushort));
			Structure.SerializeInt(stream, _supervisionInterval, typeof(ushort));
			// The 65-byte key slot sits between the ushort fields and the byte-wide enums, so
			// changing its length moves every field after it.
			Structure.SerializeString(stream, _encryptionKey, EncryptionKeyLength);
			Structure.SerializeInt(stream, _targetProtocol, typeof(byte));
			Structure.SerializeInt(stream, _targetFormat, typeof(byte));
			Structure.SerializeInt(stream, _targetEncryption, typeof(byte));
			// Delivery flags take 2 bytes while the neighbouring enums take 1; the width here must
			// match the one read in Deserialize.
			Structure.SerializeInt(stream, _targetDeliveryFlags, typeof(ushort));
			Structure.SerializeInt(stream, _targetFlags, typeof(byte));
		}

		/// <summary>
		/// Deserializes the member variables of this object from a stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize the object from.</param>
		public void Deserialize(Stream stream)
		{
			// Reads must follow the exact order and widths of Serialize, since the stream carries
			// no field tags.
			_receiverNumber = Structure.DeserializeString(stream, IPReceiverNumberLength);
			_accountPrefix = Structure.DeserializeString(stream, IPDialerAccountPrefixLength);
			_reportingAccountId = Structure.DeserializeString(stream, IPDialerAccountIdLength);
			_receiverStaticIP = Structure.DeserializeInt<uint>(stream, typeof(uint));
			_udpPortNumber = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
			_supervisionInterval = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
			_encryptionKey = Structure.DeserializeString(stream, EncryptionKeyLength);
			_targetProtocol = Structure.DeserializeInt<IPDialerTargetProtocol>(stream, typeof(byte));
			_targetFormat = Structure.DeserializeInt<IPDialerTargetFormat>(stream, typeof(byte));
			_targetEncryption = Structure.DeserializeInt<IPDialerTargetEncryption>(stream, typeof(byte));
			_targetDeliveryFlags = Structure.DeserializeInt<IPDialerTargetDeliveryFlags>(stream, typeof(ushort));
			_targetFlags = Structure.DeserializeInt<IPDialerTargetFlags>(stream, typeof(byte));
		}

		/// <summary>
		/// Initializes all fields to their default null or zero values.
		/// </summary>
		public void Init()
		{
			// Init resets every field through Structure.InitFields, so it must run before
			// properties are read on an object that was never deserialized.
			Structure.InitFields<IPDialerTarget>(this);
		}
	}
}
