namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class PrintDecimalOption : BooleanOption
    {
        public PrintDecimalOption(params object[] args)
        {
        }
    }
}
