namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; the methods that throw NotImplementedException are not written (see README).</summary>
    public partial class B1_Database
    {
        public B1_Database(params object[] args)
        {
        }

        public string DatabaseName { get; set; }

        public static dynamic IsValidStartMonth(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
