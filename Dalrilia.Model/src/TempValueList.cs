namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class TempValueList : ValueList
    {
        public TempValueList(params object[] args)
        {
        }
    }
}
