namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// Disabled is 0; the other values follow in list order.
    /// </summary>
    public enum Frequency : byte
    {
        Disabled = 0,
        Daily,
        Weekly,
        Monthly,
        Yearly
    }
}
