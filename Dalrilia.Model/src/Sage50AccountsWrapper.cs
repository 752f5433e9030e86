/*
 * Gives an empty or neutral answer to every Sage 50 query: lists come back new and empty, the
 * period value is zero and the connection test fails, whatever path, credentials or version is
 * passed. Only the settable properties hold state, and no method here reads them.
 */
namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>
    /// Reads a Sage 50 Accounts company through Sage's own SDK, a desktop program that is not here:
    /// a plain stand-in that never connects (TestConnection is false) and reads no accounts.
    /// </summary>
    public partial class Sage50AccountsWrapper
    {
        /// <summary>
        /// Ignores its arguments, so every instance starts the same: CharOfAccounts null and
        /// Sections empty.
        /// </summary>
        public Sage50AccountsWrapper(params object[] args)
        {
        }

        public List<decimal> BankAccounts(bool refresh)
        {
            return new List<decimal>();
        }

        public List<Range<int>> CharOfAccounts { get; set; }

        public static string Default_Sage50_2016_BasePath { get; set; }

        public List<decimal> FixedAssets(bool refresh)
        {
            return new List<decimal>();
        }

        public static List<string> GetChartOfAccountsList(string dataPath, string userName, string password, string version)
        {
            return new List<string>();
        }

        /// <summary>
        /// Returns zero for any period and code, so a zero here does not mean a balance was read.
        /// </summary>
        public static decimal GetGLPeriodValue(string dataPath, string userName, string password, string period, string code, string version, bool isBalanceSheet, string chartOfAccounts)
        {
            return 0m;
        }

        /// <summary>
        /// Static, so one list is shared by all callers.
        /// </summary>
        public static List<string> IntegrationPeriods { get; set; } = new List<string>();

        public List<IntegrationRecordInfo> NominalRecords(bool refresh)
        {
            return new List<IntegrationRecordInfo>();
        }

        public List<Range<int>> Sections { get; set; } = new List<Range<int>>();

        public static bool TestConnection(string dataPath, string userName, string password, string version)
        {
            return false;
        }
    }
}
