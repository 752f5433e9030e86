namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class HotLinkDetails : ForecastEntity
    {
        public HotLinkDetails(params object[] args)
        {
        }

        public int? ColumnIndex { get; set; }

        public IHotLink HotLink { get; set; }

        public HotLinkDataSource HotLinkDataSource { get; set; }

        public bool NegateData { get; set; }

        /// <summary>What went wrong when the link was last read, or null.</summary>
        public Exception Exception { get; set; }

        public void ResetErrorMessage()
        {
            Exception = null;
        }

        public int? RowIndex { get; set; }

        public SelectionDirection SelectionDirection { get; set; }

        public string TableName { get; set; }

        public int? TargetNodeId { get; set; }
    }
}
