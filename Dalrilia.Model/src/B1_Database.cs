namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class B1_Database
    {
        public B1_Database(params object[] args)
        {
        }

        public dynamic DatabaseName { get; set; }

        public static dynamic IsValidStartMonth(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
