namespace Dalrilia.Model
{
    /// <summary>A country or region a forecast is made for (its name, and a short name such as "GB").</summary>
    public partial class Region : ForecastEntity
    {
        public string ShortName { get; set; }
    }
}
