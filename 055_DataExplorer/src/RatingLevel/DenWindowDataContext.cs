/*
 * Holds the state for the calculation window: a link to the main data context, a Calculating flag,
 * and an error summary built from the main context's period settings. The window calls
 * CalculateDen on a background task. That method raises Calculating around the main context's
 * calculation, and the window reads the flag to decide whether Escape or closing should cancel.
 */
using DataExplorer.DAL;
using DataExplorer.Properties;
using System;
using System.Linq;
using System.Threading;

namespace DataExplorer.RatingLevel
{
    public class DenWindowDataContext : ObservableModel, IDexErrorInfo
    {
        #region Model Properties

        private MainViewDataContext _mainViewDataContext;
        private bool _calculating;
        private TimeSpan _time;
        /// <summary>
        /// Set through Init, which also raises the change notification that this setter does not
        /// raise.
        /// </summary>
        public MainViewDataContext MainViewDataContext 
        { 
            get
            {
                return _mainViewDataContext;
            }
            set
            {
                _mainViewDataContext = value;
            }
        }
        public bool Calculating
        {
            get
            {
                return _calculating;
            }
            set
            {
                _calculating = value;
                // Raised from whichever thread runs CalculateDen, which is a background task when
                // the window calls it.
                OnPropertyChanged("Calculating");
            }
        }

        public void Init(MainViewDataContext mainViewDataContext)
        {
            MainViewDataContext = mainViewDataContext;
            OnPropertyChanged("MainViewDataContext");
        }

        #endregion

        #region Utilities

        public TimeSpan Time
        {
            get
            {
                return _time;
            }
            private set
            {
                _time = value;
            }
        }

        /// <summary>
        /// Returns the main context's Den after the run, including a run that was cancelled but
        /// ended without throwing.
        /// </summary>
        public DenResult CalculateDen(CancellationToken cancellationToken)
        {
            Calculating = true;

            try
            {
                MainViewDataContext.CalculateDen(cancellationToken);
            }
            finally
            {
                // Runs even if the calculation throws or is cancelled.
                Calculating = false;
            }

            return MainViewDataContext.Den;
        }

        #endregion

        #region IError

        public string? ErrorMessage
        {
            get
            {
                // Message of the first period setting that has an error, or null when none has
                // one.
                return MainViewDataContext.PeriodSettings.FirstOrDefault(x => x.HasError)?.ErrorMessage;
            }
        }

        public bool HasError
        {
            get
            {
                // Reports no error while the main context or its period settings are not yet set,
                // for example before Init.
                if (MainViewDataContext != null && MainViewDataContext.PeriodSettings != null)
                {
                    return MainViewDataContext.PeriodSettings.Any(x => x.HasError);
                }
                return false;
            }
        }

        #endregion

    }

}
