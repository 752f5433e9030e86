namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class DueProfile : Profile
    {
        public DueProfile(params object[] args)
        {
        }

        public dynamic DueProfileOption { get; set; }
    }
}
