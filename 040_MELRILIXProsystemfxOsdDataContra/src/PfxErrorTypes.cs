/*
 * Error severity levels numbered 1 to 3, with None as the lowest.
 */
namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    public enum PfxErrorTypes
    {
        None = 1,
        Warning = 2,
        Critical = 3 
    }
}
