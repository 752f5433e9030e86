namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SalesTaxIncludedOption : Option
    {
        public SalesTaxIncludedOption(params object[] args)
        {
        }
    }
}
