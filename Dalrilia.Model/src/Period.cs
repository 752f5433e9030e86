namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Period
    {
        public Period(params object[] args)
        {
        }

        public int Index { get; set; }

        public string Label { get; set; }
    }
}
