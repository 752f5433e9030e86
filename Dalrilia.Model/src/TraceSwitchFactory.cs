namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public static partial class TraceSwitchFactory
    {
        public static dynamic TraceSwitch { get; set; }

        public static dynamic TraceWriteLineWithTime(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
