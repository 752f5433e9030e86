/*
 * Gathers value-to-occurrence counts and derives from them, lazily, per-value shares, running
 * shares, percentile values and a total duration. Add merges counts and drops the sorted item
 * cache, while changing Ln or Offset only reruns the percentile pass over the kept items.
 * DistributionItem is the value/percent pair the derived lists hold, and StatsRow carries chart
 * and result options taken from arguments or application settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataExplorer.DAL
{
  public class StatisticalDistribution
  {
    /// <summary>
    /// Counts per measured value; Add sums the count for a value already present instead of
    /// replacing it.
    /// </summary>
    internal readonly Dictionary<float, int> Data; // Value  Occurences

    public MidRow Mid { get; private set; }
    public MarkerTypeRow MarkerType { get; internal set; }
    public DateTime? StartDate { get; private set; }

    /// <summary>
    /// These getters run Calculate on demand, so the first read after Add or after an Ln or Offset
    /// change pays for the rebuild.
    /// </summary>
    public TimeSpan Duration
    {
      get { if (!isCalculated) Calculate(); return duration; }
    }
    public List<DistributionItem> Probability { get { if (!isCalculated) Calculate(); return probability; } }
    public List<DistributionItem> Cumulative { get { if (!isCalculated) Calculate(); return cumulative; } }
    public Dictionary<float, float> PercentilesTable { get { if (!isCalculated) Calculate(); return percentilesTable; } }

    /// <summary>
    /// Percentile levels in percent; any assignment invalidates the cache, while Offset ignores an
    /// unchanged value.
    /// </summary>
    public float[] Ln { get { return ln; } set { ln = value; isCalculated = false; } }
    public float Offset { get { return offset; } set { if (offset == value) return; offset = value; isCalculated = false; } }

    private readonly TimeSpan resolution; // Resolution.TimeSpan

    // Cache
    private bool isCalculated;
    private List<DistributionItem> items;
    /// <summary>
    /// Parallel to items, which are sorted highest value first: entry k counts occurrences of
    /// items[k].Value and every higher value.
    /// </summary>
    private List<int> cumulativeCounts;
    private int totalCount;

    // Percentile
    private TimeSpan duration;
    private List<DistributionItem> probability;
    private List<DistributionItem> cumulative;
    private Dictionary<float, float> percentilesTable;
    private float[] ln = new float[] { 5f, 10, 50, 90, 95 };
    private float offset;

    public StatisticalDistribution(MidRow mid, TimeSpan resolution, MarkerTypeRow markerType, DateTime? startDate)
    {
      Mid = mid; MarkerType = markerType; StartDate = startDate;
      Data = new Dictionary<float, int>();
      this.resolution = resolution;
      items = null; cumulativeCounts = null; totalCount = 0;
      isCalculated = false;
    }

    public void Add(IEnumerable<Tuple<float, int>> values)
    {
      foreach (var item in values)
      {
        if (Data.ContainsKey(item.Item1)) Data[item.Item1] += item.Item2;
        else Data[item.Item1] = item.Item2;
      }
      items = null; cumulativeCounts = null; totalCount = 0;
      isCalculated = false;
    }

    private void Calculate()
    {
      if (isCalculated) return;
      if (items == null)
      {
        // Sorting highest first makes each running count the number of samples at or above the
        // current value.
        var ordered = Data.OrderByDescending(x => x.Key).ToList();
        totalCount = Data.Sum(x => x.Value);
        items = new List<DistributionItem>();
        cumulativeCounts = new List<int>();
        int num1 = 0;
        foreach (var kv in ordered)
        {
          float val = kv.Key; int occ = kv.Value;
          items.Add(new DistributionItem(val, occ * 100.0 / totalCount));
          num1 += occ;
          cumulativeCounts.Add(num1);
        }
      }
      probability = new List<DistributionItem>();
      cumulative = new List<DistributionItem>();
      percentilesTable = new Dictionary<float, float>();

      if (ln.Any())
      {
        // Levels are sorted so one downward walk fills them in rising order; a level whose
        // threshold is never reached, as with no data, stays NaN.
        var num = ln.OrderBy(x => x).ToArray();
        foreach (float i in num) percentilesTable[i] = float.NaN;
        int j = 0;
        // Smallest running count that satisfies the current level, rounded up: 10 samples at level
        // 90 need 9.
        int num3 = (int)Math.Ceiling(totalCount * num[j] / 100.0);
        for (int k = 0; k < items.Count; k++)
        {
          float num4 = items[k].Value + offset;
          // Front insertion turns the highest-first walk into ascending value order; Offset shifts
          // the reported values but never the percents or Data.
          probability.Insert(0, new DistributionItem(num4, items[k].Percent));
          cumulative.Insert(0, new DistributionItem(num4, cumulativeCounts[k] * 100.0 / totalCount));
          // A while loop lets one value satisfy several levels at once. Example: values 3, 2, 1
          // occurring 2, 5 and 3 times (total 10) with levels 10, 50, 90 give thresholds 1, 5, 9;
          // running counts 2, 7, 10 map 10 to 3, 50 to 2 and 90 to 1.
          while (j < num.Length && cumulativeCounts[k] >= num3)
          {
            percentilesTable[num[j++]] = num4;
            if (j < num.Length) num3 = (int)Math.Ceiling(totalCount * num[j] / 100.0);
          }
        }
      }

      // Every occurrence stands for one resolution period: 600 occurrences at one second give ten
      // minutes.
      duration = new TimeSpan(Data.Sum(x => x.Value) * resolution.Ticks);
      isCalculated = true;
    }

    public override string ToString()
    {
      return $"{MarkerType.Description,-20} {StartDate,-20} {Data.Count,-20}";
    }
  }

  public class DistributionItem
  {
    public float Value { get; private set; }
    public double Percent { get; private set; }
    public DistributionItem(float value, double percent) { Value = value; Percent = percent; }
  }

  public class StatsRow
  {
    public int MidOrder { get; private set; }
    public float[] Ln { get; private set; }
    public bool Auto { get; private set; }
    public double XManualMin { get; private set; }
    public double XManualMax { get; private set; }
    public double YManualMax { get; private set; }
    public bool SingleMarker { get; private set; }
    public bool ShowStatsInChart { get; private set; }
    public bool ShowStatsInResult { get; private set; }
    public bool ShowRtaStatsInResult { get; private set; }
    public double FromFrequency { get; set; }
    public double ToFrequency { get; set; }

    public StatsRow(int midOrder, float[] ln, bool auto, double xManualMin, double xManualMax, double yManualMax, bool singleMarker, bool showStatsInChart, bool showStatsInResult, bool showRtaStatsInResult, double fromFrequency, double toFrequency)
    {
      MidOrder = midOrder; Ln = ln; Auto = auto; XManualMin = xManualMin; XManualMax = xManualMax; YManualMax = yManualMax;
      SingleMarker = singleMarker; ShowStatsInChart = showStatsInChart; ShowStatsInResult = showStatsInResult; ShowRtaStatsInResult = showRtaStatsInResult; FromFrequency = fromFrequency; ToFrequency = toFrequency;
    }

    /// <summary>
    /// Defaults come from application settings; a null Ln setting falls back to levels 5, 10, 50,
    /// 90, 95, and the three display flags always start false.
    /// </summary>
    public StatsRow()
    {
      MidOrder = 0;
      Ln = DataExplorer.Properties.Settings.Default.Ln == null
        ? new float[] { 5f, 10f, 50f, 90f, 95f }
        : DataExplorer.Properties.Settings.Default.Ln.OfType<float>().ToArray();
      Auto = DataExplorer.Properties.Settings.Default.StatsAuto;
      XManualMin = DataExplorer.Properties.Settings.Default.StatsXManualMin;
      XManualMax = DataExplorer.Properties.Settings.Default.StatsXManualMax;
      YManualMax = DataExplorer.Properties.Settings.Default.StatsYManualMax;
      SingleMarker = DataExplorer.Properties.Settings.Default.StatsSingleMarker;
      ShowStatsInChart = false;
      ShowStatsInResult = false;
      ShowRtaStatsInResult = false;
      FromFrequency = DataExplorer.Properties.Settings.Default.RtaStatsFromFrequency;
      ToFrequency = DataExplorer.Properties.Settings.Default.RtaStatsToFrequency;
    }
  }
}
