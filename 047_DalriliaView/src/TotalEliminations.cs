/*
 * A grid summary that adds up a numeric field over only those rows whose RecordViewModel's
 * ForecastEntity is marked eliminated. BeginCalculation resets a running total, Aggregate adds
 * each qualifying row, and EndCalculation returns the sum. Because the total lives in an instance
 * field, one instance must not serve overlapping calculations.
 */
using System;
using System.Globalization;
using Infragistics.Windows.DataPresenter;

namespace Dalrilia.View
{
    public class TotalEliminations : SummaryCalculator
    {
        private decimal TotalElimination;
        public override string Description
        {
            get
            {
                return "Total";
            }
        }

        public override string Name
        {
            get
            {
                return "TotalEliminations";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "#";
            }
        }
        /// <summary>
        /// Tells the grid that the result depends on the sort order.
        /// </summary>
        public override bool IsCalculationAffectedBySort
        {
            get
            {
                return true;
            }
        }


        public override void Aggregate(object dataValue, Infragistics.Windows.DataPresenter.SummaryResult summaryResult, Infragistics.Windows.DataPresenter.Record record)
        {
            // Null cells are skipped.
            if (dataValue == null)
            {
                return;
            }

            // Parses the value's text with the current culture, e.g. "1,250.50" gives 1250.50 and
            // "1E3" gives 1000; non-numeric text throws.
            decimal val = decimal.Parse(dataValue.ToString(), NumberStyles.Number | NumberStyles.AllowExponent);

            // Assumes each record is a DataRecord holding a RecordViewModel; for values 10, 5 and
            // 7 where only the first and third are eliminated, the total is 17.
            if (((record as Infragistics.Windows.DataPresenter.DataRecord).DataItem as Dalrilia.ViewModel.RecordViewModel).ForecastEntity.IsEliminated == true)
            {
                TotalElimination += val;
            }
        }

        public override void BeginCalculation(Infragistics.Windows.DataPresenter.SummaryResult summaryResult)
        {
            TotalElimination = 0;
        }

        public override bool CanProcessDataType(Type dataType)
        {
            // The summary is offered only for numeric field types.
            return Infragistics.Windows.Utilities.IsNumericType(dataType);
        }

        public override object EndCalculation(Infragistics.Windows.DataPresenter.SummaryResult summaryResult)
        {
            return TotalElimination;
        }
    }
}
