namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    using System;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;
    using System.Collections;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;

    /// <summary>
    /// Progress window shown while checking for hotfixes.
    /// </summary>
    public partial class HotFixCheckProgressWindow : Window
    {
        /// <summary>
        /// The TIMER interval
        /// </summary>
        private const int TIMER_INTERVAL = 50;

        /// <summary>
        /// The ms_frm splash
        /// </summary>
        private static HotFixCheckProgressWindow ms_frmSplash;

        /// <summary>
        /// The ms_s status
        /// </summary>
        private static string ms_sStatus;


        /// <summary>
        /// The m_dbl completion fraction
        /// </summary>
        private double m_dblCompletionFraction;

        /// <summary>
        /// The m_dbl opacity increment
        /// </summary>
        private double m_dblOpacityIncrement = 0.05;

        /// <summary>
        /// The m_dbl opacity decrement
        /// </summary>
        private double m_dblOpacityDecrement = 0.08;

        /// <summary>
        /// The m_b first launch
        /// </summary>
        private bool m_bFirstLaunch;

        /// <summary>
        /// The m_dt start
        /// </summary>
        private DateTime m_dtStart;

        /// <summary>
        /// The m_b DT set
        /// </summary>
        private bool m_bDTSet;

        /// <summary>
        /// The m_i index
        /// </summary>
        private int m_iIndex = 1;

        /// <summary>
        /// The m_i actual ticks
        /// </summary>
        private int m_iActualTicks;

        /// <summary>
        /// The m_al actual times
        /// </summary>
        private System.Collections.ArrayList m_alActualTimes = new System.Collections.ArrayList();

        /// <summary>
        /// The m_al previous completion fraction
        /// </summary>
        private System.Collections.ArrayList m_alPreviousCompletionFraction;

        // Registry Constants

        /// <summary>
        /// The REG_KE y_ INITIALIZATION
        /// </summary>
        private const string REG_KEY_INITIALIZATION = "Initialization";

        /// <summary>
        /// The REGVALU e_ P b_ MILISECON d_ INCREMENT
        /// </summary>
        private const string REGVALUE_PB_MILISECOND_INCREMENT = "Increment";

        /// <summary>
        /// The REGVALU e_ P b_ PERCENTS
        /// </summary>
        private const string REGVALUE_PB_PERCENTS = "Percents";


        /// <summary>
        /// The m_dbl last completion fraction
        /// </summary>
        private double m_dblLastCompletionFraction;
        /// <summary>
        /// The m_dbl p b increment per timer interval
        /// </summary>
        private double m_dblPBIncrementPerTimerInterval = 0.015;

        /// <summary>
        /// The timer
        /// </summary>
        private System.Timers.Timer timer1 = new System.Timers.Timer();

        /// <summary>
        /// The localization service
        /// </summary>
        private IULocalizationService localizationService = new IULocalizationService();

        /// <summary>
        /// The GWL_STYLE
        /// </summary>
        private const int GWL_STYLE = -16;
        /// <summary>
        /// The WS_SYSMENU
        /// </summary>
        private const int WS_SYSMENU = 0x80000;

        /// <summary>
        /// Initializes a new instance of the <see cref="HotFixCheckProgressWindow" /> class.
        /// </summary>
        public HotFixCheckProgressWindow()
        {
            this.InitializeComponent();

            // Loads Properties into Progress Bar Window
            this.Title = IUManagerFields.IUM_ApplicationTitle;
            this.MessageLbl.Text = localizationService.GetString("PFXIUM_PleaseWait");
            this.MessageLbl.FontSize = 16;
            this.MessageLbl.Foreground = this.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            this.SecondMessageLbl.Text = "\n" + localizationService.GetString("PFXIUM_HOTFIX_CHECKING");
            this.MessageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Asterisk.Handle, Int32Rect.Empty, null);
            this.MessageIcon.Visibility = Visibility.Visible;

            this.prbbox.IsIndeterminate = true;

            // Ticks come every 50 ms. The ticks counted while fading in set the per-tick increment
            // that is stored on close.
            this.timer1.Interval = TIMER_INTERVAL;
            this.timer1.Start();
        }

        /// <summary>
        /// Splashes the form.
        /// </summary>
        /// <value>
        /// The splash form.
        /// </value>
        public static HotFixCheckProgressWindow SplashForm
        {
            get
            {
                return ms_frmSplash;
            }
        }


        /// <summary>
        /// Shows the in progress window.
        /// </summary>
        public static void ShowInProgressWindow()
        {
            // An earlier window is not closed here; only the static reference moves to the new
            // one.
            if (ms_frmSplash != null)
            {
                ms_frmSplash = null;
            }

            ShowProgressWindow();
        }


        /// <summary>
        /// Shows the global splash.
        /// </summary>
        private static void ShowProgressWindow()
        {
            {
                // Start up the main thread and show the splash
                ms_frmSplash = new HotFixCheckProgressWindow();
                ms_frmSplash.prbbox.Value = 60;
                // Show is non-modal, so the caller continues while the window stays on top.
                ms_frmSplash.Topmost = true;
                ms_frmSplash.Show();
            }
        }


        /// <summary>
        /// Closes the in progress window.
        /// </summary>
        public static void CloseInProgressWindow()
        {
            if (ms_frmSplash != null)
            {
                // Set progress bar to max to "finish it"
                ms_frmSplash.prbbox.Value = ms_frmSplash.prbbox.Maximum;
                // A negative increment puts the tick handler into fade-out mode. Once opacity
                // reaches 0 it stores the timings and closes.
                ms_frmSplash.m_dblOpacityIncrement = -ms_frmSplash.m_dblOpacityDecrement;
                ms_frmSplash.Close();
            }
        }

        /// <summary>
        /// Handles the Tick event of the timer1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick resets the bar to its minimum and then adds one.
            prbbox.Value = prbbox.Minimum;

            // Ticks are counted only while the increment is positive, that is, for the whole time
            // the window was shown. At 0.05 per tick, opacity reaches 1 after 20 ticks (1 s), and
            // counting continues after that.
            if (this.m_dblOpacityIncrement > 0)
            {
                this.m_iActualTicks++;

                if (this.Opacity < 1)
                {
                    this.Opacity += this.m_dblOpacityIncrement;
                }
            }
            else
            {
                // At 0.08 per tick, fading out from 1 takes 13 ticks (13 × 0.08 = 1.04).
                if (this.Opacity > 0)
                {
                    this.Opacity += this.m_dblOpacityIncrement;
                }
                else
                {
                    this.StoreIncrements();
                    this.Close();
                }
            }

            this.prbbox.Value++;
        }

        /// <summary>
        /// Sets the status.
        /// </summary>
        /// <param name="newStatus">The new status.</param>
        public static void SetStatus(string newStatus)
        {
            SetStatus(newStatus, true);
        }

        /// <summary>
        /// Sets the status.
        /// </summary>
        /// <param name="newStatus">The new status.</param>
        /// <param name="setReference">if set to <c>true</c> [set reference].</param>
        public static void SetStatus(string newStatus, bool setReference)
        {
            // The status text is stored even when there is no window; a reference point is
            // recorded only if a window exists.
            ms_sStatus = newStatus;
            if (ms_frmSplash == null)
            {
                return;
            }

            if (setReference)
            {
                ms_frmSplash.SetReferenceInternal();
            }
        }


        /// <summary>
        /// Sets the reference point.
        /// </summary>
        public static void SetReferencePoint()
        {
            if (ms_frmSplash == null)
            {
                return;
            }

            ms_frmSplash.SetReferenceInternal();
        }


        /// <summary>
        /// Elapseds the milli seconds.
        /// </summary>
        /// <returns></returns>
        private double ElapsedMilliSeconds()
        {
            // This uses wall-clock time, so a change to the system clock shifts the result.
            TimeSpan ts = (DateTime.Now - m_dtStart);
            return ts.TotalMilliseconds;
        }

        /// <summary>
        /// Sets the reference internal.
        /// </summary>
        private void SetReferenceInternal()
        {
            // The first call fixes the start time and loads the previous run's fractions. Every
            // call records the elapsed milliseconds since that start.
            if (!m_bDTSet)
            {
                m_bDTSet = true;
                m_dtStart = DateTime.Now;
                this.ReadIncrements();
            }

            double dblActualTime = ElapsedMilliSeconds();

            m_alActualTimes.Add(dblActualTime);

            m_dblLastCompletionFraction = m_dblCompletionFraction;

            // m_iIndex starts at 1, skipping stored entry 0. That entry comes from the first
            // reference point, whose elapsed time is near 0.
            if (m_alPreviousCompletionFraction != null && m_iIndex < m_alPreviousCompletionFraction.Count)
            {
                m_dblCompletionFraction = (double)m_alPreviousCompletionFraction[m_iIndex++];
            }
            else
            {
                // Subsequent times just go to 100% and stay there...
                m_dblCompletionFraction = m_iIndex > 0 ? 1 : 0;
            }
        }

        #region Utilities

        /// <summary>
        /// Reads the increments.
        /// </summary>
        private void ReadIncrements()
        {
            double dblParse;

            // The value is parsed as invariant-culture text, so "0.015" reads the same under any
            // locale. A missing or unparseable value falls back to 0.0015.
            if (double.TryParse(RegistryAccess.GetStringRegistryValue(REGVALUE_PB_MILISECOND_INCREMENT, "0.0015"), System.Globalization.NumberStyles.Float, NumberFormatInfo.InvariantInfo, out dblParse))
            {
                m_dblPBIncrementPerTimerInterval = dblParse;
            }
            else
            {
                m_dblPBIncrementPerTimerInterval = 0.0015;
            }

            string percents = RegistryAccess.GetStringRegistryValue(REGVALUE_PB_PERCENTS, "");

            if (percents != "")
            {
                // Split(null) splits on any whitespace. The trailing space written by
                // StoreIncrements yields an empty last token, which fails to parse and is stored
                // as 1.
                string[] rgProcessIntervals = percents.Split(null);
                m_alPreviousCompletionFraction = new System.Collections.ArrayList();
                foreach (string s in rgProcessIntervals)
                {
                    double dbl;

                    if (double.TryParse(s, System.Globalization.NumberStyles.Float, NumberFormatInfo.InvariantInfo, out dbl))
                    {
                        m_alPreviousCompletionFraction.Add(dbl);
                    }
                    else
                    {
                        m_alPreviousCompletionFraction.Add(1d);
                    }
                }
            }
            else if (!m_bFirstLaunch)
            {
                m_bFirstLaunch = true;
            }
        }

        /// <summary>
        /// Stores the increments.
        /// </summary>
        private void StoreIncrements()
        {
            string str = "";
            double elapsedTime = ElapsedMilliSeconds();
            for (int i = 0; i < this.m_alActualTimes.Count; i++)
            {
                // Each checkpoint time is divided by the total time at close. For example,
                // checkpoints at 0, 500 and 1500 ms, closing at 2000 ms, store "0 0.25 0.75 ".
                str += (((double)(this.m_alActualTimes[i])) / elapsedTime).ToString("0.####", NumberFormatInfo.InvariantInfo) + " ";
            }

            RegistryAccess.SetStringRegistryValue(REGVALUE_PB_PERCENTS, str);

            // For example, 20 ticks give 0.05. With zero ticks the double division yields infinity
            // rather than throwing.
            m_dblPBIncrementPerTimerInterval = (double)1 / m_iActualTicks;

            // "#.000000" drops the leading zero, so 0.05 is stored as ".050000"; Float parsing
            // still reads it back.
            RegistryAccess.SetStringRegistryValue(REGVALUE_PB_MILISECOND_INCREMENT, m_dblPBIncrementPerTimerInterval.ToString("#.000000", NumberFormatInfo.InvariantInfo));
        }
        #endregion

        /// <summary>
        /// Handles the Loaded event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // work around Microsoft's lack of ability to disable the X (close) control in the window's title bar
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            {
                // Win32 has no WPF property for this. Clearing the WS_SYSMENU bit in GWL_STYLE
                // removes the system menu and the close box. The handle exists only once the
                // window has a source.
                int getLong = ManagedWrapper.ManagedWrapperInstance.ManagedGetWindowLong(hwnd, GWL_STYLE);
                int setLong = ManagedWrapper.ManagedWrapperInstance.ManagedSetWindowLong(hwnd, GWL_STYLE, getLong & ~WS_SYSMENU);
            }
        }
    }
}
