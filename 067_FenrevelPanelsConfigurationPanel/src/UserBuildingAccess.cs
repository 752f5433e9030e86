/*
 * Represents the user building access flash record: a header followed by 10 BuildingMap entries,
 * each a 32-byte assignment block.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class UserBuildingAccess : IFlashRecord
{
    private FlashHeader _header;
    private BuildingMap[] _buildingMaps;

    public FlashHeader Header
    {
        get { return _header; }
        set { _header = value; }
    }

    public BuildingMap[] BuildingMaps
    {
        get { return _buildingMaps; }
        set { _buildingMaps = value; }
    }

    public void Serialize(Stream stream)
    {
        _header.Serialize(stream);
        // The count 10 is a literal repeated in Deserialize and Init, and all three must agree.
        stream.SerializeArray(_buildingMaps, 10);
    }

    public void Deserialize(Stream stream)
    {
        _header = new FlashHeader();
        _header.Deserialize(stream);

        _buildingMaps = stream.DeserializeArray<BuildingMap>(10);
    }

    public void Init()
    {
        this.InitFields();
        BuildingMaps = Structure.NewArray<BuildingMap>(10);
    }
}
