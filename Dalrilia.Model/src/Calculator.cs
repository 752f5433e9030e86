namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public static partial class Calculator
    {
        public static dynamic GetColumnName(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic RoundOff(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic TerminateBackground { get; set; }
    }
}
