namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class PensionSchemeCollection : EntityCollection<PensionScheme>
    {
        public PensionSchemeCollection(params object[] args)
        {
        }
    }
}
