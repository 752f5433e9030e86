/*
 * Holds a loan's settings: amounts, rate, term, payment frequency and timing, and the optional
 * balloon, bullet, deposit and holiday terms with their permission and use flags. Only the three
 * option lists get values when the object is built: interest types and payment timings are read
 * from their enums, and frequencies come from Frequency.ValidPeriodFrequencies. Nothing here
 * checks a Has flag against its CanHave flag or checks any amount.
 */
namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class LoanDetails : ForecastEntity
    {
        /// <summary>
        /// The arguments are ignored, so the other properties start at their defaults.
        /// </summary>
        public LoanDetails(params object[] args)
        {
        }

        public decimal BalloonPayment { get; set; }

        public decimal BulletPayment { get; set; }

        public bool CanHaveBalloonPayment { get; set; }

        public bool CanHaveBulletPayment { get; set; }

        public bool CanHaveDepositPayment { get; set; }

        public bool CanHaveHolidayPeriod { get; set; }

        public decimal DepositPayment { get; set; }

        public bool HasBalloonPayment { get; set; }

        public bool HasBulletPayment { get; set; }

        public bool HasDepositPayment { get; set; }

        public bool HasHolidayPeriod { get; set; }

        public decimal InterestRate { get; set; }

        public InterestType InterestType { get; set; }

        /// <summary>
        /// InterestType declares no members, so this list starts empty.
        /// </summary>
        public List<InterestType> InterestTypes { get; set; } = Enum.GetValues(typeof(InterestType)).Cast<InterestType>().ToList();

        public bool IsNewLoan { get; set; }

        public decimal LoanBalance { get; set; }

        public string LoanBalanceLabel { get; set; }

        public int LoanDrawdownPeriodIndex { get; set; }

        public int? MonthsBulletDelay { get; set; }

        public int MonthsHoliday { get; set; }

        public decimal Payment { get; set; }

        public List<Frequency> PaymentFrequencies { get; set; } = Frequency.ValidPeriodFrequencies;

        public Frequency PaymentFrequency { get; set; }

        public PaymentTiming PaymentTiming { get; set; }

        /// <summary>
        /// One entry for each PaymentTiming value, in declaration order.
        /// </summary>
        public List<PaymentTiming> PaymentTimings { get; set; } = Enum.GetValues(typeof(PaymentTiming)).Cast<PaymentTiming>().ToList();

        public int Term { get; set; }
    }
}
