namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; methods are not written.</summary>
    public static partial class FileHandler
    {
        public static dynamic GetFileName(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetLoadPath(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetSavePath(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
