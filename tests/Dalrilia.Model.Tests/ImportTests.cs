using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;
using Xunit;

namespace Dalrilia.Model.Tests
{
    public class ImportTests
    {
        [Fact]
        public void ForecastDataImport_FindsEachNamedForecastAndMatchesTheFullGLCodeWhenAsked()
        {
            Budget actuals = new Budget { NodeType = NodeType.Actuals };
            Currency pound = new Currency();
            StandardForecast shop = new StandardForecast { Budgets = new List<Budget> { actuals }, LocalCurrency = pound };
            shop.Node = new Node { Name = "Corner Shop", ForecastEntity = shop };
            Record rent = new Record { RecordCode01 = "4000", FullGLCode = "4000-10", DisplayedBudgetData = new List<BudgetData> { new BudgetData() } };
            rent.Node = new Node { Name = "Rent", ForecastEntity = rent };
            shop.Node.AddChild(rent.Node);
            Node.ROOT.AddChild(shop.Node);

            DataTable sheet = new DataTable("Data 0");
            foreach (string column in new[] { "Forecast", "Code", "P1", "P2" })
                sheet.Columns.Add(column, typeof(string));
            sheet.Rows.Add("corner shop", "4000", "1", "1");
            sheet.Rows.Add("CORNER SHOP", "4000-10", "20", "30");
            sheet.Rows.Add("Warehouse", "4000-10", "5", "5");
            DataSet data = new DataSet();
            data.Tables.Add(sheet);

            ImportForecastDataExcel import = new ImportForecastDataExcel();
            import.ImportForecastDataFromExcel(data, 6, NodeType.Actuals, true);

            ValueList values = rent.DisplayedBudgetData[0][pound, actuals];
            Assert.Equal(new[] { 20m, 30m }, new[] { values[6], values[7] });
            Assert.Equal(new[] { 2, 1 }, new[] { import.TotalForecastCount, import.ForecastCount });
            shop.Node.DeleteTree();
        }
    }
}
