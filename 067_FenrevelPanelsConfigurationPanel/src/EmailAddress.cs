using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// Represents an email address in the panel interface's flash.
	/// </summary>
	public sealed class EmailAddress : IFlashSerializable
	{
		// Email Flash Data Size Definitions
		//
		public const int EmailAddressSize = 40;

		private string _userEmailAddress;

		/// <summary>
		/// Gets or sets the email address from this object.
		/// </summary>
		public string UserEmailAddress
		{
			get { return _userEmailAddress; }
			set { _userEmailAddress = value; }
		}

		public void Serialize(Stream stream)
		{
			// Always takes EmailAddressSize (40) bytes, whatever the address length.
			Structure.SerializeString(stream, _userEmailAddress, EmailAddressSize);
		}

		public void Deserialize(Stream stream)
		{
			_userEmailAddress = Structure.DeserializeString(stream, EmailAddressSize);
		}

		public void Init()
		{
			Structure.InitFields<EmailAddress>(this);
		}
	}
}
