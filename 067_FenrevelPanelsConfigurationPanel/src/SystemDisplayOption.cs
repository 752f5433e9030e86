/*
 * Byte selector for what the system display shows, one of four exclusive values from 0 to 3 rather
 * than flags.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum SystemDisplayOption : byte {
        DisplayEventCounters = 0x00,
        DisplayInitialEvent = 0x01,
        DisplayNewestEvent = 0x02,
        DisplayUsCanadaMode = 0x03
    }
}
