namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class GoodwillParameterCollection : EntityCollection<GoodwillParameter>
    {
        public GoodwillParameterCollection(params object[] args)
        {
        }

        public dynamic GetgoodwillParameters(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
