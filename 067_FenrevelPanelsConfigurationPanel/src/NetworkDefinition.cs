/*
 * Represents the network definition flash record, written in this order: a header, the server and
 * client ports, a reserved block of ReservedSize (64) ushorts, then fixed tables of 250 panel
 * definitions and 250 building definitions. Serialize and Deserialize walk the same sequence.
 * PanelDefinition and BuildingDefinition each handle their own fields. Init allocates both tables
 * at their maximum sizes.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class NetworkDefinition : IFlashRecord
{
    public const int DefaultServerPort = 40001;
    public const int DefaultClientPort = 40000;
    /// <summary>
    /// These table sizes are used both when writing and when reading, so changing either one
    /// changes the record layout.
    /// </summary>
    public const int NetworkPanelMax = 250;
    public const int NetworkBuildingMax = 250;
    public const int NetworkPanelIdMax = 251;
    public const int ReservedSize = 64;

    private FlashHeader _header;
    private ushort _serverPort;
    private ushort _clientPort;
    private ushort[] _unused;
    private PanelDefinition[] _panels;
    private BuildingDefinition[] _buildings;

    public FlashHeader Header
    {
        get { return _header; }
        set { _header = value; }
    }

    public ushort ServerPort
    {
        get { return _serverPort; }
        set { _serverPort = value; }
    }

    public ushort ClientPort
    {
        get { return _clientPort; }
        set { _clientPort = value; }
    }

    public ushort[] Unused
    {
        get { return _unused; }
        set { _unused = value; }
    }
    public PanelDefinition[] Panels
    {
        get { return _panels; }
        set { _panels = value; }
    }

    public BuildingDefinition[] Buildings
    {
        get { return _buildings; }
        set { _buildings = value; }
    }

    public void Serialize(Stream stream)
    {
        _header.Serialize(stream);
        stream.SerializeInt(_serverPort, typeof(ushort));
        stream.SerializeInt(_clientPort, typeof(ushort));
        // ReservedSize fixes this block at 64 two-byte entries in both directions.
        stream.SerializeIntArray(_unused, ReservedSize, typeof(ushort));
        stream.SerializeArray(_panels, NetworkPanelMax);
        stream.SerializeArray(_buildings, NetworkBuildingMax);
    }

    public void Deserialize(Stream stream)
    {
        // A new header is created before reading, so loading does not require prior Init.
        _header = new FlashHeader();
        _header.Deserialize(stream);

        _serverPort = stream.DeserializeInt<ushort>(typeof(ushort));
        _clientPort = stream.DeserializeInt<ushort>(typeof(ushort));
        _unused = stream.DeserializeIntArray<ushort>(ReservedSize, typeof(ushort));
        _panels = stream.DeserializeArray<PanelDefinition>(NetworkPanelMax);
        _buildings = stream.DeserializeArray<BuildingDefinition>(NetworkBuildingMax);
    }

    public void Init()
    {
        this.InitFields();
        // Both tables are allocated at 250 entries, the counts that Serialize passes for them.
        this.Panels = Structure.NewArray<PanelDefinition>(NetworkPanelMax);
        this._buildings = Structure.NewArray<BuildingDefinition>(NetworkBuildingMax);
    }
}
