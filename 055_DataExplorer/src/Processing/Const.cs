using System;
using System.Collections.Generic;
using System.Linq;

namespace DataExplorer.DAL
{
	public static partial class Const
	{
		/// <summary>Connection string of a project (.xldb, SQLite); {0} is the file.</summary>
		internal const string SQLITE_STRING = "Data Source={0};Pooling=False";

		/// <summary>The TA Lärm clock-maximum (Taktmaximal) levels, energy-averaged like Eq.</summary>
		internal static readonly List<string> TmpMids = new List<string> { "LAFT5eq_dt", "LAFT5eq" };

		/// <summary>The lowest third-octave band of each octave band.</summary>
		internal static readonly Dictionary<double, double> OctaveToFirstThirdOctave =
			Frequencies.GroupBy(f => f.Value).ToDictionary(g => g.Key, g => g.Min(f => f.Key));

		/// <summary>The highest third-octave band of each octave band.</summary>
		internal static readonly Dictionary<double, double> OctaveToLastThirdOctave =
			Frequencies.GroupBy(f => f.Value).ToDictionary(g => g.Key, g => g.Max(f => f.Key));

		/// <summary>The longest logging interval at which impulses after DM 16/03/1998 can be found.</summary>
		internal static readonly TimeSpan ImpulseMaxInterval = TimeSpan.FromSeconds(1);

		/// <summary>Log intervals below a second are short: their shifts are rounded to 100 ms.</summary>
		internal static readonly TimeSpan SHORT_INTERVAL_THRESHOLD = TimeSpan.FromSeconds(1);
	}
}
