namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class FileFilter
    {
        public FileFilter(params object[] args)
        {
        }

        public static dynamic EXCEL { get; set; }

        public static dynamic XML { get; set; }
    }
}
