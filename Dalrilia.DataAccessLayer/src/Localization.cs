namespace Dalrilia.DataAccessLayer
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public static partial class Localization
    {
        public static dynamic GetLocalizedLabel(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
