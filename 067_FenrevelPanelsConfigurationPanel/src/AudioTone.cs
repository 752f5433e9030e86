/*
 * Byte codes for the tone patterns an audio step can select, numbered from zero in declaration
 * order, so Temporal_3_1000 is 0 and HiLo is 13.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public enum AudioTone : byte
    {
        Temporal_3_1000,
        Temporal_3_520,
        Temporal_3_WHOOP,
        Temporal_4_1000,
        Temporal_4_520,
        Steady1000,
        Steady520,
        SlowWhoop,
        MedWhoop,
        FastWhoop,
        March,
        California,
        Alert,
        HiLo
    }
}
