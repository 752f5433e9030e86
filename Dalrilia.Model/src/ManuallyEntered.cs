namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ManuallyEntered : Option
    {
        public ManuallyEntered(params object[] args)
        {
        }
    }
}
