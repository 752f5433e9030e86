namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class TempValueList : ValueList
    {
        public TempValueList(params object[] args)
        {
        }

        /// <summary>A working copy of the list's values (none when there is no list).</summary>
        public TempValueList(ValueList source)
        {
            if (source != null)
            {
                Copy(source);
                StartIndex = source.StartIndex;
                EndIndex = source.EndIndex;
            }
        }

        /// <summary>An empty working list for the forecast.</summary>
        public TempValueList(Forecast forecast)
        {
            Forecast = forecast;
        }
    }
}
