/*
 * A device record that also exposes its array of point entries for reading and replacement.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public interface IFlashDeviceWithPointsRecord : IFlashDeviceRecord, IFlashRecord
    {
        PointData[] Points { get; set; }
    }
}
