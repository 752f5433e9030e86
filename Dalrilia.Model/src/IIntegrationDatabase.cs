/*
 * Declares what a connection to an accounting system must offer: flags for the choices it
 * supports, its connection string and database name, reads of GL accounts, balances, periods,
 * sections and segments as lists or data views, and token and tenant handling, whose Tenant type
 * comes from the Xero OAuth2 models. The connection state lives in each implementation, and the
 * interface fixes no order of calls.
 */
namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using Dalrilia.Common;
    using Xero.NetStandard.OAuth2.Models;

    /// <summary>An accounting system's database, which a forecast's actuals are read from.</summary>
    public partial interface IIntegrationDatabase
    {
        /// <summary>
        /// Each Can flag is read-only here, so a caller can ask what an implementation supports but
        /// never change it.
        /// </summary>
        bool CanMapPeriods { get; }

        bool CanSelectBranch { get; }

        bool CanSelectCompany { get; }

        bool CanSelectSegmentSettings { get; }

        bool CanSelectStartDate { get; }

        bool CanSelectSubsectionAsFolder { get; }

        string ConnectionString { get; set; }

        string DatabaseName { get; set; }

        List<string> Dimensions { get; set; }

        void DisconnectConnecitons();

        void GetAuthenticated(Forecast forecast);

        List<string> GetBankAccounts();

        ObservableCollection<Branches> GetBranchesList();

        DataView GetBranchView();

        List<string> GetBrachList();

        List<string> GetCompanyList();

        void GetConnections();

        List<IntegrationSegment> GetCostCenters(int forecastNodeId);

        List<IntegrationSegment> GetDepartments(int forecastNodeId);

        string GetDimention(int index);

        /// <summary>
        /// forecastNodeId and options default to null, so a call may pass the filter alone.
        /// </summary>
        DataView GetGLAccounts(string filter, int? forecastNodeId = null, string options = null);

        DataView GetGLAccountsBalance(string code, string periodFilter, int frequency);

        DataView GetGLBankAccounts(string date, string filter);

        DataView GetGLChildAccounts(string parentCode, int? forecastNodeId = null, string filter = null);

        decimal GetGLPeriodValue(string period, string code, string filter, bool isBalanceSheet, bool isOpening, string recordCode02, NodeType nodeType);

        List<string> GetIntegrationPeriods();

        List<Range<int>> GetSections(bool allSections = false);

        List<IntegrationSegment> GetSegments();

        /// <summary>
        /// GetSegments is overloaded by argument: with none it returns integration segments, and
        /// with a node id (null included) an observable collection of segments.
        /// </summary>
        ObservableCollection<Segment> GetSegments(int? forecastNodeId);

        ObservableCollection<SegmentValues> GetSegmentValues(string segmentId, int? forecastNodeId);

        ObservableCollection<SubAccount> GetSubAccountList(int? forecastNodeId);

        void GetTokens();

        bool IsAuthenitcated { get; }

        bool IsHanaDatabase { get; set; }

        bool IsTenantLoaded { get; }

        bool IsTokenAvailable { get; }

        void SaveIntegrationSegements(int forecastNodeId, string segmentId, bool selected);

        Tenant SelectedTenant { get; }

        void SetSelectedTenants(Tenant tenant);

        List<Tenant> Tenants { get; }

        /// <summary>
        /// The message is passed by ref so an implementation can hand back text beside the bool
        /// result.
        /// </summary>
        bool TestConnection(ref string message);
    }
}
