/*
 * Byte-sized command codes for the steps of an audio sequence: pause, message or tone playback,
 * and segment start and end markers.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public enum AudioCommand : byte
    {
        Pause,
        PlayMessageFile,
        PlaySynthesizedTone,
        PlayToneFile,
        StartSegment,
        EndSegment
    }
}
