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
        public Sage50AccountsWrapper(params object[] args)
        {
        }

        public List<decimal> BankAccounts(params object[] args)
        {
            return new List<decimal>();
        }

        public List<Range<int>> CharOfAccounts { get; set; }

        public static string Default_Sage50_2016_BasePath { get; set; }

        public List<dynamic> FixedAssets(params object[] args)
        {
            return new List<dynamic>();
        }

        public static List<dynamic> GetChartOfAccountsList(params object[] args)
        {
            return new List<dynamic>();
        }

        public static decimal GetGLPeriodValue(params object[] args)
        {
            return 0m;
        }

        public static dynamic IntegrationPeriods { get; set; }

        public List<IntegrationRecordInfo> NominalRecords(params object[] args)
        {
            return new List<IntegrationRecordInfo>();
        }

        public List<Range<int>> Sections { get; set; } = new List<Range<int>>();

        public static bool TestConnection(params object[] args)
        {
            return false;
        }
    }
}
