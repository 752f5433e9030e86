/*
 * Supports a window that shows percentile statistics across a chosen frequency band, using data
 * held by a MainViewDataContext. Init copies settings and the frequency list from the main
 * context, then assigns the band bounds. Each bound setter reselects the band's mid rows and
 * rebuilds RtaStats. CalculateRtaPercentiles puts the bounds in order, asks the main context to
 * compute the statistics and then rebuilds. build_rta flattens the nested Stats lookup into
 * RtaStatsLine rows, with one value per selected frequency.
 */
namespace DataExplorer.Statistics
{
    using DataExplorer.DAL;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;

    public class StatsRtaWindowDataContext : ObservableModel
    {
        #region properties
        MainViewDataContext mvdc;
        /// <summary>
        /// The setter raises no change notification, so Init raises it explicitly after assigning.
        /// </summary>
        public MainViewDataContext MainViewDataContext { get => mvdc; set => mvdc = value; }
        double yMin;
        public double YMin { get => yMin; set { yMin = value; OnPropertyChanged(nameof(YMin)); } }

        double yMax;
        public double YMax { get => yMax; set { yMax = value; OnPropertyChanged(nameof(YMax)); } }

        bool showRtaStatsInResult;
        public bool ShowRtaStatsInResult { get => showRtaStatsInResult; set { showRtaStatsInResult = value; OnPropertyChanged(nameof(ShowRtaStatsInResult)); } }

        List<double> frequencies;
        public List<double> Frequencies { get => frequencies; private set => frequencies = value; }

        double fromFrequency;
        /// <summary>
        /// Setting either bound reselects the mid rows and rebuilds RtaStats at once, so
        /// MainViewDataContext must already be assigned. During Init the first assignment builds
        /// with the previous ToFrequency.
        /// </summary>
        public double FromFrequency
        {
            get => fromFrequency;
            set
            {
                fromFrequency = value;
                OnPropertyChanged(nameof(FromFrequency));
                set_selected_rta();
                RtaStats = build_rta();
            }
        }

        double toFrequency;
        public double ToFrequency
        {
            get => toFrequency;
            set
            {
                toFrequency = value;
                OnPropertyChanged(nameof(ToFrequency));
                set_selected_rta();
                RtaStats = build_rta();
            }
        }

        /// <summary>
        /// These are the mid rows inside the band; build_rta reads every entry, and the first
        /// entry's position in Stats also sets the row layout.
        /// </summary>
        internal List<MidRow> selected_rta;
        void set_selected_rta()
        {
            selected_rta = MainViewDataContext.MidsList.RtaStatsSubset(MainViewDataContext.ShowOneOctave, FromFrequency, ToFrequency);
        }

        bool calculating;
        public bool Calculating { get => calculating; set { calculating = value; OnPropertyChanged(nameof(Calculating)); } }

        string rtaPrefix;
        public string RtaPrefix { get => rtaPrefix; set { rtaPrefix = value; OnPropertyChanged(nameof(RtaPrefix)); } }
        #endregion
        #region events
        public void Init(MainViewDataContext mvdc, double ym, double yM)
        {
            MainViewDataContext = mvdc;
            OnPropertyChanged(nameof(MainViewDataContext));
            YMin = ym;
            YMax = yM;
            // This is the first prefix containing "eq", or null when none does.
            RtaPrefix = MainViewDataContext.RtaPrefixList.FirstOrDefault(x => x.Contains("eq"));
            ShowRtaStatsInResult = MainViewDataContext.ShowRtaStatsInResult;

            Frequencies = MainViewDataContext.MidsList.Frequencies(MainViewDataContext.ShowOneOctave);
            OnPropertyChanged(nameof(Frequencies));
            // With OneThirdOctave the stored value is the frequency itself; otherwise it is passed
            // through Const.Frequencies to get one.
            FromFrequency = MainViewDataContext.OneThirdOctave ? MainViewDataContext.RtaStatsFromFrequency : Const.Frequencies[MainViewDataContext.RtaStatsFromFrequency];
            ToFrequency = MainViewDataContext.OneThirdOctave ? MainViewDataContext.RtaStatsToFrequency : Const.Frequencies[MainViewDataContext.RtaStatsToFrequency];
        }

        public void CalculateRtaPercentiles(IProgress<int> progress, System.Threading.CancellationToken token)
        {
            // Each assignment triggers a reselect and rebuild, so the swap does this twice. For
            // example, From 1000 and To 250 first become 250/250, then 250/1000.
            if (FromFrequency > ToFrequency)
            {
                var f = FromFrequency;
                FromFrequency = ToFrequency;
                ToFrequency = f;
            }

            // Calculating stays true until the call returns, whether it completes or throws.
            Calculating = true;
            try
            {
                MainViewDataContext.CalculateRtaPercentiles(FromFrequency, ToFrequency, progress, token);
            }
            finally
            {
                Calculating = false;
            }
            // This runs only if the calculation returns normally; if it throws, RtaStats keeps its
            // earlier rows.
            RtaStats = build_rta();
        }

        internal List<RtaStatsLine> build_rta()
        {
            // Returns null when the stored statistics were computed for a different audit interval
            // or single-marker setting, so results from other settings are not shown.
            if (MainViewDataContext.CalculatedStatsAuditInterval != MainViewDataContext.AuditInterval || MainViewDataContext.CalculatedStatsSingleMarker != MainViewDataContext.StatsSingleMarker)
                return null;
            if (MainViewDataContext.Stats == null)
                return null;
            // Only the mid's Order key is checked here; the marker and date keys used later are
            // taken from the first mid.
            if (selected_rta == null || selected_rta.Count == 0 || selected_rta.Any(mid => !MainViewDataContext.Stats.ContainsKey(mid.Order)))
                return null;
            var l = new List<RtaStatsLine>();
            // The first mid's marker IDs and start dates decide which rows exist, and the other
            // mids are indexed with the same keys.
            var d = MainViewDataContext.Stats[selected_rta[0].Order];

            // Adds rows for one marker type in ascending start-date order, with one row per Ln
            // level. When there are several Ln levels, a blank separator row follows each date.
            // For example, 2 dates and 2 levels give 6 rows.
            void line(int markerTypeId)
            {
                if (!d.ContainsKey(markerTypeId))
                    return;

                foreach (var sd in d[markerTypeId].Values.OrderBy(sd => sd.StartDate))
                {
                    foreach (var ln in MainViewDataContext.Ln)
                    {
                        var values = new Nullable<float>[selected_rta.Count];
                        for (int k = 0; k < selected_rta.Count; k++)
                        {
                            var mid = selected_rta[k];
#pragma warning disable CS8602 // Dereference of a possibly null reference.
                            // A null start date is looked up under the DateTime.MinValue key.
                            values[k] = MainViewDataContext.Stats[mid.Order][markerTypeId][sd.StartDate ?? DateTime.MinValue].PercentilesTable[ln];
#pragma warning restore CS8602 // Dereference of a possibly null reference.
                        }
                        l.Add(new RtaStatsLine { MarkerType = sd.MarkerType, StartDate = sd.StartDate, Ln = ln, Values = values.ToList() });
                    }
                    if (MainViewDataContext.Ln.Length > 1) l.Add(new RtaStatsLine());
                }
            }
            // Groups appear in a fixed order: 1002, the excluded marker types, 1000, the other
            // marker types, 1003, then 1001.
            line(1002);
            foreach (var mt in MainViewDataContext.MarkerTypes.Where(mt => mt.Exclude)) line(mt.ID); // stati di esclusione
            line(1000);
            foreach (var mt in MainViewDataContext.MarkerTypes.Where(mt => !mt.Exclude)) line(mt.ID); // altri marker
            line(1003);
            line(1001);

            // Separator rows are the only ones built without a MarkerType, so a trailing separator
            // is dropped.
            if (l.Any() && l.Last().MarkerType == null) l.RemoveAt(l.Count - 1);
            return l;
        }
        #endregion

        #region outputs
        List<RtaStatsLine> rtaStats;
        public List<RtaStatsLine> RtaStats { get => rtaStats; set { rtaStats = value; OnPropertyChanged(nameof(RtaStats)); } }

        RtaStatsLine selectedItem;
        public RtaStatsLine SelectedItem { get => selectedItem; set { selectedItem = value; OnPropertyChanged(nameof(SelectedItem)); } }

        Color rtaColor;
        public Color RtaColor { get => rtaColor; set => rtaColor = value; }

        double? rtaFrequency;
        public double? RtaFrequency { get => rtaFrequency; set { rtaFrequency = value; OnPropertyChanged(nameof(RtaFrequency)); } }

        double? rtaValue;
        public double? RtaValue { get => rtaValue; set { rtaValue = value; OnPropertyChanged(nameof(RtaValue)); } }
        #endregion
    }

    /// <summary>
    /// A default instance has no MarkerType and Ln 0, and acts as a blank separator row in the
    /// table.
    /// </summary>
    public class RtaStatsLine
    {
        MarkerTypeRow markerType;
        public MarkerTypeRow MarkerType { get => markerType; set => markerType = value; }
        public string TypeDescription
        {
            get
            {
                // Separators show an empty description.
                return MarkerType != null ? MarkerType.Description : string.Empty;
            }
        }

        DateTime? startDate;
        public DateTime? StartDate { get => startDate; set => startDate = value; }

        float ln;
        public float Ln { get => ln; set => ln = value; }
        public string LnDescription
        {
            get
            {
                // Ln 0 displays as empty; Ln 90 formats as "L 90.0 %", with the decimal separator
                // taken from the current culture.
                return Ln != 0 ? $"L {Ln:0.0} %" : string.Empty;
            }
        }

        List<float?> values;
        /// <summary>
        /// Holds one value per selected mid row, in band order; null where the percentile table
        /// holds none.
        /// </summary>
        public List<float?> Values { get => values; set => values = value; }
    }
}
