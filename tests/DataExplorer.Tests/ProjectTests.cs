/*
 * Exercises the data explorer against a fresh temporary Project in most tests, each of which
 * drives its MainViewDataContext or a window's data context and checks the results against levels
 * worked out by hand from the fixed one-hour recording. The areas covered are markers,
 * percentiles, rating, Lden, CSV and region export, weather markers and gliding recalculation. The
 * using block around each Project closes its context and deletes its folder even when an assertion
 * fails. ToneAnalysisTests feeds synthetic spectra straight to the tone analysis and shares no
 * state with the project tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DataExplorer;
using DataExplorer.DAL;
using Xunit;

public class ProjectTests
{
	// 50 minutes at 60 dB and 10 at 70 dB: 10·log10((3000·10^6 + 600·10^7) / 3600).
	const double HourLAeq = 63.98;

	[Fact]
	public void OpeningAProjectLoadsItsRangeAndData()
	{
		// Project() with no arguments holds only the four default mids, and its constructor has
		// already run LoadData(1000), so the context is loaded before the first assertion.
		using (var project = new Project())
		{
			// The first raw row is stamped 10:00:01, the end of its second, so the range begins
			// one second earlier at the start; the last row, stamped 11:00:00, is the end.
			Assert.Equal(Project.Start, project.Context.FromRange);
			Assert.Equal(Project.Start.AddHours(1), project.Context.ToRange);
			Assert.Equal(3600, project.Context.Count);
			// A wide chart shows the rows of one-minute resolution.
			project.Context.LoadData(100);
			Assert.Equal(TimeSpan.FromMinutes(1), project.Context.SelectedInterval);
			// The minute row stamped 10:25 covers seconds 1441 to 1500, all inside the loud
			// seconds 1201 to 1800, so its first value is exactly 70.
			Assert.Equal(70f, project.Context.Data.Single(r => r.Date == Project.Start.AddMinutes(25)).Values[0]);
		}
	}

	[Fact]
	public void AManualMarkerGetsTheLevelsOfItsTimeAndIsKept()
	{
		using (var project = new Project())
		{
			// Marker type 1 is the non-excluding type that Project writes, so the recorded total
			// below still covers the whole hour.
			project.Context.AddMarker(Project.Start.AddMinutes(15), Project.Start.AddMinutes(25), 1);
			MarkerRow marker = project.Context.Markers.Single();
			// The recorded total holds the LAeq of the hour.
			Assert.Equal(HourLAeq, project.Value(project.Context.MarkerTypeTotals.Single(t => t.ID == 0).Values, "LAeq").Value, 2);
			// Five minutes at 60 dB and five at 70 dB.
			Assert.Equal(67.40, project.Value(marker.Values, "LAeq").Value, 2);
			// The highest LAFmax in 10:15 to 10:25 is that of a loud second, 70 + 5 = 75; the LAeq
			// above is 10·log10((10^6 + 10^7) / 2) = 67.40.
			Assert.Equal(75f, project.Value(marker.Values, "LAFmax"));
			Assert.Equal(TimeSpan.FromMinutes(10), marker.Duration);

			// A second context opened on the same file after the first is closed can only find the
			// marker if AddMarker wrote it to the file; Project.Dispose later calls Close again
			// inside a try that swallows any exception.
			project.Context.Close();
			var reopened = new MainViewDataContext();
			reopened.LoadStaticData(string.Format(Const.SQLITE_STRING, project.File), new FileInfo(project.File));
			reopened.LoadData(1000);
			Assert.Equal(Project.Start.AddMinutes(15), reopened.Markers.Single().StartDate);
			reopened.DeleteMarker(reopened.Markers.Single());
			Assert.Empty(reopened.Markers);
			reopened.Close();
		}
	}

	[Fact]
	public void AnExcludedMarkerLeavesItsTimeOutOfTheResult()
	{
		using (var project = new Project())
		{
			// Saving type 1 with its Exclude flag set makes the marker added next an excluded one.
			project.Context.SaveMarkerTypes(new List<MarkerTypeRow> { new MarkerTypeRow(1, "Traffic", true, 255) });
			project.Context.AddMarker(Project.Start.AddMinutes(20), Project.Start.AddMinutes(30), 1);
			// The total with ID 1000 is the one checked to cover only the 50 unexcluded minutes,
			// all at 60 dB, so its LAeq is exactly 60.
			MarkerTypeTotalRow result = project.Context.MarkerTypeTotals.Single(t => t.ID == 1000);
			Assert.Equal(60f, project.Value(result.Values, "LAeq").Value, 2);
			Assert.Equal(TimeSpan.FromMinutes(50), result.Duration);
		}
	}

	[Fact]
	public void LevelMarkersSpanTheTimeAboveTheThreshold()
	{
		using (var project = new Project())
		{
			// Only the 10:20 to 10:30 rows exceed 65 dB, giving one range of 600 seconds; the
			// sixth argument, raised to 601 in the next call, is one second longer than that
			// range.
			List<RangeWithTones> ranges = project.Context.GenerateLevelMarkers(project.Mid("LAeq"), 65, 0, 65, 0, 0, 0, null, CancellationToken.None);
			Range range = Assert.Single(ranges);
			Assert.Equal(Project.Start.AddMinutes(20), range.From);
			Assert.Equal(Project.Start.AddMinutes(30), range.To);
			// Shorter than the minimum duration: no marker.
			Assert.Empty(project.Context.GenerateLevelMarkers(project.Mid("LAeq"), 65, 0, 65, 0, 601, 0, null, CancellationToken.None));
		}
	}

	[Fact]
	public void PercentilesOfTheRecordingComeFromItsLevelDistribution()
	{
		using (var project = new Project())
		{
			MidRow mid = project.Mid("LAeq_dt");
			project.Context.AddMarker(Project.Start.AddMinutes(20), Project.Start.AddMinutes(30), 1);
			// The marker is added before the calculation so that its type gets a distribution of
			// its own next to the recording's.
			project.Context.CalculatePercentiles(mid, null, CancellationToken.None);
			Dictionary<float, float> percentiles = project.Context.Stats[mid.Order][0][DateTime.MinValue].PercentilesTable;
			// 600 of the 3600 seconds, 16.7 %, are at 70 dB, so the level exceeded 5 % of the time
			// is 70, while at 50 % and 95 % it falls in the 60 dB seconds.
			Assert.Equal(70f, percentiles[5f]);
			Assert.Equal(60f, percentiles[50f]);
			Assert.Equal(60f, percentiles[95f]);
			// The marker type's distribution holds only its ten minutes at 70 dB.
			Assert.Equal(70f, project.Context.Stats[mid.Order][1][DateTime.MinValue].PercentilesTable[95f]);
		}
	}

	[Fact]
	public void TheRatingLevelAddsThePenaltyOfTheMarkerTypesInThePeriod()
	{
		using (var project = new Project())
		{
			// One Monday-to-Friday period from 6:00 to 16:00 without subperiods; the recording
			// lies on a Monday from 10:00 to 11:00, wholly inside it, so its value is the hour's
			// LAeq.
			project.Context.RatingPeriods = new List<RatingPeriod> { new RatingPeriod("Day", DayOfWeek.Monday, DayOfWeek.Friday, TimeSpan.FromHours(6), TimeSpan.FromHours(16), Audit.None) };
			project.Context.RatingPenalties = new List<RatingPenalty> { new RatingPenalty { MarkerType = 1, Penalty = 3 } };
			project.Context.CalculateRatingLevel(CancellationToken.None);
			RatingResult rating = project.Context.Rating.Single();
			Assert.Equal(HourLAeq, rating.Value, 2);
			// No marker of type 1 exists yet, so its 3 dB penalty does not apply.
			Assert.Equal(0, rating.Penalty);

			project.Context.AddMarker(Project.Start.AddMinutes(20), Project.Start.AddMinutes(30), 1);
			project.Context.CalculateRatingLevel(CancellationToken.None);
			// With a type 1 marker in the period, the result is the unchanged value plus the
			// penalty: 63.98 + 3 = 66.98.
			Assert.Equal(HourLAeq + 3, project.Context.Rating.Single().Result, 2);
		}
	}

	[Fact]
	public void TheRatingLevelCountsAndMeasuresTheMarkersOfEachType()
	{
		using (var project = new Project())
		{
			project.Context.RatingPeriods = new List<RatingPeriod> { new RatingPeriod("Day", DayOfWeek.Monday, DayOfWeek.Friday, TimeSpan.FromHours(6), TimeSpan.FromHours(16), Audit.None) };
			project.Context.AddMarker(Project.Start.AddMinutes(15), Project.Start.AddMinutes(25), 1);
			project.Context.AddMarker(Project.Start.AddMinutes(40), Project.Start.AddMinutes(45), 1);
			// CounterDuration yields a count and a total time per marker type: 2 markers, 10 + 5 =
			// 15 minutes.
			project.Context.MarkersFeature = MarkersFeature.CounterDuration;
			project.Context.CalculateRatingLevel(CancellationToken.None);
			MarkersFeatureCalculation traffic = project.Context.Rating.Single().MarkersFeatureList.Single(f => f.MarkerType.ID == 1);
			Assert.Equal(2, traffic.MarkerCounter);
			Assert.Equal(TimeSpan.FromMinutes(15), traffic.MarkerDuration);

			// Recalculating replaces the feature list; the LAeq over the markers' own time is
			// 10·log10((2·10^6 + 10^7) / 3) = 66.02.
			project.Context.MarkersFeature = MarkersFeature.LAeqDuration;
			project.Context.CalculateRatingLevel(CancellationToken.None);
			// Five minutes at 60 dB and five at 70 dB, then five at 60 dB.
			Assert.Equal(66.02, project.Context.Rating.Single().MarkersFeatureList.Single(f => f.MarkerType.ID == 1).LAeq, 2);
		}
	}

	[Fact]
	public void TheRatingLevelRatesEachSubperiodAndKeepsASubperiodWithoutData()
	{
		using (var project = new Project())
		{
			project.Context.RatingPeriods = new List<RatingPeriod> { new RatingPeriod("Day", DayOfWeek.Monday, DayOfWeek.Friday, TimeSpan.FromHours(6), TimeSpan.FromHours(16), Audit.ThirtyMins) };
			project.Context.CalculateRatingLevel(CancellationToken.None);
			// Of the period's half hours, only the two the recording covers are listed.
			Assert.Equal(new[] { Project.Start, Project.Start.AddMinutes(30) }, project.Context.Rating.Select(r => r.FromDateTime));
			// Twenty minutes at 60 dB and ten at 70 dB, then thirty at 60 dB.
			Assert.Equal(66.02, project.Context.Rating[0].Value, 2);
			// 10·log10((2·10^6 + 10^7) / 3) = 66.02 for the first half hour; the second holds only
			// 60 dB seconds.
			Assert.Equal(60.0, project.Context.Rating[1].Value, 2);

			project.Context.SaveMarkerTypes(new List<MarkerTypeRow> { new MarkerTypeRow(1, "Traffic", true, 255) });
			// Excluding all of 10:30 to 11:00 leaves that subperiod no time; it stays in the list
			// with a NaN value instead of being dropped.
			project.Context.AddMarker(Project.Start.AddMinutes(30), Project.Start.AddMinutes(60), 1);
			project.Context.CalculateRatingLevel(CancellationToken.None);
			Assert.Equal(2, project.Context.Rating.Count);
			Assert.Equal(double.NaN, project.Context.Rating[1].Value);
		}
	}

	[Fact]
	public void LdenWeighsTheDayPeriodAndLeavesAnIncompleteDayOpen()
	{
		using (var project = new Project())
		{
			// Project's DenTable starts the day at 7:00 and the evening at 19:00, so 10:00 to
			// 11:00 falls in the day period and its LAeq is the hour's.
			project.Context.CalculateDen(CancellationToken.None);
			List<DenItem> items = project.Context.Den.DenList;
			DenItem day = items.Single(i => i.Period == Period.Day);
			Assert.Equal(HourLAeq, day.LAeq.Value, 2);
			// One hour cannot fill a whole day, so the full-day Lden is NaN.
			Assert.True(double.IsNaN(items.Single(i => i.Period == Period.FullSplittedEveningDay).Lden.Value));
		}
	}

	/// <summary>Exports the minutes as the CSV export window does; the file's lines.</summary>
	static string[] ExportCsv(Project project, int fromMinute, int toMinute, TimeResolutionForExport resolution)
	{
		// The dates are minutes after the start, so ExportCsv(project, 19, 21, …) asks for 10:19
		// to 10:21.
		var export = new ExportToCsvDataContext();
		export.Init(project.Context, "site");
		export.StartDate = Project.Start.AddMinutes(fromMinute);
		export.EndDate = Project.Start.AddMinutes(toMinute);
		export.TimeResolution = resolution;
		// Every call writes site.csv in the project folder, replacing any earlier export.
		string file = Path.Combine(project.Folder, "site.csv");
		export.ExportData(file, new Progress<int>(), CancellationToken.None);
		return File.ReadAllLines(file);
	}

	[Fact]
	public void CsvExportWritesARowPerIntervalWithTheLoggedLevels()
	{
		// The hidden sine column is left out; the column after it keeps its own values.
		using (var project = new Project(false, ("NL_Az_sin_dt", s => 10), ("NL_El_dt", s => 20)))
		{
			// The 10:20 row covers seconds 1141 to 1200 (60 dB, LAFmax 65), and the 10:21 row
			// covers seconds 1201 to 1260 (70, 75).
			string[] lines = ExportCsv(project, 19, 21, TimeResolutionForExport.OneMinute);
			Assert.StartsWith("Text_DateAndTime", lines[0]);
			// Rows are stamped at the end of their minute: the first loud minute ends at 10:21.
			Assert.Equal(new[] { "2024-03-04 10:20:00,60,65,20,", "2024-03-04 10:21:00,70,75,20," }, lines.Skip(1));
		}
	}

	[Fact]
	public void CsvExportAtACoarserIntervalMergesTheRowsOfEachIntervalAndWritesTheLast()
	{
		using (var project = new Project())
		{
			// The marker spans 10:20 to 10:25, so the 10:10 to 10:20 row has no marker time and
			// its last field stays empty.
			project.Context.AddMarker(Project.Start.AddMinutes(20), Project.Start.AddMinutes(25), 1);
			// No table holds 10-minute rows: the 5-minute rows are merged, each group stamped at its
			// end; the marker covers half of the loud interval.
			Assert.Equal(new[] { "2024-03-04 10:20:00,60,65,,", "2024-03-04 10:30:00,70,75,,0.5" }, ExportCsv(project, 10, 30, TimeResolutionForExport.TenMinutes).Skip(1));
		}
	}

	[Fact]
	public void ARegionIsExportedAsANewProjectMovedByTheShift()
	{
		using (var project = new Project())
		{
			project.Context.AddMarker(Project.Start.AddMinutes(15), Project.Start.AddMinutes(25), 1);
			var export = new ExportRegionDataContext { MainViewDataContext = project.Context, WorkingDirectory = project.Folder };
			// SetMinMax hands the export the project's range and interval before the region's own
			// dates, 10:20 to 10:40, are set.
			export.SetMinMax(project.Context.FromRange, project.Context.ToRange, project.Context.Interval);
			export.StartDate = Project.Start.AddMinutes(20);
			export.EndDate = Project.Start.AddMinutes(40);
			// MsShift is in milliseconds, so 60000 moves every time by one minute and the region
			// becomes 10:21 to 10:41.
			export.MsShift = 60000;
			string target = Path.Combine(project.Folder, "region.xldb");
			export.ExportRegion(target, Path.Combine(project.Folder, "region.tmp"), Path.Combine(project.Folder, "region"), null, CancellationToken.None);

			var region = new MainViewDataContext();
			region.LoadStaticData(string.Format(Const.SQLITE_STRING, target), new FileInfo(target));
			Assert.Equal(Project.Start.AddMinutes(21), region.FromRange);
			Assert.Equal(Project.Start.AddMinutes(41), region.ToRange);
			// The marker 10:15 to 10:25 is cut at the region's start to 10:20 to 10:25, then
			// shifted by a minute to 10:21 to 10:26.
			MarkerRow marker = region.Markers.Single();
			Assert.Equal(Project.Start.AddMinutes(21), marker.StartDate);
			Assert.Equal(Project.Start.AddMinutes(26), marker.EndDate);
			region.Close();
		}
	}

	[Fact]
	public void WeatherMarkersSpanTheLoggedMinutesWithinTheValueRange()
	{
		using (var project = new Project())
		{
			// A weather log with one-minute rows stamped at their end; the wind is 8 m/s from 10:10 to 10:15.
			var lines = new List<string> { "Weather station", "\tLog-Interval: 00:01:00", "# Weather log", "\tDate\tTime\tWind", "\t\t\t[m/s]" };
			// Minutes 11 to 15 log 8.0 and the rest 2.0; stamped at their end, those five rows
			// cover 10:10 to 10:15.
			lines.AddRange(Enumerable.Range(1, 60).Select(m => "\t2024-03-04\t" + Project.Start.AddMinutes(m).ToString("HH:mm:ss") + "\t" + (m > 10 && m <= 15 ? "8.0" : "2.0")));
			string file = Path.Combine(project.Folder, "weather.txt");
			File.WriteAllLines(file, lines);
			// Only the run of 8.0 rows gives a marker; the 2.0 rows around it give none, so
			// exactly one range comes back.
			List<RangeWithTones> ranges = new DataExplorer.Markers.WeatherParser().GenerateMarkers(file, 3, 5, 100, false, project.Context, new Progress<ProgressWithCounter>(), CancellationToken.None);
			Range range = Assert.Single(ranges);
			Assert.Equal(Project.Start.AddMinutes(10), range.From);
			Assert.Equal(Project.Start.AddMinutes(15), range.To);
		}
	}

	[Fact]
	public void AnotherWeatherLogSelectsOneOfItsOwnLevels()
	{
		using (var project = new Project())
		{
			string windAndTemperature = Path.Combine(project.Folder, "a.txt"), windOnly = Path.Combine(project.Folder, "b.txt");
			File.WriteAllLines(windAndTemperature, new[] { "Weather station", "# Weather log", "\tDate\tTime\tWind\tTemp", "\t\t\t[m/s]\t[C]", "\t2024-03-04\t10:01:00\t2.0\t5.0" });
			File.WriteAllLines(windOnly, new[] { "Weather station", "# Weather log", "\tDate\tTime\tWind", "\t\t\t[m/s]", "\t2024-03-04\t10:01:00\t2.0" });
			// Setting Name reads the log's levels; the first file has two level columns, so Levels
			// has a second entry to select.
			var settings = new DataExplorer.Markers.WeatherSettings { WorkingDirectory = project.Folder, SourceProjectName = "site", Name = windAndTemperature };
			settings.SelectedLevel = settings.Levels[1];
			// Setting the same log again keeps the chosen level.
			settings.Name = windAndTemperature;
			Assert.Same(settings.Levels[1], settings.SelectedLevel);
			// The wind-only log has no second level, so the selection falls back to its first.
			settings.Name = windOnly;
			Assert.Same(settings.Levels[0], settings.SelectedLevel);
		}
	}

	[Fact]
	public void RecalculatingAGlidingMidStoresTheLAeqOfItsWindow()
	{
		using (var project = new Project(gliding: true))
		{
			// The gliding mid holds the imported values Project wrote, which do not count as valid
			// on the database yet.
			Assert.False(project.Context.ValidMidsValuesOnDb);
			// As the channels window runs it.
			var channels = new MidWindowDataContext();
			channels.Load(project.Context);
			Assert.False(channels.ValidGlidingOnDb);
			channels.RecalculateMidsValuesOnDb(new Progress<int>(), CancellationToken.None);
			Assert.True(channels.ValidGlidingOnDb);
			project.Context.LoadData(10000);
			// At 10:20:30 the one-minute window covers seconds 1171 to 1230, half at each level:
			// 10·log10((10^6 + 10^7) / 2) = 67.40; the window ending 10:10 covers seconds 541 to
			// 600, all at 60 dB.
			int column = project.Context.MidsList.GetParentIndex("LAeq_g_dt");
			// 30 s at 70 dB and 30 s at 60 dB in the minute up to 10:20:30.
			Assert.Equal(67.40, project.Context.Data.Single(r => r.Date == Project.Start.AddSeconds(1230)).Values[column].Value, 2);
			Assert.Equal(60, project.Context.Data.Single(r => r.Date == Project.Start.AddMinutes(10)).Values[column].Value, 2);
		}
	}

	[Fact]
	public void ARecalculationThatFailsLeavesTheBusyState()
	{
		// The usings dispose the other connection, ending its write lock, before the project
		// deletes its folder.
		using (var project = new Project(gliding: true))
		using (var other = new Microsoft.Data.Sqlite.SqliteConnection(string.Format(Const.SQLITE_STRING, project.File)))
		{
			// The project as the channels window sees it, waiting at most a second for the file.
			var context = new MainViewDataContext();
			// Default Timeout=1 makes this connection wait at most a second on the locked file, so
			// the failure comes quickly instead of blocking.
			context.LoadStaticData(string.Format(Const.SQLITE_STRING, project.File) + ";Default Timeout=1", new FileInfo(project.File));
			context.LoadData(1000);
			var channels = new MidWindowDataContext();
			channels.Load(context);
			// Another program is writing to the file, so the recalculation's first write fails.
			other.Open();
			// BEGIN IMMEDIATE takes the file's write lock at once and holds it until the
			// connection is disposed.
			Project.Run(other, "BEGIN IMMEDIATE");
			Assert.ThrowsAny<Microsoft.Data.Sqlite.SqliteException>(() => channels.RecalculateMidsValuesOnDb(new Progress<int>(), CancellationToken.None));
			// Although the recalculation threw, Calculating is back to false and the gliding
			// values still count as invalid.
			Assert.False(channels.Calculating);
			Assert.False(channels.ValidGlidingOnDb);
			// Closed here because this context is separate from the one that Project disposes.
			context.Close();
		}
	}

	[Theory]
	[InlineData(ResultDateTimeFormat.Iso, "2024-03-04 14:05:09")]
	[InlineData(ResultDateTimeFormat.DaySlash, "04/03 14:05:09")]
	[InlineData(ResultDateTimeFormat.DayPoint, "04.03 14:05:09")]
	public void ResultDatesShowMonthsAndTwentyFourHours(ResultDateTimeFormat format, string expected)
	{
		// The invariant culture fixes the separators, so each format shows day before month and
		// the hour as 14, not 2.
		Assert.Equal(expected, new DateTime(2024, 3, 4, 14, 5, 9).ToString(format.GetFormatString(), System.Globalization.CultureInfo.InvariantCulture));
	}
}

public class ToneAnalysisTests
{
	/// <summary>A flat 30 dB spectrum with 1 Hz lines and one 60 dB line at 1 kHz.</summary>
	static void Spectrum(out double[] frequencies, out double[] levels)
	{
		// 5001 lines from 0 to 5000 Hz, so each index equals its frequency.
		frequencies = Enumerable.Range(0, 5001).Select(i => (double)i).ToArray();
		levels = frequencies.Select(f => f == 1000 ? 60.0 : 30.0).ToArray();
	}

	[Fact]
	public void Din45681FindsTheToneThatStandsOutOfItsCriticalBand()
	{
		Spectrum(out double[] frequencies, out double[] levels);
		// The 60 dB line stands 30 dB above its neighbours, so the tone flagged IsMax must be that
		// line and carry a positive Kt.
		TonesData data = ToneAnalysisWindowDataContext.Auswerten_2015_04_engl(frequencies, levels);
		Tone tone = data.Tones.Single(t => t.IsMax);
		Assert.Equal(1000, tone.Frequency);
		Assert.True(tone.Kt > 0);
	}

	[Fact]
	public void Din45681FindsNoToneInFlatNoise()
	{
		double[] frequencies = Enumerable.Range(0, 5001).Select(i => (double)i).ToArray();
		TonesData data = ToneAnalysisWindowDataContext.Auswerten_din45681_Berichtigung2(frequencies, frequencies.Select(f => 30.0).ToArray());
		// A null Tones list is treated as no tones.
		Assert.DoesNotContain(data.Tones ?? new List<Tone>(), t => t.Kt > 0);
	}

	[Fact]
	public void Din45681Berichtigung2FindsTheToneOfTheWindowsSpectrum()
	{
		// The 4000 lines span half of the 8000 sampling frequency, 1 Hz each, so index 1000 is
		// expected at 1000 Hz.
		var context = new ToneAnalysisWindowDataContext { SamplingFrequency = 8000, ToneAnalysisStandard = ToneAnalysisStandard.Din45681 };
		context.ASpectrum = Enumerable.Range(0, 4000).Select(i => i == 1000 ? 60f : 30f).ToArray();
		context.CalculateTones(CancellationToken.None);
		Tone tone = context.Tones.Single(t => t.IsMax);
		Assert.Equal(1000, tone.Frequency);
		Assert.True(tone.Kt > 0);
	}

	[Fact]
	public void Bs4142FindsTheToneAboveTheNoiseOfItsCriticalBandAfterIso1996_2_2007()
	{
		// As the window runs BS 4142 (the ISO 1996-2:2007 method) on the A-weighted spectrum: 1 Hz lines at 30 dB, one at 60 dB at 1 kHz.
		var context = new ToneAnalysisWindowDataContext { SamplingFrequency = 8000, ToneAnalysisStandard = ToneAnalysisStandard.Bs4142 };
		context.ASpectrum = Enumerable.Range(0, 4000).Select(i => i == 1000 ? 60f : 30f).ToArray();
		context.CalculateTones(CancellationToken.None);
		// The noise is 30 + 21.27 = 51.27 dB, so 60 − 1.8 − 51.27 = 6.93 dB, and adding the 2.82
		// dB term gives 9.75.
		var tone = (Tone1996)context.Tones.Single(t => t.IsMax);
		Assert.Equal(1000, tone.Frequency);
		// Lpt 60 - 1.8 dB over the noise of the 201 lines from 900 to 1100 Hz, 30 + 10·log10(201 · 2/3) dB, plus 2 + log10(1 + (1000/502)^2.5).
		Assert.Equal(9.75, tone.DeltaLta, 2);
	}

	[Fact]
	public void Bs4142TakesTheTopLineOfATwoLineToneAsItsFrequency()
	{
		var context = new ToneAnalysisWindowDataContext { SamplingFrequency = 8000, ToneAnalysisStandard = ToneAnalysisStandard.Bs4142 };
		context.ASpectrum = Enumerable.Range(0, 4000).Select(i => i == 999 ? 57f : i == 1000 ? 60f : 30f).ToArray();
		context.CalculateTones(CancellationToken.None);
		Assert.Equal(1000, context.Tones.Single(t => t.IsMax).Frequency);
	}
}
