namespace Dalrilia.Model
{
    /// <summary>A department's cost section (Add Department makes one below the department).</summary>
    public partial class CostSection : CustomizableAddableSection
    {
    }
}
