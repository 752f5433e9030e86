/*
 * Binds a loan's details to an entry form. Each setter writes to the LoanDetails model and then
 * calls RefreshData, which re-raises change notices for all loan fields and derived visibility
 * flags and finally tells ForecastVM that values changed. Most setters first compare against the
 * stored value and return early when nothing changed, so a binding that echoes the same value back
 * does not cause a refresh; the interest type, payment frequency and payment timing setters have
 * no such check. Formats and masks come from the forecast.
 */
using System.Collections.ObjectModel;

using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class LoanDetailsViewModel : NodeViewModel<LoanDetails>
    {
        #region Commands
        #endregion

        #region Public Properties

        public LoanDetails LoanDetails { get { return ForecastEntity; } }

        public string LoanPaymentFormat { get { return Forecast.LoanPaymentFormat; } }
        public string LoanPaymentMask { get { return Forecast.LoanPaymentMask; } }
        public string PercentageMask { get { return Forecast.PrecentageMask; } }
        public string PercentageFormat { get { return Forecast.PrecentageFormat; } }
        public string TermMask { get { return Forecast.TermMask; } }
        public string TermFormat { get { return Forecast.TermFormat; } }
        /// <summary>
        /// Input controls are shown only for a StandardForecast.
        /// </summary>
        public bool AreControlsVisible { get { return Forecast is StandardForecast; } }

        /// <summary>
        /// The start period can be edited only for a new loan, and never while what-ifs or
        /// eliminations are selected or in a consolidation.
        /// </summary>
        public bool IsPeriodStartEnabled
        {
            get
            {
                if (ForecastVM.Forecast.WhatIfsSelected || ForecastVM.Forecast.EliminationsSelected || IsConsolidation)
                    return false;

                return IsNewLoan;
            }
        }

        public string LoanBalanceLabel { get { return LoanDetails.LoanBalanceLabel; } }

        /// <summary>
        /// One change here moves several derived flags at once: turning IsNewLoan off disables the
        /// start period and hides ShowDeposit, ShowBullet and their payment fields, which is why
        /// RefreshData re-announces everything.
        /// </summary>
        public bool IsNewLoan
        {
            get { return LoanDetails.IsNewLoan; }
            set
            {
                if (LoanDetails.IsNewLoan == value)
                    return;

                LoanDetails.IsNewLoan = value;
                RefreshData();
            }
        }

        /// <summary>
        /// These three setters have no equality check, so every assignment, even of the current
        /// value, triggers RefreshData.
        /// </summary>
        public ObjectViewModel<InterestType> InterestTypeVM { get { return ViewModelFactory.GetViewModel<ObjectViewModel<InterestType>, InterestType>(LoanDetails.InterestType); } set { LoanDetails.InterestType = value.ModelObject; RefreshData(); } }
        public ObjectViewModel<Frequency> PaymentFrequencyVM { get { return ViewModelFactory.GetViewModel<ObjectViewModel<Frequency>, Frequency>(LoanDetails.PaymentFrequency); } set { LoanDetails.PaymentFrequency = value.ModelObject; RefreshData(); } }
        public ObjectViewModel<PaymentTiming> PaymentTimingVM { get { return ViewModelFactory.GetViewModel<ObjectViewModel<PaymentTiming>, PaymentTiming>(LoanDetails.PaymentTiming); } set { LoanDetails.PaymentTiming = value.ModelObject; RefreshData(); } }

        /// <summary>
        /// SelectedIndex is the loan drawdown period index, the position picked in the period list.
        /// </summary>
        public int SelectedIndex
        {
            get { return LoanDetails.LoanDrawdownPeriodIndex; }
            set 
            {
                if (LoanDetails.LoanDrawdownPeriodIndex == value)
                    return;

                LoanDetails.LoanDrawdownPeriodIndex = value;
                RefreshData();
            }
        }

        /// <summary>
        /// Nullable so the input can be cleared; a cleared principal is stored as 0, and setting
        /// null when the balance is already 0 does nothing.
        /// </summary>
        public decimal? LoanPrincipal
        {
            get { return LoanDetails.LoanBalance; }
            set 
            {
                if (LoanDetails.LoanBalance == (value ?? 0M))
                    return;

                LoanDetails.LoanBalance = value ?? 0M;
                RefreshData();
            }
        }

        public decimal InterestRate
        {
            get { return LoanDetails.InterestRate; }
            set 
            {
                if (LoanDetails.InterestRate == value)
                    return;

                LoanDetails.InterestRate = value;
                RefreshData();
            }
        }

        public decimal Payment
        {
            get { return LoanDetails.Payment; }
            set 
            {
                if (LoanDetails.Payment == value)
                    return;
                
                LoanDetails.Payment = value;
                RefreshData();
            }
        }

        /// <summary>
        /// The (int) cast truncates, so entering 12.9 stores a term of 12. The comparison uses the
        /// untruncated value, so 12.9 against a stored 12 still writes and refreshes.
        /// </summary>
        public decimal Term
        {
            get { return LoanDetails.Term; }
            set 
            {
                if (LoanDetails.Term == value)
                    return;

                LoanDetails.Term = (int)value;
                RefreshData();
            }
        }

        public bool CanHaveDepositPayment { get { return LoanDetails.CanHaveDepositPayment; } }
        /// <summary>
        /// Deposit fields appear only for a new loan whose model allows a deposit, and the amount
        /// only when the deposit is also switched on.
        /// </summary>
        public bool ShowDeposit { get { return IsNewLoan && CanHaveDepositPayment; } }
        public bool ShowDepositPayment { get { return ShowDeposit && HasDepositPayment; } }

        public bool CanHaveBulletPayment { get { return LoanDetails.CanHaveBulletPayment; } }
        /// <summary>
        /// Bullet fields depend only on the loan being new, not on CanHaveBulletPayment; the amount
        /// also needs HasBulletPayment.
        /// </summary>
        public bool ShowBullet { get { return IsNewLoan; } }
        public bool ShowBulletPayment { get { return ShowBullet && HasBulletPayment; } }

        public bool CanHaveBalloonPayment { get { return LoanDetails.CanHaveBalloonPayment; } }

        public bool CanHaveHolidayPeriod { get { return LoanDetails.CanHaveHolidayPeriod; } }

        /// <summary>
        /// The Has flags switch an option on or off; whether the option is offered at all comes
        /// from the matching CanHave value on the model.
        /// </summary>
        public bool HasDepositPayment
        {
            get { return LoanDetails.HasDepositPayment; }
            set
            {
                if (LoanDetails.HasDepositPayment == value)
                    return;

                LoanDetails.HasDepositPayment = value;
                RefreshData();
            }
        }

        public bool HasBulletPayment
        {
            get { return LoanDetails.HasBulletPayment; }
            set
            {
                if (LoanDetails.HasBulletPayment == value)
                    return;

                LoanDetails.HasBulletPayment = value;
                RefreshData();
            }
        }

        public bool HasBalloonPayment
        {
            get { return LoanDetails.HasBalloonPayment; }
            set
            {
                if (LoanDetails.HasBalloonPayment == value)
                    return;

                LoanDetails.HasBalloonPayment = value;
                RefreshData();
            }
        }

        public bool HasHolidayPeriod
        {
            get { return LoanDetails.HasHolidayPeriod; }
            set
            {
                if (LoanDetails.HasHolidayPeriod == value)
                    return;

                LoanDetails.HasHolidayPeriod = value;
                RefreshData();
            }
        }

        public decimal DepositPayment
        {
            get { return LoanDetails.DepositPayment; }
            set
            {
                if (LoanDetails.DepositPayment == value)
                    return;

                LoanDetails.DepositPayment = value;
                RefreshData();
            }
        }

        public decimal BulletPayment
        {
            get { return LoanDetails.BulletPayment; }
            set
            {
                if (LoanDetails.BulletPayment == value)
                    return;

                LoanDetails.BulletPayment = value;
                RefreshData();
            }
        }

        /// <summary>
        /// Nullable so the delay can be left empty; null compares equal only to a stored null.
        /// </summary>
        public int? MonthsBulletDelay
        {
            get { return LoanDetails.MonthsBulletDelay; }
            set
            {
                if (LoanDetails.MonthsBulletDelay == value)
                    return;

                LoanDetails.MonthsBulletDelay = value;
                RefreshData();
            }
        }

        public decimal BalloonPayment
        {
            get { return LoanDetails.BalloonPayment; }
            set
            {
                if (LoanDetails.BalloonPayment == value)
                    return;

                LoanDetails.BalloonPayment = value;
                RefreshData();
            }
        }

        public int MonthsHoliday
        {
            get { return LoanDetails.MonthsHoliday; }
            set
            {
                if (LoanDetails.MonthsHoliday == value)
                    return;

                LoanDetails.MonthsHoliday = value;
                RefreshData();
            }
        }

        public ObservableCollection<ObjectViewModel<InterestType>> InterestTypesVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<InterestType>, InterestType>(LoanDetails.InterestTypes); } }
        public ObservableCollection<ObjectViewModel<Frequency>> PaymentFrequenciesVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<Frequency>, Frequency>(LoanDetails.PaymentFrequencies); } }
        public ObservableCollection<ObjectViewModel<PaymentTiming>> PaymentTimingsVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<PaymentTiming>, PaymentTiming>(LoanDetails.PaymentTimings); } }

        #endregion

        #region Member Vars

        #endregion

        #region Constructors/Cleanup
        public LoanDetailsViewModel(LoanDetails loanDetails) : base(loanDetails) { }

        #endregion

        #region Event Handlers:
        #endregion

        #region Public methods:

        #endregion

        #region Private methods:

        /// <summary>
        /// FinancedAssetDetailsViewModel overrides this, raising its own notices before calling
        /// here. ForecastVM.ValuesChanged runs last, after every loan field has been re-announced.
        /// </summary>
        protected virtual void RefreshData()
        {
            OnPropertyChanged(() => Term);
            OnPropertyChanged(() => LoanPrincipal);
            OnPropertyChanged(() => InterestRate);
            OnPropertyChanged(() => Payment);
            OnPropertyChanged(() => IsPeriodStartEnabled);
            OnPropertyChanged(() => SelectedIndex);
            OnPropertyChanged(() => CanHaveBalloonPayment);
            OnPropertyChanged(() => CanHaveBulletPayment);
            OnPropertyChanged(() => CanHaveHolidayPeriod);
            OnPropertyChanged(() => CanHaveDepositPayment);
            OnPropertyChanged(() => HasBulletPayment);
            OnPropertyChanged(() => HasBalloonPayment);
            OnPropertyChanged(() => HasHolidayPeriod);
            OnPropertyChanged(() => HasDepositPayment);
            OnPropertyChanged(() => ShowDeposit);
            OnPropertyChanged(() => ShowDepositPayment);
            OnPropertyChanged(() => ShowBullet);
            OnPropertyChanged(() => ShowBulletPayment);
            OnPropertyChanged(() => DepositPayment);
            OnPropertyChanged(() => BulletPayment);
            OnPropertyChanged(() => BalloonPayment);
            OnPropertyChanged(() => MonthsHoliday);
            OnPropertyChanged(() => MonthsBulletDelay);

            ForecastVM.ValuesChanged();
        }
        #endregion

        #region Internal Methods:
        #endregion
    }
}
