namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public static partial class OAuthLogin
    {
        public static dynamic GetAuthorizationCode(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
