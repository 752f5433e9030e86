namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; the methods that throw NotImplementedException are not written (see README).</summary>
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
