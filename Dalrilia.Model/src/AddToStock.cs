namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class AddToStock : Option
    {
        public AddToStock(params object[] args)
        {
        }
    }
}
