namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; methods are not written.</summary>
    public partial class Sage50AccountsWrapper
    {
        public Sage50AccountsWrapper(params object[] args)
        {
        }

        public dynamic BankAccounts(params object[] args)
        {
            throw new NotImplementedException();
        }

        public List<Range<int>> CharOfAccounts { get; set; }

        public static dynamic Default_Sage50_2016_BasePath { get; set; }

        public dynamic FixedAssets(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetChartOfAccountsList(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic GetGLPeriodValue(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic IntegrationPeriods { get; set; }

        public dynamic NominalRecords(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic Sections { get; set; }

        public static dynamic TestConnection(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
