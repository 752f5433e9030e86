/*
 * Defines an option block with nested Ethernet settings. Vm1000Options writes five one-byte values
 * and a two-byte timeout. It then hands the same stream to its Vm1000EthernetOptions and finishes
 * with a ten-entry reserved block. Deserialize follows that exact order and builds a fresh
 * Vm1000EthernetOptions before reading into it. The Ethernet options store every address and mask
 * as a raw 32-bit integer. Some are exposed through IPAddress properties that convert on each
 * access. The block ends with a four-entry port speed array.
 */
using System.IO;
using System.Net;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class Vm1000EthernetOptions : IFlashSerializable
{
    public const int NetBIOSNameLength = 17;
    /// <summary>
    /// MaximumPorts fixes the number of port speed entries, each stored as one byte.
    /// </summary>
    public const int MaximumPorts = 4;

    private string _netBiosName;
    /// <summary>
    /// Addresses are kept as uint so they serialize as four-byte integers; the IPAddress properties
    /// convert only when read or set.
    /// </summary>
    private uint _localIP;
    private uint _defaultGateway;
    /// <summary>
    /// Unlike the addresses, the subnet mask stays a plain uint in both the field and its property.
    /// </summary>
    private uint _networkSubmask;
    private EthernetConfigurationFlags _flags;
    private uint _alternateIP;
    private uint _alternateDefaultGateway;
    private uint _alternateSubmask;
    private uint _preferredDnsServerAddress;
    private uint _alternateDnsServerAddress;
    private PortSpeed[] _portSpeed;

    public string NetBiosName
    {
        get { return _netBiosName; }
        set { _netBiosName = value; }
    }

    /// <summary>
    /// The getter returns a new IPAddress built from the stored integer, and the setter stores the
    /// result of ToUInt on the given value.
    /// </summary>
    public IPAddress LocalIP
    {
        get { return _localIP.ToIPAddress(); }
        set { _localIP = value.ToUInt(); }
    }

    public IPAddress DefaultGateway
    {
        get { return _defaultGateway.ToIPAddress(); }
        set { _defaultGateway = value.ToUInt(); }
    }

    public uint NetworkSubmask
    {
        get { return _networkSubmask; }
        set { _networkSubmask = value; }
    }

    public EthernetConfigurationFlags Flags
    {
        get { return _flags; }
        set { _flags = value; }
    }

    private IPAddress AlternateIP
    {
        get { return _alternateIP.ToIPAddress(); }
        set { _alternateIP = value.ToUInt(); }
    }

    private IPAddress AlternateDefaultGateway
    {
        get { return _alternateDefaultGateway.ToIPAddress(); }
        set { _alternateDefaultGateway = value.ToUInt(); }
    }

    private uint AlternateSubmask
    {
        get { return _alternateSubmask; }
        set { _alternateSubmask = value; }
    }

    private IPAddress PreferredDnsServerAddress
    {
        get { return _preferredDnsServerAddress.ToIPAddress(); }
        set { _preferredDnsServerAddress = value.ToUInt(); }
    }

    private IPAddress AlternateDnsServerAddress
    {
        get { return _alternateDnsServerAddress.ToIPAddress(); }
        set { _alternateDnsServerAddress = value.ToUInt(); }
    }

    private PortSpeed[] PortSpeed
    {
        get { return _portSpeed; }
        set { _portSpeed = value; }
    }

    public void Serialize(Stream stream)
    {
        // This order is the flash layout: the name, the local address, gateway and mask, the
        // flags, the five alternate and DNS words, then the port speeds. Deserialize must match it
        // field for field.
        stream.SerializeString(_netBiosName, Vm1000EthernetOptions.NetBIOSNameLength);
        stream.SerializeInt(_localIP, typeof(uint));
        stream.SerializeInt(_defaultGateway, typeof(uint));
        stream.SerializeInt(_networkSubmask, typeof(uint));
        // Flags take two bytes, so only ushort-sized values round-trip.
        stream.SerializeInt(_flags, typeof(ushort));
        stream.SerializeInt(_alternateIP, typeof(uint));
        stream.SerializeInt(_alternateDefaultGateway, typeof(uint));
        stream.SerializeInt(_alternateSubmask, typeof(uint));
        stream.SerializeInt(_preferredDnsServerAddress, typeof(uint));
        stream.SerializeInt(_alternateDnsServerAddress, typeof(uint));
        stream.SerializeIntArray(_portSpeed, Vm1000EthernetOptions.MaximumPorts, typeof(byte));
    }

    public void Deserialize(Stream stream)
    {
        _netBiosName = stream.DeserializeString(Vm1000EthernetOptions.NetBIOSNameLength);
        _localIP = stream.DeserializeInt<uint>(typeof(uint));
        _defaultGateway = stream.DeserializeInt<uint>(typeof(uint));
        _networkSubmask = stream.DeserializeInt<uint>(typeof(uint));
        _flags = stream.DeserializeInt<EthernetConfigurationFlags>(typeof(ushort));
        _alternateIP = stream.DeserializeInt<uint>(typeof(uint));
        _alternateDefaultGateway = stream.DeserializeInt<uint>(typeof(uint));
        _alternateSubmask = stream.DeserializeInt<uint>(typeof(uint));
        _preferredDnsServerAddress = stream.DeserializeInt<uint>(typeof(uint));
        _alternateDnsServerAddress = stream.DeserializeInt<uint>(typeof(uint));
        // Each port speed is read as a single byte into the PortSpeed enum array.
        _portSpeed = stream.DeserializeIntArray<PortSpeed>(Vm1000EthernetOptions.MaximumPorts, typeof(byte));
    }

    public void Init()
    {
        this.InitFields();
    }
}

public sealed class Vm1000Options : IFlashSerializable
{
    /// <summary>
    /// Ten reserved uint entries, which is forty bytes after the Ethernet block.
    /// </summary>
    public const int ReservedSize = 10;

    /// <summary>
    /// Sb24Flags is stored in a single byte, so values above 255 do not fit in its flash slot.
    /// </summary>
    private Sb24Flags _mask;
    private byte _priority;
    private byte _microphoneGain;
    private byte _auxGain;
    private VlinkClassAFlags _vlinkClassA;
    private ushort _microPhoneTimeout;
    private Vm1000EthernetOptions _ethernet;
    private uint[] _reservedBytes;

    public Sb24Flags Mask
    {
        get { return _mask; }
        set { _mask = value; }
    }

    public byte Priority
    {
        get { return _priority; }
        set { _priority = value; }
    }

    public byte MicrophoneGain
    {
        get { return _microphoneGain; }
        set { _microphoneGain = value; }
    }

    public byte AuxGain
    {
        get { return _auxGain; }
        set { _auxGain = value; }
    }

    public VlinkClassAFlags VlinkClassA
    {
        get { return _vlinkClassA; }
        set { _vlinkClassA = value; }
    }

    public ushort MicrophoneTimeout
    {
        get { return _microPhoneTimeout; }
        set { _microPhoneTimeout = value; }
    }

    public Vm1000EthernetOptions Ethernet
    {
        get { return _ethernet; }
        set { _ethernet = value; }
    }

    public uint[] ReservedBytes
    {
        get { return _reservedBytes; }
        set { _reservedBytes = value; }
    }

    public void Serialize(Stream stream)
    {
        stream.SerializeInt(_mask, typeof(byte));
        stream.SerializeInt(_priority, typeof(byte));
        stream.SerializeInt(_microphoneGain, typeof(byte));
        stream.SerializeInt(_auxGain, typeof(byte));
        stream.SerializeInt(_vlinkClassA, typeof(byte));
        stream.SerializeInt(_microPhoneTimeout, typeof(ushort));
        // The nested Ethernet block is written in place, between the timeout and the reserved
        // words, with no header or length of its own. _ethernet must therefore be non-null when
        // Serialize runs.
        _ethernet.Serialize(stream);
        stream.SerializeIntArray(_reservedBytes, Vm1000Options.ReservedSize, typeof(uint));
    }

    public void Deserialize(Stream stream)
    {
        _mask = stream.DeserializeInt<Sb24Flags>(typeof(byte));
        _priority = stream.DeserializeInt<byte>(typeof(byte));
        _microphoneGain = stream.DeserializeInt<byte>(typeof(byte));
        _auxGain = stream.DeserializeInt<byte>(typeof(byte));
        _vlinkClassA = stream.DeserializeInt<VlinkClassAFlags>(typeof(byte));
        _microPhoneTimeout = stream.DeserializeInt<ushort>(typeof(ushort));
        // A new instance is created before reading, so any previous Ethernet object is replaced
        // rather than filled in.
        _ethernet = new Vm1000EthernetOptions();
        _ethernet.Deserialize(stream);
        // The reserved block is read as ten four-byte entries, matching Serialize.
        _reservedBytes = stream.DeserializeIntArray<uint>(Vm1000Options.ReservedSize, typeof(uint));
    }

    public void Init()
    {
        this.InitFields();
    }
}
