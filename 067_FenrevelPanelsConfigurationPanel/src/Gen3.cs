/*
 * Flash records for three device types, plus the headers used for a block of messages. Fft1000,
 * Vm1000 and DistributedAmp each write a PDeviceFlashHeader and then a fixed number of PointData
 * entries. Vm1000 also appends an options block and a signed 32-bit update time. FlashChipHeader
 * nests a FlashHeaderLarge (type, length, flags), then adds a CRC, an unsigned update time and a
 * message count. FlashMessageBlockHeader stores a fixed-width name, a few byte settings and a
 * ushort value, and every Deserialize reads fields in the same order Serialize writes them.
 */
using System;
using System.IO;
namespace Fenrevel.Panels.Configuration.PanelFlash {
    /// <summary>
    /// Points record whose array size is the public constant MaximumPhonePoints, used by Serialize,
    /// Deserialize and Init alike.
    /// </summary>
    public sealed class Fft1000 : IFlashDeviceWithPointsRecord, IFlashDeviceRecord, IFlashRecord, IFlashSerializable {
		public const int MaximumPhonePoints = 96;
		private PDeviceFlashHeader _deviceHeader;
		private PointData[] _points;

		 public Fft1000()
		  {
		  }


		/// <summary>
		/// Header passes through to DeviceHeader, so DeviceHeader must be set before Header is read
		/// or assigned.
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
			Structure.SerializeArray <PointData>(stream, _points, MaximumPhonePoints);
		}
		public void Deserialize(Stream stream)
		{

			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_points = Structure.DeserializeArray <PointData>(stream, MaximumPhonePoints);
		}

		public void Init()
		{

			Structure.InitFields<Fft1000>(this);
			Points = Structure.NewArray<PointData>(MaximumPhonePoints);
		}
	}

	/// <summary>
	/// Points record holding 104 switch points plus 1 aux input, 105 PointData entries in all,
	/// followed by the options block and the update time.
	/// </summary>
	public sealed class Vm1000 : IFlashDeviceWithPointsRecord, IFlashDeviceRecord, IFlashRecord, IFlashSerializable {
		public const int MaximumSwitchPoints = 104;
		public const int MaximumAuxInputs = 1;
		private PDeviceFlashHeader _deviceHeader;
		private PointData[] _points;
		private Vm1000Options _deviceOptions;
		/// <summary>
		/// This update time is stored as a signed int, while FlashChipHeader stores its update time
		/// as a uint.
		/// </summary>
		private int _dbUpdateInUnixTime;

		 public Vm1000()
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
		public Vm1000Options DeviceOptions {
			get {
				return _deviceOptions;
			}
			set {
				_deviceOptions = value;
			}
		}
		public int DbUpdateInUnixTime {
			get {
				return _dbUpdateInUnixTime;
			}
			set {
				_dbUpdateInUnixTime = value;
			}
		}


		public void Serialize(Stream stream)
		{

			_deviceHeader.Serialize(stream);
			// The array count is the sum 104 + 1 = 105, and Deserialize and Init use the same sum.
			Structure.SerializeArray <PointData>(stream, _points, (MaximumSwitchPoints + MaximumAuxInputs));
			// The options block is written directly after the points, so _deviceOptions must be
			// non-null at this point.
			_deviceOptions.Serialize(stream);
			Structure.SerializeInt <int>(stream, _dbUpdateInUnixTime, typeof(int));
		}
		public void Deserialize(Stream stream)
		{

			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_points = Structure.DeserializeArray <PointData>(stream, (MaximumSwitchPoints + MaximumAuxInputs));
			// A new options object is built before reading, and the update time is read after it.
			_deviceOptions = new Vm1000Options();
			_deviceOptions.Deserialize(stream);
			_dbUpdateInUnixTime = Structure.DeserializeInt <int>(stream, typeof(int));
		}

		public void Init()
		{

			Structure.InitFields<Vm1000>(this);
			// Assigning the field directly has the same effect as going through Points, because
			// that setter only stores the value.
			_points = Structure.NewArray<PointData>(MaximumSwitchPoints + MaximumAuxInputs);
		}
	}

	/// <summary>
	/// Amplifier record: the device header followed by MaximumAmpPoints (8) PointData entries.
	/// </summary>
	public sealed class DistributedAmp : IFlashDeviceWithPointsRecord, IFlashDeviceRecord, IFlashRecord, IFlashSerializable {
		public const int MaximumAmpPoints = 8;
		private PDeviceFlashHeader _deviceHeader;
		private PointData[] _points;

		 public DistributedAmp()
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
			Structure.SerializeArray <PointData>(stream, _points, MaximumAmpPoints);
		}
		public void Deserialize(Stream stream)
		{

			_deviceHeader = new PDeviceFlashHeader();
			_deviceHeader.Deserialize(stream);
			_points = Structure.DeserializeArray <PointData>(stream, MaximumAmpPoints);
		}

		public void Init()
		{

			Structure.InitFields<DistributedAmp>(this);
			Points = Structure.NewArray<PointData>(MaximumAmpPoints);
		}
	}

	/// <summary>
	/// Header with a 32-bit length, stored as a ushort type, then a uint length, then a ushort
	/// flags field: three fields in a fixed order.
	/// </summary>
	public sealed class FlashHeaderLarge : IFlashSerializable {
		private ushort _dataType;
		private uint _length;
		private ushort _flags;

		 public FlashHeaderLarge()
		  {
		  }


		public ushort DataType {
			get {
				return _dataType;
			}
			set {
				_dataType = value;
			}
		}
		public uint Length {
			get {
				return _length;
			}
			set {
				_length = value;
			}
		}
		public ushort Flags {
			get {
				return _flags;
			}
			set {
				_flags = value;
			}
		}


		public void Serialize(Stream stream)
		{

			Structure.SerializeInt <ushort>(stream, _dataType, typeof(ushort));
			Structure.SerializeInt <uint>(stream, _length, typeof(uint));
			Structure.SerializeInt <ushort>(stream, _flags, typeof(ushort));
		}
		public void Deserialize(Stream stream)
		{

			_dataType = Structure.DeserializeInt <ushort>(stream, typeof(ushort));
			_length = Structure.DeserializeInt <uint>(stream, typeof(uint));
			_flags = Structure.DeserializeInt <ushort>(stream, typeof(ushort));
		}

		public void Init()
		{

			Structure.InitFields<FlashHeaderLarge>(this);
		}
	}

	/// <summary>
	/// Per-message header: a name at the fixed width MessageNameLength (41), a flags byte, gain and
	/// tone bytes, then a ushort value.
	/// </summary>
	public class FlashMessageBlockHeader : IFlashSerializable {
		public const int MessageNameLength = 41;
		private string _msgName;
		private MessageBlockFlags _flags;
		private byte _messageGain;
		private byte _toneId;
		private ushort _freqValue;

		 public FlashMessageBlockHeader()
		  {
		  }


		public string MsgName {
			get {
				return _msgName;
			}
			set {
				_msgName = value;
			}
		}
		public MessageBlockFlags Flags {
			get {
				return _flags;
			}
			set {
				_flags = value;
			}
		}
		public byte MessageGain {
			get {
				return _messageGain;
			}
			set {
				_messageGain = value;
			}
		}
		public byte ToneId {
			get {
				return _toneId;
			}
			set {
				_toneId = value;
			}
		}
		public ushort FreqValue {
			get {
				return _freqValue;
			}
			set {
				_freqValue = value;
			}
		}


		public void Serialize(Stream stream)
		{

			Structure.SerializeString (stream, _msgName, MessageNameLength);
			// The flags enum is stored with byte as its width, so only flag values that fit in a
			// byte are kept.
			Structure.SerializeInt <MessageBlockFlags>(stream, _flags, typeof(byte));
			Structure.SerializeInt <byte>(stream, _messageGain, typeof(byte));
			Structure.SerializeInt <byte>(stream, _toneId, typeof(byte));
			Structure.SerializeInt <ushort>(stream, _freqValue, typeof(ushort));
		}
		public void Deserialize(Stream stream)
		{

			_msgName = Structure.DeserializeString (stream, MessageNameLength);
			_flags = Structure.DeserializeInt <MessageBlockFlags>(stream, typeof(byte));
			_messageGain = Structure.DeserializeInt <byte>(stream, typeof(byte));
			_toneId = Structure.DeserializeInt <byte>(stream, typeof(byte));
			_freqValue = Structure.DeserializeInt <ushort>(stream, typeof(ushort));
		}

		public void Init()
		{

			Structure.InitFields<FlashMessageBlockHeader>(this);
		}
	}

	/// <summary>
	/// Chip-level header: a FlashHeaderLarge first, then a ushort CRC, a uint update time and a
	/// ushort message count.
	/// </summary>
	public class FlashChipHeader : IFlashSerializable {
		private FlashHeaderLarge _header;
		private ushort _dmrCrc;
		private uint _dbUpdateInUnixTime;
		private ushort _messageCount;

		 public FlashChipHeader()
		  {
		  }


		public FlashHeaderLarge Header {
			get {
				return _header;
			}
			set {
				_header = value;
			}
		}
		public ushort DMRCrc {
			get {
				return _dmrCrc;
			}
			set {
				_dmrCrc = value;
			}
		}
		public uint DbUpdateInUnixTime {
			get {
				return _dbUpdateInUnixTime;
			}
			set {
				_dbUpdateInUnixTime = value;
			}
		}
		public ushort MessageCount {
			get {
				return _messageCount;
			}
			set {
				_messageCount = value;
			}
		}


		public void Serialize(Stream stream)
		{

			// The nested header is written first, so _header must be non-null. Deserialize creates
			// a new one before reading into it.
			_header.Serialize(stream);
			Structure.SerializeInt <ushort>(stream, _dmrCrc, typeof(ushort));
			Structure.SerializeInt <uint>(stream, _dbUpdateInUnixTime, typeof(uint));
			// The MessageCount property returns _messageCount unchanged, so this writes the same
			// value that Deserialize reads back into that field.
			Structure.SerializeInt <ushort>(stream, MessageCount, typeof(ushort));
		}
		public void Deserialize(Stream stream)
		{

			_header = new FlashHeaderLarge();
			_header.Deserialize(stream);
			_dmrCrc = Structure.DeserializeInt <ushort>(stream, typeof(ushort));
			_dbUpdateInUnixTime = Structure.DeserializeInt <uint>(stream, typeof(uint));
			_messageCount = Structure.DeserializeInt <ushort>(stream, typeof(ushort));
		}

		public void Init()
		{

			Structure.InitFields<FlashChipHeader>(this);
		}
	}
}
