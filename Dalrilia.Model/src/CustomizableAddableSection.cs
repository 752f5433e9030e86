namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CustomizableAddableSection : Section
    {
        public CustomizableAddableSection(params object[] args)
        {
        }

        public dynamic AddSection(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
