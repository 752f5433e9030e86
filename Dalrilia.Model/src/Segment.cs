namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Segment
    {
        public Segment(params object[] args)
        {
        }

        public string Description { get; set; }

        public bool IsSelected { get; set; }

        public string SegmentID { get; set; }
    }
}
