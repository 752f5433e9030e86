namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CumulativeBonuses : ValueList
    {
        public CumulativeBonuses(params object[] args)
        {
        }
    }
}
