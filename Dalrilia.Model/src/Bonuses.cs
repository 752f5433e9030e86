namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Bonuses : ValueList
    {
        public Bonuses(params object[] args)
        {
        }

        public dynamic CumulativeBonuses { get; set; }
    }
}
