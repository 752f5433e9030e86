namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class FormulaOperand : ForecastEntity
    {
        public FormulaOperand(params object[] args)
        {
        }

        public dynamic DecimalValue { get; set; }
    }
}
