namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Result : ValueList
    {
        public Result(params object[] args)
        {
        }

        public dynamic Currency { get; set; }
    }
}
