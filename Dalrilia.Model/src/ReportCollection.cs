namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>
    /// A forecast's reports, one for each report type, budget, bank account and tracking options,
    /// made when first asked for: of the model class named after the report type where there is
    /// one (ProfitAndLoss, CashFlow, BalanceSheet…), else a plain report.
    /// </summary>
    public class ReportCollection
    {
        private readonly Dictionary<Tuple<NodeType, INode, Node, string, string>, Report> reports = new Dictionary<Tuple<NodeType, INode, Node, string, string>, Report>();

        public Forecast Forecast { get; set; }

        public Report this[NodeType reportType, INode budget, Node bankAccount, string option1, string option2]
        {
            get
            {
                Tuple<NodeType, INode, Node, string, string> key = Tuple.Create(reportType, budget, bankAccount, option1 ?? string.Empty, option2 ?? string.Empty);
                Report report;
                if (!reports.TryGetValue(key, out report))
                {
                    report = EntityFactory.NewEntity(reportType) as Report ?? new Report { NodeType = reportType };
                    report.ReportType = reportType;
                    report.Forecast = Forecast;
                    report.Name = reportType.ToString();
                    report.Budget = budget as Budget;
                    report.BudgetType = budget is Budget ? ((Budget)budget).BudgetType : default(BudgetType);
                    reports[key] = report;
                }

                return report;
            }
        }
    }
}
