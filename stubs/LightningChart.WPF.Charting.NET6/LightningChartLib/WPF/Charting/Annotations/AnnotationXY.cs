// Stand-in for the LightningChart WPF charting library (a renderer, not served): a text or image
// annotation over the XY view, which keeps what the code sets and draws nothing.
namespace LightningChartLib.WPF.Charting.Annotations
{
    using LightningChartLib.WPF.Charting.Axes;
    using LightningChartLib.WPF.Charting.Views.ViewXY;

    public class AnnotationXY : AnnotationBase
    {
        public AnnotationXY()
        {
        }

        public AnnotationXY(ViewXY owner, AxisX axisX, AxisY axisY)
        {
        }

        public string Text { get; set; }
        public Fill Fill { get; set; } = new Fill();
        public ChartTitle TextStyle { get; } = new ChartTitle();
        public AnnotationStyle Style { get; set; }
        public AnnotationXYSizing Sizing { get; set; }
        public CoordinateSystem LocationCoordinateSystem { get; set; }
        /// <summary>The position in pixels when LocationCoordinateSystem is ScreenSpace.</summary>
        public PointXY LocationScreenCoords { get; } = new PointXY();
        public SizeDoubleXY SizeScreenCoords { get; set; }
        public PointDoubleXY Anchor { get; set; }
        public bool BorderVisible { get; set; } = true;
        public bool AllowUserInteraction { get; set; }
        public LightningChartLib.WPF.Charting.SeriesXY.SeriesShadow Shadow { get; } = new LightningChartLib.WPF.Charting.SeriesXY.SeriesShadow();
    }
}
