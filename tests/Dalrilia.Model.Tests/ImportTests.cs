/*
 * Runs the Excel and clipboard imports and the Save As copy against forecasts placed under the
 * shared root node, then reads back the period values that reached each record. The Excel forecast
 * import takes a data set whose sheet holds a forecast name, a record code and one column per
 * period, together with the period to start at. The root node and the node registry are shared, so
 * each test deletes the forecasts it made. The copy tests give nodes fixed ids and register them,
 * so that a copy can be made by id.
 */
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
            Currency pound = new Currency();
            StandardForecast shop = new StandardForecast { LocalCurrency = pound };
            shop.Node = new Node { Name = "Corner Shop", ForecastEntity = shop };
            Record rent = new Record { RecordCode01 = "4000", FullGLCode = "4000-10", DisplayedBudgetData = new List<BudgetData> { new BudgetData() } };
            rent.Node = new Node { Name = "Rent", ForecastEntity = rent };
            shop.Node.AddChild(rent.Node);
            // The shop hangs under the root node, where the import is expected to find it by name.
            Node.ROOT.AddChild(shop.Node);

            DataTable sheet = new DataTable("Data 0");
            foreach (string column in new[] { "Forecast", "Code", "P1", "P2" })
                sheet.Columns.Add(column, typeof(string));
            // This row gives only the short code, so with full GL code matching it must leave the
            // record's values unchanged.
            sheet.Rows.Add("corner shop", "4000", "1", "1");
            sheet.Rows.Add("CORNER SHOP", "4000-10", "20", "30");
            // No forecast is called "Warehouse", so this row counts towards the named forecasts
            // but not towards the found ones.
            sheet.Rows.Add("Warehouse", "4000-10", "5", "5");
            DataSet data = new DataSet();
            data.Tables.Add(sheet);

            ImportForecastDataExcel import = new ImportForecastDataExcel();
            // "Budget" in the dialog asks for NodeType.Budget: the plan, not the what-ifs.
            import.ImportForecastDataFromExcel(data, 6, NodeType.Budget, true);

            ValueList values = rent.DisplayedBudgetData[0][pound, shop.Budgets[0]];
            // The period columns start at 6, so P1 and P2 land in periods 6 and 7, and the other
            // budget stays 0 at period 6.
            Assert.Equal(new[] { 20m, 30m, 0m }, new[] { values[6], values[7], rent.DisplayedBudgetData[0][pound, shop.Budgets[2]][6] });
            // The two spellings of the shop's name count once, which gives two named forecasts,
            // one of them found.
            Assert.Equal(new[] { 2, 1 }, new[] { import.TotalForecastCount, import.ForecastCount });
            // Removes the shop from the shared root node so later tests do not see it.
            shop.Node.DeleteTree();
        }

        [Fact]
        public void RecordsRenamedInTheTree_AreFoundByTheImportsAndTheClipboardUnderTheirNewNames()
        {
            Forecast shop = (Forecast)EntityFactory.CreateEntity(NodeType.FORECAST, Node.ROOT);
            Record rent = (Record)((Section)shop.AddSection()).AddRecord();
            try
            {
                // The explorer's rename sets the node's name.
                shop.Node.Name = "Shop B";
                rent.Node.Name = "Rent";
                DataTable sheet = new DataTable("Data 0");
                foreach (string column in new[] { "Forecast", "Code", "P1", "P2" })
                    sheet.Columns.Add(column, typeof(string));
                // The code column here holds the record's new name.
                sheet.Rows.Add("Shop B", "Rent", "40", "50");
                DataSet data = new DataSet();
                data.Tables.Add(sheet);

                new ImportForecastDataExcel().ImportForecastDataFromExcel(data, 3, NodeType.Budget, false);
                // The clipboard line names the record in lower case, followed by values for
                // periods 0 to 2.
                Importer.ImportFromIntegrationClipboard(shop, "rent\t10\t20\t30");

                ValueList values = rent.DisplayedBudgetData[0][shop.LocalCurrency, shop.Budgets[0]];
                // Both imports write into the same list: the clipboard values at periods 0 to 2
                // and the sheet values from period 3.
                Assert.Equal(new[] { 10m, 20m, 30m, 40m, 50m }, new[] { values[0], values[1], values[2], values[3], values[4] });
            }
            finally
            {
                shop.Delete();
            }
        }

        [Fact]
        public void SaveAsCopy_KeepsTheCodesAndTheCurrency_SoACostImportByGLCodeFindsTheCopysRecords()
        {
            Forecast shop = (Forecast)EntityFactory.CreateEntity(NodeType.FORECAST, Node.ROOT);
            Record rent = (Record)((Section)shop.AddSection()).AddRecord();
            shop.Node.NodeId = 9401;
            // Registering the fixed id lets Importer.Copy find the forecast by 9401.
            Node.Register(shop.Node);
            shop.LocalCurrency.Tla = "EUR";
            rent.RecordCode01 = "4000";
            rent.RecordCode02 = "North";
            rent.FullGLCode = "4000-10";
            // As Save As copies the open forecast.
            Importer.Copy(9401, "Shop copy", true);
            // The copy is expected as a new child of the root node with the given name.
            Node copy = Node.ROOT.Children.Single(n => n.Name == "Shop copy");
            Forecast copied = Forecast.Open(copy);
            try
            {
                DataTable sheet = new DataTable("Costs");
                foreach (string column in new[] { "Code", "P1" })
                    sheet.Columns.Add(column, typeof(string));
                sheet.Rows.Add("4000", "12");
                DataSet data = new DataSet();
                data.Tables.Add(sheet);

                // The cost sheet has only a code column and one period column, with 0 as the start
                // period, and the returned table is expected to have no rows.
                Assert.Empty(new ImportForecastDataExcel().ImportCostDataFromExcel(data, 0, NodeType.Budget).Rows);
                // The copy keeps the forecast, section and record layout, so its record is the
                // first child of the first child.
                Record copiedRent = (Record)copy.Children[0].Children[0].ForecastEntity;
                Assert.Equal(12m, copiedRent.DisplayedBudgetData[0][copied.LocalCurrency, copied.Budgets[0]][0]);
                Assert.Equal(new[] { "EUR", "North", "4000-10" }, new[] { copied.LocalCurrency.Tla, copiedRent.RecordCode02, copiedRent.FullGLCode });
            }
            finally
            {
                copied.Close();
                copied.Delete();
                shop.Delete();
            }
        }

        [Fact]
        public void SaveAsCopyOfAConsolidation_KeepsItsForecastsInterestsAndMatching_SoOpeningTheCopyAddsThemUp()
        {
            Forecast shop = (Forecast)EntityFactory.CreateEntity(NodeType.FORECAST, Node.ROOT);
            Record rent = (Record)((Section)shop.AddSection()).AddRecord();
            Consolidation group = (Consolidation)EntityFactory.CreateEntity(NodeType.CONSOLIDATION, Node.ROOT);
            shop.Node.NodeId = 9501;
            group.Node.NodeId = 9502;
            Node.Register(shop.Node);
            Node.Register(group.Node);
            rent.RecordCode01 = "4000";
            rent.DisplayedBudgetData[0][shop.LocalCurrency, shop.Budgets[0]][0] = 100m;
            // As the consolidation dialog checks the shop and sets its interests and way of matching.
            ForecastConversion member = (ForecastConversion)group.ForecastSelection.GetReferenceTo(shop.Node);
            member.MinorityInterest = 20m;
            member.AssociateInterest = 30m;
            // The returned message is not checked; the call is what takes the shop into the
            // consolidation's forecasts.
            group.isForecastValidForConsolidation(member);
            group.ConsolidationOptions.ConsolidationType = ConsolidationType.ByGLCode;

            // As Save As copies the open consolidation.
            Importer.Copy(9502, "Group copy", true);
            Consolidation copied = (Consolidation)Forecast.Open(Node.ROOT.Children.Single(n => n.Name == "Group copy"));
            try
            {
                Assert.Equal(new[] { shop.Node }, copied.ReferencedForecasts);
                Assert.Equal(new object[] { ConsolidationType.ByGLCode, 20m, 30m },
                    new object[] { copied.ConsolidationOptions.ConsolidationType, copied.GetMinorityInterest(9501), ((ForecastConversion)copied.ForecastSelection.GetReferenceTo(shop.Node)).AssociateInterest });
                // The copy's single record holds the shop's 100 less the 20% minority interest:
                // 100 × 0.8 = 80.
                Assert.Equal(80m, copied.RecordsBelow().Single().DisplayedBudgetData[0][copied.LocalCurrency, copied.Budgets[0]][0]);
            }
            finally
            {
                copied.Close();
                copied.Delete();
                group.Delete();
                shop.Delete();
            }
        }
    }
}
