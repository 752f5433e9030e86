namespace Dalrilia.DataAccessLayer
{
    /// <summary>Removing values stored twice.</summary>
    public static partial class DalriliaDb
    {
        /// <summary>Keeps one row of each record, budget, currency and period in the forecast's values.</summary>
        public static int DeleteDuplicateValues(int forecastId)
        {
            return Execute(Tree("t.ForecastID = @forecast") + ", Numbered AS (SELECT ROW_NUMBER() OVER (PARTITION BY v.NodeID, v.BudgetID, v.CurrencyID, v.PeriodIndex ORDER BY (SELECT 0)) AS Copy" +
                " FROM Value v WHERE v.NodeID IN (SELECT ID FROM Tree)) DELETE FROM Numbered WHERE Copy > 1", "@forecast", forecastId);
        }
    }
}
