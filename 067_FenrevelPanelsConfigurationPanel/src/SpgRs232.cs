using System;
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// Represents the panel interface's serial gateway (SPG) RS-232 port configuration record.
	/// This record always exists on OEM'd panel interface units.
	/// </summary>
	public sealed class SpgRs232 : IFlashSerializable
	{
		private SpgRs232Flags _flags;
		private ushort _offlineTime;
		private SpgRs232BaudRate _baudRate;
		private SpgRs232DataBits _dataBits;
		private SpgRs232FlowControl _flowControl;
		private SpgRs232StopBits _stopBits;
		private SpgRs232Parity _parity;
		private SpgRs232Function _function;

		/// <summary>
		/// Gets or sets the flags of the serial gateway's RS-232 port.
		/// </summary>
		public SpgRs232Flags Flags
		{
			get { return _flags; }
			set { _flags = value; }
		}

		/// <summary>
		/// Gets or sets the off-line time of the serial gateway's RS-232 port.
		/// </summary>
		public ushort OfflineTime
		{
			get { return _offlineTime; }
			set { _offlineTime = value; }
		}

		/// <summary>
		/// Gets or sets the baud rate of the serial gateway's RS-232 port.
		/// </summary>
		public SpgRs232BaudRate BaudRate
		{
			get { return _baudRate; }
			set { _baudRate = value; }
		}

		/// <summary>
		/// Gets or sets the data bits setting of the serial gateway's RS-232 port.
		/// </summary>
		public SpgRs232DataBits DataBits
		{
			get { return _dataBits; }
			set { _dataBits = value; }
		}

		/// <summary>
		/// Gets or sets the flow control setting of the serial gateway's RS-232 port.
		/// </summary>
		public SpgRs232FlowControl FlowControl
		{
			get { return _flowControl; }
			set { _flowControl = value; }
		}

		/// <summary>
		/// Gets or sets the stop bits setting of the serial gateway's RS-232 port.
		/// </summary>
		public SpgRs232StopBits StopBits
		{
			get { return _stopBits; }
			set { _stopBits = value; }
		}

		/// <summary>
		/// Gets or sets the parity setting of the serial gateway's RS-232 port.
		/// </summary>
		public SpgRs232Parity Parity
		{
			get { return _parity; }
			set { _parity = value; }
		}

		/// <summary>
		/// Gets or sets the function of the serial gateway's RS-232 port.
		/// </summary>
		public SpgRs232Function Function
		{
			get { return _function; }
			set { _function = value; }
		}

		/// <summary>
		/// Serializes the member variables of this object into a stream.
		/// </summary>
		/// <param name="stream">The stream to serialize the object to.</param>
		public void Serialize(Stream stream)
		{
			// Flags and function take 4 bytes each, the offline time 2, and the five serial
			// settings 1 byte each, 15 bytes in all.
			Structure.SerializeInt(stream, _flags, typeof(uint));
			Structure.SerializeInt(stream, _offlineTime, typeof(ushort));
			// The enum values are stored as single bytes, so any value above 255 cannot fit its
			// slot.
			Structure.SerializeInt(stream, _baudRate, typeof(byte));
			Structure.SerializeInt(stream, _dataBits, typeof(byte));
			Structure.SerializeInt(stream, _flowControl, typeof(byte));
			Structure.SerializeInt(stream, _stopBits, typeof(byte));
			Structure.SerializeInt(stream, _parity, typeof(byte));
			Structure.SerializeInt(stream, _function, typeof(uint));
		}

		/// <summary>
		/// Deserializes the member variables of this object from a stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize the object from.</param>
		public void Deserialize(Stream stream)
		{
			// Reads the same 15 bytes as Serialize and in the same order.
			_flags = Structure.DeserializeInt<SpgRs232Flags>(stream, typeof(uint));
			_offlineTime = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
			_baudRate = Structure.DeserializeInt<SpgRs232BaudRate>(stream, typeof(byte));
			_dataBits = Structure.DeserializeInt<SpgRs232DataBits>(stream, typeof(byte));
			_flowControl = Structure.DeserializeInt<SpgRs232FlowControl>(stream, typeof(byte));
			_stopBits = Structure.DeserializeInt<SpgRs232StopBits>(stream, typeof(byte));
			_parity = Structure.DeserializeInt<SpgRs232Parity>(stream, typeof(byte));
			_function = Structure.DeserializeInt<SpgRs232Function>(stream, typeof(uint));
		}

		public void Init()
		{
			Structure.InitFields<SpgRs232>(this);
		}
	}
}
