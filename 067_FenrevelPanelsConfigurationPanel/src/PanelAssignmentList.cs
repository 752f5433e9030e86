/*
 * Wraps one fixed block of 32 byte-sized panel assignments, the entry type used by both dialer
 * panel records.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class PanelAssignmentList : IFlashSerializable
{
    private byte[] _panelAssignments;

    public byte[] PanelAssignments
    {
        get { return _panelAssignments; }
        set { _panelAssignments = value; }
    }

    public void Serialize(Stream stream)
    {
        stream.SerializeIntArray(_panelAssignments, 32, typeof(byte));
    }

    public void Deserialize(Stream stream)
    {
        _panelAssignments = stream.DeserializeIntArray<byte>(32, typeof(byte));
    }

    public void Init()
    {
        this.InitFields();
        // Allocates the 32 entries that the fixed-count serializers expect.
        PanelAssignments = new byte[32];
    }
}
