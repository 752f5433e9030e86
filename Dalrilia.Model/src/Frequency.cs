namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; methods are not written.</summary>
    public partial class Frequency
    {
        public Frequency(params object[] args)
        {
        }

        public static Frequency Annually { get; set; }

        public int Id { get; set; }

        public bool IsLessFrequentThan(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static Frequency Monthly { get; set; }

        public static Frequency ToObject(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static Frequency ValidCycleFrequencies { get; set; }

        public static Frequency ValidPeriodFrequencies { get; set; }
    }
}
