namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class PAYERecord : Record
    {
        public PAYERecord(params object[] args)
        {
        }
    }
}
