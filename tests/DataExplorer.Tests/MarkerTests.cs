using System;
using System.Collections.Generic;
using System.Threading;
using DataExplorer;
using DataExplorer.DAL;
using Xunit;

public class MarkerTests
{
	/// <summary>True for the seconds from 10:20 to 10:30 (ending s seconds after the start).</summary>
	static bool Loud(int s) => s > 1200 && s <= 1800;

	[Fact]
	public void PureToneMarkersSpanTheTimeABandStandsOutOfItsNeighbours()
	{
		// Third-octave bands at 45 and 55 dB; between them the 1 kHz band at 60 dB from 10:20 to 10:30, else 45 dB.
		using (var project = new Project(false, ("LZeq@800_dt", s => 45), ("LZeq@1000_dt", s => Loud(s) ? 60 : 45), ("LZeq@1250_dt", s => 55)))
		{
			MidRow band = project.Mid("LZeq@1000_dt");
			// 5 dB above the louder neighbour, 10 dB above their mean.
			Assert.Empty(project.Context.GeneratePureToneMarkers(PureToneMethod.LeqMinusMax, PureToneSubMethod.Duration, 10, 0, 2, band, band, null, CancellationToken.None));
			List<RangeWithTones> ranges = project.Context.GeneratePureToneMarkers(PureToneMethod.LeqMinusMean, PureToneSubMethod.Duration, 10, 0, 2, band, band, null, CancellationToken.None);
			RangeWithTones range = Assert.Single(ranges);
			Assert.Equal(Project.Start.AddMinutes(20), range.From);
			Assert.Equal(Project.Start.AddMinutes(30), range.To);
			// Added as the generator window adds them: the marker names its tone.
			project.Context.AddMarkers(ranges, 1);
			Assert.EndsWith("[Hz]: 1k", Assert.Single(project.Context.Markers).Notes);
		}
	}

	[Fact]
	public void ImpulseMarkersSpanTheTimeTheMethodsDifferenceReachesTheThreshold()
	{
		// LAImax is 2 dB above LAFmax, but 10 dB from 10:40 to 10:42.
		using (var project = new Project(false, ("LAImax_dt", s => Project.Level(s) + 5 + (s > 2400 && s <= 2520 ? 10 : 2))))
		{
			List<RangeWithTones> ranges = project.Context.GenerateImpulseMarkers(8, ImpulseMethod.LAImaxMinusLAFmax, null, CancellationToken.None);
			Range range = Assert.Single(ranges);
			Assert.Equal(Project.Start.AddMinutes(40), range.From);
			Assert.Equal(Project.Start.AddMinutes(42), range.To);
		}
	}

	[Fact]
	public void TimeMarkersSpanThePeriodOnItsDaysWithinTheRecording()
	{
		using (var project = new Project())
		{
			// Saturday to Monday takes in the recording's Monday; the period runs past its end at 11:00.
			var period = new RatingPeriod("Weekend", DayOfWeek.Saturday, DayOfWeek.Monday, new TimeSpan(10, 45, 0), TimeSpan.FromHours(1), Audit.None);
			Range range = Assert.Single(project.Context.GenerateTimeMarkers(new List<RatingPeriod> { period }, CancellationToken.None));
			Assert.Equal(Project.Start.AddMinutes(45), range.From);
			Assert.Equal(Project.Start.AddHours(1), range.To);
			period.FromDay = DayOfWeek.Tuesday;
			period.ToDay = DayOfWeek.Friday;
			Assert.Empty(project.Context.GenerateTimeMarkers(new List<RatingPeriod> { period }, CancellationToken.None));
		}
	}

	[Fact]
	public void AMarkerTypesResultRowHoldsTheLevelsAndPercentilesOfItsMarkers()
	{
		// The seven percentile mids that every project has, after the others.
		var stats = new (string, Func<int, double>)[7];
		for (int i = 0; i < 7; i++)
			stats[i] = ("%Stat" + (i + 1), null);
		using (var project = new Project(false, stats))
		{
			project.Context.AddMarker(Project.Start.AddMinutes(20), Project.Start.AddMinutes(30), 1);
			project.Context.AddMarker(Project.Start.AddMinutes(40), Project.Start.AddMinutes(45), 1);
			project.Context.CalculatePercentiles(project.Mid("LAeq_dt"), null, CancellationToken.None);
			project.Context.Ln = new[] { 90f, 10f };
			project.Context.ApplyStats();

			MarkerTypeTotalRow traffic = Assert.Single(project.Context.MarkerTypeTotals, t => t.ID == 1);
			// Ten minutes at 70 dB and five at 60 dB: 10·log10((600·10^7 + 300·10^6) / 900).
			Assert.Equal(TimeSpan.FromMinutes(15), traffic.Duration);
			Assert.Equal(68.45, project.Value(traffic.Values, "LAeq").Value, 2);
			Assert.Equal(75f, project.Value(traffic.Values, "LAFmax"));
			Assert.Equal(70f, project.Value(traffic.Values, "%Stat1"));
			Assert.Equal(60f, project.Value(traffic.Values, "%Stat2"));
		}
	}
}
