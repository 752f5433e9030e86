namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class PaymentProfile : Profile
    {
        public PaymentProfile(params object[] args)
        {
        }
    }
}
