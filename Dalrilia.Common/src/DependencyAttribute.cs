namespace Dalrilia.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class DependencyAttribute : Attribute
    {
        public DependencyAttribute(params object[] args)
        {
        }
    }
}
