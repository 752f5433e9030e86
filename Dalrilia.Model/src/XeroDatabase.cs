namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class XeroDatabase
    {
        public XeroDatabase(params object[] args)
        {
        }

        public dynamic AccessToken { get; set; }
    }
}
