namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Schedule : Report
    {
        public Schedule(params object[] args)
        {
        }
    }
}
