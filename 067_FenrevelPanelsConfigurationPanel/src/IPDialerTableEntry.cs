using System;
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// Represents the panel interface's IP dialer connection configuration table. This is an
	/// embedded type used with other classes.
	/// <br /><br />
	/// This is the section of the configuration pertaining to a specific IP dialer event group.
	/// This section contains all of the information the panel's communicator requires in order
	/// to connect to and interact with specific IP dialer reporting targets.
	/// </summary>
	public sealed class IPDialerTableEntry : IFlashSerializable
	{
		// MaximumIPReportingTargets
		//
		public const int MaximumIPReportingTargets = 2;

		private IPDialerTableEntryFlags _flags;
		private IPDialerTableEntryEventMask _eventMask;
		/// <summary>
		/// Holds exactly MaximumIPReportingTargets entries on the wire; the array is expected to
		/// carry that many targets when serialized.
		/// </summary>
		private IPDialerTarget[] _iPDialerTargets;
		private ulong _panelMask;

		/// <summary>
		/// Gets or sets the flags for this IP dialer group.
		/// </summary>
		public IPDialerTableEntryFlags Flags
		{
			get { return _flags; }
			set { _flags = value; }
		}

		/// <summary>
		/// Gets or sets the event mask for this IP dialer group.
		/// </summary>
		public IPDialerTableEntryEventMask EventMask
		{
			get { return _eventMask; }
			set { _eventMask = value; }
		}

		/// <summary>
		/// Gets or sets the IP dialer targets (receivers) for this group.
		/// </summary>
		public IPDialerTarget[] IPDialerTargets
		{
			get { return _iPDialerTargets; }
			set { _iPDialerTargets = value; }
		}

		/// <summary>
		/// Gets or sets the panel mask for this IP dialer group.
		/// </summary>
		public ulong PanelMask
		{
			get { return _panelMask; }
			set { _panelMask = value; }
		}

		/// <summary>
		/// Serializes the member variables of this object into a stream.
		/// </summary>
		/// <param name="stream">The stream to serialize the object to.</param>
		public void Serialize(Stream stream)
		{
			// Layout: flags byte, event mask byte, two fixed-size targets, then an 8-byte panel
			// mask.
			Structure.SerializeInt(stream, _flags, typeof(byte));
			Structure.SerializeInt(stream, _eventMask, typeof(byte));
			// Always written as MaximumIPReportingTargets (2) entries, so the entry keeps a fixed
			// size in flash.
			Structure.SerializeArray(stream, _iPDialerTargets, MaximumIPReportingTargets);
			Structure.SerializeInt(stream, _panelMask, typeof(ulong));
		}

		/// <summary>
		/// Deserializes the member variables of this object from a stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize the object from.</param>
		public void Deserialize(Stream stream)
		{
			_flags = Structure.DeserializeInt<IPDialerTableEntryFlags>(stream, typeof(byte));
			_eventMask = Structure.DeserializeInt<IPDialerTableEntryEventMask>(stream, typeof(byte));
			// Two targets are read in sequence; the panel mask that follows is found only when
			// both consume their full fixed length.
			_iPDialerTargets = Structure.DeserializeArray<IPDialerTarget>(stream, MaximumIPReportingTargets);
			_panelMask = Structure.DeserializeInt<ulong>(stream, typeof(ulong));
		}

		public void Init()
		{
			Structure.InitFields<IPDialerTableEntry>(this);
			// InitFields alone does not provide the targets; the array of two fresh targets is
			// created here so Serialize has entries to write.
			IPDialerTargets = Structure.NewArray<IPDialerTarget>(MaximumIPReportingTargets);
		}
	}
}
