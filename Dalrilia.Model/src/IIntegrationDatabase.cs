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

        dynamic GetBankAccounts(params object[] args);

        dynamic GetBrachList(params object[] args);

        dynamic GetGLAccounts(params object[] args);

        dynamic GetGLAccountsBalance(params object[] args);

        dynamic GetGLBankAccounts(params object[] args);

        dynamic GetGLChildAccounts(params object[] args);

        dynamic GetIntegrationPeriods(params object[] args);

        dynamic GetSections(params object[] args);

        List<IntegrationSegment> GetSegments(params object[] args);

        bool IsHanaDatabase { get; set; }

        dynamic SaveIntegrationSegements(params object[] args);
    }
}
