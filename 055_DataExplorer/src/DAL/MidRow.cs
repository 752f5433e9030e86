using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;


namespace DataExplorer.DAL
{
    public class MidRow : ObservableModel
    {
        private string name;
        private string namePrefix;
        private MidRow basedOn;
        private string shortSuffix;
        private int statsMidsCount;
        private MidCalculation.FunctionType func;
        private bool k1;
        private bool k2;
        private bool k3;
        private bool visible;
        private bool VisibleEnabled_;
        private int color;
        private bool result;
        private bool ResultEnabled_;
        private int order;
        private float? minValue;
        private float? maxValue;
        private float? cursorValue;
        private bool isHighlighted;
        private float? resultValue;
        private float? markerValue;
        private string unit;
        private MidType type;
        private bool math;
        private bool stat;
        private bool impulse;
        private bool hidden;
        private bool dt;
        private double frequency;
        private string father;
        private GlidingInterval glidingInterval;
        private double fromFrequency;
        private double toFrequency;
        private List<MidRow> formulaItems;
        private float percentile;
        private string auditIntervalString;
        private bool BbNotMath_;
        private bool BbMath_;
        private bool RtaNotMath_;
        private bool RtaMath_;
        private bool RtaMathOnDb_;
        private bool OneOctave_;
        private bool IsGliding_;

        private bool isNL;
        private bool axis360Degrees;
        private bool axisPlusMinus90Degrees;
        private bool MustBeRecalculated_;
        private bool CanBeRecalculated_;




        /// <summary>
        /// Name of the MID (full name)
        /// </summary>
        public string Name
        {
            get { return name; }
            private set { name = value; }
        }
        /// <summary>
        /// Name of the MID (without "frequency" and "father" suffixes)
        /// </summary>
        public string NamePrefix
        {
            get { return namePrefix; }
            private set { namePrefix = value; }
        }
        /// <summary>The weighting letter of an RTA mid: the second character of its prefix, which SetWeighting replaces.</summary>
        public char GetWeighting() => NamePrefix[1];

        public void SetWeighting(int wmode)
        {
            if (Type != MidType.RTA) return;
            var c = Const.ToChar(wmode);
            // Only the second character of the prefix and suffix is replaced by the weighting
            // letter; both strings must be at least two characters long, or Substring(2) throws.
            NamePrefix = NamePrefix[0] + c.ToString() + NamePrefix.Substring(2);
            shortSuffix = shortSuffix[0] + c.ToString() + shortSuffix.Substring(2);
            // Every derived name built from NamePrefix or shortSuffix is re-announced so bound
            // views refresh their labels.
            OnPropertyChanged("OffsetName");
            OnPropertyChanged("OffsetNameWithAudit");
            OnPropertyChanged("ResultsViewName");
            OnPropertyChanged("ResultsViewGroupName");
            OnPropertyChanged("ShortSuffixWithAudit");
        }
        /// <summary>
        /// Another MID with exactly the same relative statistic
        /// </summary>
        public void SetBasedOn(MidRow basedOn)
        {
            // Non-statistic MIDs ignore the call, so basedOn stays null for them and OffsetName
            // never takes the percentile branch.
            if (!Stat) return;
            this.basedOn = basedOn;
            OnPropertyChanged("OffsetName");
            OnPropertyChanged("OffsetNameWithAudit");
            OnPropertyChanged("ResultsViewName");
            OnPropertyChanged("ResultsViewGroupName");
            OnPropertyChanged("ShortSuffixWithAudit");
        }
        /// <summary>
        /// Suffix for the audit weighted string
        /// </summary>
        public string ShortSuffixWithAudit
        {
            get
            {
                if (Stat)
                    return OffsetName + auditIntervalString;
                // Delta-time MIDs never carry the audit interval in their suffix.
                return (Dt) ? shortSuffix : shortSuffix + auditIntervalString;
            }
        }
        /// <summary>
        /// Suffix for the audit weighted string
        /// </summary>
        public string AuditIntervalString
        {
            get { return auditIntervalString; }
            set
            {
                auditIntervalString = value;
                OnPropertyChanged("OffsetNameWithAudit");
                OnPropertyChanged("ShortSuffixWithAudit");
                OnPropertyChanged("AuditIntervalString");
            }
        }
        /// <summary>
        /// Self descriptive name (#NameDescription - no frequency, and reference to the father)
        /// </summary>
        public string OffsetName
        {
            get
            {
                if (Stat)
                {
                    // The "_dt" marker of the base statistic is dropped so a delta-time base and
                    // its percentile share one label, e.g. a base "Lx_dt" with percentile 95 gives
                    // "Lx_95.0%".
                    if (basedOn != null && Father != null)
                        return $"{basedOn.OffsetName.Replace("_dt", string.Empty)}_{Percentile:0.0}%";
                    return NamePrefix;
                }

                // For gliding MIDs the character at index 6 of the full name is swapped for the
                // interval string held in Father; every occurrence of that character is replaced,
                // and a name shorter than seven characters throws.
                var n = IsGliding
                    ? Name.Replace(Name[6].ToString(), Father)
                    : NamePrefix + RTAFrequency();

                if (K1) n += "+k1";
                if (K2) n += "+k2";
                if (K3) n += "+k3";
                return n;
            }
        }
        /// <summary>
        /// Same as OffsetName with audit weighting added
        /// </summary>
        public string OffsetNameWithAudit
        {
            get
            {
                if (Stat)
                    return OffsetName + auditIntervalString;

                var n = IsGliding
                    ? Name.Replace(Name[6].ToString(), Father)
                    : NamePrefix + RTAFrequency();

                // Unlike OffsetName, the audit interval is inserted before the k-suffixes and
                // omitted for delta-time MIDs.
                if (!Dt) n += auditIntervalString;
                if (K1) n += "+k1";
                if (K2) n += "+k2";
                if (K3) n += "+k3";
                return n;
            }
        }
        /// <summary>
        /// Self descriptive name for "ResultsView" (different formatting than OffsetName)
        /// </summary>
        public string ResultsViewName
        {
            get
            {
                if (Stat)
                {
                    if (basedOn != null && Father != null)
                        return $"{Percentile:0.0}%";
                    return NamePrefix;
                }
                // Each "@", "+" and "-" starts a new line so long names wrap in the results view;
                // a "-" inside a frequency range also breaks the line.
                return OffsetName.Replace("@", "\n@").Replace("+", "\n+").Replace("-", "\n-");
            }
        }
        /// <summary>
        /// Changes the value of the "statsMidsCount" member -- how many (current) MIDs are based on the statistic that this MID describes
        /// </summary>
        public void SetStatsMidsCount(int count)
        {
            statsMidsCount = count;
            OnPropertyChanged("ResultsViewGroupName");
        }
        /// <summary>
        /// Self descriptive name for "ResultsView" GRUOPING (different formatting than ResultsViewName)
        /// </summary>
        public string ResultsViewGroupName
        {
            // A statistic used by exactly one MID is grouped under its short label, otherwise
            // under the full name so groups stay distinct.
            get { return ((statsMidsCount == 1) ? ResultsViewName : OffsetName).Replace("_dt", string.Empty); }
        }
        /// <summary>
        /// Returns "@{frequency}" or "@{minFreq}_{maxFreq}" string
        /// </summary>
        private string RTAFrequency()
        {
            if (Type != MidType.RTA) return string.Empty;
            string rtn;
            if (Math)
            {
                // Math RTA names show the summed band, e.g. 100 to 2000 Hz gives "@Σ100.0..2k",
                // with "_dt" after each bound for delta-time MIDs.
                rtn = "@Σ" + FormatFrequency(FromFrequency);
                if (Dt) rtn += "_dt";
                rtn += ".." + FormatFrequency(ToFrequency);
                if (Dt) rtn += "_dt";
                return rtn;
            }

            rtn = "@" + FormatFrequency(Frequency);
            if (Dt) rtn += "_dt";
            return rtn;
        }
        /// <summary>
        /// Returns string freq adding "k" for kHz (over 1000Hz) 
        /// </summary>
        internal static string FormatFrequency(double freq)
        {
            // Values of 1000 and above are divided by 1000 without a fixed format, e.g. 1250 gives
            // "1.25k" and 800 gives "800.0"; the current culture decides the decimal separator.
            return freq >= 1000 ? $"{freq / 1000.0}k" : $"{freq:0.0}";
        }

        /// <summary>The band's frequency as a column label: "800.0Hz", "1.25kHz".</summary>
        internal static string GetFrequencyWithUnit(double freq)
        {
            return FormatFrequency(freq) + "Hz";
        }

        /// <summary>
        /// Function used to combine values of this MID
        /// </summary>
        internal MidCalculation.FunctionType Func
        {
            get { return func; }
            private set { func = value; }
        }
        /// <summary>
        /// Picks the combining function from the MID name
        /// </summary>
        private static MidCalculation.FunctionType GetFunc(string name)
        {
            // The checks run in order and the first match wins, e.g. "NL_Az_max" is Max, not
            // CircAvg; names that match nothing fall back to Max.
            if (Const.TmpMids.Contains(name)) return MidCalculation.FunctionType.Tmp;
            if (name.Contains("_g")) return MidCalculation.FunctionType.Gliding;
            if (name.Contains("max")) return MidCalculation.FunctionType.Max;
            if (name.Contains("min")) return MidCalculation.FunctionType.Min;
            if (name.StartsWith("NL_El") || name.StartsWith("NL_dPI")) return MidCalculation.FunctionType.Avg;
            if (name.Contains("_sin") || name.Contains("_cos")) return MidCalculation.FunctionType.Avg;
            if (name.StartsWith("NL_Az")) return MidCalculation.FunctionType.CircAvg;
            if (name.Contains("eq") || name.StartsWith("NL_Lp")) return MidCalculation.FunctionType.Eq;
            if (name.Contains("inst")) return MidCalculation.FunctionType.Inst;
            return MidCalculation.FunctionType.Max;
        }

        /// <summary>
        /// If enabled, program will show additional filtered data, with "k1" string suffix
        /// </summary>
        public bool K1
        {
            get { return k1; }
            set
            {
                k1 = value;
                OnPropertyChanged("K1");
                OnPropertyChanged("OffsetName");
                OnPropertyChanged("OffsetNameWithAudit");
                OnPropertyChanged("ResultsViewName");
                OnPropertyChanged("ResultsViewGroupName");
            }
        }
        /// <summary>
        /// If enabled, program will show additional filtered data, with "k2" string suffix
        /// </summary>
        public bool K2
        {
            get { return k2; }
            set
            {
                k2 = value;
                OnPropertyChanged("K2");
                OnPropertyChanged("OffsetName");
                OnPropertyChanged("OffsetNameWithAudit");
                OnPropertyChanged("ResultsViewName");
                OnPropertyChanged("ResultsViewGroupName");
            }
        }
        /// <summary>
        /// If enabled, program will show additional filtered data, with "k3" string suffix
        /// </summary>
        public bool K3
        {
            get { return k3; }
            set
            {
                k3 = value;
                OnPropertyChanged("K3");
                OnPropertyChanged("OffsetName");
                OnPropertyChanged("OffsetNameWithAudit");
                OnPropertyChanged("ResultsViewName");
                OnPropertyChanged("ResultsViewGroupName");
            }
        }
        /// <summary>
        /// Determines if this MID should be visible on the chart
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                OnPropertyChanged("Visible");
            }
        }
        /// <summary>
        /// Determines if this MID has a checkbox enabled (in various list all MIDs)
        /// </summary>
        public bool VisibleEnabled
        {
            get { return VisibleEnabled_; }
            private set
            {
                VisibleEnabled_ = value;
                OnPropertyChanged("VisibleEnabled");
            }
        }
        /// <summary>
        /// Color (color number ~ color palette index) assigned to this MID on the chart
        /// </summary>
        public int Color
        {
            get { return color; }
            set
            {
                color = value;
                OnPropertyChanged("Color");
            }
        }
        /// <summary>
        /// Determines if this MID is shown in the results view
        /// </summary>
        public bool Result
        {
            get { return result; }
            set
            {
                result = value;
                OnPropertyChanged("Result");
            }
        }
        /// <summary>
        /// Determines if this MID has a checkbox enabled (in various list all MIDs)
        /// </summary>
        public bool ResultEnabled
        {
            get { return ResultEnabled_; }
            private set
            {
                ResultEnabled_ = value;
                OnPropertyChanged("ResultEnabled");
            }
        }
        /// <summary>
        /// Order of this MID in results view and text file output
        /// </summary>
        public int Order
        {
            get { return order; }
            private set
            {
                order = value;
                OnPropertyChanged("Order");
            }
        }



        /// <summary>
        /// Minimum parameter value in current time interval
        /// </summary>
        public float? MinValue
        {
            get { return minValue; }
            internal set { minValue = value; }
        }
        /// <summary>
        /// Maximum parameter value in current time interval
        /// </summary>
        public float? MaxValue
        {
            get { return maxValue; }
            internal set { maxValue = value; }
        }
        /// <summary>
        /// Average parameter value in current time interval combined with current filtering setting
        /// </summary>
        public float? CursorValue
        {
            get { return cursorValue; }
            set
            {
                cursorValue = value;
                OnPropertyChanged("CursorValue");
            }
        }
        /// <summary>
        /// Is any marker assigned to this MID highlighted?
        /// </summary>
        public bool IsHighlighted
        {
            get { return isHighlighted; }
            set
            {
                isHighlighted = value;
                OnPropertyChanged("IsHighlighted");
            }
        }
        /// <summary>
        /// Value to be used in results view when this MID is active
        /// </summary>
        public float? ResultValue
        {
            get { return resultValue; }
            set
            {
                resultValue = value;
                OnPropertyChanged("ResultValue");
            }
        }
        /// <summary>
        /// Value to be used in Markers view, when markers are shown per line
        /// </summary>
        public float? MarkerValue
        {
            get { return markerValue; }
            set
            {
                markerValue = value;
                OnPropertyChanged("MarkerValue");
            }
        }
        /// <summary>
        /// Unit of the measure (dB, dB/s or deg)
        /// </summary>
        public string Unit
        {
            get { return unit; }
            private set { unit = value; }
        }
        /// <summary>
        /// Is this MID based on BB or is it RTA?
        /// </summary>
        public MidType Type
        {
            get { return type; }
            private set { type = value; }
        }
        /// <summary>
        /// Is this MID calculated (max, min ... with "#" prefix) from others?
        /// </summary>
        public bool Math
        {
            get { return math; }
            private set { math = value; }
        }
        /// <summary>
        /// Statistics work like normal MIDs, but sometimes they don't actually exist in the database
        /// </summary>
        public bool Stat
        {
            get { return stat; }
            private set { stat = value; }
        }
        /// <summary>
        /// A few MIDs are time depended measures
        /// </summary>
        public bool Impulse
        {
            get { return impulse; }
            private set { impulse = value; }
        }
        /// <summary>
        /// Some measures should not be shown, because they are calculation artifacts
        /// </summary>
        public bool Hidden
        {
            get { return hidden; }
            private set { hidden = value; }
        }
        /// <summary>
        /// Configures checkbox visibility in list boxes
        /// (_dt (delta time) params are used in the calculation engine and aren't of much interest to the end user)
        /// </summary>
        public bool Dt
        {
            get { return dt; }
            private set { dt = value; }
        }
        /// <summary>
        /// Frequency of the measure (or down range frequency of the RTA frequencies interval)
        /// </summary>
        public double Frequency
        {
            get { return frequency; }
            private set { frequency = value; }
        }
        /// <summary>
        /// Mid name of this measures father (or subparam for a gliding param)
        /// </summary>
        public string Father
        {
            get { return father; }
            private set
            {
                father = value;
                OnPropertyChanged("Father");
            }
        }
        /// <summary>
        /// If this mid represents gliding param, what are the gliding_dt and gliding_inst calculation sub-periods
        /// </summary>
        public GlidingInterval GlidingInterval
        {
            get { return glidingInterval; }
            set
            {
                glidingInterval = value;
                // Father is recomputed from the interval, so setting GlidingInterval overwrites
                // any father name given to the constructor.
                Father = glidingInterval.ToIntervalString();
                OnPropertyChanged("GlidingInterval");
                OnPropertyChanged("OffsetName");
                OnPropertyChanged("OffsetNameWithAudit");
                OnPropertyChanged("ResultsViewName");
                OnPropertyChanged("ResultsViewGroupName");
            }
        }
        private string IntervalString()
        {
            // Invariant culture keeps a dot as the decimal separator, e.g. 100 and 2000 with Dt
            // give "100.0_dt..2000.0_dt", which the constructor splits back on "..".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.0}{3}{2}{1:0.0}{3}", FromFrequency, ToFrequency, "..", (Dt)?"_dt":string.Empty);
        }
        /// <summary>
        /// Gliding param is defined within a frequency range
        /// </summary>
        public double FromFrequency
        {
            get { return fromFrequency; }
            set
            {
                fromFrequency = value;
                // Father is rebuilt on every change of either bound, so it always mirrors the
                // current range.
                Father = IntervalString();
                OnPropertyChanged("FromFrequency");
                OnPropertyChanged("OffsetName");
                OnPropertyChanged("OffsetNameWithAudit");
                OnPropertyChanged("ResultsViewName");
                OnPropertyChanged("ResultsViewGroupName");
            }
        }
        /// <summary>
        /// Gliding param is defined within a frequency range
        /// </summary>
        public double ToFrequency
        {
            get { return toFrequency; }
            set
            {
                toFrequency = value;
                Father = IntervalString();
                OnPropertyChanged("ToFrequency");
                OnPropertyChanged("OffsetName");
                OnPropertyChanged("OffsetNameWithAudit");
                OnPropertyChanged("ResultsViewName");
                OnPropertyChanged("ResultsViewGroupName");
            }
        }
        /// <summary>
        /// Only math RTA MIDs need an ordered range; a reversed range is swapped so the frequency
        /// filter in UpdateFormulaItems is not left empty.
        /// </summary>
        public void CheckFromToFrequencies()
        {
            if (Type != MidType.RTA || !Math) return;
            if (FromFrequency <= ToFrequency) return;
            // Both bounds are read before either setter runs, because each setter rewrites Father
            // from the current pair.
            var tmp1 = ToFrequency;
            var tmp2 = FromFrequency;
            FromFrequency = tmp1;
            ToFrequency = tmp2;
        }


        /// <summary>
        /// The MID that need to be calculated to use this MID
        /// </summary>
        public List<MidRow> FormulaItems
        {
            get { return formulaItems; }
            private set { formulaItems = value; }
        }
        public void UpdateFormulaItems(MidsList all)
        {
            if (!Math) return;
            if (Name == "#LAE") return;
            if (Type == MidType.RTA)
            {
                // Components are all MIDs with the same type, delta-time flag, prefix and octave
                // mode whose frequency lies inside the inclusive range.
                FormulaItems = all.All.Where(m => m.Type == Type &&
                                                  m.Dt == Dt &&
                                                  m.NamePrefix == NamePrefix &&
                                                  m.OneOctave == OneOctave &&
                                                  m.Frequency >= FromFrequency &&
                                                  m.Frequency <= ToFrequency).ToList();
                return;
            }
            if (Impulse)
            {
                // The dictionary indexer throws if the father name is not among the listed MIDs.
                FormulaItems = new List<MidRow> { all.AllDictionary[Father] };
                return;
            }
            // Other math MIDs name two components as "A-B" in Father; a Father without "-" makes
            // parts[1] throw.
            var parts = Father.Split('-');
            FormulaItems = new List<MidRow> { all.AllDictionary[parts[0]], all.AllDictionary[parts[1]] };
        }
        /// <summary>
        /// Percentile of the statistics this MID describes
        /// </summary>
        public float Percentile
        {
            get { return percentile; }
            set
            {
                percentile = value;
                // A zero percentile clears Father, which also stops OffsetName and ResultsViewName
                // from using the percentile label.
                Father = (value == 0) ? null : value.ToString("0.0", CultureInfo.InvariantCulture);
                OnPropertyChanged("Percentile");
                OnPropertyChanged("OffsetName");
                OnPropertyChanged("ShortSuffixWithAudit");
                OnPropertyChanged("OffsetNameWithAudit");
                OnPropertyChanged("ResultsViewName");
                OnPropertyChanged("ResultsViewGroupName");
            }
        }



        /// <summary>
        /// Constructor with initialization of basic (simple) properties and parameter settings
        /// </summary>
        internal MidRow(string queryParamName, string queryParam2, bool visible, int color, bool importChecked, int order, bool k1 = false, bool k2 = false, bool k3 = false)
        {
            // Initialised first because the name properties append it and must not see null.
            auditIntervalString = string.Empty;
            Name = queryParamName;
            Dt = Name.EndsWith("_dt");
            Math = Name.StartsWith("#");
            Stat = Name.StartsWith("%");
            Impulse = Const.ElaborationMathChannel.Contains(Name);
            Hidden = Const.Hidden.Contains(Name) || (Name.Contains("_sin")) || (Name.Contains("_cos"));
            Father = queryParam2;
            Func = GetFunc(Name);
            // The backing field is set directly so the GlidingInterval setter does not overwrite
            // Father before it is parsed.
            glidingInterval = Father == null ? GlidingInterval.None : Father.ToGlidingInterval();
            IsGliding = GlidingInterval != GlidingInterval.None;
            IsNL = Name.StartsWith("NL");
            Axis360Degrees = Name.Contains("NL_Az");
            AxisPlusMinus90Degrees = Name.Contains("NL_El");


            var index = queryParamName.IndexOf('@');
            if (index == -1)
            {
                //BB freq
                Type = MidType.BB;
                // The leading "#" or "%" is stripped so math and statistic MIDs share prefixes
                // with their plain counterparts.
                NamePrefix = (Math || Stat) ? Name.Substring(1) : Name; //#MidName (math prefix removed)

                shortSuffix = NamePrefix;//{RtaFreq}@{ERROR: BB Do not have Freq}

                if (Stat)
                    percentile = Father == null
                        ? 0
                        : float.Parse(Father, CultureInfo.InvariantCulture);
            }
            else if (IsNL)
            {
                Type = MidType.BB;
                Frequency = double.Parse(queryParamName.Substring(index + 1).Replace("_dt", string.Empty), CultureInfo.InvariantCulture);
                NamePrefix = Name;
                shortSuffix = NamePrefix;
            }
            else
            {
                Type = MidType.RTA;
                // The "Oct" marker is removed before the prefix and suffix are cut, so octave and
                // third-octave MIDs get the same prefix and differ only by OneOctave; index is
                // taken again from the shortened name.
                if (queryParamName.Contains("Oct"))
                {
                    OneOctave = true;
                    queryParamName = queryParamName.Replace("Oct", string.Empty);
                    index = queryParamName.IndexOf('@');
                }
                if (Math)
                {
                    //#Max99.2..99.6@Lx
                    if (Father != null)
                    {
                        // Father holds the range as "from..to"; a Father without ".." makes
                        // freqs[1] throw.
                        var freqs = Father.Replace("_dt", string.Empty).Split(new[] { ".." }, StringSplitOptions.None);
                        fromFrequency = double.Parse(freqs[0], CultureInfo.InvariantCulture);
                        toFrequency = double.Parse(freqs[1], CultureInfo.InvariantCulture);
                    }
                    NamePrefix = queryParamName.Substring(1, index - 1); //Min | Max | Avg | ...
                    // Dots are shown in the current culture's decimal separator, which also turns
                    // the ".." range marker into two separators.
                    shortSuffix = queryParamName.Substring(1).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator); //99.2..99.6@L{x,eq,min}_dt
                }
                else
                {
                    //Lzeq_dt@1234.3
                    Frequency = double.Parse(queryParamName.Substring(index + 1).Replace("_dt", string.Empty), CultureInfo.InvariantCulture);
                    NamePrefix = queryParamName.Substring(0, index); //MidName
                    shortSuffix = queryParamName.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator); //{RtaFreq}@{freq}_dt
                }
            }

            K1 = k1;
            K2 = k2;
            K3 = k3;

            // These checks rely on Hidden, Dt and Type set above, so the classification has to run
            // first.
            VisibleEnabled = !Const.Hidden.Contains(Name);
            Visible = visible && !Hidden;

            Color = color;

            ResultEnabled = !Dt;
            Result = importChecked && !Hidden;

            Order = order;

            Unit = GetMidUnit();

            BbNotMath = Type == MidType.BB && !Math && !Hidden && !Stat;
            BbMath = Type == MidType.BB && Math;

            RtaNotMath = Type == MidType.RTA && !Math;
            RtaMath = Type == MidType.RTA && Math;
            // Only min, max and inst math RTA MIDs are marked for database calculation, and with
            // gliding MIDs they are the only ones that can be recalculated.
            RtaMathOnDb = RtaMath && ((Name.Contains("min")) || (Name.Contains("max")) || (Name.Contains("inst")));

            CanBeRecalculated = RtaMathOnDb || IsGliding;
        }



        /// <summary>
        /// Is this a NOT "math" MID with BB measurments
        /// </summary>
        public bool BbNotMath
        {
            get { return BbNotMath_; }
            private set { BbNotMath_ = value; }
        }
        /// <summary>
        /// Can this be a component for calculation of another MID
        /// </summary>
        public bool BbMath
        {
            get { return BbMath_; }
            private set { BbMath_ = value; }
        }
        /// <summary>
        /// Is this a NOT "math" MID with RTA measurments
        /// </summary>
        public bool RtaNotMath
        {
            get { return RtaNotMath_; }
            private set { RtaNotMath_ = value; }
        }
        /// <summary>
        /// Can this be a component for calculation of another MID
        /// </summary>
        public bool RtaMath
        {
            get { return RtaMath_; }
            private set { RtaMath_ = value; }
        }
        /// <summary>
        /// Can this be a component for calculation of other RTA MIDs in DB (used as a part of their calculations)
        /// </summary>
        public bool RtaMathOnDb
        {
            get { return RtaMathOnDb_; }
            private set { RtaMathOnDb_ = value; }
        }
        /// <summary>
        /// Are these RTA measurments in octaves or 1/3 octaves
        /// </summary>
        public bool OneOctave
        {
            get { return OneOctave_; }
            private set { OneOctave_ = value; }
        }
        /// <summary>
        /// Is this "math" weighted MID gliding info
        /// </summary>
        public bool IsGliding
        {
            get { return IsGliding_; }
            private set { IsGliding_ = value; }
        }
        /// <summary>
        /// Is this Acoustic holography special MID
        /// </summary>
        public bool IsNL
        {
            get { return isNL; }
            private set { isNL = value; }
        }
        /// <summary>
        /// Is the max/min value (in absolute values) to be set to 360 degrees
        /// </summary>
        public bool Axis360Degrees
        {
            get { return axis360Degrees; }
            private set { axis360Degrees = value; }
        }
        /// <summary>
        /// Is the max/min value (in absolute values) to be set to 90 degrees
        /// </summary>
        public bool AxisPlusMinus90Degrees
        {
            get { return axisPlusMinus90Degrees; }
            private set { axisPlusMinus90Degrees = value; }
        }

        /// <summary>
        /// Most params are measured in dB, the impulse onset in dB/s and angles in degrees
        /// </summary>
        private string GetMidUnit()
        {
            switch (Name)
            {
                case "#ImpOnset":
                    return "dB/s";
                default:
                    return Axis360Degrees || AxisPlusMinus90Degrees ? "deg" : "dB";
            }
        }
        public bool MustBeRecalculated
        {
            get { return MustBeRecalculated_; }
            set { MustBeRecalculated_ = value; OnPropertyChanged("MustBeRecalculated"); }
        }
        public bool CanBeRecalculated
        {
            get { return CanBeRecalculated_; }
            set { CanBeRecalculated_ = value; OnPropertyChanged("CanBeRecalculated"); }
        }

        /// <summary>
        /// Makes a full (independent) copy of this MID
        /// </summary>
        internal MidRow GetCopy()
        {
            // The copy rebuilds every derived field from the name and Father; the Result value is
            // passed as the import flag.
            var copy = new MidRow(Name, Father, Visible, Color, Result, Order, K1, K2, K3);
            if (basedOn != null)
                copy.SetBasedOn(basedOn);
            return copy;
        }
        /// <summary>MainView's names for <see cref="GetCopy"/>: the copy keeps the name, which identifies the mid.</summary>
        internal MidRow SelfCopyWhileKeepingId() => GetCopy();

        internal MidRow dxp() => GetCopy();

        /// <summary>The measured quantity, without the math or statistic mark (<see cref="NamePrefix"/>).</summary>
        public string Var => NamePrefix;

        /// <summary>The data column (and chart series) the mid's values are stored under: its name.</summary>
        public string MaxDataColumnName => Name;

        /// <summary>
        /// Returns the name and most internal members
        /// </summary>
        public override string ToString()
        {
            return $"{Name,-20}: {NamePrefix,-20} {ShortSuffixWithAudit,-20} {OffsetName,-25} {OffsetNameWithAudit,-25}";
        }

        public static int GetFullImpulseIndex(IList<MidRow> mids)
        {
            // Returns the index of the first "ImpPen_max" directly followed by "ImpOnset" and
            // "ImpLvlDif", or -1 when no such run of three exists.
            for (int i = 0; i < mids.Count; i++)
            {
                if (mids[i].Name.StartsWith("ImpPen_max") &&
                    (i + 2 < mids.Count) &&
                    mids[i + 1].Name.StartsWith("ImpOnset") &&
                    mids[i + 2].Name.StartsWith("ImpLvlDif"))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
