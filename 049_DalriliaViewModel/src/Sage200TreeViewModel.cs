/*
 * Loads general-ledger accounts and their per-period balances from an IIntegrationDatabase and
 * builds a tree of forecast sections whose children are mapped accounts, bank accounts or system
 * records. The constructor runs three steps in a fixed order. First, populateAllGLAccounts fills
 * the shared account lists through the recursive populateChildGLAccounts and GetRecordInfo. Next,
 * populateFolders turns the section list and the settings' account mapping into child nodes and
 * collects fixed-asset accounts. Last, PopulateValidDepreciationRecordVM fills each record node's
 * selectable account list from those collections. Each step reads lists written by the earlier
 * ones, so reordering them leaves those lists or Children empty, and finally every section node's
 * ExpandAllCommand runs so the tree opens fully expanded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Dalrilia.Common;
using Dalrilia.Model;
using System.Linq;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// The build steps share account lists: _glAccounRecordInfos and _AllglAccountRecordInfos both
    /// gain every account read during the recursive walk, in the same order, while _fixedAssets
    /// gains only accounts placed in the fixed-assets section.
    /// </summary>
    public class Sage200TreeViewModel : IntegrationActualsTreeViewModel
    {


        private IIntegrationDatabase _db;
        /// <summary>
        /// Filled by PopulateChildAccounts with each account whose record node is a fixed asset;
        /// read afterwards to build the selectable lists for fixed-asset, cost-of-sales and
        /// salary-expense rows.
        /// </summary>
        private readonly List<IntegrationRecordInfo> _fixedAssets = new List<IntegrationRecordInfo>();

        private ForecastIntegrationSettings _settings;
        /// <summary>
        /// Every account returned by the recursive child walk, in depth-first order;
        /// populateFolders looks bank accounts up here by Code and PopulateChildAccounts looks
        /// mapped accounts up by IntegrationGlCodeId, both taking the first match.
        /// </summary>
        private List<IntegrationRecordInfo> _glAccounRecordInfos;
        /// <summary>
        /// Reassigned on each populateChildGLAccounts call, recursive ones included, so it holds
        /// only the most recently fetched level.
        /// </summary>
        private List<IntegrationRecordInfo> _glAccounChildRecordInfos;
        /// <summary>
        /// Every record built by GetRecordInfo; each one is offered as a choice on every system
        /// record row.
        /// </summary>
        private List<IntegrationRecordInfo> _AllglAccountRecordInfos;
        private int[] _periodsToImport;
        private DataView _rawGLAccounts;
        private DataView _rawGLChildAccounts;
        private DataRowCollection _glCodes;
        private DataTable _accNo;

        public Sage200TreeViewModel(IIntegrationDatabase db, int[] periodsToImport, ForecastIntegrationSettings settings)
        {
            _db = db;
            _settings = settings;
            _periodsToImport = periodsToImport;
            // The using block disposes the splash when the block ends, whether the build finishes
            // or throws.
            using (new Splash(@"Getting data from SAGE200...", 0))
            {
                // Both lists must exist before populateAllGLAccounts, because GetRecordInfo and
                // populateChildGLAccounts append to them during that call.
                _AllglAccountRecordInfos = new List<IntegrationRecordInfo>();
                _glAccounRecordInfos = new List<IntegrationRecordInfo>();
                populateAllGLAccounts(_db);
                populateFolders();
                PopulateValidDepreciationRecordVM(_db);

                // Children holds the section nodes added by populateFolders, each created as an
                // IntegrationActualsTreeViewModel, which is what makes this cast hold.
                foreach (IntegrationTreeViewItemViewModel child in Children)
                {
                    var integrationActualsTreeViewModel = (IntegrationActualsTreeViewModel)child;
                    integrationActualsTreeViewModel.ExpandAllCommand.Execute(null);
                }
            }


        }

        /// <summary>
        /// Fetches the account view for the forecast's first data date, passed in its default
        /// string form, and walks it to load every account. The filter is cleared before the old
        /// view is replaced and again after the walk, so the view is left unfiltered.
        /// </summary>
        private void populateAllGLAccounts(IIntegrationDatabase db)
        {
            if (_rawGLAccounts != null)
            {
                _rawGLAccounts.RowFilter = "";
            }
            _rawGLAccounts = db.GetGLAccounts(_settings.Forecast.FirstDataDate.ToString());

            CreateMappingTreeModel(_rawGLAccounts);

            _rawGLAccounts.RowFilter = "";
        }

        /// <summary>
        /// Reads three distinct projections of the view, where ToTable(true, ...) drops duplicate
        /// rows over the named columns, and nests them by ID. A report category belongs to a report
        /// type when NRCTTypeID equals NLAccountReportTypeID, and a category belongs to a report
        /// category when NRCRCTID equals NLAccountReportCategoryTypeID. Each category's accounts
        /// are loaded through populateChildGLAccounts.
        /// </summary>
        private void CreateMappingTreeModel(DataView parentSApAccounts)
        {
            DataTable _ReportTypeData = parentSApAccounts.ToTable(true, "NLAccountReportTypeID", "Name");
            DataTable _ReportCategoryData = parentSApAccounts.ToTable(true, "NLAccountReportCategoryTypeID", "NRCTTypeID", "ReportCategoryName");
            DataTable _CategoryData = parentSApAccounts.ToTable(true, "NRCCategoryID", "NRCRTID", "NRCCode", "NRCDescription", "NRCRCTID");

            foreach (DataRow report in _ReportTypeData.Rows)
            {
                GLAccountTreeViewModel _parentNode = new GLAccountTreeViewModel();
                _parentNode.GLAccount = report.Field<string>("Name");
                // Field<long> requires these ID columns to hold Int64 values; a null or
                // differently typed value throws.
                _parentNode.Level = (report.Field<long>("NLAccountReportTypeID")).ToString();
                _parentNode.ChildGLAccount = new ObservableCollection<GLAccountTreeViewModel>();
                foreach (DataRow child in _ReportCategoryData.Rows)
                {
                    if (report.Field<long>("NLAccountReportTypeID") == child.Field<long>("NRCTTypeID"))
                    {
                        GLAccountTreeViewModel _childNode = new GLAccountTreeViewModel();
                        _childNode.GLAccount = child.Field<string>("ReportCategoryName");
                        _childNode.Level = (child.Field<long>("NLAccountReportCategoryTypeID")).ToString();
                        _childNode.ParentCode = (report.Field<long>("NLAccountReportTypeID")).ToString();
                        _childNode.ChildGLAccount = new ObservableCollection<GLAccountTreeViewModel>();


                        // CopyToDataTable throws InvalidOperationException when the filter matches
                        // no rows, so each report category reaching here needs at least one
                        // category row. The filter scans all category rows once per report
                        // category.
                        foreach (DataRow category in _CategoryData.AsEnumerable().Where(row => row.Field<long>("NRCRCTID") == child.Field<long>("NLAccountReportCategoryTypeID")).CopyToDataTable().Rows)
                        {
                            GLAccountTreeViewModel _categoryNode = new GLAccountTreeViewModel();
                            _categoryNode.GLAccount = category.Field<string>("NRCDescription");
                            _categoryNode.Level = (category.Field<long>("NRCCategoryID")).ToString();
                            _categoryNode.GLAccountCode = (category.Field<long>("NRCCategoryID")).ToString();
                            _categoryNode.ParentCode = (child.Field<long>("NLAccountReportCategoryTypeID")).ToString();



                            // Loads the accounts under this category ID, and recursively their
                            // sub-accounts, into the shared lists.
                            populateChildGLAccounts((category.Field<long>("NRCCategoryID")).ToString());
                            _childNode.ChildGLAccount.Add(_categoryNode);

                        }
                        _parentNode.ChildGLAccount.Add(_childNode);
                    }
                }
            }

        }

        /// <summary>
        /// Depth-first walk: each account is appended to _glAccounRecordInfos before its own
        /// children, and an account whose Postable is "N" is expanded by fetching the accounts
        /// under its Code. Any other Postable value, such as "Y", ends that branch, so the walk
        /// finishes once a level has no non-postable accounts.
        /// </summary>
        private void populateChildGLAccounts(string accountCode)
        {

            _rawGLChildAccounts = _db.GetGLChildAccounts(accountCode, _settings.ForecastNodeId);

            _glAccounChildRecordInfos = GetRecordInfo(_rawGLChildAccounts);

            // foreach takes the list object once at the start, so the recursive calls that
            // reassign _glAccounChildRecordInfos do not disturb this loop.
            foreach (var rowChild in _glAccounChildRecordInfos)
            {
                _glAccounRecordInfos.Add(rowChild);
                if (rowChild.Postable == "N")
                {
                    populateChildGLAccounts(rowChild.Code);
                }
            }
        }

        /// <summary>
        /// Turns each row into an IntegrationRecordInfo, adds it to _AllglAccountRecordInfos as
        /// well as to the returned list, and for postable accounts fills Balance from one balance
        /// query per cycle.
        /// </summary>
        private List<IntegrationRecordInfo> GetRecordInfo(DataView rows)
        {
            int[] intPeriods = _db.GetIntegrationPeriods().Select(int.Parse).ToArray();
            List<IntegrationRecordInfo> recordinfos = new List<IntegrationRecordInfo>();

            // Iterates rows.Table, the underlying table, so any RowFilter or sort set on the view
            // is not applied here.
            foreach (var row in rows.Table.AsEnumerable())
            {
                int cycles = _settings.Forecast.TotalCycles;
                int years = _settings.Forecast.NumberOfYears;
                int freq = _settings.Forecast.PeriodFrequency.FrequencyPerYear;

                // Balance has one slot per period across all cycles: 3 cycles at 12 periods a year
                // give 36 entries, all starting at zero, which is what non-postable accounts keep.
                // Fields are trimmed so padding from the database does not reach codes or names.
                var info = new IntegrationRecordInfo()
                {
                    Code = row["AccountNumber"].ToString().Trim(),
                    Name = row["AccountName"].ToString().Trim(),
                    IntegrationGlCodeId = row["NLNominalAccountID"].ToString().Trim(),
                    Postable = row["postable"].ToString().Trim(),
                    Balance = new decimal[cycles * freq],
                    Active = "Y"
                };

                // Segment codes are set only when segments are on and at least one of cost centre
                // or department is non-blank; the name then gains both, e.g. "Sales" with cost
                // centre A and department B becomes "Sales( A - B)".
                if (_settings.UseSegments)
                {
                    if (row["AccountCostCentre"].ToString().Trim() != "" || row["AccountDepartment"].ToString().Trim() != "")

                    {
                        info.RecordCode2 = row["AccountDepartment"].ToString().Trim();
                        info.RecordCode3 = row["AccountCostCentre"].ToString().Trim();

                        info.Name = row["AccountName"].ToString().Trim() + "( " + row["AccountCostCentre"].ToString().Trim() + " - " + row["AccountDepartment"].ToString().Trim() + ")";

                    }
                }




                if (info.Postable == "Y")
                {
                    decimal _actualValue = 0;
                    decimal _adjustmentAfterYearEndClose = 0;

                    var periodNumber = 0;

                    string _par12 = "";

                    // Each cycle issues its own balance query, keyed by that cycle's year and the
                    // segment codes.
                    for (int i = 0; i < cycles; i++)
                    {
                        DateTime transDate = default(DateTime);
                        // Cycle i starts i years after the financial year start, so
                        // consecutive cycles step by whole years.
                        transDate = _settings.FinancialYear.AddYears(i);


                        // The key joins year, department and cost centre with "$": year Y with
                        // department B and cost centre A gives "Y$B$A".
                        _par12 = transDate.Year.ToString() + "$" + info.RecordCode2 + "$" + info.RecordCode3;
                        foreach (DataRow balance in _db.GetGLAccountsBalance(info.Code, _par12, freq).Table.AsEnumerable())
                        {
                            // Decimal.Parse throws FormatException on a blank or non-numeric
                            // value, and a DBNull column converts to a blank string, so such a
                            // value stops the whole build.
                            _actualValue = Decimal.Parse(balance["ActualValue"].ToString().Trim());
                            // The adjustment and the actual value are both read per row, so each
                            // stored balance is that period's actual plus that period's adjustment.
                            _adjustmentAfterYearEndClose = Decimal.Parse(balance["AdjustmentAfterYearEndClose"].ToString().Trim());

                            periodNumber = int.Parse(balance["PeriodNumber"].ToString().Trim());

                            // The slot is the period's index within its cycle plus whole cycles:
                            // with 12 periods a year, cycle 1 period 3 lands at 2 + 12 = 14. A
                            // PeriodNumber outside 1 to freq lands in another cycle's slots or
                            // throws IndexOutOfRangeException, and a repeated period in one cycle
                            // overwrites the earlier value.
                            info.Balance[(periodNumber - 1) + i * freq] = _actualValue + _adjustmentAfterYearEndClose;
                        }
                    }
                }


                recordinfos.Add(info);
                _AllglAccountRecordInfos.Add(info);
            }

            return recordinfos;


        }


        /// <summary>
        /// Adds one node per section from GetSections(false) to Children, each given its own type
        /// as its only folder type, which is also selected. Bank and system-record sections are
        /// built from forecast data; every other section is filled by PopulateChildAccounts from
        /// the account mapping.
        /// </summary>
        private void populateFolders()
        {
            try
            {
                #region Section treeview setup
                foreach (Range<int> section in _db.GetSections(false))
                {
                    IntegrationActualsTreeViewModel sectionNode = new IntegrationActualsTreeViewModel(this, section.Name, section, section.NodeType);
                    var sectionFolderTypeViewModel = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(section.NodeType);
                    sectionNode.ValidSectionFolderTypeVM.Add(sectionFolderTypeViewModel);
                    sectionNode.SelectedSectionFolderType = sectionFolderTypeViewModel;

                    // The forecast's main bank account becomes one record node. Each postable bank
                    // mapping whose GLAccountCode matches an account Code becomes a sibling bank
                    // node and also a choice on that main bank node. The main bank node is added
                    // after the bank nodes, so it is the section's last child.
                    if (section.NodeType == NodeType.ForecastSectionBankAccounts)
                    {
                        MainBankAccountRecord ba = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.MainBankAccount;
                        IntegrationActualsTreeViewModel recordNode = new IntegrationActualsTreeViewModel(sectionNode, ba.Name, ba, ba.NodeType);
                        var recordFolderTypeViewModel = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(ba.NodeType);
                        recordNode.ValidSectionFolderTypeVM.Add(recordFolderTypeViewModel);
                        recordNode.SelectedSectionFolderType = recordFolderTypeViewModel;

                        foreach (var bankAccounts in _settings.Mapping.AccountMapping.Where(x => x.ForecastSectionType == NodeType.ForecastSectionBankAccounts && x.Postable == "Y"))
                        {
                            // Matched by Code here, unlike PopulateChildAccounts, which matches on
                            // IntegrationGlCodeId; a mapping with no matching account is skipped
                            // without a node.
                            var bank = _glAccounRecordInfos.Where(x => x.Code == bankAccounts.GLAccountCode).FirstOrDefault();
                            if (bank != null)
                            {
                                IntegrationRecordInfoViewModel recorVM = new IntegrationRecordInfoViewModel(bank);
                                recorVM.Name = bank.Name;
                                recordNode.ValidDepreciationRecordVM.Add(recorVM);

                                IntegrationActualsTreeViewModel bankNode = new IntegrationActualsTreeViewModel(sectionNode, bank.Name, bank, NodeType.ForecastSectionBankAccount);
                                var bankFolderTypeViewModel = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.ForecastSectionBankAccount);
                                bankNode.ValidSectionFolderTypeVM.Add(bankFolderTypeViewModel);
                                bankNode.SelectedSectionFolderType = bankFolderTypeViewModel;
                                // (NodeType)(-1), the value PopulateChildAccounts uses for an
                                // unsupported record type, is offered as a second choice after the
                                // bank account type.
                                bankNode.ValidSectionFolderTypeVM.Add(ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>((NodeType)(-1)));
                                sectionNode.Children.Add(bankNode);


                            }
                        }
                        sectionNode.Children.Add(recordNode);
                    }
                    else
                    {
                        if (section.NodeType == NodeType.ForecastSectionSystemRecords) //system Records
                        {
                            // One node per system record of the selected forecast, offered its own
                            // type and (NodeType)(-1), with its own type selected.
                            foreach (var SysRecord in MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.SystemRecords)
                            {

                                IntegrationActualsTreeViewModel recordNode = new IntegrationActualsTreeViewModel(sectionNode, SysRecord.Name, SysRecord, SysRecord.NodeType);
                                var recordFolderTypeViewModel = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(SysRecord.NodeType);
                                recordNode.ValidSectionFolderTypeVM.Add(recordFolderTypeViewModel);
                                recordNode.ValidSectionFolderTypeVM.Add(ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>((NodeType)(-1)));
                                recordNode.SelectedSectionFolderType = recordFolderTypeViewModel;
                                sectionNode.Children.Add(recordNode);
                            }
                        }
                        else
                        {
                            PopulateChildAccounts(sectionNode, sectionNode);
                        }
                    }
                    // The section node is added even when it ends up with no children.
                    Children.Add(sectionNode);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            #endregion Section treeview setup

        }


        /// <summary>
        /// Runs after populateFolders: it re-reads the sections, finds each one's node in Children
        /// by NodeType using the first match, and skips sections with no node. System record rows
        /// are offered every loaded account; fixed-asset, cost-of-sales and salary-expense rows are
        /// offered every account in _fixedAssets, and each offered list is then sorted by Name.
        /// </summary>
        private void PopulateValidDepreciationRecordVM(IIntegrationDatabase db)
        {
            foreach (Range<int> section in db.GetSections(false))
            {
                IntegrationActualsTreeViewModel sectionNode = (IntegrationActualsTreeViewModel)Children.Where(x => ((IntegrationActualsTreeViewModel)x).NodeType == section.NodeType).FirstOrDefault();
                if (sectionNode != null)
                {
                    if (section.NodeType == NodeType.ForecastSectionSystemRecords)
                    {
                        foreach (IntegrationActualsTreeViewModel row in sectionNode.Children)
                        {
                            // A new view model is made per row, so rows share no entries; N system
                            // records and M accounts give N × M view models.
                            foreach (var r in _AllglAccountRecordInfos)
                            {
                                IntegrationRecordInfoViewModel recorVM = new IntegrationRecordInfoViewModel(r);
                                recorVM.Name = r.Name;
                                row.ValidDepreciationRecordVM.Add(recorVM);
                            }


                            // The collection is rebuilt by copying it to a list, sorting and
                            // re-adding. String.CompareTo compares by the current culture,
                            // List.Sort is not stable so equal names may swap order, and a null
                            // Name throws.
                            if (row != null && row.ValidDepreciationRecordVM != null && row.ValidDepreciationRecordVM.Count() > 0)
                            {
                                var list = row.ValidDepreciationRecordVM.ToList();

                                list.Sort(delegate (IntegrationRecordInfoViewModel x, IntegrationRecordInfoViewModel y)
                                {
                                    return x.Name.CompareTo(y.Name);
                                });
                                row.ValidDepreciationRecordVM.Clear();
                                foreach (IntegrationRecordInfoViewModel item in list)
                                {
                                    row.ValidDepreciationRecordVM.Add(item);
                                }
                            }
                        }
                    }
                    if (section.NodeType == NodeType.ForecastSectionFixedAssets)
                    {
                        // Each fixed-asset row is offered every fixed asset, itself included.
                        foreach (IntegrationActualsTreeViewModel row in sectionNode.Children)
                        {
                            foreach (var r in _fixedAssets)
                            {
                                IntegrationRecordInfoViewModel recorVM = new IntegrationRecordInfoViewModel(r);
                                recorVM.Name = r.Name;
                                row.ValidDepreciationRecordVM.Add(recorVM);
                            }


                            if (row != null && row.ValidDepreciationRecordVM != null && row.ValidDepreciationRecordVM.Count() > 0)
                            {
                                var list = row.ValidDepreciationRecordVM.ToList();

                                list.Sort(delegate (IntegrationRecordInfoViewModel x, IntegrationRecordInfoViewModel y)
                                {
                                    return x.Name.CompareTo(y.Name);
                                });
                                row.ValidDepreciationRecordVM.Clear();
                                foreach (IntegrationRecordInfoViewModel item in list)
                                {
                                    row.ValidDepreciationRecordVM.Add(item);
                                }
                            }
                        }
                    }
                    // sectionNode.NodeType equals section.NodeType here because the node was found
                    // by that value; cost-of-sales and salary-expense rows are also offered the
                    // fixed-asset accounts.
                    if (sectionNode.NodeType == NodeType.ForecastSectionCostOfSales ||
                              sectionNode.NodeType == NodeType.ForecastSectionSalaryExpenses)
                    {
                        foreach (IntegrationActualsTreeViewModel row in sectionNode.Children)
                        {

                            foreach (IntegrationRecordInfo fix in _fixedAssets)
                            {
                                IntegrationRecordInfoViewModel fixVM = new IntegrationRecordInfoViewModel(fix);
                                fixVM.Name = fix.Name;
                                row.ValidDepreciationRecordVM.Add(fixVM);
                            }


                            if (row != null && row.ValidDepreciationRecordVM != null && row.ValidDepreciationRecordVM.Count() > 0)
                            {
                                var list = row.ValidDepreciationRecordVM.ToList();

                                list.Sort(delegate (IntegrationRecordInfoViewModel x, IntegrationRecordInfoViewModel y)
                                {
                                    return x.Name.CompareTo(y.Name);
                                });
                                row.ValidDepreciationRecordVM.Clear();
                                foreach (IntegrationRecordInfoViewModel item in list)
                                {
                                    row.ValidDepreciationRecordVM.Add(item);
                                }
                            }

                        }
                    }
                }

            }
        }


        /// <summary>
        /// For each postable mapping of this section's type, finds the loaded account whose
        /// IntegrationGlCodeId equals the mapping's GLAccountID and adds it under parentNode as a
        /// record node. The switch picks the record type from the section type; for example,
        /// cost-of-sales and salary-expense sections both give ForecastRecordCostPrice.
        /// </summary>
        private void PopulateChildAccounts(IntegrationActualsTreeViewModel sectionNode, IntegrationActualsTreeViewModel parentNode)
        {
            foreach (var Accounts in _settings.Mapping.AccountMapping.Where(x => x.ForecastSectionType == sectionNode.NodeType && x.Postable == "Y"))
            {
                var Account = _glAccounRecordInfos.Where(x => x.IntegrationGlCodeId == Accounts.GLAccountID).FirstOrDefault();

                if (Account != null)
                {
                    Dalrilia.Common.NodeType recordNodeType;
                    switch (sectionNode.NodeType)
                    {
                        case NodeType.ForecastSectionProfitLoss:
                            recordNodeType = NodeType.ForecastRecordSalePrice;
                            break;
                        case NodeType.ForecastSectionCostOfSales:
                        case NodeType.ForecastSectionSalaryExpenses:
                            recordNodeType = NodeType.ForecastRecordCostPrice;
                            break;
                        case NodeType.ForecastSectionOtherExpenses:
                            recordNodeType = NodeType.ForecastRecordOtherExpense;
                            break;
                        case NodeType.ForecastSectionFixedAssets:
                            recordNodeType = NodeType.ForecastRecordFixedAsset;
                            break;
                        case NodeType.ForecastSectionLoan:
                            recordNodeType = NodeType.ForecastRecordLoan;
                            break;
                        case NodeType.ForecastSectionEquity:
                            recordNodeType = NodeType.ForecastRecordEquity;
                            break;
                        case NodeType.ForecastSectionDividend:
                            recordNodeType = NodeType.ForecastRecordDividend;
                            break;
                        default:
                            recordNodeType = (NodeType)(-1);    // unknown or unsupported record type
                            break;
                    }


                    // Dividend balances are negated in place on the shared IntegrationRecordInfo,
                    // so every other holder of that object, _AllglAccountRecordInfos included,
                    // sees the flipped sign.
                    if (sectionNode.NodeType == NodeType.ForecastSectionDividend)
                    {
                        for (int i = 0; i < Account.Balance.Length; i++)
                        {
                            Account.Balance[i] = Account.Balance[i] * -1;
                        }
                    }

                    // Add child node to this forecast record's node
                    var recordNode = new IntegrationActualsTreeViewModel(parentNode, Account.Name, Account, recordNodeType);
                    // Offers every type that ValidRecordTypes allows for this section and selects
                    // the one equal to recordNodeType; if that type is not in the list, nothing is
                    // selected.
                    foreach (NodeType nt in ValidRecordTypes(sectionNode.NodeType))
                    {
                        ObjectViewModel<NodeType> ovm = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(nt);
                        recordNode.ValidSectionFolderTypeVM.Add(ovm);
                        if (nt == recordNodeType)
                        {
                            recordNode.SelectedSectionFolderType = ovm;
                        }
                    }

                    // Collected here for PopulateValidDepreciationRecordVM, which is why that step
                    // must run after populateFolders.
                    if (recordNode.NodeType == NodeType.ForecastRecordFixedAsset)
                        _fixedAssets.Add(Account);

                    parentNode.Children.Add(recordNode);
                }
            }
        }

        /// <summary>
        /// Returns false only when all twelve columns Period0 to Period11 are zero and IsPnl is
        /// true; any non-zero period or a non-P&amp;L row returns true. A DBNull reached in the
        /// chain throws from Convert.ToDecimal or Field&lt;bool&gt;.
        /// </summary>
        private static bool ShouldAddRecordInfo(DataRow row)
        {
            if (Convert.ToDecimal(row["Period0"]) == 0 &&
                        Convert.ToDecimal(row["Period1"]) == 0 &&
                        Convert.ToDecimal(row["Period2"]) == 0 &&
                        Convert.ToDecimal(row["Period3"]) == 0 &&
                        Convert.ToDecimal(row["Period4"]) == 0 &&
                        Convert.ToDecimal(row["Period5"]) == 0 &&
                        Convert.ToDecimal(row["Period6"]) == 0 &&
                        Convert.ToDecimal(row["Period7"]) == 0 &&
                        Convert.ToDecimal(row["Period8"]) == 0 &&
                        Convert.ToDecimal(row["Period9"]) == 0 &&
                        Convert.ToDecimal(row["Period10"]) == 0 &&
                        Convert.ToDecimal(row["Period11"]) == 0 &&
                     row.Field<bool>("IsPnl"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The body is empty, so a refresh leaves the tree as the constructor built it.
        /// </summary>
        public override void Refresh()
        {
        }
    }
}
