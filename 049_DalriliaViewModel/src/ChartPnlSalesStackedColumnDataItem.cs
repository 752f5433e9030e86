/*
 * A plain data holder for one stacked-column point of a profit-and-loss sales chart, with a date,
 * position, label and five decimal amounts.
 */
using System;

namespace Dalrilia.ViewModel
{
  public class ChartPnlSalesStackedColumnDataItem
  {
    public DateTime Date { get; set; }
    public int Index { get; set; }
    public string Label { get; set; }
    public decimal Revenue { get; set; }
    public decimal Cogs { get; set; }
    public decimal GrossProfit { get; set; }
    public decimal Expenses { get; set; }
    public decimal NetProfit { get; set; }
  }
}
