namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public static partial class ClipboardCache
    {
        public static dynamic GetText(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic SetText(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
