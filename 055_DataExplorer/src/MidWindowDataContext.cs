/*
 * Loads copies of the main view's rows and lets the user filter them by checkbox-style flag lists,
 * then reads or sets Visible and Result across each filtered group through tri-state aggregate
 * properties. Load must run before anything else: it copies every list, flag and setting from
 * MainViewDataContext, sizes the selection collections, and subscribes the row handlers. The view
 * calls a *FilterChange or Clear*Filter method after toggling a flag, and that method raises the
 * names of the matching aggregate properties so their getters run again over Mids. Row changes
 * come back through T_PropertyChanged, which refreshes the aggregates and the two database
 * validity flags, and Fromto_PropertyChanged, which copies interval settings from each "_dt" row
 * to its partner row.
 */
using DataExplorer.DAL;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace DataExplorer
{
    /// <summary>
    /// Every notification in this class goes through OnPropertyChanged with a literal property
    /// name, so renaming a property also means changing each string that names it, or its bindings
    /// stop updating.
    /// </summary>
    public class MidWindowDataContext : ObservableModel
    {
        /// <summary>
        /// Index i here pairs with SelectedBbWeighting[i], so both must keep three entries in the
        /// same order; each letter is compared with the second character of a row name.
        /// </summary>
        readonly static char[] BbWeightingString = new[] { 'A', 'C', 'Z' };
        /// <summary>
        /// Pairs index for index with the eight flags of SelectedBbReading; each entry is tested
        /// against row names by ReadingMatches, where the length of the entry picks the kind of
        /// test.
        /// </summary>
        readonly static string[] BbReadingString = new[] { "S", "F", "I", "PK", "eq", "min", "max", "inst" };
        /// <summary>
        /// Pairs index for index with the four flags of SelectedRtaBasedOn; a row matches an entry
        /// when its Name contains that text anywhere.
        /// </summary>
        readonly static string[] RtaBasedOnString = new[] { "eq", "min", "max", "inst" };
        /// <summary>
        /// Pairs index for index with the eight flags of NlSelectedFrequencies; a selected value
        /// must equal mid.Frequency exactly, because the Nl aggregates use List.Contains on
        /// doubles.
        /// </summary>
        readonly static double[] NlFrequency = new[] { 0, 63, 125, 250, 500, 1000, 2000, 4000.0 };
        /// <summary>
        /// Pairs index for index with the four flags of NlSelectedLevels; a row matches when its
        /// Name contains the level text.
        /// </summary>
        readonly static string[] NlLevels = new[] { "NL_Lp", "NL_dPI", "NL_Az", "NL_El" };
        MainViewDataContext _MainViewDataContext;
        /// <summary>
        /// Assigned only in Load, so every method that calls into it, including the row handlers
        /// and RecalculateMidsValuesOnDb, depends on Load having run first.
        /// </summary>
        MainViewDataContext MainViewDataContext
        {
            get { return _MainViewDataContext; }
            set { _MainViewDataContext = value; }
        }

        bool _ShowOneOctave;
        /// <summary>
        /// Copied once in Load; it picks which frequency list Frequencies holds, and the Rta
        /// aggregates only consider rows whose OneOctave equals it.
        /// </summary>
        public bool ShowOneOctave
        {
            get { return _ShowOneOctave; }
            private set { _ShowOneOctave = value; }
        }
        bool _OneThirdOctave;
        public bool OneThirdOctave
        {
            get { return _OneThirdOctave; }
            private set { _OneThirdOctave = value; }
        }

        /// <summary>
        /// Order matters here: Frequencies must exist before SelectedRtaFrequencies is sized from
        /// it, and Mids must be assigned before the validity checks and before the AuditInterval
        /// setter, which loops over Mids. The Show* notifications are raised last because those
        /// getters read Mids.
        /// </summary>
        public void Load(MainViewDataContext mainViewDataContext)
        {
            MainViewDataContext = mainViewDataContext;

            ShowOneOctave = MainViewDataContext.ShowOneOctave;
            OnPropertyChanged("ShowOneOctave");

            OneThirdOctave = MainViewDataContext.OneThirdOctave;
            OnPropertyChanged("OneThirdOctave");

            RtaPrefixList = MainViewDataContext.RtaPrefixList;
            OnPropertyChanged("RtaPrefixList");

            // The frequency list depends on ShowOneOctave, so that property is assigned first.
            Frequencies = MainViewDataContext.MidsList.Frequencies(ShowOneOctave);
            OnPropertyChanged("Frequencies");

            // Every selection collection starts all false, and each Get* method reads an all-false
            // collection as "select everything", so right after Load every filter lets every row
            // through.
            SelectedBbWeighting = new ObservableCollection<bool>(new[] {
                false, false, false });
            OnPropertyChanged("SelectedBbWeighting");

            SelectedBbReading = new ObservableCollection<bool>(new[] {
                false, false, false, false, false, false, false, false });
            OnPropertyChanged("SelectedBbReading");

            SelectedRtaBasedOn = new ObservableCollection<bool>(new[] {
                false, false, false, false });
            OnPropertyChanged("SelectedRtaBasedOn");

            // Sized from Frequencies.Count so that flag i stands for Frequencies[i];
            // GetSelectedRtaFrequencies indexes both lists with the same i.
            SelectedRtaFrequencies = new ObservableCollection<bool>(
                new bool[Frequencies.Count]
                );
            OnPropertyChanged("SelectedRtaFrequencies");

            NlSelectedFrequencies = new ObservableCollection<bool>(new[] {
                false, false, false, false, false, false, false, false});
            OnPropertyChanged("NlSelectedFrequencies");

            NlSelectedLevels = new ObservableCollection<bool>(new[] {
                false, false, false, false });
            OnPropertyChanged("NlSelectedLevels");

            // Works on GetCopy results rather than on the rows in MidsList, so the edits below are
            // made on these returned objects. Each one gets the main context's RtaWeighting and
            // the T_PropertyChanged handler before Mids is assigned, so bindings that react to the
            // Mids notification see rows that are already wired.
            var mids = new ObservableCollection<MidRow>(
                MainViewDataContext.MidsList.All.Select(x => x.GetCopy()).ToList());
            foreach(var t in mids)
            {
                t.SetWeighting(MainViewDataContext.RtaWeighting);
                t.PropertyChanged += T_PropertyChanged;
            }
            Mids = mids;
            // Each flag is computed over one subset: rows with RtaMathOnDb for the first and
            // gliding rows for the second. T_PropertyChanged and RecalculateMidsValuesOnDb
            // recompute both the same way.
            ValidRtaMathOnDb = MainViewDataContext.AreMidsValuesOnDbValid(
                Mids.Where(x => x.RtaMathOnDb).ToList());
            ValidGlidingOnDb = MainViewDataContext.AreMidsValuesOnDbValid(
                Mids.Where(x => x.IsGliding).ToList());

            AvailableAuditInterval = MainViewDataContext.AvailableAuditInterval.Select(x => new TextProvider<Audit>(x, EnumTextProvider.GetDescription(x))).ToList();
            OnPropertyChanged("AvailableAuditInterval");

            // Goes through the property setter instead of the field so that every row in Mids gets
            // its AuditIntervalString; this is why Mids has to be set earlier.
            AuditInterval = MainViewDataContext.AuditInterval;

            // Lists every GlidingInterval value except the one equal to zero, each paired with its
            // description text for display.
            AvailableGlidingInterval = Enum.GetValues(typeof(GlidingInterval)).Cast<GlidingInterval>().Where(x => x != 0)
                .Select(v => new TextProvider<GlidingInterval>(v, EnumTextProvider.GetDescription(v)))
                .ToList();
            OnPropertyChanged("AvailableGlidingInterval");

            // Rebuilt on each Load; it maps each "_dt" row to the row that has the same name
            // without that text, and Fromto_PropertyChanged uses it to keep the pair in step.
            FromToGlidingMids = new Dictionary<MidRow, MidRow>();

            // Takes rows that have Dt set and also have either RtaMath or CanBeRecalculated.
            foreach (var fromto in Mids.Where(x => (x.RtaMath || x.CanBeRecalculated) && x.Dt))
            {
                // Replace removes every occurrence of "_dt", not just a trailing one: "abc_dt"
                // becomes "abc". First throws if no row in Mids has the resulting name, which ends
                // Load at this point.
                var name = fromto.Name.Replace("_dt", string.Empty);
                FromToGlidingMids.Add(fromto, Mids.First(x => x.Name == name));
                // This row now has two handlers; delegates run in subscription order, so
                // T_PropertyChanged runs before the partner row is updated here.
                fromto.PropertyChanged += Fromto_PropertyChanged;
            }

            K1 = MainViewDataContext.K1;
            K2 = MainViewDataContext.K2;
            K3 = MainViewDataContext.K3;

            // The Show* properties are computed from Mids and have no setters, so Load raises
            // their names once the rows are in place.
            OnPropertyChanged("ShowRta");
            OnPropertyChanged("ShowMath");
            OnPropertyChanged("ShowMathBb");
            OnPropertyChanged("ShowMathRta");
            OnPropertyChanged("ShowGliding");
            OnPropertyChanged("ShowNl");

            // When Math rows exist but none of them is BbMath, the selection moves to tab index 1.
            if (ShowMath && !ShowMathBb)
            {
                SelectedMathTab = 1;
            }
        }
        List<string> _RtaPrefixes;
        public List<string> RtaPrefixList
        {
            get { return _RtaPrefixes; }
            private set { _RtaPrefixes = value; }
        }

        int _SelectedMathTab;
        /// <summary>
        /// Plain bindable index; it is set in code only by Load.
        /// </summary>
        public int SelectedMathTab
        {
            get { return _SelectedMathTab; }
            set
            {
                _SelectedMathTab = value;
                OnPropertyChanged("SelectedMathTab");
            }
        }

        List<double> _Frequencies;
        public List<double> Frequencies
        {
            get { return _Frequencies; }
            private set { _Frequencies = value; }
        }

        ObservableCollection<bool> _SelectedBbWeighting;
        public ObservableCollection<bool> SelectedBbWeighting
        {
            get { return _SelectedBbWeighting; }
            private set { _SelectedBbWeighting = value; }
        }
        /// <summary>
        /// Returns the weighting letters whose flags are set, or all three when none is set. For
        /// example, flags [false, true, false] give ['C'] and [false, false, false] give ['A', 'C',
        /// 'Z'].
        /// </summary>
        public List<char> GetSelectedBbWeighting()
        {
            var r = new List<char>();

            bool all = SelectedBbWeighting.All(x => !x);

            for (int i = 0; i < SelectedBbWeighting.Count; i++)
            {
                if (SelectedBbWeighting[i] || all) { r.Add(BbWeightingString[i]); }
            }

            return r;
        }

        /// <summary>
        /// Expects the view to have already toggled flag i. When flag i is now set, it sets every
        /// unset flag to its left until it reaches one that is already set. From [false, true,
        /// false] with i = 2 set, nothing changes because index 1 is already set. From [false,
        /// false, true] with i = 2, the result is all true. Clearing a flag changes no other flag.
        /// Afterwards it raises the Bb aggregates so their getters run with the new selection.
        /// </summary>
        public void BbWeightingFilterChange(int i)
        {
            if (i > 0 && SelectedBbWeighting[i])
            {
                //using setting from left to right, add values to left
                for (int j = i - 1; j >= 0; j--)
                {
                    if (SelectedBbWeighting[j]) { break; }
                    SelectedBbWeighting[j] = true;
                }
            }
            OnPropertyChanged("SelectedBbWeighting");
            OnPropertyChanged("AllBbChartVisible");
            OnPropertyChanged("AllBbResultVisible");
        }

        /// <summary>
        /// Row names are read by position: a one-letter reading must be the third character, and a
        /// two-letter reading ("PK", "eq") must be the third and fourth characters. Three- and
        /// four-letter readings only need to appear somewhere in the name. For example, a name
        /// "xCPKy" matches "PK" and weighting 'C'. Reading text of any other length never matches.
        /// </summary>
        public bool ReadingMatches(MidRow mr, string r)
        {
            switch (r.Length)
            {
                case 1 : return mr.Name[2] == r[0];
                case 2 : return mr.Name[2] == r[0] && mr.Name[3] == r[1];
                case 3 : return mr.Name.Contains(r);
                case 4 : return mr.Name.Contains(r);
                default : return false;
            }
        }

        ObservableCollection<bool> _SelectedBbReading;
        public ObservableCollection<bool> SelectedBbReading
        {
            get { return _SelectedBbReading; }
            private set { _SelectedBbReading = value; }
        }
        /// <summary>
        /// Works like GetSelectedBbWeighting: it returns the reading strings whose flags are set,
        /// or all eight when no flag is set.
        /// </summary>
        public List<string> GetBbSelectedReading()
        {
            var r = new List<string>();
            bool all = SelectedBbReading.All(x => !x);
            for (int i = 0; i < SelectedBbReading.Count; i++)
            {
                if (SelectedBbReading[i] || all) { r.Add(BbReadingString[i]); }
            }

            return r;
        }

        /// <summary>
        /// Applies the same leftward fill as BbWeightingFilterChange, but to the reading flags.
        /// </summary>
        public void BbReadingFilterChange(int i)
        {
            if (i > 0 && SelectedBbReading[i])
            {
                //using setting from left to right, add values to left
                for (int j = i - 1; j >= 0; j--)
                {
                    if (SelectedBbReading[j]) { break; }
                    SelectedBbReading[j] = true;
                }
            }
            OnPropertyChanged("SelectedBbReading");
            OnPropertyChanged("AllBbChartVisible");
            OnPropertyChanged("AllBbResultVisible");
        }

        /// <summary>
        /// Clearing both lists restores the "no flag means all" state, so the Bb aggregates cover
        /// every Bb row again.
        /// </summary>
        public void ClearBbFilter()
        {
            for (int i = 0; i < SelectedBbWeighting.Count; i++)
            {
                SelectedBbWeighting[i] = false;
            }
            OnPropertyChanged("SelectedBbWeighting");

            for (int i = 0; i < SelectedBbReading.Count; i++)
            {
                SelectedBbReading[i] = false;
            }
            OnPropertyChanged("SelectedBbReading");
            OnPropertyChanged("AllBbChartVisible");
            OnPropertyChanged("AllBbResultVisible");
        }

        ObservableCollection<bool> _SelectedRtaBasedOn;
        public ObservableCollection<bool> SelectedRtaBasedOn
        {
            get { return _SelectedRtaBasedOn; }
            private set { _SelectedRtaBasedOn = value; }
        }
        /// <summary>
        /// Returns the based-on strings whose flags are set, or all four when none is set.
        /// </summary>
        public List<string> GetSelectedRtaBasedOn()
        {
            var r = new List<string>();
            bool all = SelectedRtaBasedOn.All(x => !x);
            for (int i = 0; i < SelectedRtaBasedOn.Count; i++)
            {
                if (SelectedRtaBasedOn[i] || all) { r.Add(RtaBasedOnString[i]); }
            }

            return r;
        }

        /// <summary>
        /// Applies the same leftward fill to the based-on flags and refreshes the Rta aggregates.
        /// </summary>
        public void RtaBasedOnFilterChange(int i)
        {
            if (i > 0 && SelectedRtaBasedOn[i])
            {
                //using setting from left to right, add values to left
                for (int j = i - 1; j >= 0; j--)
                {
                    if (SelectedRtaBasedOn[j]) { break; }
                    SelectedRtaBasedOn[j] = true;
                }
            }
            OnPropertyChanged("SelectedRtaBasedOn");
            OnPropertyChanged("AllRtaChartVisible");
            OnPropertyChanged("AllRtaResultVisible");
        }

        ObservableCollection<bool> _SelectedRtaFrequencies;

        public ObservableCollection<bool> SelectedRtaFrequencies
        {
            get { return _SelectedRtaFrequencies; }
            private set { _SelectedRtaFrequencies = value; }
        }

        /// <summary>
        /// Returns the frequencies whose flags are set, or the whole Frequencies list when no flag
        /// is set.
        /// </summary>
        public List<double> GetSelectedRtaFrequencies()
        {
            var r = new List<double>();

            bool all = SelectedRtaFrequencies.All(x => !x);

            for (int i = 0; i < SelectedRtaFrequencies.Count; i++)
            {
                if (SelectedRtaFrequencies[i] || all) { r.Add(Frequencies[i]); }
            }

            return r;
        }

        /// <summary>
        /// Fills unset frequency flags to the left of a newly set flag i, stopping at the first one
        /// already set. For example, [true, false, false, true] with i = 3 becomes all true.
        /// </summary>
        public void RtaFrequencyFilterChange(int i)
        {
            if (i > 0 && SelectedRtaFrequencies[i])
            {
                //using setting from left to right, add values to left
                for (int j = i - 1; j >= 0; j--)
                {
                    if (SelectedRtaFrequencies[j]) { break; }
                    SelectedRtaFrequencies[j] = true;
                }
            }
            OnPropertyChanged("SelectedRtaFrequencies");
            OnPropertyChanged("AllRtaChartVisible");
            OnPropertyChanged("AllRtaResultVisible");
        }

        /// <summary>
        /// Resets both Rta selections to all false, which GetSelectedRtaBasedOn and
        /// GetSelectedRtaFrequencies read as "everything".
        /// </summary>
        public void ClearRtaFilter()
        {
            for (int i = 0; i < SelectedRtaBasedOn.Count; i++)
            {
                SelectedRtaBasedOn[i] = false;
            }
            OnPropertyChanged("SelectedRtaBasedOn");

            for (int i = 0; i < SelectedRtaFrequencies.Count; i++)
            {
                SelectedRtaFrequencies[i] = false;
            }
            OnPropertyChanged("SelectedRtaFrequencies");
            OnPropertyChanged("AllRtaChartVisible");
            OnPropertyChanged("AllRtaResultVisible");
        }

        ObservableCollection<bool> _NlSelectedFrequencies;

        public ObservableCollection<bool> NlSelectedFrequencies
        {
            get { return _NlSelectedFrequencies; }
            private set { _NlSelectedFrequencies = value; }
        }

        /// <summary>
        /// Returns the NlFrequency values whose flags are set, or all eight when none is set.
        /// </summary>
        public List<double> GetNlSelectedFrequencies()
        {
            var r = new List<double>();

            bool all = NlSelectedFrequencies.All(x => !x);

            for (int i = 0; i < NlSelectedFrequencies.Count; i++)
            {
                if (NlSelectedFrequencies[i] || all) { r.Add(NlFrequency[i]); }
            }

            return r;
        }

        /// <summary>
        /// Applies the same leftward fill to the Nl frequency flags and refreshes the two Nl
        /// aggregates.
        /// </summary>
        public void NlFrequencyFilterChange(int i)
        {
            if (i > 0 && NlSelectedFrequencies[i])
            {
                //using setting from left to right, add values to left
                for (int j = i - 1; j >= 0; j--)
                {
                    if (NlSelectedFrequencies[j]) { break; }
                    NlSelectedFrequencies[j] = true;
                }
            }
            OnPropertyChanged("NlSelectedFrequencies");
            OnPropertyChanged("AllNlChartVisible");
            OnPropertyChanged("AllNlResultVisible");
        }

        public ObservableCollection<bool> NlSelectedLevels
        {
            get { return _NlSelectedLevels; }
            private set { _NlSelectedLevels = value; }
        }

        /// <summary>
        /// Returns the level names whose flags are set, or all four when none is set.
        /// </summary>
        public List<string> GetNlSelectedLevels()
        {
            var r = new List<string>();
            bool all = NlSelectedLevels.All(x => !x);
            for (int i = 0; i < NlSelectedLevels.Count; i++)
            {
                if (NlSelectedLevels[i] || all) { r.Add(NlLevels[i]); }
            }

            return r;
        }

        /// <summary>
        /// Applies the same leftward fill to the Nl level flags.
        /// </summary>
        public void NlLevelFilterChange(int i)
        {
            if (i > 0 && NlSelectedLevels[i])
            {
                //using setting from left to right, add values to left
                for (int j = i - 1; j >= 0; j--)
                {
                    if (NlSelectedLevels[j]) { break; }
                    NlSelectedLevels[j] = true;
                }
            }
            OnPropertyChanged("NlSelectedLevels");
            OnPropertyChanged("AllNlChartVisible");
            OnPropertyChanged("AllNlResultVisible");
        }

        /// <summary>
        /// Resets both Nl selections, so the Nl aggregates again take every frequency and level.
        /// </summary>
        public void ClearNlFilter()
        {
            for (int i = 0; i < NlSelectedFrequencies.Count; i++)
            {
                NlSelectedFrequencies[i] = false;
            }
            OnPropertyChanged("NlSelectedFrequencies");

            for (int i = 0; i < NlSelectedLevels.Count; i++)
            {
                NlSelectedLevels[i] = false;
            }
            OnPropertyChanged("NlSelectedLevels");
            OnPropertyChanged("AllNlChartVisible");
            OnPropertyChanged("AllNlResultVisible");
        }

        public bool ShowRta
        {
            // This and the other Show* getters return false while Mids is null, that is, before
            // Load has run.
            get { return Mids != null && Mids.Any(x => x.Type == MidType.RTA); }
        }

        public bool ShowMath
        {
            get { return Mids != null && Mids.Any(x => x.Math); }
        }
        public bool ShowMathBb
        {
            get { return Mids != null && Mids.Any(x => x.BbMath); }
        }
        public bool ShowMathRta
        {
            get { return Mids != null && Mids.Any(x => x.RtaMath); }
        }
        public bool ShowGliding
        {
            get { return Mids != null && Mids.Any(x => x.IsGliding); }
        }

        public bool ShowNl
        {
            get { return Mids != null && Mids.Any(x => x.IsNL); }
        }

        /// <summary>
        /// Raised by every row in Mids. A Visible change refreshes all six chart aggregates, and a
        /// Result change refreshes all six result aggregates, so the tri-state header values match
        /// the rows. Both cases, and the interval properties, also recompute the two database
        /// validity flags. Any other property name changes nothing here.
        /// </summary>
        private void T_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Visible")
            {
                OnPropertyChanged("AllBbChartVisible");
                OnPropertyChanged("AllRtaChartVisible");
                OnPropertyChanged("AllMathBbChartVisible");
                OnPropertyChanged("AllMathRtaChartVisible");
                OnPropertyChanged("AllStatsChartVisible");
                OnPropertyChanged("AllNlChartVisible");

                ValidRtaMathOnDb = MainViewDataContext.AreMidsValuesOnDbValid(
                    Mids.Where(x => x.RtaMathOnDb).ToList());
                ValidGlidingOnDb = MainViewDataContext.AreMidsValuesOnDbValid(
                    Mids.Where(x => x.IsGliding).ToList());
            }

            if (e.PropertyName == "Result")
            {
                OnPropertyChanged("AllBbResultVisible");
                OnPropertyChanged("AllRtaResultVisible");
                OnPropertyChanged("AllMathBbResultVisible");
                OnPropertyChanged("AllMathRtaResultVisible");
                OnPropertyChanged("AllStatsResultVisible");
                OnPropertyChanged("AllNlResultVisible");

                ValidRtaMathOnDb = MainViewDataContext.AreMidsValuesOnDbValid(
                    Mids.Where(x => x.RtaMathOnDb).ToList());
                ValidGlidingOnDb = MainViewDataContext.AreMidsValuesOnDbValid(
                    Mids.Where(x => x.IsGliding).ToList());
            }
            // Frequency range and interval changes can affect whether stored values are valid, so
            // only the validity flags are recomputed; the aggregates do not depend on these
            // properties.
            if (e.PropertyName == "FromFrequency" || e.PropertyName == "ToFrequency" ||
                e.PropertyName == "GlidingInterval")
            { 
                ValidRtaMathOnDb = MainViewDataContext.AreMidsValuesOnDbValid(
                    Mids.Where(x=> x.RtaMathOnDb).ToList());
                ValidGlidingOnDb = MainViewDataContext.AreMidsValuesOnDbValid(
                    Mids.Where(x=> x.IsGliding).ToList());
            }
        }

        /// <summary>
        /// Attached only to rows that Load added as keys of FromToGlidingMids, so the dictionary
        /// lookups find them. Each of the three properties is copied from the "_dt" row to its
        /// partner. If the partner raises its own PropertyChanged for that change,
        /// T_PropertyChanged then runs again for the partner.
        /// </summary>
        private void Fromto_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var m = sender as MidRow;
            if (m == null) return;
            if (e.PropertyName == "FromFrequency")
            {
                FromToGlidingMids[m].FromFrequency = m.FromFrequency;
            }
            else if (e.PropertyName == "ToFrequency")
            {
                FromToGlidingMids[m].ToFrequency = m.ToFrequency;
            }
            else if (e.PropertyName == "GlidingInterval")
            {
                FromToGlidingMids[m].GlidingInterval = m.GlidingInterval;
            }
        }

        /// <summary>
        /// Tri-state aggregate over Bb rows that are not math or Nl rows, can change visibility,
        /// and match the current weighting and reading filters. It returns true when every such row
        /// is visible, false when none is, and null when they are mixed. An empty group gives true,
        /// because All over no rows is true.
        /// </summary>
        public bool? AllBbChartVisible
        {
            get
            {
                var selectedBbWeigting = GetSelectedBbWeighting();
                var selectedBbReading = GetBbSelectedReading();
                // The second character of the name is the weighting letter that the weighting
                // filter compares with.
                var notAllChecked = Mids.Where(mid => mid.VisibleEnabled && mid.BbNotMath && !mid.IsNL && 
                    selectedBbWeigting.Any(f => f == mid.Name[1]) &&
                    selectedBbReading.Any(t => ReadingMatches(mid, t)))
                    .All(x => x.Visible);

                if (notAllChecked) return true;
                var all = Mids.Where(mid => mid.VisibleEnabled && mid.BbNotMath && !mid.IsNL &&
                    selectedBbWeigting.Any(f => f == mid.Name[1]) &&
                    selectedBbReading.Any(t => ReadingMatches(mid, t)))
                    .All(x=>!x.Visible);

                if (all) return false;

                return null;
            }
            // A null value (the indeterminate checkbox state) is ignored. Otherwise it sets
            // Visible on every row in the same filtered group and raises this name so the getter
            // runs again.
            set
            {
                if (!value.HasValue) return;
                var sel = GetSelectedBbWeighting();
                var read = GetBbSelectedReading();
                foreach (var mid in Mids.Where(mid => mid.VisibleEnabled && mid.BbNotMath && !mid.IsNL && 
                        sel.Any(f => f == mid.Name[1]) &&
                        read.Any(t => ReadingMatches(mid, t))))
                {
                    mid.Visible = value.Value;
                }
                OnPropertyChanged("AllBbChartVisible");
            }
        }
        /// <summary>
        /// Same tri-state rule as AllBbChartVisible, but it uses ResultEnabled and Result in place
        /// of VisibleEnabled and Visible.
        /// </summary>
        public bool? AllBbResultVisible
        {
            get
            {
                var sel = GetSelectedBbWeighting();
                var read = GetBbSelectedReading();
                var result = Mids.Where(mid => mid.ResultEnabled && mid.BbNotMath && !mid.IsNL && 
                        sel.Any(f => f == mid.Name[1]) &&
                        read.Any(t => ReadingMatches(mid, t)))
                     .All(x => x.Result);
                if (result) return true;

                var resultAll = Mids.Where(mid => mid.ResultEnabled && mid.BbNotMath && !mid.IsNL && 
                        sel.Any(f => f == mid.Name[1]) &&
                        read.Any(t => ReadingMatches(mid, t)))
                    .All(x => !x.Result);
                if (resultAll) return false;
                return null;
            }
            set
            {
                if (!value.HasValue) return;
                var sel = GetSelectedBbWeighting();
                var read = GetBbSelectedReading();
                foreach (var mid in Mids.Where(mid => mid.ResultEnabled && mid.BbNotMath && !mid.IsNL &&
                        sel.Any(f => f == mid.Name[1]) &&
                        read.Any(t => ReadingMatches(mid, t))))
                {
                    mid.Result = value.Value;
                }
                OnPropertyChanged("AllBbResultVisible");
            }
        }
        /// <summary>
        /// Tri-state over Rta rows that are not math rows, whose OneOctave equals ShowOneOctave,
        /// whose name contains a selected based-on string, and whose Frequency exactly equals a
        /// selected frequency.
        /// </summary>
        public bool? AllRtaChartVisible
        {
            get
            {
                var sel = GetSelectedRtaBasedOn();
                var f = GetSelectedRtaFrequencies();
                // Collected into a list once, so both All checks read the same group instead of
                // running the filter twice.
                var all = Mids.Where(mid =>
                    mid.VisibleEnabled && mid.RtaNotMath && ShowOneOctave == mid.OneOctave &&
                        sel.Any(b => mid.Name.Contains(b)) &&
                        f.Any(ff => mid.Frequency == ff)).ToList();
                var notAllChecked = all.All(x => x.Visible);
                if (notAllChecked) return true;

                var allUnchecked = all.All(x => !x.Visible);

                if (allUnchecked) { return false; }

                return null;
            }
            // Null leaves rows unchanged; true or false is written to Visible on every row in the
            // same group that the getter reads.
            set
            {
                if (!value.HasValue) return;
                var sel = GetSelectedRtaBasedOn();
                var f = GetSelectedRtaFrequencies();
                foreach (var mid in Mids.Where(mid => mid.VisibleEnabled && mid.RtaNotMath && ShowOneOctave == mid.OneOctave &&
                        sel.Any(b => mid.Name.Contains(b)) &&
                        f.Any(ff => mid.Frequency == ff)).ToList())
                {
                    mid.Visible = value.Value;
                };
                OnPropertyChanged("AllRtaChartVisible");
            }
        }
        /// <summary>
        /// Same group rules as AllRtaChartVisible, but applied to ResultEnabled and Result.
        /// </summary>
        public bool? AllRtaResultVisible
        {
            get
            {
                var sel = GetSelectedRtaBasedOn();
                var f = GetSelectedRtaFrequencies();
                var all = Mids.Where(mid =>
                            mid.ResultEnabled && mid.RtaNotMath && ShowOneOctave == mid.OneOctave &&
                                sel.Any(b => mid.Name.Contains(b)) &&
                                f.Any(ff => mid.Frequency == ff)).ToList();
                var notAllChecked = all.All(x => x.Result);
                if (notAllChecked) return true;
                var allUnchecked = all.All(x => !x.Result);
                if (allUnchecked) return false;
                return null;
            }
            set
            {
                if (!value.HasValue) return;
                var sel = GetSelectedRtaBasedOn();
                var f = GetSelectedRtaFrequencies();
                foreach (var mid in Mids.Where(mid => mid.ResultEnabled && mid.RtaNotMath && ShowOneOctave == mid.OneOctave &&
                        sel.Any(b => mid.Name.Contains(b)) &&
                        f.Any(ff => mid.Frequency == ff)).ToList())
                {
                    mid.Result = value.Value;
                }
                OnPropertyChanged("AllRtaResultVisible");
            }
        }
        /// <summary>
        /// The math aggregates use no filter lists: every BbMath row that can change visibility is
        /// counted. The tri-state rule is the same, and an empty group gives true.
        /// </summary>
        public bool? AllMathBbChartVisible
        {
            get
            {
                var notAllChecked = Mids.Where(mid => mid.VisibleEnabled && mid.BbMath)
                    .All(x => x.Visible);
                if (notAllChecked) return true;
                var all = Mids.Where(mid => mid.VisibleEnabled && mid.BbMath)
                    .All(x => !x.Visible);

                if (all)
                    return false;

                return null;
            }
            set
            {
                if (!value.HasValue) return;
                foreach (var mid in Mids.Where(mid => mid.VisibleEnabled && mid.BbMath))
                {
                    mid.Visible = value.Value;
                }
                OnPropertyChanged("AllMathBbChartVisible");
            }
        }
        /// <summary>
        /// Counts every BbMath row with ResultEnabled; true means all Result, false means none,
        /// null means mixed.
        /// </summary>
        public bool? AllMathBbResultVisible
        {
            get
            {
                var notAllChecked = Mids.Where(mid => mid.ResultEnabled && mid.BbMath)
                    .All(x => x.Result);
                if (notAllChecked) return true;

                var allUnchecked = Mids.Where(mid => mid.ResultEnabled && mid.BbMath)
                    .All(x => !x.Result);

                if (allUnchecked) return false;

                return null;
            }
            set
            {
                if (!value.HasValue) return;
                foreach (var mid in Mids.Where(mid => mid.ResultEnabled && mid.BbMath))
                {
                    mid.Result = value.Value;
                }
                OnPropertyChanged("AllMathBbResultVisible");
            }
        }

        /// <summary>
        /// Tri-state over every RtaMath row with VisibleEnabled.
        /// </summary>
        public bool? AllMathRtaChartVisible
        {
            get
            {
                var notAllChecked = Mids.Where(mid => mid.VisibleEnabled && mid.RtaMath)
                    .All(x => x.Visible);
                if (notAllChecked) return true;

                var allUnchecked = Mids.Where(mid => mid.VisibleEnabled && mid.RtaMath)
                    .All(x => !x.Visible);

                if (allUnchecked) 
                    return false;

                return null;
            }
            set
            {
                
                if (!value.HasValue) return;
                foreach (var mid in Mids.Where(mid=>mid.VisibleEnabled && mid.RtaMath))
                {
                    mid.Visible = value.Value;
                }
                OnPropertyChanged("AllMathRtaChartVisible");
            }
        }

        /// <summary>
        /// Tri-state over every RtaMath row with ResultEnabled.
        /// </summary>
        public bool? AllMathRtaResultVisible
        {
            get
            {
                var notAllChecked = Mids.Where(mid=> mid.ResultEnabled && mid.RtaMath)
                    .All(x => x.Result);
                if (notAllChecked) return true;

                var allUnchecked = Mids.Where(mid => mid.ResultEnabled && mid.RtaMath)
                    .All(x => !x.Result);

                if (allUnchecked) return false;

                return null;
            }
            set
            {
                if (!value.HasValue) return;
                foreach (var mid in Mids.Where(mid=>mid.ResultEnabled && mid.RtaMath))
                {
                    mid.Result = value.Value;
                }
                OnPropertyChanged("AllMathRtaResultVisible");
            }
        }

        /// <summary>
        /// Only Stat rows with a non-null Father are counted; Stat rows without a Father are left
        /// out of this aggregate and its setter.
        /// </summary>
        public bool? AllStatsChartVisible
        {
            get
            {
                var notAllChecked = Mids.Where(mid => mid.VisibleEnabled && mid.Stat && mid.Father != null)
                    .All(x => x.Visible);
                if (notAllChecked) return true;

                var allUnchecked = Mids.Where(mid => mid.VisibleEnabled && mid.Stat && mid.Father != null)
                    .All(x => !x.Visible);

                if (allUnchecked) return false;

                return null;
            }
            set
            {
                if (!value.HasValue) return;

                foreach (var mid in Mids.Where(mid => mid.VisibleEnabled && mid.Stat && mid.Father != null))
                {
                    mid.Visible = value.Value;
                }
                OnPropertyChanged("AllStatsChartVisible");
            }
        }


        /// <summary>
        /// Same Stat and Father rule, applied to Result.
        /// </summary>
        public bool? AllStatsResultVisible
        {
            get
            {
                var notAllChecked = Mids.Where(mid => mid.ResultEnabled && mid.Stat && mid.Father != null).All(x => x.Result);
                if (notAllChecked) return true;

                var allUnchecked = Mids.Where(mid => mid.ResultEnabled && mid.Stat && mid.Father != null).All(x => !x.Result);

                if (allUnchecked) return false;

                return null;
            }
            set
            {
                if (!value.HasValue) return;
                foreach (var mid in Mids.Where(mid => mid.ResultEnabled && mid.Stat && mid.Father != null))
                {
                    mid.Result = value.Value;
                }
                OnPropertyChanged("AllStatsResultVisible");
            }
        }

        /// <summary>
        /// Tri-state over Nl rows that are not Hidden, whose Frequency is among the selected
        /// NlFrequency values, and whose name contains a selected level.
        /// </summary>
        public bool? AllNlChartVisible
        {
            get
            {
                var nlFrequencies = GetNlSelectedFrequencies();
                var nlLevels = GetNlSelectedLevels();
                // Contains compares doubles exactly, so a row whose Frequency differs from an
                // NlFrequency entry even slightly never enters the group.
                var notAllChecked = Mids.Where(mid => mid.VisibleEnabled && mid.IsNL && !mid.Hidden && nlFrequencies.Contains(mid.Frequency) && nlLevels.Any(l => mid.Name.Contains(l))).All(x => x.Visible);
                if (notAllChecked) return true;

                var allUnchecked = Mids.Where(mid => mid.VisibleEnabled && mid.IsNL && !mid.Hidden && nlFrequencies.Contains(mid.Frequency) && nlLevels.Any(l => mid.Name.Contains(l))).All(x => !x.Visible);

                if (allUnchecked) return false;

                return null;
            }
            // Ignores null; otherwise it sets Visible on every row in the same Nl group.
            set
            {
                if (!value.HasValue)
                {
                    return;
                }
                var nlFrequencies = GetNlSelectedFrequencies();
                var nlLevels = GetNlSelectedLevels();
                foreach (var mid in Mids.Where(mid => mid.VisibleEnabled && mid.IsNL && !mid.Hidden && nlFrequencies.Contains(mid.Frequency) && nlLevels.Any(l => mid.Name.Contains(l))))
                {
                    mid.Visible = value.Value;
                }
                OnPropertyChanged("AllNlChartVisible");
            }
        }


        /// <summary>
        /// Same Nl group rules as AllNlChartVisible, using ResultEnabled and Result.
        /// </summary>
        public bool? AllNlResultVisible
        {
            get
            {
                var nlFrequencies = GetNlSelectedFrequencies();
                var nlLevels = GetNlSelectedLevels();
                var notAllChecked = Mids.Where(mid => mid.ResultEnabled && mid.IsNL && !mid.Hidden && nlFrequencies.Contains(mid.Frequency) && nlLevels.Any(l => mid.Name.Contains(l))).All(x => x.Result);
                if (notAllChecked) return true;

                var allUnchecked = Mids.Where(mid => mid.ResultEnabled && mid.IsNL && !mid.Hidden && nlFrequencies.Contains(mid.Frequency) && nlLevels.Any(l => mid.Name.Contains(l))).All(x => !x.Result);

                if (allUnchecked) return false;

                return null;
            }
            set
            {
                if (!value.HasValue) return;
                var nlFrequencies = GetNlSelectedFrequencies();
                var nlLevels = GetNlSelectedLevels();
                foreach (var mid in Mids.Where(mid => mid.ResultEnabled && mid.IsNL && !mid.Hidden && nlFrequencies.Contains(mid.Frequency) && nlLevels.Any(l => mid.Name.Contains(l))))
                {
                    mid.Result = value.Value;
                }
                OnPropertyChanged("AllNlResultVisible");
            }
        }

        IList<TextProvider<Audit>> _AvailableAuditInterval;
        /// <summary>
        /// Built in Load from the main context's list, with each value paired with its description
        /// for display.
        /// </summary>
        public IList<TextProvider<Audit>> AvailableAuditInterval
        {
            get { return _AvailableAuditInterval; }
            private set { _AvailableAuditInterval = value; }
        }
        Audit _AuditInterval;
        public Audit AuditInterval
        {
            get { return _AuditInterval; }
            // Raises its own name first and then writes the suffix that AuditExtensions.ToSuffix
            // gives for the new value into every row, so Mids must not be null when this is set.
            set
            {
                _AuditInterval = value;
                OnPropertyChanged("AuditInterval");
                foreach (var m in Mids)
                {
                    m.AuditIntervalString = Extensions.AuditExtensions.ToSuffix(AuditInterval);
                }
            }
        }

        IList<TextProvider<GlidingInterval>> _AvailableGlidingInterval;
        /// <summary>
        /// Filled once in Load; the GlidingInterval value equal to zero is left out.
        /// </summary>
        public IList<TextProvider<GlidingInterval>> AvailableGlidingInterval 
        {
            get { return _AvailableGlidingInterval; }
            private set { _AvailableGlidingInterval = value; }
        }

        private IList<MidRow> _Mids;
        /// <summary>
        /// The private setter raises "Mids", so replacing the list updates bindings; the rows
        /// themselves are changed in place by the aggregate setters.
        /// </summary>
        public IList<MidRow> Mids
        {
            get { return _Mids; }
            private set
            {
                _Mids = value;
                OnPropertyChanged("Mids");
            }
        }
        /// <summary>
        /// Raises a notification on every set, even when the value is unchanged, because the
        /// handlers reassign it on each qualifying row change.
        /// </summary>
        public bool ValidRtaMathOnDb
        {
            get { return _ValidRtaMathOnDb; }
            set { _ValidRtaMathOnDb = value; OnPropertyChanged("ValidRtaMathOnDb"); }
        }
        public bool ValidGlidingOnDb
        {
            get { return _ValidGlidingOnDb; }
            set { _ValidGlidingOnDb = value; OnPropertyChanged("ValidGlidingOnDb"); }
        }
        /// <summary>
        /// Calculating is set for the duration of the database recalculation, so bindings can
        /// reflect the busy state. The validity flags are recomputed afterwards against the rows as
        /// they are then, also when the recalculation fails.
        /// </summary>
        public void RecalculateMidsValuesOnDb(IProgress<int> progress, CancellationToken cancellationToken)
        {
            // Set first so bindings can show the busy state while the call below blocks this
            // thread.
            Calculating = true;
            try
            {
                MainViewDataContext.RecalculateMidsValuesOnDb(Mids, progress, cancellationToken);
            }
            finally
            {
                // Runs in finally, so these flags and Calculating are reset even when the
                // recalculation throws or is cancelled; Calculating is cleared last, after the
                // flags hold their new values.
                ValidRtaMathOnDb = MainViewDataContext.AreMidsValuesOnDbValid(
                    Mids.Where(x => x.RtaMathOnDb).ToList());
                ValidGlidingOnDb = MainViewDataContext.AreMidsValuesOnDbValid(
                    Mids.Where(x => x.IsGliding).ToList());
                Calculating = false;
            }
        }

        bool _Calculating;
        /// <summary>
        /// Each set raises "Calculating", including the set to true before the database call and
        /// the set to false afterwards.
        /// </summary>
        public bool Calculating
        {
            get { return _Calculating; }
            set { _Calculating = value; OnPropertyChanged("Calculating"); }
        }

        float _K1;
        /// <summary>
        /// K1, K2 and K3 are copied from the main context in Load, and each set raises its own
        /// name.
        /// </summary>
        public float K1
        {
            get { return _K1; }
            set { _K1 = value; OnPropertyChanged("K1"); }
        }

        float _K2;
        public float K2
        {
            get { return _K2; }
            set { _K2 = value; OnPropertyChanged("K2"); }
        }

        float _K3;
        private Dictionary<MidRow, MidRow> FromToGlidingMids;
        /// <summary>
        /// Both validity flags read true until Load or a row handler computes them from Mids.
        /// </summary>
        private bool _ValidRtaMathOnDb = true;
        private bool _ValidGlidingOnDb = true;
        private ObservableCollection<bool> _NlSelectedLevels;

        public float K3
        {
            get { return _K3; }
            set { _K3 = value; OnPropertyChanged("K3"); }
        }
    }
    
}
