using System.Windows;
using System.Windows.Controls;
using Dalrilia.ViewModel;
using System.Linq;
using Dalrilia.Model;
using Dalrilia.Common;
using System.Collections.ObjectModel;
using Infragistics.Controls.Charts;

namespace Dalrilia.View
{

    /// <summary>
    /// Interaction logic for ChartView.xaml
    /// </summary>
    public partial class ChartView : UserControl
    {
        public ChartView()
        {
            InitializeComponent();
        }

        private void print_Click(object sender, RoutedEventArgs e)
        {
            string courtesyMessage = "Prepared using Forecast 5";
            string userDate = "";

            Report report = ((ReportDataViewModel)DataContext).Report;
            Forecast forecast = report.Forecast;

            // The report label is shown upper case under the company name and sub-heading.
            string heading = forecast.CompanyName + " - " + forecast.SubHeading + "\n" + report.LocalizedLabel.ToUpper();
            DataTemplate pageHeaderTemplate = Resources["PagePresenterHeaderTemplate"] as DataTemplate;
            DataTemplate pageFooterTemplate = Resources["PagePresenterFooterTemplate"] as DataTemplate;

            if (forecast.Settings.CourtesyMessageSource != CourtesyMessageSource.BuiltIn)
            {
                courtesyMessage = forecast.Settings.Message + "\n" + courtesyMessage;
            }
            if (forecast.Settings.ShowDate)
            {
                userDate = " - " + System.DateTime.Now.ToString("dd-MMM-yyyy");
            }

            // The whole dock is printed, so the chart and its legend appear together.
            ViewUtilities.DoGridPrint(heading, ChartXmDockContainer, pageHeaderTemplate, pageFooterTemplate, courtesyMessage + userDate);
        }


        #region data chart events
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds all series whenever the chart's DataContext changes, so old series never linger
        /// alongside new ones.
        /// </summary>
        private void DataChart1_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ChartDataViewModel context = (ChartDataViewModel)((XamDataChart)sender).DataContext;

            //Initialize the charts series collection
            Chart1.Series.Clear();

            //Return if context is null, since it can be this way on reload
            if (context == null)
            {
                return;
            }

            //Now we can create the series.
            if (context.SeriesType == SeriesType.Line)
            {
                AddLineSeries(context);
            }
            else
            {
                AddStackedColumnSeries(context);
            }
        }

        /// <summary>
        /// Adds one line per SeriesViewModel, each plotting its source's "Value" member against the
        /// shared category axis.
        /// </summary>
        private void AddLineSeries(ChartDataViewModel context)
        {
            int i = 1;
            foreach (SeriesViewModel s in context.SeriesSource)
            {
                //Create line series that will be added to the XamDataChart
                LineSeries line = new LineSeries();

                //Bind them to the Series titles from the top grid, the Axis and the legend
                line.XAxis = (CategoryXAxis)Chart1.Axes.First(axis => axis.Name == "xAxis");
                line.YAxis = (NumericYAxis)Chart1.Axes.First(axis => axis.Name == "yAxis");
                line.Legend = XmLegend;

                //Bind the data sources to the series and axis
                line.XAxis.ItemsSource = s.Source;
                line.ItemsSource = s.Source;

                //Now bind the series member path
                line.ValueMemberPath = "Value";

                //We will allow the default tooltip for now
                line.ShowDefaultTooltip = true;
                
                line.Title = s.Name;

                //Insert the line at the beginning, so multiple lines have nice stacking from 1..n
                Chart1.Series.Insert(0, line);
                // The counter is incremented but never read.
                i++;
            }
        }

        /// <summary>
        /// Adds one stacked column per SeriesViewModel. Sales data items get five fragments,
        /// revenue through net profit. Any other source gets closing bank and net cash flow.
        /// </summary>
        private void AddStackedColumnSeries(ChartDataViewModel context)
        {
            int i = 1;
            foreach (SeriesViewModel s in context.SeriesSource)
            {
                //Create stacked column series that will be added to the XamDataChart
                StackedColumnSeries series = new StackedColumnSeries();

                //Bind to legend
                series.Legend = XmLegend;

                //Bind them to the Series titles from the top grid, the Axis and the legend
                series.XAxis = (CategoryXAxis)Chart1.Axes.First(axis => axis.Name == "xAxis");
                series.YAxis = (NumericYAxis)Chart1.Axes.First(axis => axis.Name == "yAxis");

                //Bind the data sources to the series and axis
                series.XAxis.ItemsSource = s.Source;
                series.ItemsSource = s.Source;

                //Different stacked column series based on data chertmode
                if (s.Source is ObservableCollection<ChartPnlSalesStackedColumnDataItem>)
                {
                    series.Series.Add(
                        new StackedFragmentSeries()
                        {
                            ValueMemberPath =  "Revenue",
                            Title = "Revenue"
                        }
                    );

                    series.Series.Add(
                        new StackedFragmentSeries()
                        {
                            ValueMemberPath = "Cogs",
                            Title = "COGS"
                        }
                    );

                    series.Series.Add(
                        new StackedFragmentSeries()
                        {
                            ValueMemberPath = "GrossProfit",
                            Title = "Gross Profit"
                        }
                    );

                    series.Series.Add(
                        new StackedFragmentSeries()
                        {
                            ValueMemberPath = "Expenses",
                            Title = "Expenses"
                        }
                    );

                    series.Series.Add(
                        new StackedFragmentSeries()
                        {
                            ValueMemberPath = "NetProfit",
                            Title = "Net Profit"
                        }
                    );
                }
                else
                {
                    series.Series.Add(
                        new StackedFragmentSeries()
                        {
                            ValueMemberPath = "ClosingBank",
                            Title = "Closing Bank"
                        }
                    );

                    series.Series.Add(
                        new StackedFragmentSeries()
                        {
                            ValueMemberPath = "NetCashFlow",
                            Title = "Net Cash Flow"
                        }
                    );
                }

                //We will allow the default tooltip for now
                series.ShowDefaultTooltip = true;

                series.Title = s.Name;

                //Insert the column at the beginning, so multiple lines have nice stacking from 1..n
                Chart1.Series.Insert(0, series);
                i++;
            }
        }
        #endregion
    }
}
