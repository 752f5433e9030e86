namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class IntegrationMapping
    {
        public IntegrationMapping(params object[] args)
        {
        }

        public List<GLAccountSectionMapping> AccountMapping { get; set; }

        public dynamic Id { get; set; }

        public dynamic SaveMapping(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
