using System.IO;
using System.Net;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	public sealed class Email : IFlashRecord
	{
		// Email Flash Data Size Definitions
		//
		public const int MailServerNameLength = 40;
		/// <summary>
		/// Slot sizes in bytes; any string longer than its slot does not fit when written.
		/// </summary>
		public const int DomainNameLength = 24;
		public const int EmailAddressLength = 40;
		public const int EmailPasswordLength = 16;

		/// <summary>
		/// Field order matches the flash layout that Serialize and Deserialize follow.
		/// </summary>
		private FlashHeader _header;
		private string _smtpServerName;
		private uint _smtpIPAddress;
		private ushort _smtpPortNumber;
		private string _pop3ServerName;
		private uint _pop3IPAddress;
		private ushort _pop3PortNumber;
		private string _localDomainName;
		private string _userEmailAddress;
		private string _userPassword;

		/// <summary>
		/// Gets or sets the flash header for this record.
		/// </summary>
		public FlashHeader Header
		{
			get { return _header; }
			set { _header = value; }
		}

		/// <summary>
		/// Gets or sets the SMTP server name.
		/// </summary>
		public string SmtpServerName
		{
			get { return _smtpServerName; }
			set { _smtpServerName = value; }
		}

		/// <summary>
		/// Gets or sets the SMTP server IP address.
		/// </summary>
		public IPAddress SmtpIPAddress
		{
			get { return _smtpIPAddress.ToIPAddress(); }
			set { _smtpIPAddress = value.ToUInt(); }
		}

		/// <summary>
		/// Gets or sets the SMTP port number to connect to.
		/// </summary>
		public ushort SmtpPortNumber
		{
			get { return _smtpPortNumber; }
			set { _smtpPortNumber = value; }
		}

		/// <summary>
		/// Gets or sets the POP3 server name.
		/// </summary>
		public string Pop3ServerName
		{
			get { return _pop3ServerName; }
			set { _pop3ServerName = value; }
		}

		/// <summary>
		/// Gets or sets the POP3 server IP address.
		/// </summary>
		public IPAddress Pop3IPAddress
		{
			get { return _pop3IPAddress.ToIPAddress(); }
			set { _pop3IPAddress = value.ToUInt(); }
		}

		/// <summary>
		/// Gets or sets the POP3 port number to connect to.
		/// </summary>
		public ushort Pop3PortNumber
		{
			get { return _pop3PortNumber; }
			set { _pop3PortNumber = value; }
		}

		/// <summary>
		/// Gets or sets the local mail domain name.
		/// </summary>
		public string LocalDomainName
		{
			get { return _localDomainName; }
			set { _localDomainName = value; }
		}

		/// <summary>
		/// Gets or sets the ADP user email address.
		/// </summary>
		public string UserEmailAddress
		{
			get { return _userEmailAddress; }
			set { _userEmailAddress = value; }
		}

		/// <summary>
		/// Gets or sets the ADP user password (only 16 bytes are saved).
		/// </summary>
		public string UserPassword
		{
			get { return _userPassword; }
			set { _userPassword = value; }
		}

		/// <summary>
		/// Fixed layout: header, 40-byte SMTP name, 4-byte address, 2-byte port, the same trio for
		/// POP3, then a 24-byte domain, 40-byte address and 16-byte password.
		/// </summary>
		public void Serialize(Stream stream)
		{
			_header.Serialize(stream);
			Structure.SerializeString(stream, _smtpServerName, MailServerNameLength);
			Structure.SerializeInt(stream, _smtpIPAddress, typeof(uint));
			Structure.SerializeInt(stream, _smtpPortNumber, typeof(ushort));
			Structure.SerializeString(stream, _pop3ServerName, MailServerNameLength);
			Structure.SerializeInt(stream, _pop3IPAddress, typeof(uint));
			Structure.SerializeInt(stream, _pop3PortNumber, typeof(ushort));
			Structure.SerializeString(stream, _localDomainName, DomainNameLength);
			Structure.SerializeString(stream, _userEmailAddress, EmailAddressLength);
			Structure.SerializeString(stream, _userPassword, EmailPasswordLength);
		}

		/// <summary>
		/// Must read in the same order and slot widths as Serialize.
		/// </summary>
		public void Deserialize(Stream stream)
		{
			_header = new FlashHeader();
			_header.Deserialize(stream);
			_smtpServerName = Structure.DeserializeString(stream, MailServerNameLength);
			_smtpIPAddress = Structure.DeserializeInt<uint>(stream, typeof(uint));
			_smtpPortNumber = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
			_pop3ServerName = Structure.DeserializeString(stream, MailServerNameLength);
			_pop3IPAddress = Structure.DeserializeInt<uint>(stream, typeof(uint));
			_pop3PortNumber = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
			_localDomainName = Structure.DeserializeString(stream, DomainNameLength);
			_userEmailAddress = Structure.DeserializeString(stream, EmailAddressLength);
			_userPassword = Structure.DeserializeString(stream, EmailPasswordLength);
		}

		public void Init()
		{
			Structure.InitFields<Email>(this);
		}
	}
}
