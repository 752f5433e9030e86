/*
 * Represents the pseudo point flash record: a device header followed by a fixed array of
 * NumberOfPoints (1) PseudoPointData entries.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class PseudoPoints : IFlashDeviceRecord
{
    public const int NumberOfPoints = 1;

    private PDeviceFlashHeader _deviceHeader;
    private PseudoPointData[] _pseudoPointData;

    /// <summary>
    /// Header has no field of its own and passes through to DeviceHeader, so DeviceHeader must be
    /// non-null before Header is read or set.
    /// </summary>
    public FlashHeader Header
    {
        get { return _deviceHeader.Header; }
        set { _deviceHeader.Header = value; }
    }

    public PDeviceFlashHeader DeviceHeader
    {
        get { return _deviceHeader; }
        set { _deviceHeader = value; }
    }

    public PseudoPointData[] PseudoPointData
    {
        get { return _pseudoPointData; }
        set { _pseudoPointData = value; }
    }

    public void Serialize(Stream stream)
    {
        _deviceHeader.Serialize(stream);
        // The count is the literal 1 here and in Deserialize, equal to NumberOfPoints.
        stream.SerializeArray(_pseudoPointData, 1);
    }

    public void Deserialize(Stream stream)
    {
        _deviceHeader = new PDeviceFlashHeader();
        _deviceHeader.Deserialize(stream);

        _pseudoPointData = stream.DeserializeArray<PseudoPointData>(1);
    }

    public void Init()
    {
        this.InitFields();
        this.PseudoPointData = Structure.NewArray<PseudoPointData>(PseudoPoints.NumberOfPoints);
    }
}
