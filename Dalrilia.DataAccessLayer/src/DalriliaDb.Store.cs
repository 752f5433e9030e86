namespace Dalrilia.DataAccessLayer
{
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Writing the tree and its values (the plainest schema that Seed makes).</summary>
    public static partial class DalriliaDb
    {
        /// <summary>Adds the node (no id yet) or updates it; returns its id.</summary>
        public static int SaveNode(int? id, int? parentId, NodeType nodeType, string name, int orderIndex)
        {
            if (id.HasValue)
            {
                Execute("UPDATE Node SET ParentID = @parent, NodeType = @type, Name = @name, OrderIndex = @order WHERE ID = @id",
                    "@parent", parentId, "@type", (int)nodeType, "@name", name, "@order", orderIndex, "@id", id);
                return id.Value;
            }

            return (int)(decimal)Scalar("INSERT INTO Node (ParentID, NodeType, Name, OrderIndex) VALUES (@parent, @type, @name, @order); SELECT SCOPE_IDENTITY()",
                "@parent", parentId, "@type", (int)nodeType, "@name", name, "@order", orderIndex);
        }

        /// <summary>Keeps the forecast's row (its start date, actuals period, years and frequencies), by which the forecast lists find it.</summary>
        public static void SaveForecast(int id, System.DateTime? startDate, int currentActualsIndex, int numberOfYears, int? periodFrequency, int? cycleFrequency)
        {
            Execute("DELETE FROM Forecast WHERE ID = @id; INSERT INTO Forecast (ID, ForecastStartDate, CurrentActualsIndex, NumberOfYears, PeriodFrequency, CycleFrequency) VALUES (@id, @start, @actuals, @years, @period, @cycle)",
                "@id", id, "@start", startDate, "@actuals", currentActualsIndex, "@years", numberOfYears, "@period", periodFrequency, "@cycle", cycleFrequency);
        }

        /// <summary>Removes the node, with its forecast (and budgets, and as a consolidation or its forecast), record row (and its budget data's node), user or group (and memberships) and its values.</summary>
        public static void DeleteNode(int id)
        {
            Execute("DELETE FROM Value WHERE NodeID = @id; DELETE FROM Record WHERE ID = @id; DELETE FROM Budget WHERE ForecastID = @id; DELETE FROM Forecast WHERE ID = @id;" +
                " DELETE FROM ConsolidationMember WHERE ConsolidationID = @id OR ForecastID = @id; DELETE FROM Consolidation WHERE ID = @id;" +
                " DELETE FROM UserMembership WHERE UserID = @id OR UserGroupID = @id; DELETE FROM UserAccount WHERE ID = @id; DELETE FROM UserGroup WHERE ID = @id;" +
                " DELETE FROM Node WHERE ParentID = @id AND NodeType = @budgetData; DELETE FROM Node WHERE ID = @id", "@id", id, "@budgetData", (int)NodeType.BudgetData);
        }

        /// <summary>The id of the forecast's budget of the kind (NodeTypeCategory.BudgetKind), made when it has none yet.</summary>
        public static int GetBudgetId(int forecastId, NodeType budgetType)
        {
            return (int)Scalar("IF NOT EXISTS (SELECT * FROM Budget WHERE ForecastID = @forecast AND NodeType = @kind) INSERT INTO Budget (ForecastID, NodeType) VALUES (@forecast, @kind);" +
                " SELECT ID FROM Budget WHERE ForecastID = @forecast AND NodeType = @kind", "@forecast", forecastId, "@kind", (int)NodeTypeCategory.BudgetKind(budgetType));
        }

        /// <summary>Keeps the record's currency, bank account and sales tax rate nodes and its codes (RecordCode01-03, FullGLCode).</summary>
        public static void SaveRecord(int id, int? currencyNodeId, int? bankNodeId, int? salesTaxRateNodeId, string recordCode01, string recordCode02, string recordCode03, string fullGLCode)
        {
            Execute("DELETE FROM Record WHERE ID = @id; INSERT INTO Record (ID, CurrencyNodeID, BankNodeID, SalesTaxRateNodeID, RecordCode01, RecordCode02, RecordCode03, FullGLCode) VALUES (@id, @currency, @bank, @tax, @code1, @code2, @code3, @fullCode)",
                "@id", id, "@currency", currencyNodeId, "@bank", bankNodeId, "@tax", salesTaxRateNodeId, "@code1", recordCode01, "@code2", recordCode02, "@code3", recordCode03, "@fullCode", fullGLCode);
        }

        /// <summary>Keeps the consolidation's way of matching records and its forecasts (ids) with their minority and associate interests.</summary>
        public static void SaveConsolidation(int id, int consolidationType, IEnumerable<System.Tuple<int, decimal, decimal>> members)
        {
            Execute("DELETE FROM Consolidation WHERE ID = @id; INSERT INTO Consolidation (ID, ConsolidationType) VALUES (@id, @type); DELETE FROM ConsolidationMember WHERE ConsolidationID = @id",
                "@id", id, "@type", consolidationType);
            foreach (System.Tuple<int, decimal, decimal> member in members)
            {
                Execute("INSERT INTO ConsolidationMember (ConsolidationID, ForecastID, MinorityInterest, AssociateInterest) VALUES (@id, @forecast, @minority, @associate)",
                    "@id", id, "@forecast", member.Item1, "@minority", member.Item2, "@associate", member.Item3);
            }
        }

        /// <summary>Each consolidation's way of matching records and its forecasts: ID, ConsolidationType, ForecastID, MinorityInterest, AssociateInterest (no forecast in a row of one that has none).</summary>
        public static System.Data.DataTable GetConsolidations()
        {
            return Query("SELECT c.ID, c.ConsolidationType, m.ForecastID, m.MinorityInterest, m.AssociateInterest FROM Consolidation c LEFT JOIN ConsolidationMember m ON m.ConsolidationID = c.ID");
        }

        /// <summary>Replaces the node's values in the budget and currency by the given ones, by period.</summary>
        public static void SaveValues(int nodeId, int budgetId, int? currencyId, IDictionary<int, decimal> values)
        {
            Execute("DELETE FROM Value WHERE NodeID = @node AND BudgetID = @budget AND (CurrencyID = @currency OR (CurrencyID IS NULL AND @currency IS NULL))",
                "@node", nodeId, "@budget", budgetId, "@currency", currencyId);
            foreach (KeyValuePair<int, decimal> value in values)
            {
                Execute("INSERT INTO Value (NodeID, BudgetID, CurrencyID, PeriodIndex, Value) VALUES (@node, @budget, @currency, @period, @value)",
                    "@node", nodeId, "@budget", budgetId, "@currency", currencyId, "@period", value.Key, "@value", value.Value);
            }
        }
    }
}
