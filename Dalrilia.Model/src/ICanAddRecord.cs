namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial interface ICanAddRecord
    {
        dynamic AddRecord(params object[] args);
    }
}
