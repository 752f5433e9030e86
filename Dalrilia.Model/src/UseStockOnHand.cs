namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class UseStockOnHand : Option
    {
        public UseStockOnHand(params object[] args)
        {
        }
    }
}
