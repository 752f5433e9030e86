namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ExcelUtil
    {
        public ExcelUtil(params object[] args)
        {
        }

        public dynamic Export(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
