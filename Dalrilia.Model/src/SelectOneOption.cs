namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class SelectOneOption : Option
    {
        public SelectOneOption(params object[] args)
        {
        }

        public List<object> Items { get; set; } = new List<object>();

        public int SelectedIndex { get; set; }
    }
}
