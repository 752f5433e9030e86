namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class InvalidUsernameOrPasswordException : Exception
    {
        public InvalidUsernameOrPasswordException(params object[] args)
        {
        }
    }
}
