namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SelectOneOption : Option
    {
        public SelectOneOption(params object[] args)
        {
        }

        public dynamic Items { get; set; }

        public dynamic SelectedIndex { get; set; }
    }
}
