namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class IncomeTaxProvisionRecord : Record
    {
        public IncomeTaxProvisionRecord(params object[] args)
        {
        }
    }
}
