/*
 * Holds one pseudo point entry: a name, a zone number, a zone style, a panel id, a flag byte and
 * two ushort zone assignment values. Every field is written and read in declaration order with an
 * explicit width. The name length is the literal 21 in both methods rather than a named constant.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class PseudoPointData : IFlashSerializable
{
    private string _name;
    private ushort _zoneNumber;
    private ZoneStyle _zoneStyle;
    private byte _panelId;
    private byte _flags;
    private ushort _zoneAssignmentCount;
    private ushort _zoneAssignmentIndex;

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public ushort ZoneNumber
    {
        get { return _zoneNumber; }
        set { _zoneNumber = value; }
    }

    public ZoneStyle ZoneStyle
    {
        get { return _zoneStyle; }
        set { _zoneStyle = value; }
    }

    public byte PanelId
    {
        get { return _panelId; }
        set { _panelId = value; }
    }

    public byte Flags
    {
        get { return _flags; }
        set { _flags = value; }
    }

    public ushort ZoneAssignmentCount
    {
        get { return _zoneAssignmentCount; }
        set { _zoneAssignmentCount = value; }
    }

    public ushort ZoneAssignmentIndex
    {
        get { return _zoneAssignmentIndex; }
        set { _zoneAssignmentIndex = value; }
    }

    public void Serialize(Stream stream)
    {
        // The value 21 equals AudioPattern.StandardTextLength but is written as a literal, so this
        // and the 21 in Deserialize must change together.
        stream.SerializeString(_name, 21);
        stream.SerializeInt(_zoneNumber, typeof(ushort));
        // ZoneStyle is narrowed to one byte on flash, so only enum values up to 255 fit.
        stream.SerializeInt(_zoneStyle, typeof(byte));
        stream.SerializeInt(_panelId, typeof(byte));
        stream.SerializeInt(_flags, typeof(byte));
        // The two trailing ushorts are written count first, then index, and Deserialize reads them
        // in that same order.
        stream.SerializeInt(_zoneAssignmentCount, typeof(ushort));
        stream.SerializeInt(_zoneAssignmentIndex, typeof(ushort));
    }

    public void Deserialize(Stream stream)
    {
        _name = stream.DeserializeString(21);
        _zoneNumber = stream.DeserializeInt<ushort>(typeof(ushort));
        _zoneStyle = stream.DeserializeInt<ZoneStyle>(typeof(byte));
        _panelId = stream.DeserializeInt<byte>(typeof(byte));
        _flags = stream.DeserializeInt<byte>(typeof(byte));
        _zoneAssignmentCount = stream.DeserializeInt<ushort>(typeof(ushort));
        _zoneAssignmentIndex = stream.DeserializeInt<ushort>(typeof(ushort));
    }

    public void Init()
    {
        // There are no arrays to allocate, because every field is a scalar or the name string.
        this.InitFields();
    }
}
