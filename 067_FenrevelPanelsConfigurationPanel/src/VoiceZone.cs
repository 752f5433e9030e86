/*
 * Holds one voice zone entry: a parent zone number, flags, an audio pattern number and a reserved
 * block of ten uints, all written and read in that order.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class VoiceZone : IFlashSerializable
{
    public const int ReservedSize = 10;

    private ushort _parentZone;
    private VoiceZoneFlags _flags;
    private ushort _audioPattern;
    private uint[] _reservedBytes;

    public ushort ParentZone
    {
        get { return _parentZone; }
        set { _parentZone = value; }
    }

    public VoiceZoneFlags Flags
    {
        get { return _flags; }
        set { _flags = value; }
    }

    public ushort AudioPattern
    {
        // This is a plain ushort value, not a reference to an AudioPattern instance.
        get { return _audioPattern; }
        set { _audioPattern = value; }
    }

    public uint[] ReservedBytes
    {
        get { return _reservedBytes; }
        set { _reservedBytes = value; }
    }

    public void Serialize(Stream stream)
    {
        stream.SerializeInt(_parentZone, typeof(ushort));
        // Flags are stored in two bytes, so only ushort-sized values round-trip.
        stream.SerializeInt(_flags, typeof(ushort));
        stream.SerializeInt(_audioPattern, typeof(ushort));
        // Ten four-byte entries, forty bytes in all, close the entry. Deserialize reads the same
        // count.
        stream.SerializeIntArray(_reservedBytes, VoiceZone.ReservedSize, typeof(uint));
    }

    public void Deserialize(Stream stream)
    {
        _parentZone = stream.DeserializeInt<ushort>(typeof(ushort));
        _flags = stream.DeserializeInt<VoiceZoneFlags>(typeof(ushort));
        _audioPattern = stream.DeserializeInt<ushort>(typeof(ushort));
        _reservedBytes = stream.DeserializeIntArray<uint>(VoiceZone.ReservedSize, typeof(uint));
    }

    public void Init()
    {
        this.InitFields();
    }
}
