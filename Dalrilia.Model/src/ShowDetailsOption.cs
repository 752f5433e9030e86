namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ShowDetailsOption : Option
    {
        public ShowDetailsOption(params object[] args)
        {
        }

        public dynamic Details { get; set; }
    }
}
