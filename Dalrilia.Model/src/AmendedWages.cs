namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class AmendedWages : ValueList
    {
        public AmendedWages(params object[] args)
        {
        }
    }
}
