/*
 * Builds chart series from the table behind the inherited DataView, where each row has a Name and
 * the chart values sit in the columns from position 10 up to, but not including, the last. The
 * SeriesSource getter fills its collection on first read, choosing one of four builders by the
 * runtime type of Report. Once the collection holds any series, later reads return it unchanged.
 * Each builder filters a separate DataView over the same table by Name, reads the first matching
 * row, and turns each value column into a point labelled with that column's name.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class ChartDataViewModel : ReportDataViewModel
    {
        #region Properties
        public string ChartTitle { get; set; }
        /// <summary>
        /// Casts Report to ChartReport, so reading this for any other non-null report type throws
        /// InvalidCastException.
        /// </summary>
        public SeriesType SeriesType
        {
            get
            {
                return ((ChartReport) Report).SeriesType;
            }
        }

        /// <summary>
        /// Stays empty until SeriesSource is first read; the builders only append to it.
        /// </summary>
        private ObservableCollection<SeriesViewModel> seriesSource = new ObservableCollection<SeriesViewModel>();
        public ObservableCollection<SeriesViewModel> SeriesSource
        {
            get
            {
                // Emptiness is the only build guard, so if a builder adds nothing (for example
                // when no filter matches a row), the next read runs the builder again.
                if (seriesSource.Count == 0)
                {
                    if (Report is DebtorDaysChartReport)
                    {
                        InitDebtorDays();
                    }
                    else if (Report is SalesChartDataReport)
                    {
                        InitPnlSales();
                    }
                    else if (Report is ClosingBankAndMovementChartReport)
                    {
                        InitCashFlowClosingBankAndMovements();
                    }
                    else
                    {
                        InitSeriesSource();
                    }
                }
                return seriesSource;
            }
            private set { }
        }
        #endregion

        #region ctors
        /// <summary>
        /// The report, frequency and index go to the base class; only the title is kept here.
        /// </summary>
        public ChartDataViewModel(Report report, Frequency frequency, int? index, string title)
            : base(report, frequency, index)
        {
            ChartTitle = title;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Combines the 'debtors' and 'revenue' rows into one Debtor Days series where each point
        /// is debtors / revenue * 30 for the same column, and 0 when revenue is 0. For example,
        /// debtors 15000 and revenue 45000 give 15000 / 45000 * 30 = 10. A missing row leaves its
        /// array at zeros, so a missing revenue row makes every point 0.
        /// </summary>
        private void InitDebtorDays()
        {
            var s = new ObservableCollection<ChartLineSeriesDataItem>();

            // Setting RowFilter on this separate view leaves the inherited DataView's own filter
            // untouched.
            var dv = new DataView(DataView.Table);
            dv.RowFilter = "Name='debtors'";
            var debttos = new decimal[12];
            var revenues = new decimal[12];
            int idx = 0;
            int i = 0;
            if (dv.Count > 0)
            {
                idx = 0;
                i = 0;
                foreach (var c in DataView.Table.Columns)
                {
                    // idx is incremented after this test, so the columns taken are at zero-based
                    // positions 10 through Count-2, the same range used by the other builders.
                    // Only 12 values are stored, so a table with more than 12 such columns
                    // overflows the array.
                    if (idx >= 10 && idx < DataView.Table.Columns.Count - 1)
                    {
                        debttos[i] = dv[0][idx] == null ? 0 : (decimal)dv[0][idx];
                        i++;
                    }
                    idx++;
                }

            }

            dv.RowFilter = "Name='revenue'";
            if (dv.Count > 0)
            {
                idx = 0;
                i = 0;
                foreach (var c in DataView.Table.Columns)
                {
                    if (idx >= 10 && idx < DataView.Table.Columns.Count - 1)
                    {
                        revenues[i] = dv[0][idx] == null ? 0 : (decimal)dv[0][idx];
                        i++;
                    }
                    idx++;
                }
            }

            idx = 0;
            i = 0;
            // The third pass walks the same column range as the first two, so i indexes the same
            // column in both arrays.
            foreach (var c in DataView.Table.Columns)
            {
                if (idx >= 10 && idx < DataView.Table.Columns.Count - 1)
                {
                    s.Add(new ChartLineSeriesDataItem
                              {
                                  Index = idx,
                                  Label = c.ToString(),
                                  Value = revenues[i] == 0 ? 0 : (debttos[i] / revenues[i] * 30)
                              });
                    i++;
                }
                idx++;
            }
            seriesSource.Add(new SeriesViewModel { Source = s, Type = SeriesType, Name = "Debtor Days", XPath = "Label", YPath = "Value" });
        }

        
        private void InitSeriesSource()
        {
            var dv = new DataView(DataView.Table);
           
            // Adds one series per ChartFilters entry, named after the filter. A filter that
            // matches no row adds no series. Cells are cast straight to decimal, so a null or
            // non-decimal cell throws.
            foreach (var seriesFilter in ((ChartReport) Report).ChartFilters)
            {
                var s = new ObservableCollection<ChartLineSeriesDataItem>();
                // Single quotes are doubled so the filter text stays a literal inside the
                // RowFilter expression; a null filter becomes an empty name.
                dv.RowFilter = "Name='" + (seriesFilter ?? string.Empty).Replace("'", "''") + "'";
                if (dv.Count > 0)
                {
                    int idx = 0;
                    foreach (var c in DataView.Table.Columns)
                    {
                        if (idx >= 10 && idx < DataView.Table.Columns.Count - 1)
                        {
                            s.Add(new ChartLineSeriesDataItem
                            {
                                Index = idx,
                                Label = c.ToString(),
                                Value = (decimal) dv[0][idx]
                            });
                        }
                        idx++;
                    }
                    seriesSource.Add(new SeriesViewModel {Source = s, Type = SeriesType , Name = seriesFilter, XPath = "Label", YPath = "Value" });
                }
            }
        }


        /// <summary>
        /// Merges up to five profit and loss rows into one item per value column, so each column
        /// carries its Revenue, Cogs, Gross Profit, Expenses and Net Profit together. All items go
        /// into a single series.
        /// </summary>
        private void InitPnlSales()
        {
            var dv = new DataView(DataView.Table);

            var pnlSource = new ObservableCollection<ChartPnlSalesStackedColumnDataItem>();

            foreach (var seriesFilter in ((ChartReport)Report).ChartFilters)
            {
                dv.RowFilter = "Name='" + (seriesFilter ?? string.Empty).Replace("'", "''") + "'";
                if (dv.Count > 0)
                {
                    int idx = 0;
                    foreach (var c in DataView.Table.Columns)
                    {
                        if (idx >= 10 && idx < DataView.Table.Columns.Count - 1)
                        {
                            // Matching by column position lets later filters fill the item the
                            // first matching filter created, instead of adding a duplicate column.
                            var it = pnlSource.Where(i => i.Index == idx).FirstOrDefault();
                            if (it == null)
                            { 
                                it = new ChartPnlSalesStackedColumnDataItem
                                {
                                    Index = idx,
                                    Label = c.ToString()
                                };
                                pnlSource.Add(it);
                            }

                            // Names are compared exactly and with case. A filter with another name
                            // still creates items for its columns but sets none of their values.
                            if (seriesFilter == "Revenue") it.Revenue = (decimal) dv[0][idx];
                            if (seriesFilter == "Cogs") it.Cogs = (decimal) dv[0][idx];
                            if (seriesFilter == "Gross Profit") it.GrossProfit = (decimal) dv[0][idx];
                            if (seriesFilter == "Expenses") it.Expenses = (decimal) dv[0][idx];
                            if (seriesFilter == "Net Profit") it.NetProfit = (decimal) dv[0][idx];
                        }
                        idx++;
                    }
                }
            }
            seriesSource.Add(new SeriesViewModel { Source = pnlSource, Type = SeriesType, Name = "Sales", XPath = "Label", YPath = "Value" });
        }


        /// <summary>
        /// Uses the same merge as InitPnlSales, but fills only Closing Bank and Net Cash Flow on
        /// one item per value column.
        /// </summary>
        private void InitCashFlowClosingBankAndMovements()
        {
            var dv = new DataView(DataView.Table);

            var items = new ObservableCollection<ChartCashFlowStackedColumnDataItem>();

            foreach (var seriesFilter in ((ChartReport)Report).ChartFilters)
            {
                dv.RowFilter = "Name='" + (seriesFilter ?? string.Empty).Replace("'", "''") + "'";
                if (dv.Count > 0)
                {
                    int idx = 0;
                    foreach (var c in DataView.Table.Columns)
                    {
                        if (idx >= 10 && idx < DataView.Table.Columns.Count - 1)
                        {
                            var it = items.Where(i => i.Index == idx).FirstOrDefault();
                            if (it == null)
                            {
                                it = new ChartCashFlowStackedColumnDataItem
                                {
                                    Index = idx,
                                    Label = c.ToString()
                                };
                                items.Add(it);
                            }

                            if (seriesFilter == "Closing Bank") it.ClosingBank = (decimal)dv[0][idx];
                            if (seriesFilter == "Net Cash Flow") it.NetCashFlow = (decimal)dv[0][idx];
                        }
                        idx++;
                    }
                }
            }
            // Added even when no filter matched, in which case the single series has no items and
            // SeriesSource counts as filled.
            seriesSource.Add(new SeriesViewModel { Source = items, Type = SeriesType, Name = "Closing Bank and Movement ", XPath = "Label", YPath = "Value" });
        }
        #endregion
    }
}
