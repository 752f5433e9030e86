namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class FormulaDataOperand : FormulaOperand
    {
        public FormulaDataOperand(params object[] args)
        {
        }

        public dynamic ReferenceNode { get; set; }
    }
}
