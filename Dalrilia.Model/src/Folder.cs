namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Folder : ForecastEntity
    {
        public Folder(params object[] args)
        {
        }
    }
}
