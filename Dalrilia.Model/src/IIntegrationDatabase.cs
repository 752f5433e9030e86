namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial interface IIntegrationDatabase
    {
        string DatabaseName { get; set; }

        List<string> Dimensions { get; set; }

        List<string> GetBankAccounts(params object[] args);

        List<string> GetBrachList(params object[] args);

        System.Data.DataView GetGLAccounts(params object[] args);

        System.Data.DataView GetGLAccountsBalance(params object[] args);

        dynamic GetGLBankAccounts(params object[] args);

        System.Data.DataView GetGLChildAccounts(params object[] args);

        dynamic GetIntegrationPeriods(params object[] args);

        List<Range<int>> GetSections(params object[] args);

        List<IntegrationSegment> GetSegments(params object[] args);

        bool IsHanaDatabase { get; set; }

        void SaveIntegrationSegements(params object[] args);
    }
}
