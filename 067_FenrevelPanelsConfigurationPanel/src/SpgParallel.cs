using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// Represents the panel interface's serial gateway (SPG) parallel port configuration record.
	/// This record always exists on OEM'd panel interface units.
	/// </summary>
	public sealed class SpgParallel : IFlashSerializable
	{
		private SpgParallelSupervisionFlags _supervisionFlags;
		private ushort _offlineTime;
		private SpgParallelFunction _function;

		/// <summary>
		/// Gets or sets the supervision flags of the serial gateway's parallel port.
		/// </summary>
		public SpgParallelSupervisionFlags SupervisionFlags
		{
			get { return _supervisionFlags; }
			set { _supervisionFlags = value; }
		}

		/// <summary>
		/// Gets or sets the off-line time of the serial gateway's parallel port.
		/// </summary>
		public ushort OfflineTime
		{
			get { return _offlineTime; }
			set { _offlineTime = value; }
		}

		/// <summary>
		/// Gets or sets the function of the serial gateway's parallel port.
		/// </summary>
		public SpgParallelFunction Function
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
			// 4-byte supervision flags, 2-byte offline time, 4-byte function: 10 bytes in total.
			Structure.SerializeInt<SpgParallelSupervisionFlags>(stream, _supervisionFlags, typeof(uint));
			Structure.SerializeInt(stream, _offlineTime, typeof(ushort));
			Structure.SerializeInt<SpgParallelFunction>(stream, _function, typeof(uint));
		}

		/// <summary>
		/// Deserializes the member variables of this object from a stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize the object from.</param>
		public void Deserialize(Stream stream)
		{
			// The order must match Serialize exactly; nothing delimits the fields.
			_supervisionFlags = Structure.DeserializeInt<SpgParallelSupervisionFlags>(stream, typeof(uint));
			_offlineTime = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
			_function = Structure.DeserializeInt<SpgParallelFunction>(stream, typeof(uint));
		}

		public void Init()
		{
			Structure.InitFields<SpgParallel>(this);
		}
	}
}
