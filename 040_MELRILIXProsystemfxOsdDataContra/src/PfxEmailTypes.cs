/*
 * Email categories numbered from 1, so the enum default of 0 is none of them.
 */
namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    public enum PfxEmailTypes
    {
        WELCOME = 1,
        PRODUCT_WELCOME = 2,
        ORDER_ACK = 3,
        RELEASE_NOTI = 4
    }
}
