/*
 * Extension methods that set up LightningChart WPF charts: they style the view and axes, build
 * custom axis ticks for frequency rows and timestamps, create series and advisory bands from data
 * rows, and copy the rendered chart to the clipboard. A static constructor loads the entry
 * assembly's resources once and builds a cursor-track symbol that is shared by every series event
 * marker created here. Frequency ticks on the X axis are placed with GetRowCenter, which reads the
 * chart's current ActualWidth and margins. Their positions are only valid for the size the chart
 * had when InitAxisX ran.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.CursorTools;
using LightningChartLib.WPF.Charting.EventMarkers;
using LightningChartLib.WPF.Charting.Labels;
using LightningChartLib.WPF.Charting.Markers;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Titles;
using LightningChartLib.WPF.Charting.Tools;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using DataExplorer.DAL;
using DataExplorer.Properties;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using Point = System.Windows.Point;

#nullable disable
namespace DataExplorer;

internal static class LightningChartUltimateExtensions
{
  /// <summary>
  /// The orange-red cursor color is reused by SetStyle as the border color of an active band, at
  /// alpha 180.
  /// </summary>
  internal static readonly Color ChartCursorColor = Colors.OrangeRed;
  internal static readonly Color AdvisoryBandDefaultColor = Color.FromArgb((byte) 50, (byte) 0, (byte) 138 /*0x8A*/, byte.MaxValue);
  /// <summary>
  /// The marker symbol is set only when both the resource stream and the PNG entry are found.
  /// Otherwise it stays null, and event markers get a null Symbol.
  /// </summary>
  private static readonly SeriesMarkerPointShapeStyle CursorTrackPointShape;
  /// <summary>
  /// The entry assembly's compiled resource set. It stays null when the entry assembly is absent or
  /// has no "DataExplorer.g.resources" stream.
  /// </summary>
  internal static readonly ResourceSet EntryResources;

  static LightningChartUltimateExtensions()
  {
    // GetEntryAssembly can return null, so the null-conditional makes that case take the same
    // early return as a missing stream.
    Stream stream = System.Reflection.Assembly.GetEntryAssembly()?.GetManifestResourceStream("DataExplorer.g.resources");
    if (stream == null)
      return;
    EntryResources = new ResourceSet(stream);
    // GetObject is called with ignoreCase true, so the entry name matches regardless of letter
    // case.
    Stream imageStream = (Stream) EntryResources.GetObject("images/CursorTrackPointShape.png", true);
    if (imageStream == null)
      return;
    // Only the first decoded frame is used, frozen into a BitmapFrame and drawn 50×50 with black
    // tints.
    PngBitmapDecoder pngBitmapDecoder = new PngBitmapDecoder(imageStream, (BitmapCreateOptions) 1, (BitmapCacheOption) 0);
    CursorTrackPointShape = new SeriesMarkerPointShapeStyle()
    {
      BitmapImage = BitmapFrame.Create((BitmapSource) pngBitmapDecoder.Frames[0]),
      BitmapImageTintColor = Colors.Black,
      BitmapAlphaLevel = byte.MaxValue,
      Shape = (SeriesMarkerPointShape) 14,
      Angle = 0.0,
      Antialiasing = false,
      Height = 50.0,
      Width = 50.0,
      Color1 = Colors.Black,
      Color2 = Colors.Black,
      Color3 = Colors.Black
    };
  }

  /// <summary>
  /// The fill keeps the marker's own alpha. In the inactive case the border gets half that alpha by
  /// integer division, so alpha 101 gives a border alpha of 50. An active band instead gets a
  /// cursor-colored border at alpha 180, which makes it stand out from the others.
  /// </summary>
  internal static void SetStyle(this Band b, MarkerColorType markerColor, bool active)
  {
    b.Fill.Color = Color.FromArgb(markerColor.Alpha, markerColor.Color.R, markerColor.Color.G, markerColor.Color.B);
    if (active)
      b.BorderColor = Color.FromArgb((byte) (180 /*0xB4*/), ChartCursorColor.R, ChartCursorColor.G, ChartCursorColor.B);
    else
      b.BorderColor = Color.FromArgb((byte) ((uint) markerColor.Alpha / 2U), markerColor.Color.R, markerColor.Color.G, markerColor.Color.B);
    b.Fill.GradientFill = (GradientFill) 0;
  }

  /// <summary>
  /// Looks up the marker's color entry by its index, then builds the band through the color
  /// overload. It adds a title with the marker's extended description, rotated 90 degrees and
  /// offset by 5 so it reads along the band.
  /// </summary>
  internal static Band AddAdvisoryBand(
    this LightningChart b,
    MarkerTypeRow marker,
    bool active,
    double begin,
    double end)
  {
    MarkerColorType color = MarkerColorsSelector.GetItem(marker.Color);
    Band advisoryBand = b.AddAdvisoryBand(color, active, begin, end);
    advisoryBand.Title.Text = marker.ExtendedDescription;
    advisoryBand.Title.Color = color.ColorText;
    advisoryBand.Title.Font = LightningChartUltimateExtensions.BandTitleFont();
    advisoryBand.Title.Angle = 90.0;
    advisoryBand.Title.HorizontalAlign = (AlignmentHorizontal) 3;
    advisoryBand.Title.Visible = true;
    advisoryBand.Title.Offset = new PointIntXY(0, 5);
    return advisoryBand;
  }

  /// <summary>
  /// Creates an unstyled band on the first X axis, applies SetStyle and sets its range. begin and
  /// end are X-axis values; the method does not check their order.
  /// </summary>
  internal static Band AddAdvisoryBand(
    this LightningChart b,
    MarkerColorType color,
    bool active,
    double begin,
    double end)
  {
    Band band = b.CreateBand();
    band.SetStyle(color, active);
    band.ValueBegin = begin;
    band.ValueEnd = end;
    return band;
  }

  private static Band CreateBand(this LightningChart b)
  {
    // The band is bound to the first X axis with no Y axis and is created locked against moving,
    // resizing and user interaction. Clip areas are cleared so the band is not clipped by them.
    Band band = new Band(b.ViewXY, b.ViewXY.XAxes[0], (AxisY) null)
    {
      Behind = false,
      AllowResizeByUser = false,
      AllowMoveByUser = false
    };
    band.AllowUserInteraction = false;
    band.Highlight = (Highlight) 0;
    band.ShowInLegendBox = false;
    band.Binding = (AxisBinding) 0;
    band.ResizeBorderWidth = 10;
    band.ClipAreas = (ClipAreaList) null;
    return band;
  }

  internal static WpfFont AxisFont() => new WpfFont("Microsoft Sans Serif", 11.0);

  internal static WpfFont TitleFont() => new WpfFont("Arial", 13.333333333333334);

  private static WpfFont BandTitleFont() => new WpfFont("Microsoft Sans Serif", 13.0);

  /// <summary>
  /// Turns off automatic margin and axis placement so the caller controls the layout. It then
  /// styles every X and Y axis that exists at call time, so axes added later must get SetLayout
  /// themselves.
  /// </summary>
  internal static void InitView(this LightningChart b)
  {
    b.ViewXY.AxisLayout.AutoAdjustMargins = false;
    b.ViewXY.AxisLayout.XAxisAutoPlacement = (XAxisAutoPlacement) 0;
    b.ViewXY.AxisLayout.YAxisAutoPlacement = (YAxisAutoPlacement) 0;
    b.ViewXY.AxisLayout.XAxisTitleAutoPlacement = false;
    b.ViewXY.AxisLayout.YAxisTitleAutoPlacement = false;
    b.ChartRenderOptions.FontsQuality = (FontsRenderingQuality) 0;
    foreach (AxisY yaxis in b.ViewXY.YAxes)
      yaxis.SetLayout();
    foreach (AxisX xaxis in b.ViewXY.XAxes)
      xaxis.SetLayout();
    b.ViewXY.Border.Color = Color.FromArgb((byte) 255 /*0xFF*/, (byte) 51, (byte) 51, (byte) 51);
    b.ViewXY.ZoomPanOptions.ZoomRectLine.Color = Colors.Black;
    b.ViewXY.GraphBackground.Color = Colors.Transparent;
    b.ViewXY.GraphBackground.GradientColor = Colors.Transparent;
    b.ViewXY.GraphBackground.Style = (RectFillStyle) 0;
    b.ChartBackground.Color = Colors.White;
    b.ChartBackground.GradientFill = (GradientFill) 0;
  }

  /// <summary>
  /// Shares one label font, black ticks, light-gray major grid and a transparent axis line with the
  /// AxisX overload below. User scaling of the axis is disabled.
  /// </summary>
  internal static void SetLayout(this AxisY b)
  {
    b.LabelsFont = LightningChartUltimateExtensions.AxisFont();
    b.LabelsColor = Colors.Black;
    b.MinorDivTickStyle.Color = Colors.Black;
    b.MajorDivTickStyle.Color = Colors.Black;
    b.ScaleNibs.Color = Colors.DarkGray;
    b.MajorGrid.Color = Colors.LightGray;
    b.MajorDivTickStyle.LineLength = 6;
    b.MinorDivTickStyle.LineLength = 4;
    b.AxisColor = Colors.Transparent;
    b.AllowScaling = false;
  }

  internal static void SetLayout(this AxisX b)
  {
    b.LabelsFont = LightningChartUltimateExtensions.AxisFont();
    b.LabelsColor = Colors.Black;
    b.MinorDivTickStyle.Color = Colors.Black;
    b.MajorDivTickStyle.Color = Colors.Black;
    b.ScaleNibs.Color = Colors.DarkGray;
    b.MajorGrid.Color = Colors.LightGray;
    b.MajorDivTickStyle.LineLength = 6;
    b.MinorDivTickStyle.LineLength = 4;
    b.AxisColor = Colors.Transparent;
    b.AllowScaling = false;
  }

  /// <summary>
  /// distanceToAxis is passed straight to the title's DistanceToAxis, which keeps the title clear
  /// of the axis labels.
  /// </summary>
  internal static void Prepare(this AxisTitle b, string text, int distanceToAxis)
  {
    b.Text = text;
    b.Font = LightningChartUltimateExtensions.AxisFont();
    b.Color = Colors.Black;
    b.Shadow.Style = (TextShadowStyle) 0;
    b.AllowUserInteraction = false;
    b.DistanceToAxis = distanceToAxis;
  }

  /// <summary>
  /// Rebuilds the X-axis custom ticks at octave band centers. Spectrum layout gets 12 ticks from 8
  /// Hz to 16 kHz; any other layout gets 6 ticks every second octave. BeginUpdate and EndUpdate
  /// wrap the changes so the chart applies them together.
  /// </summary>
  internal static void InitAxisX(this LightningChart b, MainViewDataContext d)
  {
    b.BeginUpdate();
    b.ViewXY.XAxes[0].CustomTicks.Clear();
    if (d.LayoutIsSpectrum)
    {
      b.AddFreqTickX(d, 8.0);
      b.AddFreqTickX(d, 16.0);
      b.AddFreqTickX(d, 31.5);
      b.AddFreqTickX(d, 63.0);
      b.AddFreqTickX(d, 125.0);
      b.AddFreqTickX(d, 250.0);
      b.AddFreqTickX(d, 500.0);
      b.AddFreqTickX(d, 1000.0);
      b.AddFreqTickX(d, 2000.0);
      b.AddFreqTickX(d, 4000.0);
      b.AddFreqTickX(d, 8000.0);
      b.AddFreqTickX(d, 16000.0);
    }
    else
    {
      b.AddFreqTickX(d, 16.0);
      b.AddFreqTickX(d, 63.0);
      b.AddFreqTickX(d, 250.0);
      b.AddFreqTickX(d, 1000.0);
      b.AddFreqTickX(d, 4000.0);
      b.AddFreqTickX(d, 16000.0);
    }
    b.ViewXY.XAxes[0].InvalidateCustomTicks();
    b.EndUpdate();
  }

  /// <summary>
  /// Finds the row for freq in RtaParents by exact equality and skips the tick when no row matches.
  /// The tick sits at that row's bar center from GetRowCenter, so its position depends on the
  /// chart's current width and margins.
  /// </summary>
  private static void AddFreqTickX(this LightningChart b, MainViewDataContext d, double freq)
  {
    int index = d.RtaParents.FindIndex((Predicate<MidRow>) (x => x.Frequency == freq));
    if (index == -1)
      return;
    // Each tick is added as a pair with the same value and label: a black entry of length 6 and a
    // light-gray entry of another style.
    b.ViewXY.XAxes[0].CustomTicks.Add(new CustomAxisTick()
    {
      AxisValue = b.GetRowCenter(index, d.RtaParentsCount),
      LabelText = LightningChartUltimateExtensions.FormatFrequency(freq),
      Color = Colors.Black,
      Style = (CustomTickStyle) 1,
      Length = 6
    });
    b.ViewXY.XAxes[0].CustomTicks.Add(new CustomAxisTick()
    {
      AxisValue = b.GetRowCenter(index, d.RtaParentsCount),
      LabelText = LightningChartUltimateExtensions.FormatFrequency(freq),
      Color = Colors.LightGray,
      Style = (CustomTickStyle) 2
    });
  }

  /// <summary>
  /// Unlike InitAxisX, this adds the same 6 frequencies in every layout and does not wrap the
  /// change in BeginUpdate/EndUpdate.
  /// </summary>
  internal static void InitAxisY(this LightningChart b, MainViewDataContext d)
  {
    b.ViewXY.YAxes[0].CustomTicks.Clear();
    b.AddFreqTickY(d, 16.0);
    b.AddFreqTickY(d, 63.0);
    b.AddFreqTickY(d, 250.0);
    b.AddFreqTickY(d, 1000.0);
    b.AddFreqTickY(d, 4000.0);
    b.AddFreqTickY(d, 16000.0);
    b.ViewXY.YAxes[0].InvalidateCustomTicks();
  }

  /// <summary>
  /// On the Y axis the tick value is simply the row's index in RtaParents. This matches an
  /// intensity grid whose Y range runs over integer band positions starting at 0.
  /// </summary>
  private static void AddFreqTickY(this LightningChart b, MainViewDataContext d, double freq)
  {
    int index = d.RtaParents.FindIndex((Predicate<MidRow>) (x => x.Frequency == freq));
    if (index == -1)
      return;
    b.ViewXY.YAxes[0].CustomTicks.Add(new CustomAxisTick()
    {
      AxisValue = (double) index,
      LabelText = LightningChartUltimateExtensions.FormatFrequency(freq),
      Color = Colors.Black,
      Style = (CustomTickStyle) 1,
      Length = 6
    });
    b.ViewXY.YAxes[0].CustomTicks.Add(new CustomAxisTick()
    {
      AxisValue = (double) index,
      LabelText = LightningChartUltimateExtensions.FormatFrequency(freq),
      Color = Colors.LightGray,
      Style = (CustomTickStyle) 2
    });
  }

  /// <summary>
  /// Adds a labelled black-and-gray pair for every value in ticks. The axis is not cleared first,
  /// so callers that repeat this must clear CustomTicks themselves.
  /// </summary>
  internal static void AddMajorTicks(this AxisY ya, List<int> ticks)
  {
    foreach (int tick in ticks)
    {
      ya.CustomTicks.Add(new CustomAxisTick()
      {
        AxisValue = (double) tick,
        LabelText = tick.ToString(),
        Color = Colors.Black,
        Style = (CustomTickStyle) 1,
        Length = 6
      });
      ya.CustomTicks.Add(new CustomAxisTick()
      {
        AxisValue = (double) tick,
        LabelText = tick.ToString(),
        Color = Colors.LightGray,
        Style = (CustomTickStyle) 2
      });
    }
  }

  /// <summary>
  /// Minor ticks are single short black entries of length 4 with empty labels, and the axis is not
  /// cleared first.
  /// </summary>
  internal static void AddMinorTicks(this AxisY ya, List<int> ticks)
  {
    foreach (int tick in ticks)
      ya.CustomTicks.Add(new CustomAxisTick()
      {
        AxisValue = (double) tick,
        LabelText = string.Empty,
        Color = Colors.Black,
        Style = (CustomTickStyle) 1,
        Length = 4
      });
  }

  /// <summary>
  /// Replaces all X-axis ticks with one labelled pair per timestamp, in the order given. The label
  /// format depends on the previous tick.
  /// </summary>
  internal static void SetDateTimeTicks(this AxisX ra, IEnumerable<DateTime> ticks)
  {
    ra.CustomTicks.Clear();
    // DateTime.MinValue acts as a "no previous tick" value, so the first tick always shows its
    // date unless it falls on that same day.
    DateTime dateTime1 = DateTime.MinValue;
    foreach (DateTime dateTime2 in ticks)
    {
      // Ticks at 23:00 on day 1, 00:00 on day 2 and 01:00 on day 2 are labelled "dd MMM
      // HH:mm:ss.F", then "dd MMM" (midnight, new day), then "HH:mm:ss.F" (same day as the
      // previous tick).
      string format = dateTime1.Date == dateTime2.Date ? "HH:mm:ss.F" : (dateTime2.Hour == 0 && dateTime2.Minute == 0 && dateTime2.Second == 0 && dateTime2.Millisecond == 0 ? "dd MMM" : "dd MMM HH:mm:ss.F");
      dateTime1 = dateTime2;
      ra.CustomTicks.Add(new CustomAxisTick()
      {
        AxisValue = ra.DateTimeToAxisValue(dateTime2),
        LabelText = dateTime2.ToString(format),
        Color = Colors.Black,
        Style = (CustomTickStyle) 1,
        Length = 6
      });
      ra.CustomTicks.Add(new CustomAxisTick()
      {
        AxisValue = ra.DateTimeToAxisValue(dateTime2),
        LabelText = dateTime2.ToString(format),
        Color = Colors.LightGray,
        Style = (CustomTickStyle) 2
      });
    }
    ra.InvalidateCustomTicks();
  }

  /// <summary>
  /// Returns the X-axis value at the pixel center of bar index out of numRows equal bars. The bars
  /// are spread across the plot width minus margins, side fit margins and spacing, and the result
  /// is mapped back through CoordToValue.
  /// </summary>
  internal static double GetRowCenter(this LightningChart b, int index, int numRows)
  {
    ViewXY viewXy = b.ViewXY;
    AxisX xaxis = viewXy.XAxes[0];
    // Worked example, with DipToPx returning its input unchanged: width 1000, margins 60 and 20,
    // side fit margin 10 and spacing 2 give a usable width num1 of 920 − 20 − 1 = 899 pixels.
    int num1 = (int) DpiHelper.DipToPx((float) ((int) b.ActualWidth - (int) viewXy.Margins.Left - (int) viewXy.Margins.Right), true) - viewXy.BarViewOptions.IndexGroupingFitSideMargins * 2 - 1;
    // Continuing the example, x is the midpoint of the usable width: 60 + 10 + 899 / 2 = 519.
    int x = (int) DpiHelper.DipToPx((float) ((int) viewXy.Margins.Left + viewXy.BarViewOptions.IndexGroupingFitSideMargins), true) + num1 / 2;
    // With 10 rows, each bar is (899 − 9 × 2) / 10 = 88 pixels wide after integer division, which
    // drops the remainder.
    int num2 = (num1 - (numRows - 1) * viewXy.BarViewOptions.BarSpacing) / numRows;
    // The bars are re-centered on x, so the first bar starts at 519 − (880 + 18) / 2 = 70.
    int num3 = x - (numRows * num2 + (numRows - 1) * viewXy.BarViewOptions.BarSpacing) / 2;
    int num4 = num2;
    // Bar 3 starts at 70 + 3 × 90 = 340, so its center at 340 + 44 = 384 is converted to an axis
    // value.
    int num5 = num3 + index * (viewXy.BarViewOptions.BarSpacing + num4);
    double y;
    xaxis.CoordToValue(num5 + num4 / 2, out y, false, false);
    return y;
  }

  /// <summary>
  /// Whole multiples of 1000 get a "k" suffix: 16000 becomes "16k" and 1000 becomes "1k". Other
  /// values such as 31.5 or 250 are printed as they are, using the current culture's format.
  /// </summary>
  private static string FormatFrequency(double freq)
  {
    return freq % 1000.0 != 0.0 ? freq.ToString() : (freq / 1000.0).ToString() + "k";
  }

  /// <summary>
  /// Creates a sample series whose first sample sits at t0 and whose spacing is set by
  /// samplingFreq. It is tagged with the row so chart code can map the series back to it.
  /// </summary>
  internal static SampleDataSeries AddSampleDataSeries(
    this LightningChart b,
    MidRow r,
    float[] values,
    DateTime t0,
    double samplingFreq,
    bool addSeriesEventMarkers)
  {
    // A row flagged Axis360Degrees goes on Y axis 1 and one flagged AxisPlusMinus90Degrees on Y
    // axis 2; the 360 flag wins if both are set. So the chart needs at least three Y axes whenever
    // either flag is set.
    AxisY ax = r.Axis360Degrees ? b.ViewXY.YAxes[1] : (r.AxisPlusMinus90Degrees ? b.ViewXY.YAxes[2] : b.ViewXY.YAxes[0]);
    SampleDataSeries series = new SampleDataSeries(b.ViewXY, b.ViewXY.XAxes[0], ax);
    series.LimitYToStackSegment = true;
    series.LineStyle.Color = r.Color.FromIndexToColor();
    series.LineStyle.Width = 1.5;
    series.LineStyle.AntiAliasing = (LineAntialias) 0;
    series.DataBreaking.Enabled = true;
    // NaN is the data-breaking value, so NaN samples in values act as gaps.
    series.DataBreaking.Value = double.NaN;
    series.ShowInLegendBox = false;
    series.SampleFormat = (SampleFormat) 0;
    series.SamplingFrequency = samplingFreq;
    series.AllowUserInteraction = false;
    series.Tag = (object) r;
    series.SamplesSingle = values;
    series.FirstSampleTimeStamp = b.ViewXY.XAxes[0].DateTimeToAxisValue(t0);
    // When requested, one hidden-label event marker using the shared cursor-track symbol is
    // attached to follow the series.
    if (addSeriesEventMarkers)
    {
      SeriesEventMarkerList seriesEventMarkers = series.SeriesEventMarkers;
      SeriesEventMarker seriesEventMarker = new SeriesEventMarker((SeriesBaseXY) series);
      seriesEventMarker.Label = new EventMarkerTitle()
      {
        Visible = false
      };
      seriesEventMarker.Symbol = LightningChartUltimateExtensions.CursorTrackPointShape;
      seriesEventMarker.VerticalPosition = (SeriesEventMarkerVerticalPosition) 1;
      seriesEventMarker.HorizontalPosition = (SeriesEventMarkerHorizontalPosition) 1;
      seriesEventMarker.AllowUserInteraction = false;
      seriesEventMarkers.Add(seriesEventMarker);
    }
    // Runs last so it can override the line color just set for angle rows.
    SetDashStyle(series, r);
    return series;
  }

  /// <summary>
  /// Rows on either angle axis are drawn as points only, with a transparent line. Points are 4×4
  /// when Dt is set and 2×2 otherwise; other rows keep their line style.
  /// </summary>
  private static void SetDashStyle(SampleDataSeries s, MidRow r)
  {
    if (!r.Axis360Degrees && !r.AxisPlusMinus90Degrees)
      return;
    s.LineStyle.Color = Colors.Transparent;
    s.PointsVisible = true;
    s.PointStyle.Color1 = r.Color.FromIndexToColor();
    s.PointStyle.Color2 = Colors.Transparent;
    s.PointStyle.GradientFill = (GradientFillPoint) 0;
    s.PointStyle.Height = (double) (r.Dt ? 4 : 2);
    s.PointStyle.Width = (double) (r.Dt ? 4 : 2);
  }

  /// <summary>
  /// Builds one step per audit interval that overlaps the view range, at height equal to the row's
  /// enabled result plus the row offset. The steps are then passed through ToStepPoints, so each
  /// value is held flat for pointDurationMs on the X axis.
  /// </summary>
  internal static PointLineSeries AddPointNoteSeries(
    this LightningChart b,
    MidRow r,
    MainViewDataContext d,
    double pointDurationMs)
  {
    int resultEnabledIndex = d.MidsList.GetResultEnabledIndex(r);
    List<SeriesPoint> seriesPointList = new List<SeriesPoint>();
    foreach (MarkerRow markerRow in (IEnumerable<MarkerRow>) d.AuditIntervals.Values)
    {
      // Intervals ending at or before the view start are skipped. The break below stops at the
      // first interval starting at or after the view end, so intervals after it in Values order
      // are never visited.
      if (!(markerRow.EndDate <= d.StartDate))
      {
        if (markerRow.StartDate >= d.EndDate)
          break;
        List<SeriesPoint> seriesPointList1 = seriesPointList;
        double seriesValueX = b.ViewXY.XAxes[0].DateTimeToAxisValue(markerRow.StartDate);
        float? nullable = markerRow.Values[resultEnabledIndex];
        // A missing result becomes NaN, and NaN plus the offset stays NaN. This matches the
        // series' data-breaking value.
        double num = (double) ((nullable.HasValue ? nullable.GetValueOrDefault() : float.NaN) + d.GetOffset(r));
        SeriesPoint seriesPoint = new SeriesPoint(seriesValueX, num);
        seriesPointList1.Add(seriesPoint);
      }
    }
    return b.AddPointLineSeries(r, LightningChartUltimateExtensions.ToStepPoints(seriesPointList, pointDurationMs));
  }

  /// <summary>
  /// Uses the same Y-axis choice and line styling as the sample series, but with points hidden and
  /// cursor tracking off. It always attaches one event marker with the shared symbol.
  /// </summary>
  private static PointLineSeries AddPointLineSeries(
    this LightningChart b,
    MidRow r,
    SeriesPoint[] points)
  {
    AxisY ax = r.Axis360Degrees ? b.ViewXY.YAxes[1] : (r.AxisPlusMinus90Degrees ? b.ViewXY.YAxes[2] : b.ViewXY.YAxes[0]);
    PointLineSeries sample = new PointLineSeries(b.ViewXY, b.ViewXY.XAxes[0], ax);
    sample.LimitYToStackSegment = true;
    sample.LineStyle.Color = r.Color.FromIndexToColor();
    sample.LineStyle.Width = 1.5;
    sample.LineStyle.AntiAliasing = (LineAntialias) 0;
    sample.DataBreaking.Enabled = true;
    sample.DataBreaking.Value = double.NaN;
    sample.ShowInLegendBox = false;
    sample.PointsVisible = false;
    sample.AllowUserInteraction = false;
    sample.Highlight = (Highlight) 0;
    sample.Tag = (object) r;
    sample.Points = points;
    sample.CursorTrackEnabled = false;
    SeriesEventMarkerList seriesEventMarkers = sample.SeriesEventMarkers;
    SeriesEventMarker seriesEventMarker = new SeriesEventMarker((SeriesBaseXY) sample);
    seriesEventMarker.Label = new EventMarkerTitle()
    {
      Visible = false
    };
    seriesEventMarker.Symbol = LightningChartUltimateExtensions.CursorTrackPointShape;
    seriesEventMarker.VerticalPosition = (SeriesEventMarkerVerticalPosition) 1;
    seriesEventMarker.HorizontalPosition = (SeriesEventMarkerHorizontalPosition) 1;
    seriesEventMarker.AllowUserInteraction = false;
    seriesEventMarkers.Add(seriesEventMarker);
    return sample;
  }

  /// <summary>
  /// Turns n points into 2n: each point (x, y) is followed by (x + durationMs, y). For example,
  /// (10, 5) and (30, 7) with duration 5 become (10, 5), (15, 5), (30, 7), (35, 7). An empty list
  /// gives an empty array.
  /// </summary>
  private static SeriesPoint[] ToStepPoints(this List<SeriesPoint> points, double durationMs)
  {
    SeriesPoint[] seriesPointArray = new SeriesPoint[2 * points.Count];
    int index = 0;
    foreach (SeriesPoint point in points)
    {
      seriesPointArray[index].X = point.X;
      seriesPointArray[index].Y = point.Y;
      ++index;
      seriesPointArray[index].X = point.X + durationMs;
      seriesPointArray[index].Y = point.Y;
      ++index;
    }
    return seriesPointArray;
  }

  /// <summary>
  /// A simpler overload that is always on Y axis 0, shows in the legend under the row's offset
  /// name, and is created without samples, sampling rate or start time.
  /// </summary>
  internal static SampleDataSeries AddSampleDataSeries(
    this LightningChart b,
    MidRow r)
  {
    SampleDataSeries sample = new SampleDataSeries(b.ViewXY, b.ViewXY.XAxes[0], b.ViewXY.YAxes[0]);
    sample.LimitYToStackSegment = true;
    sample.LineStyle.Color = r.Color.FromIndexToColor();
    sample.LineStyle.Width = 1.5;
    sample.LineStyle.AntiAliasing = (LineAntialias) 0;
    sample.Tag = (object) r;
    sample.ShowInLegendBox = true;
    sample.Title.Text = r.OffsetNameWithAudit;
    sample.Title.AllowUserInteraction = false;
    return sample;
  }

  /// <summary>
  /// The title is the description directly followed by the value to one decimal, so a value of 85
  /// is shown as "85.0" after the description. The tag is the row's ID rather than the row itself.
  /// </summary>
  internal static ConstantLine AddConstantLine(this LightningChart b, ConstantLineRow r)
  {
    ConstantLine sample = new ConstantLine(b.ViewXY, b.ViewXY.XAxes[0], b.ViewXY.YAxes[0]);
    sample.LimitYToStackSegment = true;
    sample.LineStyle.Color = r.Color.FromIndexToColor();
    sample.LineStyle.Width = 1.0;
    sample.LineStyle.AntiAliasing = (LineAntialias) 0;
    sample.Title.Color = sample.LineStyle.Color;
    sample.Title.Font = LightningChartUltimateExtensions.AxisFont();
    sample.Title.Highlight = (Highlight) 0;
    sample.Title.Visible = true;
    sample.Title.AllowUserInteraction = false;
    sample.Title.Offset = new PointIntXY(-2, -2);
    sample.Title.Text = $"{r.Description}{(object) r.Value:0.0}";
    sample.ShowInLegendBox = false;
    sample.Highlight = (Highlight) 0;
    sample.Tag = (object) r.ID;
    sample.Value = r.Value;
    return sample;
  }

  /// <summary>
  /// Copies ExtendedData into a time-by-band grid. The first index is the data row and the second
  /// is the band position relative to RtaParentsFromIndex. The grid is sized by RtaParentsCount, so
  /// the From–To index span must fit within it.
  /// </summary>
  internal static IntensityGridSeries AddIntensitySeries(
    this LightningChart b,
    MainViewDataContext d,
    double startTime,
    double timestep,
    double minLevel,
    double maxLevel)
  {
    IntensityPoint[,] data = new IntensityPoint[d.Data.Count, d.RtaParentsCount];
    for (int index1 = 0; index1 < d.Data.Count; ++index1)
    {
      for (int index2 = d.RtaParentsFromIndex; index2 < d.RtaParentsToIndex; ++index2)
        data[index1, index2 - d.RtaParentsFromIndex].Value = (double) d.ExtendedData[d.RtaParents[index2]][index1];
    }
    return b.AddIntensitySeries(startTime, timestep, minLevel, maxLevel, d.RtaParentsCount, data);
  }

  /// <summary>
  /// The X range starts at startTime and advances by timestep per grid row. Y spans 0 to bandCount
  /// − 1, so each band sits at an integer Y value.
  /// </summary>
  internal static IntensityGridSeries AddIntensitySeries(
    this LightningChart b,
    double startTime,
    double timestep,
    double minLevel,
    double maxLevel,
    int bandCount,
    IntensityPoint[,] data)
  {
    IntensityGridSeries series = new IntensityGridSeries(b.ViewXY, b.ViewXY.XAxes[0], b.ViewXY.YAxes[0]);
    series.LimitYToStackSegment = true;
    series.ContourLineType = (ContourLineTypeXY) 0;
    series.Optimization = (IntensitySeriesOptimization) 0;
    series.AllowUserInteraction = false;
    series.ValueRangePalette = series.CreateColorPalette(minLevel, maxLevel);
    series.ShowInLegendBox = true;
    series.Title.Text = DataExplorer.Properties.Resources.Text_Spectrogram;
    series.LegendBoxUnits = "dB";
    series.SetRangesXY(startTime, timestep, 0.0, (double) (bandCount - 1));
    series.Data = data;
    return series;
  }

  /// <summary>
  /// Color steps are placed at 0, 16, 32, 48, 64, 80 and 100 percent of the level range. For min 20
  /// and max 120 that is black 20, blue 36, cyan 52, lime 68, yellow 84, red 100 and red 120. Equal
  /// min and max put every step at one level.
  /// </summary>
  internal static ValueRangePalette CreateColorPalette(
    this IntensityGridSeries b,
    double minLevel,
    double maxLevel)
  {
    double num = maxLevel - minLevel;
    ValueRangePalette valueRangePalette = new ValueRangePalette((IChartNode) b);
    // The constructor's default steps are cleared so that only the steps listed here apply.
    valueRangePalette.Steps.Clear();
    valueRangePalette.Steps.Add(new PaletteStep((IChartNode) valueRangePalette, Colors.Black, minLevel));
    valueRangePalette.Steps.Add(new PaletteStep((IChartNode) valueRangePalette, Colors.Blue, minLevel + 16.0 * num / 100.0));
    valueRangePalette.Steps.Add(new PaletteStep((IChartNode) valueRangePalette, Colors.Cyan, minLevel + 32.0 * num / 100.0));
    valueRangePalette.Steps.Add(new PaletteStep((IChartNode) valueRangePalette, Colors.Lime, minLevel + 48.0 * num / 100.0));
    valueRangePalette.Steps.Add(new PaletteStep((IChartNode) valueRangePalette, Colors.Yellow, minLevel + 64.0 * num / 100.0));
    valueRangePalette.Steps.Add(new PaletteStep((IChartNode) valueRangePalette, Colors.Red, minLevel + 80.0 * num / 100.0));
    valueRangePalette.Steps.Add(new PaletteStep((IChartNode) valueRangePalette, Colors.Red, minLevel + num));
    valueRangePalette.Type = (PaletteType) 1;
    valueRangePalette.MinValue = minLevel;
    return valueRangePalette;
  }

  /// <summary>
  /// Puts the chart on the clipboard as a bitmap and, when possible, also as an enhanced metafile.
  /// An OverflowException from the metafile step is logged and leaves only the bitmap. Any other
  /// exception is shown in an error dialog, and the clipboard is not changed.
  /// </summary>
  internal static void CopyToClipboard(this LightningChart b)
  {
    try
    {
      DataObject data = new DataObject();
      using (MemoryStream memoryStream = new MemoryStream())
      {
        b.SaveToStream((Stream) memoryStream, (TargetImageFormat) 1);
        memoryStream.Position = 0L;
        // The bitmap is decoded and copied while the stream is still open, because the decoded
        // image needs its source stream.
        using (System.Drawing.Image image = System.Drawing.Image.FromStream((Stream) memoryStream))
          data.SetData(DataFormats.Bitmap, (object) new System.Drawing.Bitmap(image));
      }
      try
      {
        using (MemoryStream memoryStream = new MemoryStream())
        {
          // The second save renders the chart again, in the format used for the metafile.
          b.SaveToStream((Stream) memoryStream, (TargetImageFormat) 5);
          memoryStream.Flush();
          memoryStream.Position = 0L;
          System.Drawing.Imaging.Metafile metafile = new System.Drawing.Imaging.Metafile((Stream) memoryStream);
          data.SetData(DataFormats.EnhancedMetafile, (object) metafile);
        }
      }
      catch (OverflowException)
      {
        System.Diagnostics.Trace.WriteLine("CopyChart Emf Overflow");
      }
      System.Windows.Clipboard.Clear();
      // Passing true asks the clipboard to keep the data after the application exits.
      System.Windows.Clipboard.SetDataObject((object) data, true);
    }
    catch (Exception ex)
    {
      TaskDialog.ShowError(ex.Message, null, null);
    }
  }
}
