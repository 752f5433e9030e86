namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class DrawFromStock : Option
    {
        public DrawFromStock(params object[] args)
        {
        }
    }
}
