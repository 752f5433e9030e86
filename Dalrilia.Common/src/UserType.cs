namespace Dalrilia.Common
{
    using System;
    using System.Collections.Generic;

    public enum UserType
    {
        Admin,
        ClientSupport,
        SuperUser,
        SystemAdministrator
    }
}
