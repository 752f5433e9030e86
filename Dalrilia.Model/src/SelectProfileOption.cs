namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SelectProfileOption : Option
    {
        public SelectProfileOption(params object[] args)
        {
        }
    }
}
