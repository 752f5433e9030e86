namespace Melrilix.Prosystemfx.Osd.Common
{
    /// <summary>
    /// WCF Service name.
    /// </summary>
    public enum ServiceName : int
    {
        /// <summary>
        /// OnlineSoftware Service.
        /// </summary>
        OnlineSoftware = 0,
    }
}
