namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class BooleanOption : Option
    {
        public BooleanOption(params object[] args)
        {
        }

        public bool IsSelected { get; set; }
    }
}
