/*
 * Maps panel flash records to a sequential binary layout on a Stream. Each class writes its fields
 * with Structure helpers in a fixed order, and reads them back in exactly the same order. The type
 * argument passed to SerializeInt sets the stored width, so several enums are kept as a byte or a
 * ushort. Device records start with a PDeviceFlashHeader, followed by arrays whose element counts
 * are fixed in code. Deserialize allocates new header and nested objects before reading into them.
 * Init calls Structure.InitFields and then replaces each array field with a new array of the fixed
 * count.
 */
using System;
using System.Net;
using System.IO;
namespace Fenrevel.Panels.Configuration.PanelFlash.Gen1
{
    /// <summary>
    /// One dialer table row, laid out as panel id, event mask, primary target and then secondary
    /// target, with no tags or lengths between the fields.
    /// </summary>
    internal sealed class DialerTableEntry : IFlashSerializable
    {
		private byte _panelId;
		/// <summary>
		/// Serialize and Deserialize store the mask with byte as its width, so only values that fit
		/// in a byte survive a write and read.
		/// </summary>
		private DialerTableEventMask _eventMask;
		/// <summary>
		/// Serialize calls Serialize on both targets directly, so each target must be non-null
		/// before the entry is written.
		/// </summary>
		private DialerTarget _primaryTarget;
		private DialerTarget _secondaryTarget;

		 public DialerTableEntry()
		  {
		  }


		public byte PanelId {
			get
			{
				return _panelId;
			}
			set
			{
				_panelId = value;
			}
		}
		public DialerTableEventMask EventMask {
			get
			{
				return _eventMask;
			}
			set
			{
				_eventMask = value;
			}
		}
		public DialerTarget PrimaryTarget {
			get
			{
				return _primaryTarget;
			}
			set
			{
				_primaryTarget = value;
			}
		}
		public DialerTarget SecondaryTarget {
			get
			{
				return _secondaryTarget;
			}
			set
			{
				_secondaryTarget = value;
			}
		}


		/// <summary>
		/// The field order here must match Deserialize exactly; moving a field on only one side
		/// shifts every later byte for this entry and for all entries after it in the stream.
		/// </summary>
		public void Serialize(Stream stream)
		{


			Structure.SerializeInt <byte>(stream, _panelId, typeof(byte));
			Structure.SerializeInt <DialerTableEventMask>(stream, _eventMask, typeof(byte));
			_primaryTarget.Serialize(stream);
			_secondaryTarget.Serialize(stream);
		}
		public void Deserialize(Stream stream)
		{

			_panelId = Structure.DeserializeInt <byte>(stream, typeof(byte));
			_eventMask = Structure.DeserializeInt <DialerTableEventMask>(stream, typeof(byte));
			// A new DialerTarget is created for each read, so a target object obtained earlier
			// through PrimaryTarget or SecondaryTarget is no longer attached to this entry.
			_primaryTarget = new DialerTarget();
			_primaryTarget.Deserialize(stream);
			_secondaryTarget = new DialerTarget();
			_secondaryTarget.Deserialize(stream);
		}

		/// <summary>
		/// There are no array fields to size here, so Structure.InitFields is the whole
		/// initialization.
		/// </summary>
		public void Init()
		{

			Structure.InitFields<DialerTableEntry>(this);
		}
	}

	/// <summary>
	/// Dialer device record: the device header, then 20 dialer table entries, then 2 phone line
	/// configurations, read and written in that order.
	/// </summary>
	internal sealed class Dialer : IFlashDeviceRecord, IFlashRecord, IFlashSerializable
    {
		/// <summary>
		/// Serialize, Deserialize and Init all use these counts, so changing one of them changes
		/// the record size and the position of the line configurations that follow the table.
		/// </summary>
		private const int DialerTableEntries = 20;
		private const int PhoneLineMaximum = 2;
		private PDeviceFlashHeader _deviceHeader;
		private DialerTableEntry[] _dialerTables;
		private PhoneLineConfiguration[] _lineConfigurations;

		 public Dialer()
		  {
		  }


		/// <summary>
		/// Header reads and writes through _deviceHeader, so using it throws NullReferenceException
		/// while DeviceHeader is null.
		/// </summary>
		public FlashHeader Header {
			get {
				return _deviceHeader.Header;
			}
			set {
				_deviceHeader.Header = value;
			}
		}
		public PDeviceFlashHeader DeviceHeader {
			get {
				return _deviceHeader;
			}
			set {
				_deviceHeader = value;
			}
		}
		public DialerTableEntry[] DialerTables {
			get {
				return _dialerTables;
			}
			set {
				_dialerTables = value;
			}
		}
		public PhoneLineConfiguration[] LineConfigurations {
			get {
				return _lineConfigurations;
			}
			set {
				_lineConfigurations = value;
			}
		}


		public void Serialize(Stream stream)
		{

			_deviceHeader.Serialize(stream);
			// The element count comes from the constant and not from the array length; how a null
			// or shorter array is written depends on Structure.SerializeArray.
			Structure.SerializeArray <DialerTableEntry>(stream, _dialerTables, DialerTableEntries);
			Structure.SerializeArray <PhoneLineConfiguration>(stream, _lineConfigurations, PhoneLineMaximum);
		}
		public void Deserialize(Stream stream)
		{

			// A new header object is built before reading. This is what makes the Header property
			// usable after a deserialize.
			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_dialerTables = Structure.DeserializeArray <DialerTableEntry>(stream, DialerTableEntries);
			_lineConfigurations = Structure.DeserializeArray <PhoneLineConfiguration>(stream, PhoneLineMaximum);
		}

		/// <summary>
		/// InitFields runs first, and the two arrays are then replaced with new arrays of 20 and 2
		/// elements. Any array that InitFields created is overwritten by these assignments.
		/// </summary>
		public void Init()
		{

			Structure.InitFields<Dialer>(this);
			DialerTables = Structure.NewArray<DialerTableEntry>(DialerTableEntries);
			LineConfigurations = Structure.NewArray<PhoneLineConfiguration>(PhoneLineMaximum);
		}
	}

	/// <summary>
	/// One IP reporting destination. Five strings are stored at fixed widths taken from the
	/// constants, mixed in with integer and enum fields.
	/// </summary>
	internal sealed class IPDialerTarget : IFlashSerializable
    {
		/// <summary>
		/// Width arguments for SerializeString and DeserializeString. For example, the reporting
		/// account id always takes the 11-width slot, and the five widths together add up to 131.
		/// </summary>
		private const int IPReceiverNumberLength = 7;
		private const int IPDialerAccountPrefixLength = 7;
		private const int IPDialerAccountIdLength = 11;
		private const int EncryptionKeyLength = 65;
		private const int IPReceiverNameLength = 41;
		private string _receiverNumber;
		private String _accountPrefix;
		private string _reportingAccountId;
		/// <summary>
		/// The receiver address is kept as a uint. ReceiverStaticIP converts it on every get and
		/// set through the StreamExtensions helpers.
		/// </summary>
		private uint _receiverStaticIP;
		private string _receiverDhcpName;
		private ushort _udpPortNumber;
		private ushort _supervisionInterval;
		private String _encryptionKey;
		private IPDialerTargetProtocol _targetProtocol;
		private IPDialerTargetFormat _targetFormat;
		private IPDialerTargetEncryption _targetEncryption;
		private IPDialerTargetDeliveryFlags _targetDeliveryFlags;
		private IPDialerTargetFlags _targetFlags;

		 public IPDialerTarget()
		  {
		  }


		public string ReceiverNumber {
			get {
				return _receiverNumber;
			}
			set {
				_receiverNumber = value;
			}
		}
		public string AccountPrefix {
			get {
				return _accountPrefix;
			}
			set {
				_accountPrefix = value;
			}
		}
		public string ReportingAccountId {
			get {
				return _reportingAccountId;
			}
			set {
				_reportingAccountId = value;
			}
		}
		public IPAddress ReceiverStaticIP {
			get {
				return System.IO.StreamExtensions.ToIPAddress(_receiverStaticIP);
			}
			set {
				_receiverStaticIP = System.IO.StreamExtensions.ToUInt(value);
			}
		}
		public string ReceiverDhcpName {
			get {
				return _receiverDhcpName;
			}
			set {
				_receiverDhcpName = value;
			}
		}
		public ushort UdpPortNumber {
			get {
				return _udpPortNumber;
			}
			set {
				_udpPortNumber = value;
			}
		}
		public ushort SupervisionInterval {
			get {
				return _supervisionInterval;
			}
			set {
				_supervisionInterval = value;
			}
		}
		public string EncryptionKey {
			get {
				return _encryptionKey;
			}
			set {
				_encryptionKey = value;
			}
		}
		public IPDialerTargetProtocol TargetProtocol {
			get {
				return _targetProtocol;
			}
			set {
				_targetProtocol = value;
			}
		}
		public IPDialerTargetFormat TargetFormat {
			get {
				return _targetFormat;
			}
			set {
				_targetFormat = value;
			}
		}
		public IPDialerTargetEncryption TargetEncryption {
			get {
				return _targetEncryption;
			}
			set {
				_targetEncryption = value;
			}
		}
		public IPDialerTargetDeliveryFlags TargetDeliveryFlags {
			get {
				return _targetDeliveryFlags;
			}
			set {
				_targetDeliveryFlags = value;
			}
		}
		public IPDialerTargetFlags TargetFlags {
			get {
				return _targetFlags;
			}
			set {
				_targetFlags = value;
			}
		}


		/// <summary>
		/// Write order: receiver number, account prefix, account id, static IP, DHCP name, UDP
		/// port, supervision interval, encryption key, then protocol, format, encryption, delivery
		/// flags and target flags. Deserialize reads them in the same sequence.
		/// </summary>
		public void Serialize(Stream stream)
		{

			Structure.SerializeString (stream, _receiverNumber, IPReceiverNumberLength);
			Structure.SerializeString (stream, _accountPrefix, IPDialerAccountPrefixLength);
			Structure.SerializeString (stream, _reportingAccountId, IPDialerAccountIdLength);
			Structure.SerializeInt <uint>(stream, _receiverStaticIP, typeof(uint));
			Structure.SerializeString (stream, _receiverDhcpName, IPReceiverNameLength);
			Structure.SerializeInt <ushort>(stream, _udpPortNumber, typeof(ushort));
			Structure.SerializeInt <ushort>(stream, _supervisionInterval, typeof(ushort));
			Structure.SerializeString (stream, _encryptionKey, EncryptionKeyLength);
			// Protocol, format and encryption are each stored with byte as their width, so their
			// enum values must fit in a byte.
			Structure.SerializeInt <IPDialerTargetProtocol>(stream, _targetProtocol, typeof(byte));
			Structure.SerializeInt <IPDialerTargetFormat>(stream, _targetFormat, typeof(byte));
			Structure.SerializeInt <IPDialerTargetEncryption>(stream, _targetEncryption, typeof(byte));
			// Unlike the enums around it, delivery flags are stored with ushort as their width, so
			// flag values above 255 are kept.
			Structure.SerializeInt <IPDialerTargetDeliveryFlags>(stream, _targetDeliveryFlags, typeof(ushort));
			Structure.SerializeInt <IPDialerTargetFlags>(stream, _targetFlags, typeof(byte));
		}
		public void Deserialize(Stream stream)
		{

			_receiverNumber = Structure.DeserializeString (stream, IPReceiverNumberLength);
			_accountPrefix = Structure.DeserializeString (stream, IPDialerAccountPrefixLength);
			_reportingAccountId = Structure.DeserializeString (stream, IPDialerAccountIdLength);
			_receiverStaticIP = Structure.DeserializeInt <uint>(stream, typeof(uint));
			_receiverDhcpName = Structure.DeserializeString (stream, IPReceiverNameLength);
			_udpPortNumber = Structure.DeserializeInt <ushort>(stream, typeof(ushort));
			_supervisionInterval = Structure.DeserializeInt <ushort>(stream, typeof(ushort));
			_encryptionKey = Structure.DeserializeString (stream, EncryptionKeyLength);
			_targetProtocol = Structure.DeserializeInt <IPDialerTargetProtocol>(stream, typeof(byte));
			_targetFormat = Structure.DeserializeInt <IPDialerTargetFormat>(stream, typeof(byte));
			_targetEncryption = Structure.DeserializeInt <IPDialerTargetEncryption>(stream, typeof(byte));
			_targetDeliveryFlags = Structure.DeserializeInt <IPDialerTargetDeliveryFlags>(stream, typeof(ushort));
			_targetFlags = Structure.DeserializeInt <IPDialerTargetFlags>(stream, typeof(byte));
		}

		public void Init()
		{

			Structure.InitFields<IPDialerTarget>(this);
		}
	}
	/// <summary>
	/// One IP dialer table row: panel id, event mask, then exactly two IPDialerTarget slots.
	/// </summary>
	internal sealed class IPDialerTableEntry : IFlashSerializable
	{
		private byte _panelId;
		private IPDialerTableEntryEventMask _eventMask;
		private IPDialerTarget[] _iPDialerTargets;

		 public IPDialerTableEntry()
		  {
		  }

		public byte PanelId {
			get
			{
				return _panelId;
			}
			set
			{
				_panelId = value;
			}
		}
		public IPDialerTableEntryEventMask EventMask {
			get
			{
				return _eventMask;
			}
			set
			{
				_eventMask = value;
			}
		}
		public IPDialerTarget[] IPDialerTargets {
			get
			{
				return _iPDialerTargets;
			}
			set
			{
				_iPDialerTargets = value;
			}
		}


		public void Serialize(Stream stream)
		{


			Structure.SerializeInt <byte>(stream, _panelId, typeof(byte));
			Structure.SerializeInt <IPDialerTableEntryEventMask>(stream, _eventMask, typeof(byte));
			// The count 2 is written out separately in Serialize, Deserialize and Init, so all
			// three must change together.
			Structure.SerializeArray <IPDialerTarget>(stream, _iPDialerTargets, 2);
		}
		public void Deserialize(Stream stream)
		{

			_panelId = Structure.DeserializeInt <byte>(stream, typeof(byte));
			_eventMask = Structure.DeserializeInt <IPDialerTableEntryEventMask>(stream, typeof(byte));
			_iPDialerTargets = Structure.DeserializeArray <IPDialerTarget>(stream, 2);
		}

		/// <summary>
		/// After InitFields runs, the target array is replaced with two new elements created by
		/// Structure.NewArray.
		/// </summary>
		public void Init()
		{

			Structure.InitFields<IPDialerTableEntry>(this);
			IPDialerTargets = Structure.NewArray<IPDialerTarget>(2);
		}
	}

	/// <summary>
	/// IP dialer device record: the device header, a UDP port as a ushort, then 5 IP dialer table
	/// entries.
	/// </summary>
	internal sealed class IPDialer : IFlashDeviceRecord, IFlashRecord, IFlashSerializable
	{
		private const int IPReportingTableEntryMax = 5;
		private PDeviceFlashHeader _deviceHeader;
		private ushort _udpProtocolPort;
		private IPDialerTableEntry[] _iPDialerTables;

		 public IPDialer()
		  {
		  }

		public FlashHeader Header {
			get {
				return _deviceHeader.Header;
			}
			set {
				_deviceHeader.Header = value;
			}
		}
		public PDeviceFlashHeader DeviceHeader {
			get {
				return _deviceHeader;
			}
			set {
				_deviceHeader = value;
			}
		}
		public ushort UdpProtocolPort {
			get {
				return _udpProtocolPort;
			}
			set {
				_udpProtocolPort = value;
			}
		}
		public IPDialerTableEntry[] IPDialerTables
		{
			get
			{
				return _iPDialerTables;
			}
			set
			{
				_iPDialerTables = value;
			}
		}


		public void Serialize(Stream stream)
		{

			_deviceHeader.Serialize(stream);
			// The port sits between the header and the table, and Deserialize reads it at the same
			// position.
			Structure.SerializeInt <ushort>(stream, _udpProtocolPort, typeof(ushort));
			Structure.SerializeArray <IPDialerTableEntry>(stream, _iPDialerTables, IPReportingTableEntryMax);
		}
		public void Deserialize(Stream stream)
		{

			// A new header is allocated before reading, so the Header property works afterwards.
			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_udpProtocolPort = Structure.DeserializeInt <ushort>(stream, typeof(ushort));
			_iPDialerTables = Structure.DeserializeArray <IPDialerTableEntry>(stream, IPReportingTableEntryMax);
		}

		public void Init()
		{

			Structure.InitFields<IPDialer>(this);
			// The table array is sized to IPReportingTableEntryMax, which is also the count that
			// Serialize and Deserialize use.
			IPDialerTables = Structure.NewArray<IPDialerTableEntry>(IPReportingTableEntryMax);
		}
	}

	/// <summary>
	/// SLC loop record: the device header followed by 127 PointData entries. The literal 127
	/// appears separately in Serialize, Deserialize and Init.
	/// </summary>
	internal sealed class SlcLoop : IFlashDeviceRecord, IFlashRecord, IFlashSerializable
    {
		private PDeviceFlashHeader _deviceHeader;
		private PointData[] _points;

		 public SlcLoop()
		  {
		  }


		public FlashHeader Header {
			get {
				return _deviceHeader.Header;
			}
			set {
				_deviceHeader.Header = value;
			}
		}
		public PDeviceFlashHeader DeviceHeader {
			get {
				return _deviceHeader;
			}
			set {
				_deviceHeader = value;
			}
		}
		public PointData[] Points {
			get {
				return _points;
			}
			set {
				_points = value;
			}
		}


		public void Serialize(Stream stream)
		{

			_deviceHeader.Serialize(stream);
			Structure.SerializeArray <PointData>(stream, _points, 127);
		}
		public void Deserialize(Stream stream)
		{

			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_points = Structure.DeserializeArray <PointData>(stream, 127);
		}

		public void Init()
		{

			Structure.InitFields<SlcLoop>(this);
			Points = Structure.NewArray<PointData>(127);
		}
	}

	/// <summary>
	/// Power supply record with the same header-then-points layout as the other device records,
	/// holding 4 PointData entries.
	/// </summary>
	internal sealed class PowerSupply : IFlashDeviceRecord, IFlashRecord, IFlashSerializable
    {
		private PDeviceFlashHeader _deviceHeader;
		private PointData[] _points;

		 public PowerSupply()
		  {
		  }


		public FlashHeader Header {
			get {
				return _deviceHeader.Header;
			}
			set {
				_deviceHeader.Header = value;
			}
		}
		public PDeviceFlashHeader DeviceHeader {
			get {
				return _deviceHeader;
			}
			set {
				_deviceHeader = value;
			}
		}
		public PointData[] Points {
			get {
				return _points;
			}
			set {
				_points = value;
			}
		}


		public void Serialize(Stream stream)
		{

			_deviceHeader.Serialize(stream);
			Structure.SerializeArray <PointData>(stream, _points, 4);
		}
		public void Deserialize(Stream stream)
		{

			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_points = Structure.DeserializeArray <PointData>(stream, 4);
		}

		public void Init()
		{

			Structure.InitFields<PowerSupply>(this);
			Points = Structure.NewArray<PointData>(4);
		}
	}

	/// <summary>
	/// Same layout as the other device records, holding 8 PointData entries.
	/// </summary>
	internal sealed class Pfc6006SmpPowerSupply : IFlashDeviceRecord, IFlashRecord, IFlashSerializable
    {
		private PDeviceFlashHeader _deviceHeader;
		private PointData[] _points;

		 public Pfc6006SmpPowerSupply()
		  {
		  }

		public FlashHeader Header {
			get {
				return _deviceHeader.Header;
			}
			set {
				_deviceHeader.Header = value;
			}
		}
		public PDeviceFlashHeader DeviceHeader {
			get {
				return _deviceHeader;
			}
			set {
				_deviceHeader = value;
			}
		}
		public PointData[] Points {
			get {
				return _points;
			}
			set {
				_points = value;
			}
		}


		public void Serialize(Stream stream)
		{

			_deviceHeader.Serialize(stream);
			Structure.SerializeArray <PointData>(stream, _points, 8);
		}
		public void Deserialize(Stream stream)
		{

			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_points = Structure.DeserializeArray <PointData>(stream, 8);
		}

		public void Init()
		{

			Structure.InitFields<Pfc6006SmpPowerSupply>(this);
			Points = Structure.NewArray<PointData>(8);
		}
	}

	/// <summary>
	/// Same layout as the other device records, holding 10 PointData entries.
	/// </summary>
	internal sealed class Pfc6500PowerSupply : IFlashDeviceRecord, IFlashRecord, IFlashSerializable
    {
		private PDeviceFlashHeader _deviceHeader;
		private PointData[] _points;

		 public Pfc6500PowerSupply()
		  {
		  }

		public FlashHeader Header {
			get {
				return _deviceHeader.Header;
			}
			set {
				_deviceHeader.Header = value;
			}
		}
		public PDeviceFlashHeader DeviceHeader {
			get {
				return _deviceHeader;
			}
			set {
				_deviceHeader = value;
			}
		}
		public PointData[] Points {
			get {
				return _points;
			}
			set {
				_points = value;
			}
		}


		public void Serialize(Stream stream)
		{

			_deviceHeader.Serialize(stream);
			Structure.SerializeArray <PointData>(stream, _points, 10);
		}
		public void Deserialize(Stream stream)
		{

			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_points = Structure.DeserializeArray <PointData>(stream, 10);
		}

		public void Init()
		{

			Structure.InitFields<Pfc6500PowerSupply>(this);
			Points = Structure.NewArray<PointData>(10);
		}
	}

	/// <summary>
	/// Same layout as the other device records, holding 8 PointData entries.
	/// </summary>
	internal sealed class Psn1000PowerSupply : IFlashDeviceRecord, IFlashRecord, IFlashSerializable
    {
		private PDeviceFlashHeader _deviceHeader;
		private PointData[] _points;

		 public Psn1000PowerSupply()
		  {
		  }

		public FlashHeader Header {
			get {
				return _deviceHeader.Header;
			}
			set {
				_deviceHeader.Header = value;
			}
		}
		public PDeviceFlashHeader DeviceHeader {
			get {
				return _deviceHeader;
			}
			set {
				_deviceHeader = value;
			}
		}
		public PointData[] Points {
			get {
				return _points;
			}
			set {
				_points = value;
			}
		}


		public void Serialize(Stream stream)
		{

			_deviceHeader.Serialize(stream);
			Structure.SerializeArray <PointData>(stream, _points, 8);
		}
		public void Deserialize(Stream stream)
		{

			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_points = Structure.DeserializeArray <PointData>(stream, 8);
		}

		public void Init()
		{

			Structure.InitFields<Psn1000PowerSupply>(this);
			Points = Structure.NewArray<PointData>(8);
		}
	}

	/// <summary>
	/// Same layout as the other device records, holding 54 PointData entries.
	/// </summary>
	internal sealed class Drv50 : IFlashDeviceRecord, IFlashRecord, IFlashSerializable
    {
		private PDeviceFlashHeader _deviceHeader;
		private PointData[] _points;

		 public Drv50()
		  {
		  }

		public FlashHeader Header {
			get {
				return _deviceHeader.Header;
			}
			set {
				_deviceHeader.Header = value;
			}
		}
		public PDeviceFlashHeader DeviceHeader {
			get {
				return _deviceHeader;
			}
			set {
				_deviceHeader = value;
			}
		}
		public PointData[] Points {
			get {
				return _points;
			}
			set {
				_points = value;
			}
		}


		public void Serialize(Stream stream)
		{

			_deviceHeader.Serialize(stream);
			Structure.SerializeArray <PointData>(stream, _points, 54);
		}
		public void Deserialize(Stream stream)
		{

			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_points = Structure.DeserializeArray <PointData>(stream, 54);
		}

		public void Init()
		{

			Structure.InitFields<Drv50>(this);
			Points = Structure.NewArray<PointData>(54);
		}
	}

	/// <summary>
	/// Same layout as the other device records, holding 5 PointData entries.
	/// </summary>
	internal sealed class Rly5 : IFlashDeviceRecord, IFlashRecord, IFlashSerializable
    {
		private PDeviceFlashHeader _deviceHeader;
		private PointData[] _points;

		 public Rly5()
		  {
		  }

		public FlashHeader Header {
			get {
				return _deviceHeader.Header;
			}
			set {
				_deviceHeader.Header = value;
			}
		}
		public PDeviceFlashHeader DeviceHeader {
			get {
				return _deviceHeader;
			}
			set {
				_deviceHeader = value;
			}
		}
		public PointData[] Points {
			get {
				return _points;
			}
			set {
				_points = value;
			}
		}


		public void Serialize(Stream stream)
		{

			_deviceHeader.Serialize(stream);
			Structure.SerializeArray <PointData>(stream, _points, 5);
		}
		public void Deserialize(Stream stream)
		{

			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_points = Structure.DeserializeArray <PointData>(stream, 5);
		}

		public void Init()
		{

			Structure.InitFields<Rly5>(this);
			Points = Structure.NewArray<PointData>(5);
		}
	}

	/// <summary>
	/// Same layout as the other device records, holding 48 PointData entries. The count must match
	/// in Serialize, Deserialize and Init.
	/// </summary>
	internal sealed class Led16 : IFlashDeviceRecord, IFlashRecord, IFlashSerializable
    {
		private PDeviceFlashHeader _deviceHeader;
		private PointData[] _points;

		 public Led16()
		  {
		  }

		public FlashHeader Header {
			get {
				return _deviceHeader.Header;
			}
			set {
				_deviceHeader.Header = value;
			}
		}
		public PDeviceFlashHeader DeviceHeader {
			get {
				return _deviceHeader;
			}
			set {
				_deviceHeader = value;
			}
		}
		public PointData[] Points {
			get {
				return _points;
			}
			set {
				_points = value;
			}
		}


		public void Serialize(Stream stream)
		{

			_deviceHeader.Serialize(stream);
			Structure.SerializeArray <PointData>(stream, _points, 48);
		}
		public void Deserialize(Stream stream)
		{

			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_points = Structure.DeserializeArray <PointData>(stream, 48);
		}

		public void Init()
		{

			Structure.InitFields<Led16>(this);
			Points = Structure.NewArray<PointData>(48);
		}
	}
}
