/*
 * Describes one panel in the network definition table: a name, a building assignment, a 32-byte
 * reporting mask, flags, a stored IP address and a reserved word. The address lives as a 32-bit
 * integer and is converted to and from IPAddress only through the LocalIPCopy property. Serialize
 * and Deserialize keep the same field order and widths.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class PanelDefinition : IFlashSerializable
{
    public const int PanelNameLength = 17;
    /// <summary>
    /// Equals the 32 entries used by BuildingMap and PanelAssignmentList.
    /// </summary>
    public const int BuildingMapSize = 32;

    private string _panelName;
    private byte _buildingAssignment;
    private byte[] _reportingMask;
    private NetworkPanelFlags _flags;
    private uint _localIPCopy;
    private ushort _reserved;

    public string PanelName
    {
        get { return _panelName; }
        set { _panelName = value; }
    }

    public byte BuildingAssignment
    {
        get { return _buildingAssignment; }
        set { _buildingAssignment = value; }
    }

    public byte[] ReportingMask
    {
        get { return _reportingMask; }
        set { _reportingMask = value; }
    }

    public NetworkPanelFlags Flags
    {
        get { return _flags; }
        set { _flags = value; }
    }

    /// <summary>
    /// Each get builds a new IPAddress from the stored uint through ToIPAddress. Each set replaces
    /// the uint through ToUInt, so the conversion rules are those helpers'.
    /// </summary>
    public System.Net.IPAddress LocalIPCopy
    {
        get { return _localIPCopy.ToIPAddress(); }
        set { _localIPCopy = value.ToUInt(); }
    }

    public ushort Reserved
    {
        get { return _reserved; }
        set { _reserved = value; }
    }

    public void Serialize(Stream stream)
    {
        stream.SerializeString(_panelName, PanelDefinition.PanelNameLength);
        stream.SerializeInt(_buildingAssignment, typeof(byte));
        stream.SerializeIntArray(_reportingMask, PanelDefinition.BuildingMapSize, typeof(byte));
        stream.SerializeInt(_flags, typeof(ushort));
        // The address goes out as its raw four-byte integer, not as an IPAddress.
        stream.SerializeInt(_localIPCopy, typeof(uint));
        stream.SerializeInt(_reserved, typeof(ushort));
    }

    public void Deserialize(Stream stream)
    {
        _panelName = stream.DeserializeString(PanelDefinition.PanelNameLength);
        _buildingAssignment = stream.DeserializeInt<byte>(typeof(byte));
        _reportingMask = stream.DeserializeIntArray<byte>(PanelDefinition.BuildingMapSize, typeof(byte));
        _flags = stream.DeserializeInt<NetworkPanelFlags>(typeof(ushort));
        _localIPCopy = stream.DeserializeInt<uint>(typeof(uint));
        _reserved = stream.DeserializeInt<ushort>(typeof(ushort));
    }

    public void Init()
    {
        this.InitFields();
        // Only the reporting mask is allocated here; it is the only array field of this type.
        this._reportingMask = new byte[BuildingMapSize];
    }
}
