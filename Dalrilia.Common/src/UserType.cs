namespace Dalrilia.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// UserType values, as the Dalrilia client uses them: the system types (below 2: admin buttons, in no
    /// group) first, then Admin and SuperUser, then Standard, the type of a user made through New User.
    /// </summary>
    public enum UserType
    {
        ClientSupport,
        SystemAdministrator,
        Admin,
        SuperUser,
        Standard
    }
}
