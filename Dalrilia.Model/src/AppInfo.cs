namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class AppInfo
    {
        public AppInfo(params object[] args)
        {
        }

        public static dynamic Local { get; set; }
    }
}
