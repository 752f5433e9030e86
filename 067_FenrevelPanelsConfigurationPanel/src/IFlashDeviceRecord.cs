/*
 * A flash record that also carries a PDeviceFlashHeader describing its device.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public interface IFlashDeviceRecord : IFlashRecord, IFlashSerializable
    {
        PDeviceFlashHeader DeviceHeader { get; set; }
    }
}
