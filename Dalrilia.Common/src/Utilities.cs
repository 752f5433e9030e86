namespace Dalrilia.Common
{
    using System;
    using System.Collections.Generic;

    public static partial class Utilities
    {
        public static dynamic CompareVersion(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetErrorMessage(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic ShowException(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic ValueFormat(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic ValueMask(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
