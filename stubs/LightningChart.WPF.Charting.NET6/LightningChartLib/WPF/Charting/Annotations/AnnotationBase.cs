// Stand-in for the LightningChart WPF charting library (a renderer, not served): the base of the chart's
// annotations (text boxes and arrows drawn over a view), which keeps what the code sets and draws nothing.
namespace LightningChartLib.WPF.Charting.Annotations
{
    public abstract class AnnotationBase
    {
        public bool Visible { get; set; } = true;
    }
}
