namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SegmentValues
    {
        public SegmentValues(params object[] args)
        {
        }
    }
}
