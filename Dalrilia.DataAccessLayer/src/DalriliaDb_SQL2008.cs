namespace Dalrilia.DataAccessLayer
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class DalriliaDb_SQL2008
    {
        public DalriliaDb_SQL2008(params object[] args)
        {
        }
    }
}
