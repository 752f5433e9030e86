// Stand-in for the Infragistics WPF data chart (Infragistics.Controls.Charts, InfragisticsWPF4.Controls.Charts.v11.2),
// which no served package provides: the chart with its axes and series, the legend. A chart is a renderer: these
// hold what the callers set and draw nothing.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Charts")]

namespace Infragistics.Controls.Charts
{
    public class XamDataChart : Control
    {
        private readonly AxisCollection _axes = new AxisCollection();
        private readonly SeriesCollection _series = new SeriesCollection();

        public AxisCollection Axes
        {
            get { return _axes; }
        }

        public SeriesCollection Series
        {
            get { return _series; }
        }
    }

    public class AxisCollection : ObservableCollection<Axis>
    {
    }

    public class SeriesCollection : ObservableCollection<Series>
    {
    }

    public abstract class Axis : Control
    {
        /// <summary>
        /// The axis and series properties here are plain CLR properties, while the Infragistics
        /// ones are dependency properties. A XAML Binding set on ItemsSource or on any other of
        /// them therefore fails in this stub.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }
    }

    public class CategoryXAxis : Axis
    {
        public string Label { get; set; }
    }

    public class NumericYAxis : Axis
    {
        public double MinimumValue { get; set; }

        public double MaximumValue { get; set; }
    }

    public class Legend : ContentControl
    {
    }

    public abstract class Series : Control
    {
        public IEnumerable ItemsSource { get; set; }

        public object Title { get; set; }

        public Legend Legend { get; set; }

        public bool ShowDefaultTooltip { get; set; }
    }

    public class LineSeries : Series
    {
        public CategoryXAxis XAxis { get; set; }

        public NumericYAxis YAxis { get; set; }

        public string ValueMemberPath { get; set; }
    }

    public class StackedColumnSeries : Series
    {
        private readonly ObservableCollection<StackedFragmentSeries> _series = new ObservableCollection<StackedFragmentSeries>();

        public CategoryXAxis XAxis { get; set; }

        public NumericYAxis YAxis { get; set; }

        public ObservableCollection<StackedFragmentSeries> Series
        {
            get { return _series; }
        }
    }

    public class StackedFragmentSeries : DependencyObject
    {
        public string ValueMemberPath { get; set; }

        public object Title { get; set; }
    }
}
