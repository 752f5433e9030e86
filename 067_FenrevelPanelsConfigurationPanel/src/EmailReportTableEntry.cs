using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// One recipient slot: a 1-byte event mask followed by a 40-byte address, 41 bytes in all.
	/// </summary>
	public sealed class EmailReportTableEntry : IFlashSerializable
	{
		private EmailReportEventMask _emailReportEventMask;
		private EmailAddress _emailAddress;

		/// <summary>
		/// Gets or sets the e-mail event mask.
		/// </summary>
		public EmailReportEventMask EmailReportEventMask
		{
			get { return _emailReportEventMask; }
			set { _emailReportEventMask = value; }
		}

		/// <summary>
		/// Gets or sets the e-mail destination address.
		/// </summary>
		public EmailAddress EmailAddress
		{
			get { return _emailAddress; }
			set { _emailAddress = value; }
		}

		/// <summary>
		/// Serializes the member variables of this object into a stream.
		/// </summary>
		/// <param name="stream">The stream to serialize the object to.</param>
		public void Serialize(Stream stream)
		{
			Structure.SerializeInt(stream, _emailReportEventMask, typeof(byte));
			// The nested address must already exist; Init does not create it.
			_emailAddress.Serialize(stream);
		}

		/// <summary>
		/// Deserializes the member variables of this object from a stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize the object from.</param>
		public void Deserialize(Stream stream)
		{
			_emailReportEventMask = Structure.DeserializeInt<EmailReportEventMask>(stream, typeof(byte));
			// A new address object is created for every read, so a reference held earlier is not
			// updated.
			_emailAddress = new EmailAddress();
			_emailAddress.Deserialize(stream);
		}

		public void Init()
		{
			Structure.InitFields<EmailReportTableEntry>(this);
		}
	}
}
