// The cursor spectrum's pure-tone check and its band labels, written from MainView's callers. Two versions of the
// view call the check under two names (PureTone.CheckPureTones, MELDERIA's NTOPureTonesDetection.GetPureTones); both run this one.
namespace DataExplorer
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using DataExplorer.DAL;

    /// <summary>The spectrum's band levels, by band index.</summary>
    public class Array<T> : List<T>
    {
        public Array(IEnumerable<T> items) : base(items ?? Enumerable.Empty<T>())
        {
        }
    }

    /// <summary>The spectrum's band levels, by band index (the other version's name).</summary>
    public class CollectionInterface : Array<double>
    {
        public CollectionInterface(IEnumerable<double> items) : base(items)
        {
        }
    }

    public static class PureTone
    {
        /// <summary>
        /// The bands, within each definition's band range, whose level stands out from both neighbouring bands by at least the
        /// definition's difference and stays under maxLevel (as DataProcessor.GeneratePureToneMarkers finds them over time).
        /// </summary>
        public static IEnumerable<int> CheckPureTones(List<PureToneDefinition> definitions, float maxLevel, PureToneMethod method, IList<double> levels)
        {
            var found = new SortedSet<int>();
            foreach (var d in definitions)
                for (var i = System.Math.Max(d.FirstBand, 1); i <= d.LastBand && i + 1 < levels.Count; i++)
                    if (levels[i] < maxLevel && levels[i] - levels[i - 1] >= d.Difference && levels[i] - levels[i + 1] >= d.Difference)
                        found.Add(i);
            return found;
        }
    }

    public static class SpectrumOctaveSpectrumUI
    {
        /// <summary>The nominal frequency of a band: of the one-third octave bands, or of the octave bands.</summary>
        public static string Format(int band, bool oneThirdOctave)
        {
            var frequencies = oneThirdOctave ? Const.Frequencies.Keys.ToList() : Const.Frequencies.Values.Distinct().ToList();
            return band >= 0 && band < frequencies.Count ? frequencies[band].ToString(CultureInfo.CurrentCulture) : "---";
        }
    }
}

namespace MELDERIA.Basic.PureTones
{
    using System.Collections.Generic;
    using DataExplorer;
    using DataExplorer.DAL;

    public static class NTOPureTonesDetection
    {
        public static IEnumerable<int> GetPureTones(List<PureToneDefinition> definitions, float maxLevel, PureToneMethod method, CollectionInterface levels) =>
            PureTone.CheckPureTones(definitions, maxLevel, method, levels);
    }
}
