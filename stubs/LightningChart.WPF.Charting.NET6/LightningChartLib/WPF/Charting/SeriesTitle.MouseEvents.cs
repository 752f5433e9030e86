// Stand-in for the LightningChart WPF charting library (a renderer, not served): the pointer events of a series' title
// that the DataExplorer main view wires. Nothing is drawn, so nothing raises them.
namespace LightningChartLib.WPF.Charting
{
    using System.Windows.Input;

    public partial class SeriesTitle
    {
        public event MouseEventHandler MouseOverOn;
        public event MouseEventHandler MouseOverOff;
    }
}
