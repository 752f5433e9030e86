/*
 * Defines two flash records with one shared layout: a header followed by a fixed array of
 * PanelAssignmentList entries. NetworkDialerPanels holds 20 lists and NetworkIPDialerPanels holds
 * 64. Each type repeats its count as a literal in Serialize, Deserialize and Init, so all three
 * places must change together.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class NetworkDialerPanels : IFlashRecord
{
    private FlashHeader _header;
    private PanelAssignmentList[] _panels;

    public FlashHeader Header
    {
        get { return _header; }
        set { _header = value; }
    }

    public PanelAssignmentList[] Panels
    {
        get { return _panels; }
        set { _panels = value; }
    }

    public void Serialize(Stream stream)
    {
        _header.Serialize(stream);
        // The count 20 is a literal here, in Deserialize and in Init. If these disagreed, reading
        // would stop short or run past this record's data.
        stream.SerializeArray(_panels, 20);
    }

    public void Deserialize(Stream stream)
    {
        _header = new FlashHeader();
        _header.Deserialize(stream);

        _panels = stream.DeserializeArray<PanelAssignmentList>(20);
    }

    public void Init()
    {
        this.InitFields();
        this.Panels = Structure.NewArray<PanelAssignmentList>(20);
    }
}

public sealed class NetworkIPDialerPanels : IFlashRecord
{
    private FlashHeader _header;
    private PanelAssignmentList[] _panels;

    public FlashHeader Header
    {
        get { return _header; }
        set { _header = value; }
    }

    public PanelAssignmentList[] Panels
    {
        get { return _panels; }
        set { _panels = value; }
    }

    public void Serialize(Stream stream)
    {
        _header.Serialize(stream);
        // This record holds 64 lists where NetworkDialerPanels holds 20; the format of each list
        // is identical.
        stream.SerializeArray(_panels, 64);
    }

    public void Deserialize(Stream stream)
    {
        _header = new FlashHeader();
        _header.Deserialize(stream);

        _panels = stream.DeserializeArray<PanelAssignmentList>(64);
    }

    public void Init()
    {
        this.InitFields();
        this.Panels = Structure.NewArray<PanelAssignmentList>(64);
    }
}
