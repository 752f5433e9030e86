/*
 * Holds one building entry of the network definition: a name limited by BuildingNameLength (17), a
 * flag set and a reserved word. Serialize and Deserialize use the same order and widths.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class BuildingDefinition : IFlashSerializable
{
    public const int BuildingNameLength = 17;

    private string _buildingName;
    private NetworkBuildingFlags _flags;
    private ushort _reserved;

    public string BuildingName
    {
        get { return _buildingName; }
        set { _buildingName = value; }
    }

    public NetworkBuildingFlags Flags
    {
        get { return _flags; }
        set { _flags = value; }
    }

    public ushort Reserved
    {
        get { return _reserved; }
        set { _reserved = value; }
    }

    public void Serialize(Stream stream)
    {
        stream.SerializeString(_buildingName, BuildingDefinition.BuildingNameLength);
        // The flags enum is stored in two bytes, so only values that fit a ushort survive a round
        // trip.
        stream.SerializeInt(_flags, typeof(ushort));
        stream.SerializeInt(_reserved, typeof(ushort));
    }

    public void Deserialize(Stream stream)
    {
        _buildingName = stream.DeserializeString(BuildingDefinition.BuildingNameLength);
        _flags = stream.DeserializeInt<NetworkBuildingFlags>(typeof(ushort));
        _reserved = stream.DeserializeInt<ushort>(typeof(ushort));
    }

    public void Init()
    {
        this.InitFields();
    }
}
