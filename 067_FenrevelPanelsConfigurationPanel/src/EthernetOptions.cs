using System;
using System.IO;
using System.Net;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
	/// <summary>
	/// Represents the ethernet option settings embedded in the panel interface's ethernet
	/// configuration records.
	/// </summary>
	public sealed class EthernetOptions : IFlashSerializable
	{
		/// <summary>
		/// Defines the length of the NetBIOS name field.
		/// </summary>
		public const int NetBiosNameLength = 17;

		private string _netBiosName;
		private uint _localIpAddress;
		private uint _defaultGateway;
		private uint _subnetMask;
		private EthernetConfigurationFlags _flags;
		private uint _alternateIPAddress;
		private uint _alternateDefaultGateway;
		private uint _alternateSubnetMask;
		private uint _preferredDnsServerAddress;
		private uint _alternateDnsServerAddress;

		/// <summary>
		/// Gets or sets the NetBIOS name of the ethernet interface.
		/// </summary>
		public string NetBiosName
		{
			// Fixed-width reads leave padding in the stored name, so the getter strips both NULs
			// and spaces; the field itself keeps the padding.
			get
			{
				// Trim off NUL's and spaces.
				return _netBiosName.Trim(new char[] {
					'\0', ' ' } );
			}
			// A value longer than NetBiosNameLength (17) cannot fit in its slot when serialized.
			set { _netBiosName = value; }
		}

		/// <summary>
		/// Gets or sets the local IP address of the ethernet interface.
		/// </summary>
		public IPAddress LocalIpAddress
		{
			get { return _localIpAddress.ToIPAddress(); }
			set { _localIpAddress = value.ToUInt(); }
		}

		/// <summary>
		/// Gets or sets the default gateway of the ethernet interface.
		/// </summary>
		public IPAddress DefaultGateway
		{
			get { return _defaultGateway.ToIPAddress(); }
			set { _defaultGateway = value.ToUInt(); }
		}

		/// <summary>
		/// Gets or sets the subnet mask of the ethernet interface.
		/// </summary>
		public uint SubnetMask
		{
			// Unlike the address properties, the subnet masks are exposed as raw uints with no
			// IPAddress conversion.
			get { return _subnetMask; }
			set { _subnetMask = value; }
		}

		/// <summary>
		/// Gets or sets the flags of the ethernet interface.
		/// </summary>
		public EthernetConfigurationFlags Flags
		{
			get { return _flags; }
			set { _flags = value; }
		}

		/// <summary>
		/// Gets or sets the alternate local IP address of the ethernet interface.
		/// </summary>
		public IPAddress AlternateIPAddress
		{
			get { return _alternateIPAddress.ToIPAddress(); }
			set { _alternateIPAddress = value.ToUInt(); }
		}

		/// <summary>
		/// Gets or sets the alternate default gateway of the ethernet interface.
		/// </summary>
		public IPAddress AlternateDefaultGateway
		{
			get { return _alternateDefaultGateway.ToIPAddress(); }
			set { _alternateDefaultGateway = value.ToUInt(); }
		}

		/// <summary>
		/// Gets or sets the alternate subnet mask of the ethernet interface.
		/// </summary>
		public uint AlternateSubnetMask
		{
			get { return _alternateSubnetMask; }
			set { _alternateSubnetMask = value; }
		}

		/// <summary>
		/// Gets or sets the preferred DNS server IP address of the ethernet interface.
		/// </summary>
		public IPAddress PreferredDnsServerAddress
		{
			get { return _preferredDnsServerAddress.ToIPAddress(); }
			set { _preferredDnsServerAddress = value.ToUInt(); }
		}

		/// <summary>
		/// Gets or sets the alternate DNS server IP address of the ethernet interface.
		/// </summary>
		public IPAddress AlternateDnsServerAddress
		{
			get { return _alternateDnsServerAddress.ToIPAddress(); }
			set { _alternateDnsServerAddress = value.ToUInt(); }
		}

		/// <summary>
		/// Serializes the member variables of this object into a stream.
		/// </summary>
		/// <param name="stream">The stream to serialize the object to.</param>
		public void Serialize(Stream stream)
		{
			// The name slot is 17 bytes, followed by three 4-byte addresses, 2 bytes of flags,
			// then five more 4-byte addresses: 17 + 12 + 2 + 20 = 51 bytes.
			Structure.SerializeString(stream, _netBiosName, NetBiosNameLength);
			Structure.SerializeInt(stream, _localIpAddress, typeof(uint));
			Structure.SerializeInt(stream, _defaultGateway, typeof(uint));
			Structure.SerializeInt(stream, _subnetMask, typeof(uint));
			// Flags sit on the wire as a ushort between the subnet mask and the alternate address;
			// their width must stay 2 bytes to keep the later addresses aligned.
			Structure.SerializeInt(stream, _flags, typeof(ushort));
			Structure.SerializeInt(stream, _alternateIPAddress, typeof(uint));
			Structure.SerializeInt(stream, _alternateDefaultGateway, typeof(uint));
			Structure.SerializeInt(stream, _alternateSubnetMask, typeof(uint));
			Structure.SerializeInt(stream, _preferredDnsServerAddress, typeof(uint));
			Structure.SerializeInt(stream, _alternateDnsServerAddress, typeof(uint));
		}

		/// <summary>
		/// Deserializes the member variables of this object from a stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize the object from.</param>
		public void Deserialize(Stream stream)
		{
			// Must consume the same 51 bytes in the same order as Serialize.
			_netBiosName = Structure.DeserializeString(stream, NetBiosNameLength);
			_localIpAddress = Structure.DeserializeInt<uint>(stream, typeof(uint));
			_defaultGateway = Structure.DeserializeInt<uint>(stream, typeof(uint));
			_subnetMask = Structure.DeserializeInt<uint>(stream, typeof(uint));
			_flags = Structure.DeserializeInt<EthernetConfigurationFlags>(stream, typeof(ushort));
			_alternateIPAddress = Structure.DeserializeInt<uint>(stream, typeof(uint));
			_alternateDefaultGateway = Structure.DeserializeInt<uint>(stream, typeof(uint));
			_alternateSubnetMask = Structure.DeserializeInt<uint>(stream, typeof(uint));
			_preferredDnsServerAddress = Structure.DeserializeInt<uint>(stream, typeof(uint));
			_alternateDnsServerAddress = Structure.DeserializeInt<uint>(stream, typeof(uint));
		}

		public void Init()
		{
			Structure.InitFields<EthernetOptions>(this);
		}
	}
}
