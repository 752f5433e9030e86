namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class LoanDetails : ForecastEntity
    {
        public LoanDetails(params object[] args)
        {
        }

        public dynamic BalloonPayment { get; set; }

        public dynamic BulletPayment { get; set; }

        public bool CanHaveBalloonPayment { get; set; }

        public bool CanHaveBulletPayment { get; set; }

        public bool CanHaveDepositPayment { get; set; }

        public bool CanHaveHolidayPeriod { get; set; }

        public dynamic DepositPayment { get; set; }

        public bool HasBalloonPayment { get; set; }

        public bool HasBulletPayment { get; set; }

        public bool HasDepositPayment { get; set; }

        public bool HasHolidayPeriod { get; set; }

        public decimal InterestRate { get; set; }

        public InterestType InterestType { get; set; }

        public dynamic InterestTypes { get; set; }

        public bool IsNewLoan { get; set; }

        public dynamic LoanBalance { get; set; }

        public string LoanBalanceLabel { get; set; }

        public int LoanDrawdownPeriodIndex { get; set; }

        public int? MonthsBulletDelay { get; set; }

        public int MonthsHoliday { get; set; }

        public dynamic Payment { get; set; }

        public dynamic PaymentFrequencies { get; set; }

        public dynamic PaymentFrequency { get; set; }

        public PaymentTiming PaymentTiming { get; set; }

        public dynamic PaymentTimings { get; set; }

        public int Term { get; set; }
    }
}
