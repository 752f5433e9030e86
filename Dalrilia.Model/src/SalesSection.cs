namespace Dalrilia.Model
{
    /// <summary>A department's sales section (Add Department makes one below the department).</summary>
    public partial class SalesSection : CustomizableAddableSection
    {
    }
}
