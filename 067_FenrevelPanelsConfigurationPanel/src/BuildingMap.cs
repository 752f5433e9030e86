/*
 * Wraps one fixed block of 32 byte-sized building assignments, written and read as exactly 32
 * entries.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class BuildingMap : IFlashSerializable
{
    private byte[] _buildingAssignments;

    public byte[] BuildingAssignments
    {
        get { return _buildingAssignments; }
        set { _buildingAssignments = value; }
    }

    public void Serialize(Stream stream)
    {
        stream.SerializeIntArray(_buildingAssignments, 32, typeof(byte));
    }

    public void Deserialize(Stream stream)
    {
        _buildingAssignments = stream.DeserializeIntArray<byte>(32, typeof(byte));
    }

    public void Init()
    {
        this.InitFields();
        // Allocates the 32 entries that Serialize and Deserialize pass as a fixed count.
        BuildingAssignments = new byte[32];
    }
}
