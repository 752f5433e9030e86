namespace Dalrilia.DataAccessLayer
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class DatabaseDetails
    {
        public DatabaseDetails(params object[] args)
        {
        }
    }
}
