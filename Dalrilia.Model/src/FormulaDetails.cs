namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; methods are not written.</summary>
    public partial class FormulaDetails : ForecastEntity
    {
        public FormulaDetails(params object[] args)
        {
        }

        public dynamic AccumulateValues { get; set; }

        public dynamic AddItem(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic AvgByTotal { get; set; }

        public dynamic BudgetData { get; set; }

        public dynamic CanAddItem(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic CanClear(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic CanDeleteItem(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic CanReplaceItem(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic Clear(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic DeleteItem(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic FormulaOperands { get; set; }

        public dynamic IncludeType { get; set; }

        public dynamic NegateValues { get; set; }

        public dynamic ReplaceItem(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic SelectableRecordTypes { get; set; }

        public dynamic ValidOperatorTypes { get; set; }
    }
}
