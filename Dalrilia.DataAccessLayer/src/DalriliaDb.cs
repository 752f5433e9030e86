namespace Dalrilia.DataAccessLayer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>
    /// The forecast store on SQL Server, through DalriliaDb_SQL2008. Written from its callers alone
    /// (the product's schema is not here): Seed makes the plainest schema the calls need (Node, Forecast, Budget,
    /// Record, Value, Label, GLAccountSectionMapping, Consolidation, ConsolidationMember, UserAccount, UserGroup, UserMembership, DatabaseVersion); every value goes in as a parameter; a report view is the
    /// value of each record of the forecast (below the chosen section), one column a period (a tab is twelve periods); a value's
    /// budget is its forecast's budget of its kind (the Budget table numbers them), so a budget's id tells the forecast; the profit
    /// and loss and balance sheet views take the records of their statement (NodeTypeCategory.StatementNodeType; the profit and
    /// loss every record outside the balance sheet), the others every record of the forecast.
    /// </summary>
    public static partial class DalriliaDb
    {
        private const string Schema =
            "IF OBJECT_ID('Node') IS NULL CREATE TABLE Node (ID int IDENTITY PRIMARY KEY, ParentID int NULL, NodeType int NOT NULL, Name nvarchar(255) NOT NULL, OrderIndex int NOT NULL DEFAULT 0);" +
            "IF OBJECT_ID('Forecast') IS NULL CREATE TABLE Forecast (ID int PRIMARY KEY, UserID int NULL, ForecastStartDate datetime NULL, CurrentActualsIndex int NOT NULL DEFAULT 0, NumberOfYears int NOT NULL DEFAULT 0, PeriodFrequency int NULL, CycleFrequency int NULL);" +
            "IF OBJECT_ID('Budget') IS NULL CREATE TABLE Budget (ID int IDENTITY PRIMARY KEY, ForecastID int NOT NULL, NodeType int NOT NULL);" +
            "IF OBJECT_ID('Record') IS NULL CREATE TABLE Record (ID int PRIMARY KEY, CurrencyNodeID int NULL, BankNodeID int NULL, SalesTaxRateNodeID int NULL, DerivationType int NULL," +
            " RecordCode01 nvarchar(255) NULL, RecordCode02 nvarchar(255) NULL, RecordCode03 nvarchar(255) NULL, FullGLCode nvarchar(255) NULL);" +
            "IF OBJECT_ID('Value') IS NULL CREATE TABLE Value (NodeID int NOT NULL, BudgetID int NOT NULL, CurrencyID int NULL, PeriodIndex int NOT NULL, Value decimal(19,4) NOT NULL);" +
            "IF OBJECT_ID('Label') IS NULL CREATE TABLE Label (English nvarchar(255) NOT NULL, Culture nvarchar(16) NOT NULL, Text nvarchar(255) NOT NULL);" +
            "IF OBJECT_ID('GLAccountSectionMapping') IS NULL CREATE TABLE GLAccountSectionMapping (IntegrationMappingID int NOT NULL, GLAccountID nvarchar(64) NULL, GLAccountCode nvarchar(64) NULL, GLAccountName nvarchar(255) NULL, ParentCode nvarchar(64) NULL, Level nvarchar(16) NULL, Postable nvarchar(8) NULL, ForecastSectionType int NOT NULL);" +
            "IF OBJECT_ID('Consolidation') IS NULL CREATE TABLE Consolidation (ID int PRIMARY KEY, ConsolidationType int NOT NULL);" +
            "IF OBJECT_ID('ConsolidationMember') IS NULL CREATE TABLE ConsolidationMember (ConsolidationID int NOT NULL, ForecastID int NOT NULL, MinorityInterest decimal(19,4) NOT NULL, AssociateInterest decimal(19,4) NOT NULL);" +
            "IF OBJECT_ID('UserAccount') IS NULL CREATE TABLE UserAccount (ID int PRIMARY KEY, Guid uniqueidentifier NOT NULL, Password nvarchar(64) NULL, UserType int NOT NULL);" +
            "IF OBJECT_ID('UserGroup') IS NULL CREATE TABLE UserGroup (ID int PRIMARY KEY, Guid uniqueidentifier NOT NULL, IsActive bit NOT NULL);" +
            "IF OBJECT_ID('UserMembership') IS NULL CREATE TABLE UserMembership (UserID int NOT NULL, UserGroupID int NOT NULL);" +
            "IF NOT EXISTS (SELECT * FROM Node WHERE NodeType = @user AND Name = @builtIn) BEGIN INSERT INTO Node (ParentID, NodeType, Name, OrderIndex) VALUES (NULL, @user, @builtIn, 0);" +
            " INSERT INTO UserAccount (ID, Guid, Password, UserType) VALUES (SCOPE_IDENTITY(), NEWID(), NULL, @admin) END;" +
            "IF OBJECT_ID('DatabaseVersion') IS NULL CREATE TABLE DatabaseVersion (Version nvarchar(32) NOT NULL);" +
            "IF NOT EXISTS (SELECT * FROM DatabaseVersion) INSERT INTO DatabaseVersion (Version) VALUES (@version);";

        /// <summary>The built-in administrator account every database holds (the user lists hide it; it is in no group).</summary>
        private const string BuiltInUser = "4CASTFIVE";

        /// <summary>A CTE "Paths" of each node's place (NodePath): four digits a level from the top, "/" between, to follow a "Tree" CTE.</summary>
        private const string Paths = ", Paths AS (SELECT ID, CAST(RIGHT('000' + CAST(OrderIndex AS varchar(10)), 4) AS nvarchar(4000)) AS NodePath FROM Node WHERE ParentID IS NULL" +
            " UNION ALL SELECT n.ID, CAST(p.NodePath + '/' + RIGHT('000' + CAST(n.OrderIndex AS varchar(10)), 4) AS nvarchar(4000)) FROM Node n JOIN Paths p ON n.ParentID = p.ID)";

        private static readonly Dictionary<string, DataView> cache = new Dictionary<string, DataView>();

        /// <summary>Creates the tables that are missing, and in a new database notes the client's version and puts the built-in administrator account, with no password until its first log-in.</summary>
        public static void Seed()
        {
            Execute(Schema, "@version", ProgramVersion, "@user", (int)NodeType.User, "@builtIn", BuiltInUser, "@admin", (int)UserType.SystemAdministrator);
        }

        /// <summary>A view over the values of every record, for reporting tools outside Dalrilia.</summary>
        public static void AddThirdPartyViews()
        {
            Execute("IF OBJECT_ID('ThirdPartyValues') IS NULL EXEC('CREATE VIEW ThirdPartyValues AS SELECT n.ID AS NodeID, n.Name, n.NodeType, v.BudgetID, v.CurrencyID, v.PeriodIndex, v.Value FROM Value v JOIN Node n ON n.ID = v.NodeID')");
        }

        public static void RemoveThirdPartyViews()
        {
            Execute("IF OBJECT_ID('ThirdPartyValues') IS NOT NULL DROP VIEW ThirdPartyValues");
        }

        /// <summary>Forgets the report views read so far.</summary>
        public static void ClearCache()
        {
            cache.Clear();
        }

        public static void ReindexDB()
        {
            Execute("ALTER INDEX ALL ON Node REBUILD; ALTER INDEX ALL ON Forecast REBUILD; ALTER INDEX ALL ON Record REBUILD");
        }

        /// <summary>Every node of the tree (users and groups aside), parents first, with its parent, type, name and place (and a record's codes).</summary>
        public static DataTable GetNodes()
        {
            return Query("SELECT n.ID, n.ParentID, n.NodeType, n.Name, n.OrderIndex, r.RecordCode01, r.RecordCode02, r.RecordCode03, r.FullGLCode FROM Node n LEFT JOIN Record r ON r.ID = n.ID" +
                " WHERE n.NodeType NOT IN (@user, @group) ORDER BY n.ParentID, n.OrderIndex", "@user", (int)NodeType.User, "@group", (int)NodeType.UserGroup);
        }

        /// <summary>The values kept in the forecast's budgets (NodeID, BudgetID, CurrencyID, PeriodIndex, Value), as SaveValues wrote them.</summary>
        public static DataTable GetValues(int forecastId)
        {
            return Query("SELECT v.NodeID, v.BudgetID, v.CurrencyID, v.PeriodIndex, v.Value FROM Value v JOIN Budget b ON b.ID = v.BudgetID WHERE b.ForecastID = @forecast", "@forecast", forecastId);
        }

        /// <summary>The forecasts the user may open (or that belong to nobody): NodeId, Name, Type, ForecastStartDate, CurrentActualsIndex.</summary>
        public static DataView GetForecastList(int? userId)
        {
            return Query("SELECT n.ID AS NodeId, n.Name, n.NodeType AS Type, f.ForecastStartDate, f.CurrentActualsIndex FROM Node n JOIN Forecast f ON f.ID = n.ID WHERE f.UserID IS NULL OR f.UserID = @user ORDER BY n.Name",
                "@user", userId).DefaultView;
        }

        public static DataView GetExportForecastList(int? userId)
        {
            return GetForecastList(userId);
        }

        public static string GetTableName(IDbTable table)
        {
            return table.GetType().Name;
        }

        /// <summary>The named columns of the row with the id.</summary>
        public static object[] GetEntityProperty(int? id, string table, string[] columns)
        {
            DataTable row = Query("SELECT " + string.Join(", ", columns.Select(Quote)) + " FROM " + Quote(table) + " WHERE ID = @id", "@id", id);
            return row.Rows.Count == 0 ? new object[columns.Length] : row.Rows[0].ItemArray;
        }

        /// <summary>Sets one column of the rows whose key column holds the key; true when a row changed.</summary>
        public static bool Save(string table, string column, object value, string keyColumn, string key)
        {
            return Execute("UPDATE " + Quote(table) + " SET " + Quote(column) + " = @value WHERE " + Quote(keyColumn) + " = @key", "@value", value, "@key", key) > 0;
        }

        public static int? GetCurrencyNodeId(int? recordId)
        {
            return Scalar("SELECT CurrencyNodeID FROM Record WHERE ID = @id", "@id", recordId) as int?;
        }

        public static int? GetBankAccountNodeId(int? recordId)
        {
            return Scalar("SELECT BankNodeID FROM Record WHERE ID = @id", "@id", recordId) as int?;
        }

        public static int? GetSalesTaxRateNodeId(int? recordId)
        {
            return Scalar("SELECT SalesTaxRateNodeID FROM Record WHERE ID = @id", "@id", recordId) as int?;
        }

        /// <summary>How the record's values are derived; UNKNOWN when none is stored.</summary>
        public static NodeType GetDerivationType(int? recordId, NodeType budgetDataType)
        {
            object type = Scalar("SELECT DerivationType FROM Record WHERE ID = @id", "@id", recordId);
            return type is int ? (NodeType)(int)type : NodeType.UNKNOWN;
        }

        /// <summary>The records that point at the node as their currency, bank account or sales tax rate.</summary>
        public static List<int> GetReferenceNodeIds(IDbTable node)
        {
            return Query("SELECT ID FROM Record WHERE CurrencyNodeID = @id OR BankNodeID = @id OR SalesTaxRateNodeID = @id", "@id", node.Id)
                .Rows.Cast<DataRow>().Select(r => (int)r[0]).ToList();
        }

        /// <summary>The section's records in its forecast's budget of that kind and the currency (none for values kept without one), for the tab's periods.</summary>
        public static DataView GetSectionDataView(int? sectionId, int? currencyId, NodeType budgetType, int index, params NodeType[] budgetDataTypes)
        {
            return Values(false, "t.TopID = @top", "AND (v.CurrencyID = @currency OR (v.CurrencyID IS NULL AND @currency IS NULL)) AND v.BudgetID IN (SELECT ID FROM Budget WHERE NodeType = @budgetType)",
                index * 12, index * 12 + 11, 1, "@top", sectionId, "@currency", currencyId, "@budgetType", (int)NodeTypeCategory.BudgetKind(budgetType));
        }

        /// <summary>A report's records: those of its statement in the budget's forecast, with their values in the budget; kept until refresh or ClearCache.</summary>
        public static DataView GetSectionDataView(NodeType reportType, int? budgetId, int frequencyId, int index, bool refresh)
        {
            string key = reportType + "/" + budgetId + "/" + frequencyId + "/" + index;
            DataView view;
            if (refresh || !cache.TryGetValue(key, out view))
            {
                cache[key] = view = ForecastValues(reportType, budgetId, index * 12, index * 12 + 11, true);
            }

            return view;
        }

        /// <summary>
        /// The actuals-entry grid of the budget's forecast: the records of the category's statement (the profit and loss, the
        /// balance sheet), else those below its nodes (adjustment folders), with the nodes that hold them. A row a node, in tree
        /// order, as the grid's readers take it: NodePath (the place of each node from the forecast down, four digits each,
        /// "/" between), Name, NodeType, Id; for a record RecordNodeId, its codes, the node of the budget data it enters
        /// (BudgetDataNodeId, BudgetDataType) and LocalCurrency, its value for the period in the budget; Mul 1 and Pos false,
        /// as the model keeps no sign of its own for a record.
        /// </summary>
        public static DataView GetEntryDataView(NodeType category, int periodIndex, int? budgetId)
        {
            return Query(Tree((NodeTypeCategory.StatementNodeType(category) == null ? "t.TopType = @type" : StatementFilter(category)) + " AND t.ForecastID = (SELECT ForecastID FROM Budget WHERE ID = @budget)") + Paths +
                " SELECT p.NodePath, n.Name, n.NodeType, n.ID AS Id, r.ID AS RecordNodeId, b.ID AS BudgetDataNodeId, b.NodeType AS BudgetDataType, CAST(0 AS bit) AS Pos, 1 AS Mul," +
                " CASE WHEN r.ID IS NULL THEN NULL ELSE (SELECT ISNULL(SUM(v.Value), 0) FROM Value v WHERE v.NodeID = n.ID AND v.BudgetID = @budget AND v.PeriodIndex = @period) END AS LocalCurrency," +
                " r.RecordCode01, r.RecordCode02, r.RecordCode03 FROM Tree t JOIN Node n ON n.ID = t.ID JOIN Paths p ON p.ID = n.ID LEFT JOIN Record r ON r.ID = n.ID" +
                " LEFT JOIN Node b ON b.ParentID = r.ID AND b.NodeType = @budgetData WHERE n.NodeType <> @budgetData ORDER BY p.NodePath",
                "@type", (int)category, "@balanceSheet", (int)NodeType.BalanceSheetRecord, "@budget", budgetId, "@period", periodIndex, "@budgetData", (int)NodeType.BudgetData).DefaultView;
        }

        public static DataView GetPnlSummaryDataView(int? budgetId, int currencyId, int index, object frequency)
        {
            return ForecastValues(NodeType.PROFITANDLOSS, budgetId, index * 12, index * 12 + 11);
        }

        public static DataView GetBalanceSheetSummaryDataView(int? budgetId, int currencyId, int index, object frequency)
        {
            return ForecastValues(NodeType.BALANCESHEET, budgetId, index * 12, index * 12 + 11);
        }

        /// <summary>The records of the view's statement (all where it names none) in the budget's forecast, with their values in the budget for the periods (and their places, for a report).</summary>
        private static DataView ForecastValues(NodeType viewType, int? budgetId, int firstPeriod, int lastPeriod, bool places = false)
        {
            return Values(places, StatementFilter(viewType), "AND v.BudgetID = @budget", firstPeriod, lastPeriod, 1, "@budget", budgetId, "@balanceSheet", (int)NodeType.BalanceSheetRecord);
        }

        /// <summary>
        /// The tree filter of the records of the view's statement: the balance sheet's below or at its nodes (@balanceSheet), the
        /// profit and loss's every record of the forecast outside the balance sheet, else all the forecast's records.
        /// </summary>
        private static string StatementFilter(NodeType viewType)
        {
            switch (NodeTypeCategory.StatementNodeType(viewType))
            {
                case NodeType.BalanceSheetRecord:
                    return "t.TopType = @balanceSheet";
                case NodeType.ProfitAndLossRecord:
                    return "t.TopID = t.ForecastID AND NOT EXISTS (SELECT 1 FROM Below s WHERE s.ID = t.ID AND s.TopType = @balanceSheet)";
                default:
                    return "t.TopID = t.ForecastID";
            }
        }

        /// <summary>The balance sheet's total at the period, in the currency (none for values kept without one): zero when it balances.</summary>
        public static decimal GetBalanceSheetDifference(int? budgetId, int? currencyId, int periodIndex)
        {
            object sum = Scalar(Tree(StatementFilter(NodeType.BALANCESHEET)) + " SELECT SUM(v.Value) FROM Value v JOIN Tree t ON t.ID = v.NodeID WHERE v.BudgetID = @budget" +
                " AND (v.CurrencyID = @currency OR (v.CurrencyID IS NULL AND @currency IS NULL)) AND v.PeriodIndex = @period",
                "@balanceSheet", (int)NodeType.BalanceSheetRecord, "@budget", budgetId, "@currency", currencyId, "@period", periodIndex);
            return sum is decimal ? (decimal)sum : 0m;
        }

        /// <summary>
        /// The records of the view's statement (all where it names none) of the chosen forecasts in their budgets of the kind:
        /// format 0 a column a period, 1 a column a year (twelve periods), 2 one total column.
        /// </summary>
        public static DataView GetForecastViewExportData(NodeType viewType, int format, NodeType budgetType, params int[] forecastIds)
        {
            List<object> parameters = new List<object> { "@budgetType", (int)NodeTypeCategory.BudgetKind(budgetType), "@balanceSheet", (int)NodeType.BalanceSheetRecord };
            string ids = string.Join(", ", forecastIds.Select((id, i) => "@f" + i));
            for (int i = 0; i < forecastIds.Length; i++)
            {
                parameters.Add("@f" + i);
                parameters.Add(forecastIds[i]);
            }

            return Values(false, StatementFilter(viewType) + " AND t.ForecastID IN (" + (ids.Length == 0 ? "NULL" : ids) + ")",
                "AND v.BudgetID IN (SELECT ID FROM Budget WHERE NodeType = @budgetType)", 0, int.MaxValue, format == 0 ? 1 : format == 1 ? 12 : int.MaxValue, parameters.ToArray());
        }

        /// <summary>
        /// Rows NodeId, Name, then one column of summed values for each group of periods. With places, as the report grids read
        /// them: NodeId, NodePath, Name, NodeType, BudgetDataType (of the budget data the record is entered in), RecordNodeId, then
        /// the periods, in tree order.
        /// </summary>
        private static DataView Values(bool places, string topFilter, string valueFilter, int firstPeriod, int lastPeriod, int periodsPerColumn, params object[] parameters)
        {
            DataTable read = Query(Tree(topFilter) + Paths + " SELECT n.ID, p.NodePath, n.Name, n.NodeType, (SELECT MAX(b.NodeType) FROM Node b WHERE b.ParentID = n.ID AND b.NodeType = @budgetData) AS BudgetDataType," +
                " r.ID AS RecordNodeId, v.PeriodIndex, SUM(v.Value) AS Value FROM Tree t JOIN Node n ON n.ID = t.ID JOIN Paths p ON p.ID = n.ID JOIN Value v ON v.NodeID = n.ID LEFT JOIN Record r ON r.ID = n.ID" +
                " WHERE v.PeriodIndex BETWEEN @first AND @last " + valueFilter + " GROUP BY n.ID, p.NodePath, n.Name, n.NodeType, r.ID, n.OrderIndex, v.PeriodIndex ORDER BY " + (places ? "p.NodePath" : "n.OrderIndex, n.ID"),
                parameters.Concat(new object[] { "@first", firstPeriod, "@last", lastPeriod, "@budgetData", (int)NodeType.BudgetData }).ToArray());
            DataTable view = new DataTable();
            string[] columns = places ? new[] { "NodeId", "NodePath", "Name", "NodeType", "BudgetDataType", "RecordNodeId" } : new[] { "NodeId", "Name" };
            foreach (string column in columns)
            {
                view.Columns.Add(column, column == "NodePath" || column == "Name" ? typeof(string) : typeof(int));
            }

            foreach (DataRow row in read.Rows)
            {
                string column = "P" + ((int)row["PeriodIndex"] - firstPeriod) / periodsPerColumn;
                if (!view.Columns.Contains(column))
                {
                    view.Columns.Add(column, typeof(decimal)).DefaultValue = 0m;
                }

                DataRow line = view.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["NodeId"] == (int)row["ID"]) ?? view.Rows.Add(columns.Select(c => row[c == "NodeId" ? "ID" : c]).ToArray());
                line[column] = (line[column] is decimal ? (decimal)line[column] : 0m) + (decimal)row["Value"];
            }

            return view.DefaultView;
        }

        /// <summary>A CTE "Tree" of the chosen top nodes and the nodes below them (ID, TopID, TopType, ForecastID).</summary>
        private static string Tree(string topFilter)
        {
            return "WITH Up AS (SELECT ID, ParentID, ID AS ForecastID FROM Node WHERE ParentID IS NULL UNION ALL SELECT n.ID, n.ParentID, u.ForecastID FROM Node n JOIN Up u ON n.ParentID = u.ID)," +
                " Tops AS (SELECT n.ID, n.NodeType, u.ForecastID FROM Node n JOIN Up u ON u.ID = n.ID)," +
                " Below AS (SELECT p.ID, p.ID AS TopID, p.NodeType AS TopType, p.ForecastID FROM Tops p" +
                " UNION ALL SELECT n.ID, b.TopID, b.TopType, b.ForecastID FROM Node n JOIN Below b ON n.ParentID = b.ID)," +
                " Tree AS (SELECT * FROM Below t WHERE " + topFilter + ")";
        }

        private static string Quote(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        internal static object Scalar(string sql, params object[] parameters)
        {
            return Run(sql, parameters, command =>
            {
                object value = command.ExecuteScalar();
                return value is DBNull ? null : value;
            });
        }

        private static int Execute(string sql, params object[] parameters)
        {
            return Run(sql, parameters, command => command.ExecuteNonQuery());
        }

        private static DataTable Query(string sql, params object[] parameters)
        {
            return Run(sql, parameters, command =>
            {
                DataTable table = new DataTable();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }

                return table;
            });
        }

        /// <summary>Runs the SQL on the database in use, with the name/value pairs as its parameters.</summary>
        private static T Run<T>(string sql, object[] parameters, Func<SqlCommand, T> read)
        {
            provider = provider ?? (DalriliaDb_SQL2008)Activator.CreateInstance(providerType);
            using (SqlConnection connection = provider.Open(DatabaseDetails))
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < parameters.Length; i += 2)
                {
                    command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
                }

                return read(command);
            }
        }
    }
}
