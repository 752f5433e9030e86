/*
 * Backs an options editor. The constructor copies each stored value from
 * Properties.Settings.Default into change-notifying properties, rebuilding every SettingsMid array
 * from Clone() results. Save writes all of them back and persists them, while Cancel only reloads
 * the settings store. Each mid is subscribed to a handler for its group, so a Visible or Result
 * change re-raises that group's tri-state All...Visible properties. A private map pairs mids whose
 * names carry "_dt" with the mid named without it, and copies frequency-range and gliding-interval
 * edits from the first to the second.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DataExplorer
{
	/// <summary>
	/// ObservableModel supplies OnPropertyChanged, and every setter here passes it its own property
	/// name as a string, so renaming a property means renaming that string as well; IDexErrorInfo
	/// is answered entirely from PeriodSettings.
	/// </summary>
	public class OptionsDataContext : ObservableModel, DataExplorer.DAL.IDexErrorInfo
	{
		/// <summary>
		/// Key is a dt mid and value is its partner. The Bb group contributes only gliding dt mids,
		/// while the MathRta group contributes every dt mid. It is filled once in the constructor
		/// and read only by Bb_PropertyChanged.
		/// </summary>
		readonly Dictionary<SettingsMid, SettingsMid> dtMap = new Dictionary<SettingsMid, SettingsMid>();
		/// <summary>
		/// Built from the keys of DAL.Const.Frequencies before the constructor body runs; the
		/// Frequencies property returns this same list instance.
		/// </summary>
		readonly List<double> frequencies = new List<double>(DataExplorer.DAL.Const.Frequencies.Keys);

		/// <summary>
		/// Read from settings on every call and never cached. No notification is raised for it and
		/// Save does not write it, so it shows the stored culture, not an edit made here.
		/// </summary>
		public string CurrentCulture { get { return Properties.Settings.Default.Culture; } }

		public OptionsDataContext() : base()
		{
			// Report fields are copied first, and each setter already raises its change
			// notification during construction.
			LogoVisible = Properties.Settings.Default.LogoVisible;
			Logo = Properties.Settings.Default.Logo;
			ReportTitleVisible = Properties.Settings.Default.ReportTitleVisible;
			ReportTitle = Properties.Settings.Default.ReportTitle;
			StartEndDateVisible = Properties.Settings.Default.StartEndDateVisible;
			ReportFirstPageCommentVisible = Properties.Settings.Default.ReportFirstPageCommentVisible;
			ReportFirstPageComment = Properties.Settings.Default.ReportFirstPageComment;
			ConfigurationVisible = Properties.Settings.Default.ConfigurationVisible;
			ReportBodyCommentVisible = Properties.Settings.Default.ReportBodyCommentVisible;
			ReportBodyComment = Properties.Settings.Default.ReportBodyComment;
			ReportResultsVisible = Properties.Settings.Default.ReportResultsVisible;
			ReportLastPageCommentVisible = Properties.Settings.Default.ReportLastPageCommentVisible;
			ReportLastPageComment = Properties.Settings.Default.ReportLastPageComment;
			SignatureVisible = Properties.Settings.Default.SignatureVisible;
			Signature = Properties.Settings.Default.Signature;
			ReportImage = Properties.Settings.Default.ReportImage;
			ReportImageVisible = Properties.Settings.Default.ReportImageVisible;

			// A null stored array stays null and gets no subscriptions. Otherwise this object
			// works on an array of Clone() results, and the stored array is replaced only when
			// Save assigns this one back.
			BbMids = Properties.Settings.Default.BbMids == null ? null : Properties.Settings.Default.BbMids.Select(mid => (SettingsMid)mid.Clone()).ToArray();
			if (BbMids != null)
			{
				foreach (var mid in BbMids)
				{
					// Every Bb mid gets the group handler, so any Visible or Result change
					// re-raises both Bb aggregates.
					mid.PropertyChanged += MidPropertyChanged;

					// Only gliding dt mids are paired in this group. The partner name is the mid's
					// name with every "_dt" removed, e.g. "A_dt" becomes "A". First throws
					// InvalidOperationException when no mid in the array has that name, which
					// aborts construction.
					if (mid.Dt && mid.IsGliding)
					{
						var name = mid.Name.Replace("_dt", string.Empty);
						dtMap.Add(mid, BbMids.First(x => x.Name == name));
						// A paired mid now has two handlers: the group handler for Visible and
						// Result, and Bb_PropertyChanged for range edits.
						mid.PropertyChanged += Bb_PropertyChanged;
					}
				}
			}

			// The RTA, min, max and instantaneous groups follow the same clone-and-subscribe
			// pattern. Each has its own handler, so a change raises only that group's aggregate
			// names.
			RtaMids = Properties.Settings.Default.RtaMids == null ? null : Properties.Settings.Default.RtaMids.Select(mid => (SettingsMid)mid.Clone()).ToArray();
			if (RtaMids != null)
			{
				foreach (var mid in RtaMids)
					mid.PropertyChanged += MidPropertyChanged_Rta;
			}

			RtaMinMids = Properties.Settings.Default.RtaMinMids == null ? null : Properties.Settings.Default.RtaMinMids.Select(mid => (SettingsMid)mid.Clone()).ToArray();
			if (RtaMinMids != null)
			{
				foreach (var mid in RtaMinMids)
					mid.PropertyChanged += MidPropertyChanged_RtaMin;
			}

			RtaMaxMids = Properties.Settings.Default.RtaMaxMids == null ? null : Properties.Settings.Default.RtaMaxMids.Select(mid => (SettingsMid)mid.Clone()).ToArray();
			if (RtaMaxMids != null)
			{
				foreach (var mid in RtaMaxMids)
					mid.PropertyChanged += MidPropertyChanged_RtaMax;
			}

			RtaInstMids = Properties.Settings.Default.RtaInstMids == null ? null : Properties.Settings.Default.RtaInstMids.Select(mid => (SettingsMid)mid.Clone()).ToArray();
			if (RtaInstMids != null)
			{
				foreach (var mid in RtaInstMids)
					mid.PropertyChanged += MidPropertyChanged_RtaInst;
			}

			MathBbMids = Properties.Settings.Default.MathBbMids == null ? null : Properties.Settings.Default.MathBbMids.Select(mid => (SettingsMid)mid.Clone()).ToArray();
			if (MathBbMids != null)
			{
				foreach (var mid in MathBbMids)
					mid.PropertyChanged += MidPropertyChanged_MathBb;
			}

			MathRtaMids = Properties.Settings.Default.MathRtaMids == null ? null : Properties.Settings.Default.MathRtaMids.Select(mid => (SettingsMid)mid.Clone()).ToArray();
			if (MathRtaMids != null)
			{
				foreach (var mid in MathRtaMids)
				{
					mid.PropertyChanged += MidPropertyChanged_MathRta;

					// Unlike the Bb group, every Dt mid here is paired, gliding or not. Pairs from
					// both groups share dtMap and Bb_PropertyChanged.
					if (mid.Dt)
					{
						var name = mid.Name.Replace("_dt", string.Empty);
						dtMap.Add(mid, MathRtaMids.First(x => x.Name == name));
						mid.PropertyChanged += Bb_PropertyChanged;
					}
				}
			}

			StatMids = Properties.Settings.Default.StatMids == null ? null : Properties.Settings.Default.StatMids.Select(mid => (SettingsMid)mid.Clone()).ToArray();
			if (StatMids != null)
			{
				foreach (var mid in StatMids)
					mid.PropertyChanged += MidPropertyChanged_Stat;
			}

			NlMids = Properties.Settings.Default.NlMids == null ? null : Properties.Settings.Default.NlMids.Select(mid => (SettingsMid)mid.Clone()).ToArray();
			if (NlMids != null)
			{
				foreach (var mid in NlMids)
					mid.PropertyChanged += MidPropertyChanged_Nl;
			}

			// Raised without a setter, because Frequencies is a read-only property over the list
			// built in the field initializer.
			OnPropertyChanged("Frequencies");

			MarkerTypes = Properties.Settings.Default.MarkerTypes;

			SpectralLayout = Properties.Settings.Default.SpectralLayout;
			ChartsRatio = Properties.Settings.Default.ChartsRatio;

			YAuto = Properties.Settings.Default.YAuto;
			YManualMin = Properties.Settings.Default.YManualMin;
			YManualMax = Properties.Settings.Default.YManualMax;

			RtaAuto = Properties.Settings.Default.RtaAuto;
			RtaManualMin = Properties.Settings.Default.RtaManualMin;
			RtaManualMax = Properties.Settings.Default.RtaManualMax;

			// Rows are rebuilt as new ConstantLineRow objects from their five fields, so edits to
			// these rows leave the stored rows untouched until Save stores this array.
			ConstantLines = Properties.Settings.Default.ConstantLines == null ? null : Properties.Settings.Default.ConstantLines.Select(cl => new DataExplorer.DAL.ConstantLineRow(cl.ID, cl.Enabled, cl.Value, cl.Description, cl.Color)).ToArray();

			HighlightCurve = Properties.Settings.Default.HighlightCurve;

			TransposeExportToExcel = Properties.Settings.Default.TransposeExportToExcel;

			// OfType drops any stored element that is not a boxed float, and the rest are sorted
			// ascending, e.g. stored {55f, 35f, 45f} gives [35, 45, 55]. Save writes the values
			// back in this sorted order.
			Ln = Properties.Settings.Default.Ln == null ? null : Properties.Settings.Default.Ln.OfType<Single>().OrderBy(x => x).ToArray();

			StatsAuto = Properties.Settings.Default.StatsAuto;
			StatsXManualMin = Properties.Settings.Default.StatsXManualMin;
			StatsXManualMax = Properties.Settings.Default.StatsXManualMax;
			StatsYManualMax = Properties.Settings.Default.StatsYManualMax;
			RtaStatsFromFrequency = Properties.Settings.Default.RtaStatsFromFrequency;
			RtaStatsToFrequency = Properties.Settings.Default.RtaStatsToFrequency;
			StatsSingleMarker = Properties.Settings.Default.StatsSingleMarker;

			// PeriodSettings stays null when no definitions are stored. ErrorMessage, HasError and
			// Save all call into it, so they need it to be non-null.
			PeriodSettings = Properties.Settings.Default.PeriodDefinitions == null ? null : new DataExplorer.DAL.PeriodSettings(Properties.Settings.Default.PeriodDefinitions);
			SplitNight = Properties.Settings.Default.SplitNight;
			RatingPenalties = Properties.Settings.Default.RatingPenalties;
			ImpulsePenalty = Properties.Settings.Default.ImpulsePenalty;
			MarkersFeature = Properties.Settings.Default.MarkersFeature;
			RatingPeriods = Properties.Settings.Default.RatingPeriods;

			AddTmpAtImportWhenLAFmax = Properties.Settings.Default.AddTmpAtImportWhenLAFmax;
			AddOneOctaveAtImport = Properties.Settings.Default.AddOneOctaveAtImport;
		}

		/// <summary>
		/// Returns the shared list itself, so a caller that modifies it changes what every later
		/// reader sees.
		/// </summary>
		public List<double> Frequencies { get { return frequencies; } }

		/// <summary>
		/// Copies range edits from a dt mid onto its partner in dtMap: FromFrequency, ToFrequency
		/// and GlidingInterval are copied, and any other property name is ignored. It is subscribed
		/// only on dtMap keys, so each sender that arrives through those subscriptions has an
		/// entry. The copy runs one way, from the dt mid to its partner.
		/// </summary>
		void Bb_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var mid = sender as SettingsMid;
			if (mid == null)
				return;

			if (e.PropertyName == "FromFrequency")
				dtMap[mid].FromFrequency = mid.FromFrequency;
			else if (e.PropertyName == "ToFrequency")
				dtMap[mid].ToFrequency = mid.ToFrequency;
			else if (e.PropertyName == "GlidingInterval")
				dtMap[mid].GlidingInterval = mid.GlidingInterval;
		}

		/// <summary>
		/// Raises the Bb aggregate names when one mid's Visible or Result changes, so bound readers
		/// re-run the getters; the mid's value itself is not inspected here.
		/// </summary>
		void MidPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Visible")
				OnPropertyChanged("AllBbChartVisible");
			if (e.PropertyName == "Result")
				OnPropertyChanged("AllBbResultVisible");
		}

		/// <summary>
		/// Each group handler from here on repeats this mapping for its own two aggregate names. A
		/// string that does not match its property would leave that aggregate un-notified.
		/// </summary>
		void MidPropertyChanged_Rta(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Visible")
				OnPropertyChanged("AllRtaChartVisible");
			if (e.PropertyName == "Result")
				OnPropertyChanged("AllRtaResultVisible");
		}

		void MidPropertyChanged_RtaMin(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Visible")
				OnPropertyChanged("AllRtaMinChartVisible");
			if (e.PropertyName == "Result")
				OnPropertyChanged("AllRtaMinResultVisible");
		}

		void MidPropertyChanged_RtaMax(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Visible")
				OnPropertyChanged("AllRtaMaxChartVisible");
			if (e.PropertyName == "Result")
				OnPropertyChanged("AllRtaMaxResultVisible");
		}

		void MidPropertyChanged_RtaInst(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Visible")
				OnPropertyChanged("AllRtaInstChartVisible");
			if (e.PropertyName == "Result")
				OnPropertyChanged("AllRtaInstResultVisible");
		}

		void MidPropertyChanged_MathBb(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Visible")
				OnPropertyChanged("AllMathBbChartVisible");
			if (e.PropertyName == "Result")
				OnPropertyChanged("AllMathBbResultVisible");
		}

		void MidPropertyChanged_MathRta(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Visible")
				OnPropertyChanged("AllMathRtaChartVisible");
			if (e.PropertyName == "Result")
				OnPropertyChanged("AllMathRtaResultVisible");
		}

		void MidPropertyChanged_Stat(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Visible")
				OnPropertyChanged("AllStatChartVisible");
			if (e.PropertyName == "Result")
				OnPropertyChanged("AllStatResultVisible");
		}

		void MidPropertyChanged_Nl(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Visible")
				OnPropertyChanged("AllNlChartVisible");
			if (e.PropertyName == "Result")
				OnPropertyChanged("AllNlResultVisible");
		}

		#region Bb
		/// <summary>
		/// Tri-state summary: true when every mid is Visible, false when none is, and null when
		/// they are mixed. For example, Visible {true, false, true} fails both All checks and
		/// yields null. An empty array passes the first check and yields true, and a null BbMids
		/// makes All throw ArgumentNullException.
		/// </summary>
		public bool? AllBbChartVisible
		{
			get
			{
				if (BbMids.All(x => x.Visible)) return true;
				if (BbMids.All(x => !x.Visible)) return false;
				return null;
			}
			// A null value is ignored, so only true or false is pushed to every mid. The closing
			// notification refreshes the aggregate even if no mid reports a change of its own.
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in BbMids)
					mid.Visible = value.Value;
				OnPropertyChanged("AllBbChartVisible");
			}
		}
		/// <summary>
		/// Only mids with ResultEnabled are counted and changed. If none is enabled, All over the
		/// empty filter returns true, and the setter changes nothing but still raises the
		/// notification.
		/// </summary>
		public bool? AllBbResultVisible
		{
			get
			{
				if (BbMids.Where(x => x.ResultEnabled).All(x => x.Result)) return true;
				if (BbMids.Where(x => x.ResultEnabled).All(x => !x.Result)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in BbMids.Where(x => x.ResultEnabled))
					mid.Result = value.Value;
				OnPropertyChanged("AllBbResultVisible");
			}
		}
		#endregion Bb

		#region Rta
		/// <summary>
		/// The RTA properties repeat the Bb logic on their own arrays: the Chart variants cover
		/// every mid, and the Result variants only ResultEnabled mids.
		/// </summary>
		public bool? AllRtaChartVisible
		{
			get
			{
				if (RtaMids.All(x => x.Visible)) return true;
				if (RtaMids.All(x => !x.Visible)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in RtaMids)
					mid.Visible = value.Value;
				OnPropertyChanged("AllRtaChartVisible");
			}
		}

		/// <summary>
		/// Mids without ResultEnabled keep their Result value whatever is set here.
		/// </summary>
		public bool? AllRtaResultVisible
		{
			get
			{
				if (RtaMids.Where(x => x.ResultEnabled).All(x => x.Result)) return true;
				if (RtaMids.Where(x => x.ResultEnabled).All(x => !x.Result)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in RtaMids.Where(x => x.ResultEnabled))
					mid.Result = value.Value;
				OnPropertyChanged("AllRtaResultVisible");
			}
		}

		/// <summary>
		/// Uses RtaMinMids, whose handler raises exactly these two names.
		/// </summary>
		public bool? AllRtaMinChartVisible
		{
			get
			{
				if (RtaMinMids.All(x => x.Visible)) return true;
				if (RtaMinMids.All(x => !x.Visible)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in RtaMinMids)
					mid.Visible = value.Value;
				OnPropertyChanged("AllRtaMinChartVisible");
			}
		}

		public bool? AllRtaMinResultVisible
		{
			get
			{
				if (RtaMinMids.Where(x => x.ResultEnabled).All(x => x.Result)) return true;
				if (RtaMinMids.Where(x => x.ResultEnabled).All(x => !x.Result)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in RtaMinMids.Where(x => x.ResultEnabled))
					mid.Result = value.Value;
				OnPropertyChanged("AllRtaMinResultVisible");
			}
		}

		/// <summary>
		/// Uses RtaMaxMids, so it is independent of the min and plain RTA groups.
		/// </summary>
		public bool? AllRtaMaxChartVisible
		{
			get
			{
				if (RtaMaxMids.All(x => x.Visible)) return true;
				if (RtaMaxMids.All(x => !x.Visible)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in RtaMaxMids)
					mid.Visible = value.Value;
				OnPropertyChanged("AllRtaMaxChartVisible");
			}
		}

		public bool? AllRtaMaxResultVisible
		{
			get
			{
				if (RtaMaxMids.Where(x => x.ResultEnabled).All(x => x.Result)) return true;
				if (RtaMaxMids.Where(x => x.ResultEnabled).All(x => !x.Result)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in RtaMaxMids.Where(x => x.ResultEnabled))
					mid.Result = value.Value;
				OnPropertyChanged("AllRtaMaxResultVisible");
			}
		}

		/// <summary>
		/// Uses RtaInstMids; like the others, it throws if that array was null in settings.
		/// </summary>
		public bool? AllRtaInstChartVisible
		{
			get
			{
				if (RtaInstMids.All(x => x.Visible)) return true;
				if (RtaInstMids.All(x => !x.Visible)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in RtaInstMids)
					mid.Visible = value.Value;
				OnPropertyChanged("AllRtaInstChartVisible");
			}
		}

		public bool? AllRtaInstResultVisible
		{
			get
			{
				if (RtaInstMids.Where(x => x.ResultEnabled).All(x => x.Result)) return true;
				if (RtaInstMids.Where(x => x.ResultEnabled).All(x => !x.Result)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in RtaInstMids.Where(x => x.ResultEnabled))
					mid.Result = value.Value;
				OnPropertyChanged("AllRtaInstResultVisible");
			}
		}
		#endregion Rta

		#region MathBb
		/// <summary>
		/// Unlike the other Chart aggregates, only mids with VisibleEnabled are summarised and set,
		/// so a mid without it keeps its Visible value. With none enabled, the getter returns true.
		/// </summary>
		public bool? AllMathBbChartVisible
		{
			get
			{
				if (MathBbMids.Where(x => x.VisibleEnabled).All(x => x.Visible)) return true;
				if (MathBbMids.Where(x => x.VisibleEnabled).All(x => !x.Visible)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in MathBbMids.Where(x => x.VisibleEnabled))
					mid.Visible = value.Value;
				OnPropertyChanged("AllMathBbChartVisible");
			}
		}

		public bool? AllMathBbResultVisible
		{
			get
			{
				if (MathBbMids.Where(x => x.ResultEnabled).All(x => x.Result)) return true;
				if (MathBbMids.Where(x => x.ResultEnabled).All(x => !x.Result)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in MathBbMids.Where(x => x.ResultEnabled))
					mid.Result = value.Value;
				OnPropertyChanged("AllMathBbResultVisible");
			}
		}
		#endregion MathBb

		#region MathRta
		/// <summary>
		/// Visibility is not passed through dtMap, which copies only range and interval fields, so
		/// a dt mid and its partner can differ in Visible.
		/// </summary>
		public bool? AllMathRtaChartVisible
		{
			get
			{
				if (MathRtaMids.All(x => x.Visible)) return true;
				if (MathRtaMids.All(x => !x.Visible)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in MathRtaMids)
					mid.Visible = value.Value;
				OnPropertyChanged("AllMathRtaChartVisible");
			}
		}

		/// <summary>
		/// Only ResultEnabled mids count, as in the other Result aggregates.
		/// </summary>
		public bool? AllMathRtaResultVisible
		{
			get
			{
				if (MathRtaMids.Where(x => x.ResultEnabled).All(x => x.Result)) return true;
				if (MathRtaMids.Where(x => x.ResultEnabled).All(x => !x.Result)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in MathRtaMids.Where(x => x.ResultEnabled))
					mid.Result = value.Value;
				OnPropertyChanged("AllMathRtaResultVisible");
			}
		}
		#endregion MathRta

		#region Stat
		/// <summary>
		/// The Stat and Nl groups follow the same pattern, and their handlers raise exactly these
		/// property names.
		/// </summary>
		public bool? AllStatChartVisible
		{
			get
			{
				if (StatMids.All(x => x.Visible)) return true;
				if (StatMids.All(x => !x.Visible)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in StatMids)
					mid.Visible = value.Value;
				OnPropertyChanged("AllStatChartVisible");
			}
		}
		public bool? AllStatResultVisible
		{
			get
			{
				if (StatMids.Where(x => x.ResultEnabled).All(x => x.Result)) return true;
				if (StatMids.Where(x => x.ResultEnabled).All(x => !x.Result)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in StatMids.Where(x => x.ResultEnabled))
					mid.Result = value.Value;
				OnPropertyChanged("AllStatResultVisible");
			}
		}
		#endregion Stat

		#region Nl
		public bool? AllNlChartVisible
		{
			get
			{
				if (NlMids.All(x => x.Visible)) return true;
				if (NlMids.All(x => !x.Visible)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in NlMids)
					mid.Visible = value.Value;
				OnPropertyChanged("AllNlChartVisible");
			}
		}
		public bool? AllNlResultVisible
		{
			get
			{
				if (NlMids.Where(x => x.ResultEnabled).All(x => x.Result)) return true;
				if (NlMids.Where(x => x.ResultEnabled).All(x => !x.Result)) return false;
				return null;
			}
			set
			{
				if (!value.HasValue)
					return;
				foreach (var mid in NlMids.Where(x => x.ResultEnabled))
					mid.Result = value.Value;
				OnPropertyChanged("AllNlResultVisible");
			}
		}
		#endregion Nl

		/// <summary>
		/// Copies every edited value into Properties.Settings.Default, then calls its Save, which
		/// persists them. Arrays are stored by reference, so later edits through this object also
		/// change the in-memory Settings instance. Ln, MathRtaMids and PeriodSettings must be
		/// non-null, since each is dereferenced here.
		/// </summary>
		public void Save()
		{
			Properties.Settings.Default.LogoVisible = LogoVisible;
			Properties.Settings.Default.Logo = Logo;
			Properties.Settings.Default.ReportTitleVisible = ReportTitleVisible;
			Properties.Settings.Default.ReportTitle = ReportTitle;
			Properties.Settings.Default.StartEndDateVisible = StartEndDateVisible;
			Properties.Settings.Default.ReportFirstPageCommentVisible = ReportFirstPageCommentVisible;
			Properties.Settings.Default.ReportFirstPageComment = ReportFirstPageComment;
			Properties.Settings.Default.ConfigurationVisible = ConfigurationVisible;
			Properties.Settings.Default.ReportBodyCommentVisible = ReportBodyCommentVisible;
			Properties.Settings.Default.ReportBodyComment = ReportBodyComment;
			Properties.Settings.Default.ReportResultsVisible = ReportResultsVisible;
			Properties.Settings.Default.ReportLastPageCommentVisible = ReportLastPageCommentVisible;
			Properties.Settings.Default.ReportLastPageComment = ReportLastPageComment;
			Properties.Settings.Default.SignatureVisible = SignatureVisible;
			Properties.Settings.Default.Signature = Signature;
			Properties.Settings.Default.ReportImage = ReportImage;
			Properties.Settings.Default.ReportImageVisible = ReportImageVisible;

			Properties.Settings.Default.SpectralLayout = SpectralLayout;
			Properties.Settings.Default.ChartsRatio = ChartsRatio;

			Properties.Settings.Default.YAuto = YAuto;
			Properties.Settings.Default.YManualMin = YManualMin;
			Properties.Settings.Default.YManualMax = YManualMax;

			Properties.Settings.Default.RtaAuto = RtaAuto;
			Properties.Settings.Default.RtaManualMin = RtaManualMin;
			Properties.Settings.Default.RtaManualMax = RtaManualMax;

			Properties.Settings.Default.ConstantLines = ConstantLines;
			Properties.Settings.Default.HighlightCurve = HighlightCurve;
			Properties.Settings.Default.TransposeExportToExcel = TransposeExportToExcel;
			// The float array is copied into a new ArrayList, the form the constructor reads back
			// through OfType<Single>.
			Properties.Settings.Default.Ln = new System.Collections.ArrayList(Ln);

			Properties.Settings.Default.StatsAuto = StatsAuto;
			Properties.Settings.Default.StatsXManualMin = StatsXManualMin;
			Properties.Settings.Default.StatsXManualMax = StatsXManualMax;
			Properties.Settings.Default.StatsYManualMax = StatsYManualMax;
			// The pair is stored in order without changing the properties themselves, e.g. From
			// 8000 and To 100 are saved as From 100 and To 8000; equal values are stored
			// unchanged.
			Properties.Settings.Default.RtaStatsFromFrequency = Math.Min(RtaStatsFromFrequency, RtaStatsToFrequency);
			Properties.Settings.Default.RtaStatsToFrequency = Math.Max(RtaStatsFromFrequency, RtaStatsToFrequency);
			Properties.Settings.Default.StatsSingleMarker = StatsSingleMarker;

			Properties.Settings.Default.BbMids = BbMids;
			Properties.Settings.Default.RtaMids = RtaMids;
			Properties.Settings.Default.RtaMinMids = RtaMinMids;
			Properties.Settings.Default.RtaMaxMids = RtaMaxMids;
			Properties.Settings.Default.RtaInstMids = RtaInstMids;
			Properties.Settings.Default.MathBbMids = MathBbMids;
			Properties.Settings.Default.StatMids = StatMids;
			Properties.Settings.Default.NlMids = NlMids;
			// Each MathRta mid goes through CheckFromToFrequencies before the array is stored; no
			// other group gets this call.
			foreach (var mid in MathRtaMids)
				mid.CheckFromToFrequencies();
			Properties.Settings.Default.MathRtaMids = MathRtaMids;

			Properties.Settings.Default.MarkerTypes = MarkerTypes;

			// ToArray snapshots the period definitions into a new array for the settings store.
			Properties.Settings.Default.PeriodDefinitions = PeriodSettings.ToArray();
			Properties.Settings.Default.SplitNight = SplitNight;
			Properties.Settings.Default.RatingPenalties = RatingPenalties;
			Properties.Settings.Default.ImpulsePenalty = ImpulsePenalty;
			Properties.Settings.Default.MarkersFeature = MarkersFeature;
			Properties.Settings.Default.RatingPeriods = RatingPeriods;

			Properties.Settings.Default.AddTmpAtImportWhenLAFmax = AddTmpAtImportWhenLAFmax;
			Properties.Settings.Default.AddOneOctaveAtImport = AddOneOctaveAtImport;

			// Nothing reaches the persisted store until this call; the assignments above change
			// only the in-memory Settings object.
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Reload re-reads Settings.Default from its persisted store and drops unsaved values
		/// there. This object's fields and cloned mids are left as they are, so a new instance is
		/// needed to show the reloaded values.
		/// </summary>
		public void Cancel()
		{
			Properties.Settings.Default.Reload();
		}

		/// <summary>
		/// Each simple property from here on stores the value and raises its notification
		/// unconditionally, even when the new value equals the old one.
		/// </summary>
		SpectralLayout spectralLayout;
		public SpectralLayout SpectralLayout
		{
			get { return spectralLayout; }
			set
			{
				spectralLayout = value;
				OnPropertyChanged("SpectralLayout");
			}
		}

		double chartsRatio;
		public Double ChartsRatio
		{
			get { return chartsRatio; }
			set
			{
				chartsRatio = value;
				OnPropertyChanged("ChartsRatio");
			}
		}

		bool yAuto;
		public Boolean YAuto
		{
			get { return yAuto; }
			set
			{
				yAuto = value;
				OnPropertyChanged("YAuto");
			}
		}

		double yManualMin;
		public Double YManualMin
		{
			get { return yManualMin; }
			set
			{
				yManualMin = value;
				OnPropertyChanged("YManualMin");
			}
		}

		double yManualMax;
		public Double YManualMax
		{
			get { return yManualMax; }
			set
			{
				yManualMax = value;
				OnPropertyChanged("YManualMax");
			}
		}

		bool statsAuto;
		public Boolean StatsAuto
		{
			get { return statsAuto; }
			set
			{
				statsAuto = value;
				OnPropertyChanged("StatsAuto");
			}
		}

		double statsXManualMin;
		public Double StatsXManualMin
		{
			get { return statsXManualMin; }
			set
			{
				statsXManualMin = value;
				OnPropertyChanged("StatsXManualMin");
			}
		}

		double statsXManualMax;
		public Double StatsXManualMax
		{
			get { return statsXManualMax; }
			set
			{
				statsXManualMax = value;
				OnPropertyChanged("StatsXManualMax");
			}
		}

		double statsYManualMax;
		public Double StatsYManualMax
		{
			get { return statsYManualMax; }
			set
			{
				statsYManualMax = value;
				OnPropertyChanged("StatsYManualMax");
			}
		}

		/// <summary>
		/// Can hold a value above RtaStatsToFrequency while editing; only Save puts the stored pair
		/// in order.
		/// </summary>
		double rtaStatsFromFrequency;
		public Double RtaStatsFromFrequency
		{
			get { return rtaStatsFromFrequency; }
			set
			{
				rtaStatsFromFrequency = value;
				OnPropertyChanged("RtaStatsFromFrequency");
			}
		}

		double rtaStatsToFrequency;
		public Double RtaStatsToFrequency
		{
			get { return rtaStatsToFrequency; }
			set
			{
				rtaStatsToFrequency = value;
				OnPropertyChanged("RtaStatsToFrequency");
			}
		}

		bool statsSingleMarker;
		public Boolean StatsSingleMarker
		{
			get { return statsSingleMarker; }
			set
			{
				statsSingleMarker = value;
				OnPropertyChanged("StatsSingleMarker");
			}
		}

		/// <summary>
		/// Ascending only as loaded; a later assignment is kept and saved in the order given.
		/// </summary>
		float[] ln;
		public Single[] Ln
		{
			get { return ln; }
			set
			{
				ln = value;
				OnPropertyChanged("Ln");
			}
		}

		bool rtaAuto;
		public Boolean RtaAuto
		{
			get { return rtaAuto; }
			set
			{
				rtaAuto = value;
				OnPropertyChanged("RtaAuto");
			}
		}

		double rtaManualMin;
		public Double RtaManualMin
		{
			get { return rtaManualMin; }
			set
			{
				rtaManualMin = value;
				OnPropertyChanged("RtaManualMin");
			}
		}

		double rtaManualMax;
		public Double RtaManualMax
		{
			get { return rtaManualMax; }
			set
			{
				rtaManualMax = value;
				OnPropertyChanged("RtaManualMax");
			}
		}

		/// <summary>
		/// Save stores this array by reference, while loading builds new rows.
		/// </summary>
		DataExplorer.DAL.ConstantLineRow[] constantLines;
		public DataExplorer.DAL.ConstantLineRow[] ConstantLines
		{
			get { return constantLines; }
			set
			{
				constantLines = value;
				OnPropertyChanged("ConstantLines");
			}
		}

		bool highlightCurve;
		public Boolean HighlightCurve
		{
			get { return highlightCurve; }
			set
			{
				highlightCurve = value;
				OnPropertyChanged("HighlightCurve");
			}
		}

		bool transposeExportToExcel;
		public Boolean TransposeExportToExcel
		{
			get { return transposeExportToExcel; }
			set
			{
				transposeExportToExcel = value;
				OnPropertyChanged("TransposeExportToExcel");
			}
		}

		/// <summary>
		/// Assigning a new array does not subscribe its mids or update dtMap, because only the
		/// constructor wires them. Mids in a replacement array therefore no longer drive the Bb
		/// aggregates or range copying.
		/// </summary>
		SettingsMid[] bbMids;
		public SettingsMid[] BbMids 
		{
			get { return bbMids; }
			set
			{
				bbMids = value;
				OnPropertyChanged("BbMids");
			}
		}
		
		SettingsMid[] rtaMids;
		public SettingsMid[] RtaMids
		{
			get { return rtaMids; }
			set
			{
				rtaMids = value;
				OnPropertyChanged("RtaMids");
			}
		}

		SettingsMid[] rtaMinMids;
		public SettingsMid[] RtaMinMids
		{
			get { return rtaMinMids; }
			set
			{
				rtaMinMids = value;
				OnPropertyChanged("RtaMinMids");
			}
		}

		SettingsMid[] rtaMaxMids;
		public SettingsMid[] RtaMaxMids
		{
			get { return rtaMaxMids; }
			set
			{
				rtaMaxMids = value;
				OnPropertyChanged("RtaMaxMids");
			}
		}

		SettingsMid[] rtaInstMids;
		public SettingsMid[] RtaInstMids
		{
			get { return rtaInstMids; }
			set
			{
				rtaInstMids = value;
				OnPropertyChanged("RtaInstMids");
			}
		}

		SettingsMid[] mathBbMids;
		public SettingsMid[] MathBbMids
		{
			get { return mathBbMids; }
			set
			{
				mathBbMids = value;
				OnPropertyChanged("MathBbMids");
			}
		}

		/// <summary>
		/// Replacing this array also leaves the pairs in dtMap pointing at the old mids.
		/// </summary>
		SettingsMid[] mathRtaMids;
		public SettingsMid[] MathRtaMids
		{
			get { return mathRtaMids; }
			set
			{
				mathRtaMids = value;
				OnPropertyChanged("MathRtaMids");
			}
		}

		SettingsMid[] statMids;
		public SettingsMid[] StatMids
		{
			get { return statMids; }
			set
			{
				statMids = value;
				OnPropertyChanged("StatMids");
			}
		}

		SettingsMid[] nlMids;
		public SettingsMid[] NlMids
		{
			get { return nlMids; }
			set
			{
				nlMids = value;
				OnPropertyChanged("NlMids");
			}
		}

		DataExplorer.DAL.PeriodSettings periodSettings;
		public DataExplorer.DAL.PeriodSettings PeriodSettings
		{
			get { return periodSettings; }
			set
			{
				periodSettings = value;
				OnPropertyChanged("PeriodSettings");
			}
		}

		bool splitNight;
		public Boolean SplitNight
		{
			get { return splitNight; }
			set
			{
				splitNight = value;
				OnPropertyChanged("SplitNight");
			}
		}

		/// <summary>
		/// Returns the message of the first period definition with HasError, or null when none has
		/// one, e.g. definitions [ok, bad1, bad2] give bad1's message.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				var pd = PeriodSettings.FirstOrDefault(x => x.HasError);
				return pd == null ? null : pd.ErrorMessage;
			}
		}

		/// <summary>
		/// True when any period definition reports an error. It raises no notification of its own,
		/// so a caller must read it again to see a change.
		/// </summary>
		public bool HasError { get { return PeriodSettings.Any(x => x.HasError); } }

		/// <summary>
		/// Marker types are assigned and saved by reference, with no clone step like the mids have.
		/// </summary>
		EditableMarkerTypeRow[] markerTypes;
		public EditableMarkerTypeRow[] MarkerTypes
		{
			get { return markerTypes; }
			set
			{
				markerTypes = value;
				OnPropertyChanged("MarkerTypes");
			}
		}

		/// <summary>
		/// Loaded and saved by reference, so edits to array elements reach the Settings object
		/// before Save runs.
		/// </summary>
		DataExplorer.DAL.RatingPenalty[] ratingPenalties;
		public DataExplorer.DAL.RatingPenalty[] RatingPenalties
		{
			get { return ratingPenalties; }
			set
			{
				ratingPenalties = value;
				OnPropertyChanged("RatingPenalties");
			}
		}

		DataExplorer.DAL.ImpulsePenalty impulsePenalty;
		public DataExplorer.DAL.ImpulsePenalty ImpulsePenalty
		{
			get { return impulsePenalty; }
			set
			{
				impulsePenalty = value;
				OnPropertyChanged("ImpulsePenalty");
			}
		}

		DataExplorer.DAL.MarkersFeature markersFeature;
		public DataExplorer.DAL.MarkersFeature MarkersFeature
		{
			get { return markersFeature; }
			set
			{
				markersFeature = value;
				OnPropertyChanged("MarkersFeature");
			}
		}

		DataExplorer.DAL.RatingPeriod[] ratingPeriods;
		public DataExplorer.DAL.RatingPeriod[] RatingPeriods
		{
			get { return ratingPeriods; }
			set
			{
				ratingPeriods = value;
				OnPropertyChanged("RatingPeriods");
			}
		}

		#region Report and export

		/// <summary>
		/// The byte array is passed by reference in both directions, so changing its contents in
		/// place also changes the array Settings holds.
		/// </summary>
		byte[] logo;
		public byte[] Logo
		{
			get { return logo; }
			set
			{
				logo = value;
				OnPropertyChanged("Logo");
			}
		}

		bool reportTitleVisible;
		public bool ReportTitleVisible
		{
			get { return reportTitleVisible; }
			set
			{
				reportTitleVisible = value;
				OnPropertyChanged("ReportTitleVisible");
			}
		}

		string reportTitle;
		public string ReportTitle
		{
			get { return reportTitle; }
			set
			{
				reportTitle = value;
				OnPropertyChanged("ReportTitle");
			}
		}

		bool startEndDateVisible;
		public bool StartEndDateVisible
		{
			get { return startEndDateVisible; }
			set
			{
				startEndDateVisible = value;
				OnPropertyChanged("StartEndDateVisible");
			}
		}

		bool reportFirstPageCommentVisible;
		public bool ReportFirstPageCommentVisible
		{
			get { return reportFirstPageCommentVisible; }
			set
			{
				reportFirstPageCommentVisible = value;
				OnPropertyChanged("ReportFirstPageCommentVisible");
			}
		}

		string reportFirstPageComment;
		public string ReportFirstPageComment
		{
			get { return reportFirstPageComment; }
			set
			{
				reportFirstPageComment = value;
				OnPropertyChanged("ReportFirstPageComment");
			}
		}

		bool reportImageVisible;
		public bool ReportImageVisible
		{
			get { return reportImageVisible; }
			set
			{
				reportImageVisible = value;
				OnPropertyChanged("ReportImageVisible");
			}
		}

		/// <summary>
		/// Same reference sharing as Logo applies to these image bytes.
		/// </summary>
		byte[] reportImage;
		public byte[] ReportImage
		{
			get { return reportImage; }
			set
			{
				reportImage = value;
				OnPropertyChanged("ReportImage");
			}
		}

		bool reportResultsVisible;
		public bool ReportResultsVisible
		{
			get { return reportResultsVisible; }
			set
			{
				reportResultsVisible = value;
				OnPropertyChanged("ReportResultsVisible");
			}
		}

		bool reportLastPageCommentVisible;
		public bool ReportLastPageCommentVisible
		{
			get { return reportLastPageCommentVisible; }
			set
			{
				reportLastPageCommentVisible = value;
				OnPropertyChanged("ReportLastPageCommentVisible");
			}
		}

		string reportLastPageComment;
		public string ReportLastPageComment
		{
			get { return reportLastPageComment; }
			set
			{
				reportLastPageComment = value;
				OnPropertyChanged("ReportLastPageComment");
			}
		}

		bool logoVisible;
		public bool LogoVisible
		{
			get { return logoVisible; }
			set
			{
				logoVisible = value;
				OnPropertyChanged("LogoVisible");
			}
		}

		bool configurationVisible;
		public bool ConfigurationVisible
		{
			get { return configurationVisible; }
			set
			{
				configurationVisible = value;
				OnPropertyChanged("ConfigurationVisible");
			}
		}

		bool reportBodyCommentVisible;
		public bool ReportBodyCommentVisible
		{
			get { return reportBodyCommentVisible; }
			set
			{
				reportBodyCommentVisible = value;
				OnPropertyChanged("ReportBodyCommentVisible");
			}
		}

		string reportBodyComment;
		public string ReportBodyComment
		{
			get { return reportBodyComment; }
			set
			{
				reportBodyComment = value;
				OnPropertyChanged("ReportBodyComment");
			}
		}

		bool signatureVisible;
		public bool SignatureVisible
		{
			get { return signatureVisible; }
			set
			{
				signatureVisible = value;
				OnPropertyChanged("SignatureVisible");
			}
		}

		/// <summary>
		/// Signature bytes share the same reference with Settings as Logo and ReportImage do.
		/// </summary>
		byte[] signature;
		public byte[] Signature
		{
			get { return signature; }
			set
			{
				signature = value;
				OnPropertyChanged("Signature");
			}
		}
		#endregion Report and export

		#region Import options

		/// <summary>
		/// Import options round-trip to settings like the fields above; nothing in this class reads
		/// them.
		/// </summary>
		bool addTmpAtImportWhenLAFmax;
		public bool AddTmpAtImportWhenLAFmax
		{
			get { return addTmpAtImportWhenLAFmax; }
			set
			{
				addTmpAtImportWhenLAFmax = value;
				OnPropertyChanged("AddTmpAtImportWhenLAFmax");
			}
		}

		bool addOneOctaveAtImport;
		public bool AddOneOctaveAtImport
		{
			get { return addOneOctaveAtImport; }
			set
			{
				addOneOctaveAtImport = value;
				OnPropertyChanged("AddOneOctaveAtImport");
			}
		}
		#endregion Import options
	}
	
}
