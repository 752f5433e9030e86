namespace Dalrilia.Common
{
    using System;
    using System.Collections.Generic;

    public partial class DependencyAttribute : Attribute
    {
        public DependencyAttribute(params object[] args)
        {
        }
    }
}
