namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial interface ICanAddDepartment
    {
        dynamic AddDepartment(params object[] args);
    }
}
