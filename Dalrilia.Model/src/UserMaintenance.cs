namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public static partial class UserMaintenance
    {
        public static dynamic ComputePassword(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic CurrentUser { get; set; }

        public static void SaveUser(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic UserCloseSession(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic UserLogIn(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic UserLogOut(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
