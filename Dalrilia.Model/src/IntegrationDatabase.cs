namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Data.SqlClient;
    using Dalrilia.Common;
    using Xero.NetStandard.OAuth2.Models;

    /// <summary>
    /// A forecast's accounting-system database, reached through the integration settings'
    /// connection string on SQL Server. Written from its callers alone: the accounting systems'
    /// own tables are not known here, so the queries that would read them (accounts, balances,
    /// periods, sections, segments, branches) find nothing and the choices that rest on them stay
    /// off; a company is one of the server's databases. Signing in to Xero, a cloud service that
    /// is not here, is refused (see README).
    /// </summary>
    public class IntegrationDatabase : IIntegrationDatabase
    {
        private string connectionString;

        /// <summary>The settings whose connection string the database is reached through.</summary>
        public ForecastIntegrationSettings Settings { get; set; }

        public bool CanMapPeriods => false;

        public bool CanSelectBranch => false;

        public bool CanSelectCompany => true;

        public bool CanSelectSegmentSettings => false;

        public bool CanSelectStartDate => false;

        public bool CanSelectSubsectionAsFolder => false;

        /// <summary>The connection string (as set, else the settings').</summary>
        public string ConnectionString
        {
            get { return connectionString ?? (Settings == null ? null : Settings.DbConnectionString); }
            set { connectionString = value; }
        }

        public string DatabaseName { get; set; }

        public List<string> Dimensions { get; set; } = new List<string>();

        public bool IsAuthenitcated => false;

        public bool IsHanaDatabase { get; set; }

        public bool IsTenantLoaded => Tenants.Count > 0;

        public bool IsTokenAvailable => false;

        public Tenant SelectedTenant { get; private set; }

        public List<Tenant> Tenants { get; } = new List<Tenant>();

        /// <summary>Whether the database can be reached; if not, the message says why.</summary>
        public virtual bool TestConnection(ref string message)
        {
            try
            {
                using (SqlConnection connection = Open())
                {
                    message = "Connection OK";
                    return true;
                }
            }
            catch (Exception ex) when (ex is SqlException || ex is ArgumentException || ex is InvalidOperationException)
            {
                message = ex.Message;
                return false;
            }
        }

        /// <summary>The companies: the databases on the connection's server.</summary>
        public List<string> GetCompanyList()
        {
            using (SqlConnection connection = Open())
            {
                return DataAccessLayer.SqlServerInfo.GetDatabaseNames(connection, 4);
            }
        }

        /// <summary>The dimension at the index, or null.</summary>
        public string GetDimention(int index)
        {
            return index >= 0 && index < Dimensions.Count ? Dimensions[index] : null;
        }

        public List<string> GetBankAccounts() => new List<string>();

        public List<string> GetBrachList() => new List<string>();

        public ObservableCollection<Branches> GetBranchesList() => new ObservableCollection<Branches>();

        public DataView GetBranchView() => new DataTable().DefaultView;

        public List<IntegrationSegment> GetCostCenters(int forecastNodeId) => new List<IntegrationSegment>();

        public List<IntegrationSegment> GetDepartments(int forecastNodeId) => new List<IntegrationSegment>();

        public DataView GetGLAccounts(string filter, int? forecastNodeId = null, string options = null) => new DataTable().DefaultView;

        public DataView GetGLAccountsBalance(string code, string periodFilter, int frequency) => new DataTable().DefaultView;

        public DataView GetGLBankAccounts(string date, string filter) => new DataTable().DefaultView;

        public DataView GetGLChildAccounts(string parentCode, int? forecastNodeId = null, string filter = null) => new DataTable().DefaultView;

        /// <summary>A GL code's value for the period: nothing is posted where no ledger is known.</summary>
        public decimal GetGLPeriodValue(string period, string code, string filter, bool isBalanceSheet, bool isOpening, string recordCode02, NodeType nodeType) => 0m;

        public List<string> GetIntegrationPeriods() => new List<string>();

        public List<Range<int>> GetSections(bool allSections = false) => new List<Range<int>>();

        public List<IntegrationSegment> GetSegments() => new List<IntegrationSegment>();

        public ObservableCollection<Segment> GetSegments(int? forecastNodeId) => new ObservableCollection<Segment>();

        public ObservableCollection<SegmentValues> GetSegmentValues(string segmentId, int? forecastNodeId) => new ObservableCollection<SegmentValues>();

        public ObservableCollection<SubAccount> GetSubAccountList(int? forecastNodeId) => new ObservableCollection<SubAccount>();

        /// <summary>The segment choice is kept nowhere, as the accounting system's tables are not known.</summary>
        public void SaveIntegrationSegements(int forecastNodeId, string segmentId, bool selected)
        {
        }

        public void GetAuthenticated(Forecast forecast)
        {
            throw new InvalidOperationException("Signing in to Xero is not available here.");
        }

        public void GetTokens()
        {
            throw new InvalidOperationException("Signing in to Xero is not available here.");
        }

        /// <summary>Loads the tenants of the signed-in connection: none, as nobody is signed in.</summary>
        public void GetConnections()
        {
            Tenants.Clear();
        }

        public void SetSelectedTenants(Tenant tenant)
        {
            SelectedTenant = tenant;
        }

        public void DisconnectConnecitons()
        {
            Tenants.Clear();
            SelectedTenant = null;
        }

        /// <summary>An open connection to the database, the chosen company's where one is named.</summary>
        private SqlConnection Open()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConnectionString ?? string.Empty);
            if (!string.IsNullOrEmpty(DatabaseName))
            {
                builder.InitialCatalog = DatabaseName;
            }

            SqlConnection connection = new SqlConnection(builder.ConnectionString);
            try
            {
                connection.Open();
                return connection;
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }
    }

    /// <summary>A Xero organisation's data (the Xero tree reads its access token): Xero is a cloud service that is not here, so it is never reached.</summary>
    public partial class XeroDatabase : IntegrationDatabase
    {
        public override bool TestConnection(ref string message)
        {
            message = "Connecting to Xero is not available here.";
            return false;
        }
    }
}
