/*
 * Byte code for IP dialer encryption: zero turns it off, and 1 to 3 select 128, 192 or 256.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public enum IPDialerTargetEncryption : byte
    {
        Disabled = 0x00,
        Enabled128 = 0x01,
        Enabled192 = 0x02,
        Enabled256 = 0x03
    }
}
