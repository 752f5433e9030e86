/*
 * Defines the zone building reference flash record. ZoneBuildingReference writes its header and
 * then ReferenceCount (1) PanelReference entries. Each PanelReference is a two-byte zone number
 * followed by a 32-byte building reference mask. Deserialize recreates the header and the entries
 * in that same order.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class PanelReference : IFlashSerializable
{
    private ushort _zone;
    private byte[] _buildingReferenceMask;

    public ushort Zone
    {
        get { return _zone; }
        set { _zone = value; }
    }

    public byte[] BuildingReferenceMask
    {
        get { return _buildingReferenceMask; }
        set { _buildingReferenceMask = value; }
    }

    public void Serialize(Stream stream)
    {
        stream.SerializeInt(_zone, typeof(ushort));
        // The mask count 32 is a literal shared with Deserialize and Init, so all three must
        // agree.
        stream.SerializeIntArray(_buildingReferenceMask, 32, typeof(byte));
    }

    public void Deserialize(Stream stream)
    {
        _zone = stream.DeserializeInt<ushort>(typeof(ushort));
        _buildingReferenceMask = stream.DeserializeIntArray<byte>(32, typeof(byte));
    }

    public void Init()
    {
        this.InitFields();
        // Allocates the 32-byte mask so that a new entry has a full block to serialize.
        BuildingReferenceMask = new byte[32];
    }
}

public sealed class ZoneBuildingReference : IFlashRecord
{
    public const int ReferenceCount = 1;

    private FlashHeader _header;
    private PanelReference[] _panelReferences;

    public FlashHeader Header
    {
        get { return _header; }
        set { _header = value; }
    }

    public PanelReference[] PanelReferences
    {
        get { return _panelReferences; }
        set { _panelReferences = value; }
    }

    public void Serialize(Stream stream)
    {
        _header.Serialize(stream);
        stream.SerializeArray(_panelReferences, ZoneBuildingReference.ReferenceCount);
    }

    public void Deserialize(Stream stream)
    {
        _header = new FlashHeader();
        // The header is read before the entries because Serialize writes it first.
        _header.Deserialize(stream);

        _panelReferences = stream.DeserializeArray<PanelReference>(ZoneBuildingReference.ReferenceCount);
    }

    public void Init()
    {
        this.InitFields();
        // Allocates ReferenceCount entries, matching the count that Serialize and Deserialize use.
        PanelReferences = Structure.NewArray<PanelReference>(ZoneBuildingReference.ReferenceCount);
    }
}
