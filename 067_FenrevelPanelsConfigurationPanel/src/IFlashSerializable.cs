/*
 * Contract for objects that set their own defaults, write themselves to a stream, and read
 * themselves back.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public interface IFlashSerializable
    {
        void Init();

        void Serialize(Stream stream);
        void Deserialize(Stream stream);
    }
}
