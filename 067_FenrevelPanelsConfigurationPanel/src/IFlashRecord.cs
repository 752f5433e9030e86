/*
 * A serializable flash record that exposes its FlashHeader for reading and replacement.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public interface IFlashRecord : IFlashSerializable
    {
        FlashHeader Header { get; set; }
    }
}
