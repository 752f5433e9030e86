namespace Dalrilia.Model
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// How often a forecast has a period. Written from its callers alone: a frequency is known by
    /// its periods a year, which is also its id (annual 1, quarterly 4, monthly 12, weekly 52).
    /// </summary>
    public partial class Frequency
    {
        public Frequency(params object[] args)
        {
        }

        public static Frequency Annually { get; set; } = new Frequency { Id = 1, Name = "Annually" };

        public static Frequency Quarterly { get; set; } = new Frequency { Id = 4, Name = "Quarterly" };

        public static Frequency Monthly { get; set; } = new Frequency { Id = 12, Name = "Monthly" };

        public static Frequency Weekly { get; set; } = new Frequency { Id = 52, Name = "Weekly" };

        /// <summary>The periods a year.</summary>
        public int Id { get; set; }

        public string Name { get; set; }

        public int FrequencyPerYear
        {
            get { return Id; }
        }

        public static List<Frequency> ValidCycleFrequencies
        {
            get { return new List<Frequency> { Annually, Quarterly, Monthly }; }
        }

        public static List<Frequency> ValidPeriodFrequencies
        {
            get { return new List<Frequency> { Annually, Quarterly, Monthly, Weekly }; }
        }

        public bool IsLessFrequentThan(Frequency other)
        {
            return Id < other.Id;
        }

        public bool IsMoreFrequentThan(Frequency other)
        {
            return Id > other.Id;
        }

        /// <summary>The frequency with the id, or null.</summary>
        public static Frequency ToObject(int id)
        {
            return ValidPeriodFrequencies.FirstOrDefault(f => f.Id == id);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
