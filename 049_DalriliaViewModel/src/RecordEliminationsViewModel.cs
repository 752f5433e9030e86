/*
 * Lists a consolidation's balance sheet and profit and loss records for the eliminations dialog.
 * Each record carries its values and the names of the selected source forecasts that hold a record
 * of the same name. The lists are built once, in the constructor, and the OK, cancel and next
 * actions change nothing.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilia.ViewModel
{
    public class RecordEliminationsViewModel : DialogViewModel
    {
        #region Construction
        public RecordEliminationsViewModel(object obj = null)
            : base(obj)
        {
            // Runs during construction, and the Consolidation cast needs the dialog's forecast to
            // be a Consolidation by then.
            GetAccounts();
        }
        #endregion

        #region Model
        public Consolidation Consolidation
        {
            get { return (Consolidation)Forecast; }
        }
        #endregion

        #region Model
        public override bool ShowCancel => false;
        #endregion

        #region Model
        public override string EnglishName => "Eliminations";
        #endregion

        #region Model
        /// <summary>
        /// Plain stored totals; nothing in this class computes them.
        /// </summary>
        public decimal TotalPnlElimination { get; set; }
        public decimal TotalBSElimination { get; set; }
        #endregion

        #region Model
        public IEnumerable<NodeViewModel> BalanceSheetAccounts { get; set; }
        public IEnumerable<NodeViewModel> PnLAccounts { get; set; }
        #endregion
        /// <summary>
        /// Record types listed as balance sheet accounts. Each matching record is read as a
        /// LoanRecord for its balance.
        /// </summary>
        public IEnumerable<NodeType> BalnceSheetNodeTypes
        {
            get
            {
                yield return NodeType.WriteOffDepositRecord;
                yield return NodeType.TermLoanRecord;
                yield return NodeType.LoanRecord;
                yield return NodeType.MemoRecord;
            }
        }
        /// <summary>
        /// Record types listed as profit and loss accounts. Each matching record is read as a
        /// PnLRecord for its net profit.
        /// </summary>
        public IEnumerable<NodeType> PnLNodeTypes
        {
            get
            {
                yield return NodeType.SalesAndMarketing;
                yield return NodeType.General;
                yield return NodeType.Administration;
            }
        }
        #region Get Accounts
        /// <summary>
        /// Get the populated lists of the balance sheet and profit and loss nodes
        /// </summary>
        public void GetAccounts()
        {
            List<NodeViewModel> balanceSheetRecords = new List<NodeViewModel>();
            List<NodeViewModel> psnlRecords = new List<NodeViewModel>();
            var referenceforecast = Consolidation.ReferencedForecasts;
            var typdForecasts = "";


            foreach (Node node in Forecast.Node.GetNodesOfType(BalnceSheetNodeTypes.ToArray()))
            {
                NodeViewModel viewModel = ViewModelFactory.GetNodeViewModel(node.ForecastEntity);
                viewModel.EliminationValues = ViewModelFactory.GetValueListViewModel(((LoanRecord)node.ForecastEntity).LoanBalance.Result);
                typdForecasts = "";
                // Every selected forecast with a loaded entity is searched, but only among records
                // whose type value is below AccountDimension.
                foreach (Node targetnode in Consolidation.ForecastSelection.SelectedNodes)
                {
                    if (targetnode.ForecastEntity != null)
                    {
                        foreach (Node chnode in ((Forecast)targetnode.ForecastEntity).Records.Where(n => (int)n.NodeType < (int)NodeType.AccountDimension))
                        {
                            if (viewModel.Name == chnode.Name)
                            {
                                // Each match appends a comma and the forecast name. Matches in
                                // North and South give ",North,South", with a leading comma, and
                                // no match leaves the text empty.
                                typdForecasts += "," + targetnode.Name;
                            }
                        }
                    }
                }
                viewModel.ReferanceForecastName = typdForecasts;
                balanceSheetRecords.Add(viewModel);

            }


            foreach (Node node in Forecast.Node.GetNodesOfType(PnLNodeTypes.ToArray()))
            {
                NodeViewModel viewModel = ViewModelFactory.GetNodeViewModel(node.ForecastEntity);
                viewModel.EliminationValues = ViewModelFactory.GetValueListViewModel(((PnLRecord)node.ForecastEntity).NetProfit.Result);
                // Reset for each record so that names from the previous record do not carry over.
                typdForecasts = "";
                foreach (Node targetnode in Consolidation.ForecastSelection.SelectedNodes)
                {
                    if (targetnode.ForecastEntity != null)
                    {
                        foreach (Node chnode in ((Forecast)targetnode.ForecastEntity).Records.Where(n => (int)n.NodeType < (int)NodeType.AccountDimension))
                        {
                            if (viewModel.Name == chnode.Name)
                            {
                                typdForecasts += "," + targetnode.Name;
                            }
                        }
                    }
                }
                viewModel.ReferanceForecastName = typdForecasts;
                psnlRecords.Add(viewModel);
            }


            // Copied to arrays and assigned last, so both properties change only once both lists
            // are complete.
            BalanceSheetAccounts = balanceSheetRecords.ToArray();
            PnLAccounts = psnlRecords.ToArray();
        }
        #endregion

        #region Methods
        protected override void OnClosingCancel()
        {
        }

        protected override void OnClosingOk()
        {
        }

        protected override void OnNext()
        {
        }
        #endregion
    }
}
