/*
 * Plain data item for one column of a cash-flow stacked-column chart, holding its date, position,
 * label, closing bank balance and net cash flow.
 */
using System;

namespace Dalrilia.ViewModel
{
    public class ChartCashFlowStackedColumnDataItem
    {
        #region Constructor

        public ChartCashFlowStackedColumnDataItem()
        {
        }

        #endregion

        #region Properties (Public)

        public DateTime Date { get; set; }

        public int Index { get; set; }

        public string Label { get; set; }

        public decimal ClosingBank { get; set; }

        public decimal NetCashFlow { get; set; }

        #endregion
    }
}
