/*
 * Holds the state of a statistics window. Init copies a MainViewDataContext's level list and chart
 * settings into it, and GetDistributions turns that context's stored statistics into one ordered
 * list for display. Setting StatsMid rebuilds Stats at once. CalculatePercentiles runs the main
 * context's calculation for the chosen level and then rebuilds Stats. Init must run before
 * StatsMid is set or a calculation starts, since both read MainViewDataContext. Each settable
 * property raises a change notification so bound controls refresh.
 */
using DataExplorer.DAL;
using Infragistics.Documents.Excel;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Microsoft.Win32;
using TordeZo;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Windows;
using System.Windows.Controls;


namespace DataExplorer.Statistics
{
    public class StatsWindowDataContext : ObservableModel
    {
        public MainViewDataContext MainViewDataContext { get; set; }

        List<MidRow> levels;
        /// <summary>
        /// The setter raises no change notification, so Init raises it by hand after assigning.
        /// </summary>
        public List<MidRow> Levels
        {
            get
            {
                return levels;
            }
            private set
            {
                levels = value;
            }
        }
        MidRow statsMid;
        public MidRow StatsMid
        {
            get
            {
                return statsMid;
            }
            set
            {
                statsMid = value;
                OnPropertyChanged("StatsMid");
                Stats = GetDistributions();
            }
        }
        bool showStatsInChart;
        public bool ShowStatsInChart
        {
            get
            {
                return showStatsInChart;
            }
            set
            {
                showStatsInChart = value;
                OnPropertyChanged("ShowStatsInChart");
            }
        }
        bool autoSize;
        public bool AutoSize
        {
            get
            {
                return autoSize;
            }
            set
            {
                autoSize = value;
                OnPropertyChanged("AutoSize");
            }
        }
        double minManualX;
        public double MinManualX
        {
            get
            {
                return minManualX;
            }
            set
            {
                minManualX = value;
                OnPropertyChanged("MinManualX");
            }
        }
        double maxManualX;
        public double MaxManualX
        {
            get
            {
                return maxManualX;
            }
            set
            {
                maxManualX = value;
                OnPropertyChanged("MaxManualX");
            }
        }
        double maxManualY;
        public double MaxManualY
        {
            get
            {
                return maxManualY;
            }
            set
            {
                maxManualY = value;
                OnPropertyChanged("MaxManualY");
            }
        }
        bool showStatsInResult;
        public bool ShowStatsInResult
        {
            get
            {
                return showStatsInResult;
            }
            set
            {
                showStatsInResult = value;
                OnPropertyChanged("ShowStatsInResult");
            }
        }
        bool calculating;
        public bool Calculating
        {
            get
            {
                return calculating;
            }
            set
            {
                calculating = value;
                OnPropertyChanged("Calculating");
            }
        }
        List<StatisticalDistribution> stats;
        public List<StatisticalDistribution> Stats
        {
            get
            {
                return stats;
            }
            set
            {
                stats = value;
                OnPropertyChanged("Stats");
            }
        }

        public StatsWindowDataContext() : base()
        {
            // The field is set directly, so no notification is raised during construction.
            autoSize = true;
        }
        public void Init(MainViewDataContext mvdc)
        {
            MainViewDataContext = mvdc;
            OnPropertyChanged("MainViewDataContext");
            // Keeps parents that are neither hidden nor gliding. Those of type RTA stay only when
            // their OneOctave matches the main view's ShowOneOctave; other types skip that test.
            Levels = MainViewDataContext.MidsList.Parents.Where(m => !m.Hidden && !m.IsGliding && !(m.Type == MidType.RTA && MainViewDataContext.ShowOneOctave != m.OneOctave)).ToList();
            OnPropertyChanged("Levels");

            // Assigning StatsMid also fills Stats through GetDistributions, which is why
            // MainViewDataContext has to be set above first.
            StatsMid = MainViewDataContext.StatsMid;
            AutoSize = MainViewDataContext.StatsAuto;
            MinManualX = MainViewDataContext.StatsXManualMin;
            MaxManualX = MainViewDataContext.StatsXManualMax;
            MaxManualY = MainViewDataContext.StatsYManualMax;
            ShowStatsInChart = MainViewDataContext.ShowStatsInChart;
            ShowStatsInResult = MainViewDataContext.ShowStatsInResult;
        }

        public void CalculatePercentiles(IProgress<int> pm, CancellationToken cancellationToken)
        {
            // Calculating is reset when the calculation ends, whether it completes, throws or is
            // cancelled.
            Calculating = true;
            try
            {
                // The main context computes and stores the results, and Stats is then rebuilt from
                // that store. If this call throws, Stats keeps its previous value.
                MainViewDataContext.CalculatePercentiles(StatsMid, pm, cancellationToken);
                Stats = GetDistributions();
            }
            finally
            {
                Calculating = false;
            }
        }
        /// <summary>
        /// Returns null in four cases: the stored statistics were calculated for another audit
        /// interval or single-marker setting than the current ones, no statistics exist, no level
        /// is chosen, or the chosen level's Order has no entry.
        /// </summary>
        internal List<StatisticalDistribution> GetDistributions()
        {
            if (MainViewDataContext.CalculatedStatsAuditInterval != MainViewDataContext.AuditInterval || MainViewDataContext.CalculatedStatsSingleMarker != MainViewDataContext.StatsSingleMarker)
            {
                return null;
            }
            if (MainViewDataContext.Stats == null)
            {
                return null;
            }
            if (StatsMid == null)
            {
                return null;
            }
            if (!MainViewDataContext.Stats.ContainsKey(StatsMid.Order))
            {
                return null;
            }
            // The inner dictionary is keyed by either a fixed key or a marker type ID, and each
            // value maps start dates to distributions.
            Dictionary<int, Dictionary<DateTime, StatisticalDistribution>> dict = MainViewDataContext.Stats[StatsMid.Order];
            List<StatisticalDistribution> ret = new List<StatisticalDistribution>();

            // Groups are appended in a fixed order: key 1002, excluded marker types in MarkerTypes
            // order, key 1000, non-excluded marker types, key 1003, then key 1001. Within each
            // group entries are sorted by StartDate ascending. For example, with two dates under
            // 1000 and one under a non-excluded type 5, the list holds the two 1000 entries by
            // date, then the type 5 entry.
            if (dict.ContainsKey(1002))
            {
                ret.AddRange(dict[1002].Values.OrderBy(sd => sd.StartDate));
            }
            foreach (var mt in MainViewDataContext.MarkerTypes.Where(mt => mt.Exclude == true))
            {
                if (dict.ContainsKey(mt.ID))
                {
                    ret.AddRange(dict[mt.ID].Values.OrderBy(sd => sd.StartDate));
                }
            }

            if (dict.ContainsKey(1000))
            {
                ret.AddRange(dict[1000].Values.OrderBy(sd => sd.StartDate));
            }
            foreach (var mt in MainViewDataContext.MarkerTypes.Where(mt => mt.Exclude == false))
            {
                if (dict.ContainsKey(mt.ID))
                {
                    ret.AddRange(dict[mt.ID].Values.OrderBy(sd => sd.StartDate));
                }
            }

            if (dict.ContainsKey(1003))
            {
                ret.AddRange(dict[1003].Values.OrderBy(sd => sd.StartDate));
            }
            if (dict.ContainsKey(1001))
            {
                ret.AddRange(dict[1001].Values.OrderBy(sd => sd.StartDate));
            }

            // When the level has an entry but none of its keys match, the result is an empty list
            // rather than null.
            return ret;
        }

        StatisticalDistribution selectedItem;
        public StatisticalDistribution SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }
    }
}
