namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class MyobSegments
    {
        public MyobSegments(params object[] args)
        {
        }
    }
}
