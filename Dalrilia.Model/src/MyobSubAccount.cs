namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class MyobSubAccount
    {
        public MyobSubAccount(params object[] args)
        {
        }
    }
}
