/*
 * Keeps every registered row once, in insertion order, and sorts each row into category lists
 * (math, stat, parent, child, chart-enabled, result-enabled) when it is added. Each list has a
 * dictionary that maps a row to its position there, or to -1. A row's place is decided once in
 * Add; nothing here moves or removes it later. Rows can also be found by Name through
 * AllDictionary, which the string overloads of the index lookups use. The list subscribes to every
 * added row and turns changes of its Visible or Result flag into notifications for two tri-state
 * aggregate properties that read and set those flags in bulk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace DataExplorer.DAL
{
    public class MidsList : ObservableModel
    {
        private List<MidRow> _all;
        /// <summary>
        /// Position of each row in All. Like the other index dictionaries it is filled only in Add,
        /// so looking up a row that was never added throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<MidRow, int> _allIndex;

        private List<MidRow> _parents;
        /// <summary>
        /// Position in Parents, or -1 for rows placed elsewhere. Every added row has an entry.
        /// </summary>
        private readonly Dictionary<MidRow, int> _parentIndex;

        private List<MidRow> _children;
        private readonly Dictionary<MidRow, int> _childIndex;

        private List<MidRow> _mathMids;
        private readonly Dictionary<MidRow, int> _mathMidIndex;

        private List<MidRow> _statMids;
        private readonly Dictionary<MidRow, int> _statMidIndex;

        private List<MidRow> _chartEnabledMids;
        private readonly Dictionary<MidRow, int> _chartEnabledMidIndex;

        private List<MidRow> _resultEnabledMids;
        private readonly Dictionary<MidRow, int> _resultEnabledMidIndex;

        /// <summary>
        /// Maps each Name to its row. A later row with the same Name replaces the entry, so string
        /// lookups resolve to the latest row under that name while All still holds both rows.
        /// </summary>
        private Dictionary<string, MidRow> _allDictionary;

        public List<MidRow> All
        {
            get { return _all; }
            private set { _all = value; }
        }
        public List<MidRow> Parents
        {
            get { return _parents; }
            private set { _parents = value; }
        }
        public List<MidRow> Children
        {
            get { return _children; }
            private set { _children = value; }
        }

        public List<MidRow> MathMids
        {
            get { return _mathMids; }
            private set { _mathMids = value; }
        }

        public List<MidRow> StatMids
        {
            get { return _statMids; }
            private set { _statMids = value; }
        }

        public List<MidRow> ChartEnabledMids
        {
            get { return _chartEnabledMids; }
            private set { _chartEnabledMids = value; }
        }

        public List<MidRow> ResultEnabledMids
        {
            get { return _resultEnabledMids; }
            private set { _resultEnabledMids = value; }
        }
        
        public Dictionary<string, MidRow> AllDictionary
        {
            get { return _allDictionary; }
            private set { _allDictionary = value; }
        }

        public MidsList()
        {
            AllDictionary = new Dictionary<string, MidRow>();

            All = new List<MidRow>();
            _allIndex = new Dictionary<MidRow, int>();

            Parents = new List<MidRow>();
            _parentIndex = new Dictionary<MidRow, int>();

            Children = new List<MidRow>();
            _childIndex = new Dictionary<MidRow, int>();

            MathMids = new List<MidRow>();
            _mathMidIndex = new Dictionary<MidRow, int>();

            StatMids = new List<MidRow>();
            _statMidIndex = new Dictionary<MidRow, int>();

            ChartEnabledMids = new List<MidRow>();
            _chartEnabledMidIndex = new Dictionary<MidRow, int>();

            ResultEnabledMids = new List<MidRow>();
            _resultEnabledMidIndex = new Dictionary<MidRow, int>();
        }

        /// <summary>
        /// Adds the rows in enumeration order, so their All positions follow that order, and Add
        /// drops any repeats.
        /// </summary>
        public MidsList(IEnumerable<MidRow> others) : this()
        {
            foreach (MidRow m in others)
            {
                Add(m);
            }
        }

        public void Add(MidRow mid)
        {
            // A row that All already contains (by List.Contains) returns here before any list,
            // index or handler changes, so it is never counted or subscribed twice.
            if (All.Contains(mid)) return;

            AllDictionary[mid.Name] = mid;
            
            All.Add(mid);
            _allIndex[mid] = All.Count - 1;

            // Every row gets -1 in these indexes first, so a Get*Index call for a row outside that
            // list returns -1 instead of throwing.
            _parentIndex[mid] = -1;
            _childIndex[mid] = -1;
            _mathMidIndex[mid] = -1;
            _statMidIndex[mid] = -1;

            // Math rows go to MathMids and reach Parents or Children only when RtaMathOnDb is set.
            // Non-math stat rows go to StatMids alone. Every other row lands in Parents when Dt is
            // set and in Children otherwise. Example: on an empty list, a row with Math false,
            // Stat false and Dt true ends with index 0 in Parents and -1 in MathMids, StatMids and
            // Children.
            if (mid.Math)
            {
                MathMids.Add(mid);
                _mathMidIndex[mid] = MathMids.Count - 1;

                if (mid.RtaMathOnDb)
                {
                    if (mid.Dt)
                    {
                        Parents.Add(mid);
                        _parentIndex[mid] = Parents.Count - 1;
                    }
                    else
                    {
                        Children.Add(mid);
                        _childIndex[mid] = Children.Count - 1;
                    }
                }
            }
            else if (mid.Stat)
            {
                StatMids.Add(mid);
                _statMidIndex[mid] = StatMids.Count - 1;
            }
            else
            {
                if (mid.Dt)
                {
                    Parents.Add(mid);
                    _parentIndex[mid] = Parents.Count - 1;
                }
                else
                {
                    Children.Add(mid);
                    _childIndex[mid] = Children.Count - 1;
                }
            }

            // Chart and result membership are decided independently of the category above, so a
            // row can be in both, either or neither.
            _chartEnabledMidIndex[mid] = -1;
            if (mid.VisibleEnabled)
            {
                ChartEnabledMids.Add(mid);
                _chartEnabledMidIndex[mid] = ChartEnabledMids.Count - 1;
            }

            _resultEnabledMidIndex[mid] = -1;
            if (mid.ResultEnabled)
            {
                ResultEnabledMids.Add(mid);
                _resultEnabledMidIndex[mid] = ResultEnabledMids.Count - 1;
            }

            // Runs after the row is in every list and index, so anything that reads this list
            // during the call already sees the new row.
            mid.UpdateFormulaItems(this);

            mid.PropertyChanged += mid_PropertyChanged;
        }

        public int GetAllIndex(MidRow m)
        {
            return _allIndex[m];
        }

        /// <summary>
        /// Resolves the name through AllDictionary first; an unknown name throws
        /// KeyNotFoundException there.
        /// </summary>
        public int GetAllIndex(string midKey)
        {
            return _allIndex[AllDictionary[midKey]];
        }

        public int GetParentIndex(MidRow m)
        {
            return _parentIndex[m];
        }

        public int GetParentIndex(string midKey)
        {
            return _parentIndex[AllDictionary[midKey]];
        }

        public int GetChildIndex(MidRow m)
        {
            return _childIndex[m];
        }

        public int GetChildIndex(string midKey)
        {
            return _childIndex[AllDictionary[midKey]];
        }
        public int GetResultEnabledIndex(MidRow m)
        {
            return _resultEnabledMidIndex[m];
        }
        public int GetResultEnabledIndex(string midKey)
        {
            return _resultEnabledMidIndex[AllDictionary[midKey]];
        }

        /// <summary>
        /// Forwards a row's Visible and Result changes as changes of the matching aggregate
        /// property, so a bound control refreshes its tri-state display when a single row is
        /// toggled.
        /// </summary>
        private void mid_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Visible") OnPropertyChanged("AllBbChartVisible");
            if (e.PropertyName == "Result") OnPropertyChanged("AllBbResultVisible");
        }

        /// <summary>
        /// Returns true when no qualifying row is hidden, false when none is visible, and null when
        /// they are mixed. Qualifying rows are chart-enabled rows with BbNotMath set and IsNL
        /// clear. With no qualifying rows the first test passes, so the value is true. Example:
        /// three qualifying rows, two visible and one hidden, fail both tests and give null.
        /// </summary>
        public bool? AllBbChartVisible
        {
            get
            {
                if(!ChartEnabledMids.Where(x => x.BbNotMath && !x.IsNL).Any(x => !x.Visible)) return true;
                if (!ChartEnabledMids.Where(x => x.BbNotMath && !x.IsNL).Any(x => x.Visible)) return false;
                return null;
            }
            set
            {
                // Null, the mixed state, cannot be applied to the rows, so setting it leaves them
                // unchanged.
                if (value == null) return;

                foreach (MidRow mid in ChartEnabledMids.Where(mid => mid.BbNotMath && !mid.IsNL))
                {
                    mid.Visible = value.Value;
                }
                OnPropertyChanged("AllBbChartVisible");
            }
        }

        /// <summary>
        /// Same tri-state rule as AllBbChartVisible, applied to the Result flag of result-enabled
        /// rows.
        /// </summary>
        public bool? AllBbResultVisible
        {
            get
            {
                if (!ResultEnabledMids.Where(x => x.BbNotMath && !x.IsNL).Any(x => !x.Result)) return true;
                if (!ResultEnabledMids.Where(x => x.BbNotMath && !x.IsNL).Any(x => x.Result)) return false;
                return null;
            }
            set
            {
                if (value == null) return;

                foreach (MidRow mid in ResultEnabledMids.Where(mid => mid.BbNotMath && !mid.IsNL))
                {
                    mid.Result = value.Value;
                }
                OnPropertyChanged("AllBbResultVisible");
            }
        }

        /// <summary>
        /// Walks All in order, so the returned rows keep their registration order. When
        /// showOverviewMid is false, the row whose name matches the overview row is always taken,
        /// before any visibility or MustBeRecalculated check. Every other row needs
        /// MustBeRecalculated false. Stat is tested before the Time type, so a stat row of Time
        /// type follows the stat rules.
        /// </summary>
        public List<MidRow> FilterForCharts(bool showOverviewMid, MainViewDataContext mvdc)
        {
            List<MidRow> rtn = new List<MidRow>();

            foreach (MidRow mid in All)
            {
                if (!showOverviewMid && (mid.Name == mvdc.GetOverviewMid.Name))
                {
                    rtn.Add(mid);
                }
                else if (mid.MustBeRecalculated == false)
                {
                    if (mid.Stat)
                    {
                        // Stat rows also need stats shown, stats valid, a nonzero AuditInterval, a
                        // Father and Visible.
                        if (mvdc.ShowStatsInChart && !mvdc.StatsIsInvalid && mvdc.AuditInterval != 0 && mid.Father != null && mid.Visible)
                            rtn.Add(mid);
                    }
                    else if (mid.Type == MidType.Time)
                    {
                        if (mid.Visible)
                        {
                            rtn.Add(mid);
                        }
                    }
                    else 
                    { 
                        // Frequency rows whose OneOctave differs from the shown resolution are
                        // never taken, visible or not.
                        if (mvdc.ShowOneOctave == mid.OneOctave) 
                        {
                            if (mvdc.RtaPrefix != mid.NamePrefix)
                            {
                                //freq mids, but not current rta mids
                                if (mid.Visible) rtn.Add(mid);
                            }
                            else if (!showOverviewMid && mid.Dt && mid.RtaNotMath && mvdc.SpectralLayout == SpectralLayout.Spectrum)
                            {
                                //also add parents for column chart even if they aren't visible
                                rtn.Add(mid);
                            }
                            else if (mid.Visible) rtn.Add(mid);
                        }
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// Returns the stat rows that have a Father and have Result set, in StatMids order.
        /// </summary>
        public List<MidRow> StatsSubset()
        {
            return StatMids.Where(mid => mid.Father != null && mid.Result).ToList();
        }

        /// <summary>
        /// Min and Max make the range inclusive and independent of argument order. Example: f1 =
        /// 1000 and f2 = 100 select rows from 100 to 1000, both ends included.
        /// </summary>
        public List<MidRow> RtaStatsSubset(bool oneOctave, double f1, double f2)
        {
            return Parents.Where(mid => mid.RtaNotMath && oneOctave == mid.OneOctave && mid.Func == MidCalculation.FunctionType.Eq && mid.Frequency >= Math.Min(f1, f2) && mid.Frequency <= Math.Max(f1, f2)).ToList();
        }

        /// <summary>
        /// Uses the same row filter as RtaStatsSubset without the range, giving frequencies in
        /// Parents order with any repeats kept.
        /// </summary>
        public List<double> Frequencies(bool showOneOctave)
        {
            return Parents.Where(mid => mid.RtaNotMath && showOneOctave == mid.OneOctave && mid.Func == MidCalculation.FunctionType.Eq).Select(x => x.Frequency).ToList();
        }

    }
}
