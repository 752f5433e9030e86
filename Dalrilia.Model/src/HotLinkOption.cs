namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class HotLinkOption : Option
    {
        public HotLinkOption(params object[] args)
        {
        }
    }
}
