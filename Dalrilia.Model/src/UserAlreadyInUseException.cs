namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class UserAlreadyInUseException : Exception
    {
        public UserAlreadyInUseException(params object[] args)
        {
        }
    }
}
