namespace Dalrilia.Model
{
    /// <summary>How a consolidation adds its forecasts up.</summary>
    public class ConsolidationOptions
    {
        public ConsolidationType ConsolidationType { get; set; }
    }
}
