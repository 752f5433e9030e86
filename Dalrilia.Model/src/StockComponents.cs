namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class StockComponents : EntityCollection<StockComponentRecord>
    {
        public StockComponents(params object[] args)
        {
        }
    }
}
