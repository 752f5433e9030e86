namespace Dalrilia.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>UserType values, as the Dalrilia client uses them.</summary>
    public enum UserType
    {
        Admin,
        ClientSupport,
        SuperUser,
        SystemAdministrator
    }
}
