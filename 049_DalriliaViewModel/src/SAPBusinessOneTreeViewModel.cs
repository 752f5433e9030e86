/*
 * Builds the import tree of ledger accounts under one node per section returned by the database.
 * It produces a flat list of records, which are the top-level accounts plus all their descendants
 * found by repeated child queries. Section nodes are then built from the account mapping in the
 * settings, and each node's list of linkable records is filled in last. GetRecordInfo turns each
 * query row into a record and, for postable accounts, loads per-cycle balances.
 * CreateDimensionFilter produces the five-dimension WHERE text that is '$'-joined into every
 * child, bank and balance query argument. PopulateParentFolder and the three-argument
 * PopulateChildAccounts form a second build path that nests accounts under segment folders.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// This instance is the root of the tree: every section node is created with it as parent and
    /// added to the inherited Children collection, and ValidRecordTypes and ExpandAllCommand also
    /// come from the base class.
    /// </summary>
    public class SAPBusinessOneTreeViewModel : IntegrationActualsTreeViewModel
    {
        /// <summary>
        /// Records whose tree node received the FixedAsset type during a build.
        /// PopulateValidDepreciationRecordVM offers them as link choices under fixed-asset,
        /// liability and equity sections. Nothing in this class clears the list, so every build
        /// appends to it.
        /// </summary>
        List<IntegrationRecordInfo> _fixedAssets = new List<IntegrationRecordInfo>();

        /// <summary>
        /// Source of every query in this class, and also the HANA check used by
        /// CreateDimensionFilter.
        /// </summary>
        IIntegrationDatabase _db;
        /// <summary>
        /// Supplies the account mapping, dimension selections, folder switches, data file location
        /// and forecast dates and sizes that drive every query and node choice.
        /// </summary>
        ForecastIntegrationSettings _settings;
        /// <summary>
        /// Flat lookup that the two-argument PopulateChildAccounts searches by Code. It holds the
        /// top-level accounts followed by every descendant appended by populateChildGLAccounts.
        /// Lookups use FirstOrDefault, so if a code appears twice the earlier entry wins.
        /// </summary>
        private List<IntegrationRecordInfo> _glAccounRecordInfos;
        /// <summary>
        /// Holds only the latest batch of child records. Each child query replaces it, so it is
        /// meaningful only right after the call that set it.
        /// </summary>
        private List<IntegrationRecordInfo> _glAccounChildRecordInfos;

        /// <summary>
        /// Every record GetRecordInfo has built, from any query, including child and bank-account
        /// lookups. It must exist before the first GetRecordInfo call, which is why the constructor
        /// creates it first. System-record nodes offer all of it as choices.
        /// </summary>
        private List<IntegrationRecordInfo> _AllglAccountRecordInfos;

        int[] _periodsToImport;
        /// <summary>
        /// View of the top-level account query. Rows are read through its Table, so the RowFilter
        /// it carries does not change which rows are processed.
        /// </summary>
        DataView _rawGLAccounts;
        /// <summary>
        /// Most recent child-account query result, replaced on every child query.
        /// </summary>
        DataView _rawGLChildAccounts;
        DataRowCollection _glCodes;
        DataTable _accNo;

        /// <summary>
        /// Set to true by CreateDimensionFilter whenever any dimension has a selection. No method
        /// here sets it back to false, so once true it stays true for this object's life. Its text,
        /// True or False, is the last '$'-separated part of each query argument.
        /// </summary>
        bool hasDimensionSelected = false;
        /// <summary>
        /// Builds the whole tree synchronously while a splash message is shown. Each step reads
        /// state written by the step before it, so the order of the calls inside the block must be
        /// kept.
        /// </summary>
        public SAPBusinessOneTreeViewModel(IIntegrationDatabase db, int[] periodsToImport, ForecastIntegrationSettings settings)
        {
            _db = db;
            _settings = settings;
            _periodsToImport = periodsToImport;

            using (var splash = new Splash("Getting data from SAP..."))
            {
                // Must come before populateAllGLAccounts, because GetRecordInfo appends every
                // record it builds to this list and would hit a null field otherwise.
                _AllglAccountRecordInfos = new List<IntegrationRecordInfo>();
                // Fills _glAccounRecordInfos, which populateFolders searches by account code.
                populateAllGLAccounts(_db);
                // Creates the section nodes in Children and, as a side effect, collects
                // fixed-asset records in _fixedAssets.
                populateFolders();
                // Needs both the section nodes and the _fixedAssets list from the previous step.
                PopulateValidDepreciationRecordVM(_db);
                // Runs each top-level node's ExpandAllCommand with a null parameter. This stays
                // inside the splash block, so the splash remains until expansion finishes.
                foreach (var item in Children)
                {
                    ((IntegrationActualsTreeViewModel)item).ExpandAllCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Builds one top-level node per section and chooses its children by section type. Bank
        /// sections take accounts from the settings mapping, Sage50Layouts sections take the
        /// selected forecast's system records, and every other section takes mapped ledger accounts
        /// through the two-argument PopulateChildAccounts. A section node is added to Children only
        /// after its children are complete.
        /// </summary>
        private void populateFolders()
        {
            try
            {
                foreach (Range<int> section in _db.GetSections(false))
                {
                    // The section's Range object itself becomes the node's detail, and its name
                    // becomes the label.
                    IntegrationActualsTreeViewModel tvm = new IntegrationActualsTreeViewModel(this, section.Name, section, section.NodeType);
                    // The section's own type is both its only choice and its selection.
                    var vsftVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(section.NodeType);
                    tvm.ValidSectionFolderTypeVM.Add(vsftVM);
                    tvm.SelectedSectionFolderType = vsftVM;

                    if (section.NodeType == NodeType.MainBankAccounts)
                    {
                        // The main bank account comes from the forecast open in the main window,
                        // not from the ledger. It becomes a child node whose type list offers only
                        // its own type.
                        var bankAccount = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.MainBankAccount;
                        var childtvm = new IntegrationActualsTreeViewModel(tvm, bankAccount.Name, bankAccount, bankAccount.NodeType);
                        var childvsftVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(bankAccount.NodeType);
                        childtvm.ValidSectionFolderTypeVM.Add(childvsftVM);
                        childtvm.SelectedSectionFolderType = childvsftVM;
                        // Only mapping rows for the bank section that are flagged Postable 'Y' are
                        // used. Each is matched against the loaded records by exact, trimmed code.
                        foreach (var bankAccounts in _settings.Mapping.AccountMapping.Where(x => x.ForecastSectionType == NodeType.MainBankAccounts && x.Postable == "Y"))
                        {
                            // A mapped code with no loaded record is skipped without any message.
                            var glAccount = _glAccounRecordInfos.Where(x => x.Code == bankAccounts.GLAccountCode).FirstOrDefault();

                            if (glAccount != null)
                            {
                                IntegrationRecordInfoViewModel newAccountVM = new IntegrationRecordInfoViewModel(glAccount);
                                newAccountVM.Name = glAccount.Name;
                                // Each matched ledger bank account becomes a choice on the main
                                // bank account node and also gets a node of its own.
                                childtvm.ValidDepreciationRecordVM.Add(newAccountVM);

                                // Parented to the section node, so ledger bank accounts sit beside
                                // the main bank account node rather than under it.
                                IntegrationActualsTreeViewModel record = new IntegrationActualsTreeViewModel(tvm, glAccount.Name, glAccount, NodeType.BankAccount);
                                var recordvsftvsm = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.BankAccount);
                                record.ValidSectionFolderTypeVM.Add(recordvsftvsm);
                                record.SelectedSectionFolderType = recordvsftvsm;
                                // Ledger bank nodes can be switched from BankAccount to NoType.
                                record.ValidSectionFolderTypeVM.Add(ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.NoType));
                                tvm.Children.Add(record);
                            }
                        }
                        // Added after the loop, so the main bank account node comes after all
                        // ledger bank account nodes in the section.
                        tvm.Children.Add(childtvm);
                    }
                    else if (section.NodeType == NodeType.Sage50Layouts)
                    {
                        // Creates one node per system record of the selected forecast. Each node
                        // can keep its own type or switch to NoType. Its linkable ledger records
                        // are added later by PopulateValidDepreciationRecordVM.
                        foreach (Node systemRecord in MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.SystemRecords)
                        {
                            IntegrationActualsTreeViewModel childtvm = new IntegrationActualsTreeViewModel(tvm, systemRecord.Name, systemRecord, systemRecord.NodeType);
                            var childvsftVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(systemRecord.NodeType);
                            childtvm.ValidSectionFolderTypeVM.Add(childvsftVM);
                            childtvm.ValidSectionFolderTypeVM.Add(ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.NoType));
                            childtvm.SelectedSectionFolderType = childvsftVM;
                            tvm.Children.Add(childtvm);
                        }
                    }
                    else
                    {
                        // The section node is passed both as the section used for type mapping and
                        // as the parent, so mapped accounts hang directly under it.
                        PopulateChildAccounts(tvm, tvm);
                    }
                    Children.Add(tvm);
                }
            }
            catch (Exception ex)
            {
                // Passes the failure up to the constructor. Sections finished earlier stay in
                // Children, while the failing section's node is never added.
                throw ex;
            }
        }

        /// <summary>
        /// Adds one record node under parentNode for each Postable 'Y' mapping row whose section
        /// type equals sectionNode's type and whose code is among the loaded records. The section
        /// type decides the record's initial type. For example, a row in an
        /// IncomeStatementCostOfSales section becomes an IncomeStatementCostOfSale node, and a
        /// section type without a case becomes NoType.
        /// </summary>
        private void PopulateChildAccounts(IntegrationActualsTreeViewModel sectionNode, IntegrationActualsTreeViewModel parentNode)
        {

            foreach (var Accounts in _settings.Mapping.AccountMapping.Where(x => x.ForecastSectionType == sectionNode.NodeType && x.Postable == "Y"))
            {
                var glAccount = _glAccounRecordInfos.Where(x => x.Code == Accounts.GLAccountCode).FirstOrDefault();
                if (glAccount != null)
                {
                    NodeType recordNodeType;
                    switch (sectionNode.NodeType)
                    {
                        case NodeType.BalanceSheetAssets:
                            recordNodeType = NodeType.Asset;
                            break;
                        case NodeType.BalanceSheetLiabilities:
                            recordNodeType = NodeType.Account;
                            break;
                        case NodeType.BalanceSheetEquity:
                            recordNodeType = NodeType.Account;
                            break;
                        case NodeType.IncomeStatementIncome:
                            recordNodeType = NodeType.Income;
                            break;
                        case NodeType.IncomeStatementCostOfSales:
                            recordNodeType = NodeType.IncomeStatementCostOfSale;
                            break;
                        case NodeType.FixedAssets:
                            recordNodeType = NodeType.FixedAsset;
                            break;
                        case NodeType.PAndLAccounts:
                            recordNodeType = NodeType.IncomeStatementExpense;
                            break;
                        case NodeType.IncomeTax:
                            recordNodeType = NodeType.IncomeStatementCost;
                            break;
                        default:
                            recordNodeType = NodeType.NoType;
                            break;

                    }

                    // Income tax balances are sign-flipped in place, so 150 becomes -150. The
                    // array belongs to the shared record object, so the flip is visible through
                    // every list that holds that record, and each run over the same record flips
                    // it again.
                    if (sectionNode.NodeType == NodeType.IncomeTax)
                    {
                        for (Int32 i = 0; i < glAccount.Balance.Length; i++)
                        {
                            glAccount.Balance[i] = glAccount.Balance[i] * -1;
                        }
                    }

                    // The record object itself is the node's detail, so type changes on the node
                    // and balance reads later work on the shared record.
                    IntegrationActualsTreeViewModel record = new IntegrationActualsTreeViewModel(parentNode, glAccount.Name, glAccount, recordNodeType);
                    // The choices come from ValidRecordTypes for the section, and the one equal to
                    // the mapped type is selected. If none is equal, no selection is set here.
                    var supportedTypes = ValidRecordTypes(sectionNode.NodeType);
                    foreach (NodeType nodeType in supportedTypes)
                    {
                        var recordType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(nodeType);
                        record.ValidSectionFolderTypeVM.Add(recordType);
                        if (nodeType == recordNodeType)
                            record.SelectedSectionFolderType = recordType;

                    }
                    // Fixed assets are collected during tree building, which must finish before
                    // PopulateValidDepreciationRecordVM reads this list.
                    if (record.NodeType == NodeType.FixedAsset)
                    {
                        _fixedAssets.Add(glAccount);
                    }

                    parentNode.Children.Add(record);
                }
            }

        }

        /// <summary>
        /// Loads the top-level accounts as of the forecast's first data date, passed as its
        /// ToString text. It then walks down into the children of every row, so
        /// _glAccounRecordInfos ends up holding the whole hierarchy as one flat list.
        /// </summary>
        private void populateAllGLAccounts(IIntegrationDatabase db)
        {
            // Clears any filter left on an earlier view before it is replaced.
            if (_rawGLAccounts != null)
            {
                _rawGLAccounts.RowFilter = "";
            }
            _rawGLAccounts = db.GetGLAccounts(_settings.Forecast.FirstDataDate.ToString());
            _rawGLAccounts.RowFilter = "";
            _glAccounRecordInfos = GetRecordInfo(_rawGLAccounts);
            // Children are fetched for every top-level row, postable or not, and each fetch
            // recurses into its own non-postable children.
            foreach (DataRow row in _rawGLAccounts.Table.AsEnumerable())
            {
                populateChildGLAccounts(row["acctcode"].ToString().Trim());
            }
        }

        /// <summary>
        /// Works depth-first: each child record is appended before its own children, so descendants
        /// follow their parent in _glAccounRecordInfos. The query argument is 'code$filter$flag'.
        /// For code 1000 with nothing selected, it is '1000$', then the five null-or-empty checks,
        /// then '$False', unless an earlier call has already latched the flag.
        /// </summary>
        private void populateChildGLAccounts(string accountCode)
        {
            // CreateDimensionFilter runs before hasDimensionSelected is read, because C# evaluates
            // the concatenation left to right. The flag therefore already reflects this call's
            // filter.
            _rawGLChildAccounts = _db.GetGLChildAccounts(_settings.DataFileLocation, null, accountCode + "$" + CreateDimensionFilter() + "$" + hasDimensionSelected.ToString());
            _glAccounChildRecordInfos = GetRecordInfo(_rawGLChildAccounts);
            // The recursive call replaces _glAccounChildRecordInfos, but this loop keeps
            // enumerating the list object it started with, so no siblings are lost.
            foreach (var childrecord in _glAccounChildRecordInfos)
            {
                _glAccounRecordInfos.Add(childrecord);
                // Only non-postable children are expanded, and postable children are leaves.
                // Recursion ends when a query returns only postable rows or no rows.
                if (childrecord.Postable == "N")
                {
                    populateChildGLAccounts(childrecord.Code);
                }
            }
        }

        /// <summary>
        /// Fills the link-choice lists once the tree exists, finding each section's node in
        /// Children by type. System-record nodes receive one entry per record in
        /// _AllglAccountRecordInfos. Direct children of fixed-asset, liability and equity sections
        /// receive one entry per collected fixed asset. Every list that ends up non-empty is then
        /// sorted by Name.
        /// </summary>
        private void PopulateValidDepreciationRecordVM(IIntegrationDatabase db)
        {
            foreach (Range<int> section in db.GetSections(false))
            {
                // With FirstOrDefault, only the first top-level node of a given type is filled
                // when two sections share a type. A section with no node is skipped.
                var tvm = (IntegrationActualsTreeViewModel)Children.Where(x => ((IntegrationActualsTreeViewModel)x).NodeType == section.NodeType).FirstOrDefault();
                if (tvm != null)
                {
                    if (section.NodeType == NodeType.Sage50Layouts)
                    {
                        foreach (IntegrationActualsTreeViewModel childVM in tvm.Children)
                        {
                            // Every system-record node gets one new view model per record, so the
                            // same record is wrapped separately for each node.
                            foreach (var glAccount in _AllglAccountRecordInfos)
                            {
                                IntegrationRecordInfoViewModel newAccountVM = new IntegrationRecordInfoViewModel(glAccount);
                                newAccountVM.Name = glAccount.Name;
                                childVM.ValidDepreciationRecordVM.Add(newAccountVM);
                            }

                            if (childVM != null && childVM.ValidDepreciationRecordVM != null && childVM.ValidDepreciationRecordVM.Count() > 0)
                            {
                                // Sorts a copy by Name using string.CompareTo, which is
                                // culture-sensitive, then clears the list and refills it in that
                                // order. Entries that were already present before this method,
                                // such as bank choices, are sorted in as well.
                                List<IntegrationRecordInfoViewModel> alist = childVM.ValidDepreciationRecordVM.ToList();
                                alist.Sort(delegate (IntegrationRecordInfoViewModel x, IntegrationRecordInfoViewModel y)
                                {
                                    return x.Name.CompareTo(y.Name);
                                });
                                childVM.ValidDepreciationRecordVM.Clear();
                                foreach (var item in alist)
                                {
                                    childVM.ValidDepreciationRecordVM.Add(item);
                                }
                            }
                        }
                    }

                    // Every direct child of the fixed-asset section gets all collected fixed
                    // assets as choices, its own record included.
                    if (tvm.NodeType == NodeType.FixedAssets)
                    {
                        foreach (IntegrationActualsTreeViewModel childVM in tvm.Children)
                        {
                            foreach (var glAccount in _fixedAssets)
                            {
                                IntegrationRecordInfoViewModel newAccountVM = new IntegrationRecordInfoViewModel(glAccount);
                                newAccountVM.Name = glAccount.Name;
                                childVM.ValidDepreciationRecordVM.Add(newAccountVM);
                            }

                            if (childVM != null && childVM.ValidDepreciationRecordVM != null && childVM.ValidDepreciationRecordVM.Count() > 0)
                            {
                                List<IntegrationRecordInfoViewModel> alist = childVM.ValidDepreciationRecordVM.ToList();
                                alist.Sort(delegate (IntegrationRecordInfoViewModel x, IntegrationRecordInfoViewModel y)
                                {
                                    return x.Name.CompareTo(y.Name);
                                });
                                childVM.ValidDepreciationRecordVM.Clear();
                                foreach (var item in alist)
                                {
                                    childVM.ValidDepreciationRecordVM.Add(item);
                                }
                            }
                        }
                    }

                    // Liability and equity accounts get the same fixed-asset choices as the
                    // fixed-asset section, sorted the same way.
                    if (tvm.NodeType == NodeType.BalanceSheetLiabilities || tvm.NodeType == NodeType.BalanceSheetEquity)
                    {
                        foreach (IntegrationActualsTreeViewModel childVM in tvm.Children)
                        {
                            foreach (var glAccount in _fixedAssets)
                            {
                                IntegrationRecordInfoViewModel newAccountVM = new IntegrationRecordInfoViewModel(glAccount);
                                newAccountVM.Name = glAccount.Name;
                                childVM.ValidDepreciationRecordVM.Add(newAccountVM);
                            }

                            if (childVM != null && childVM.ValidDepreciationRecordVM != null && childVM.ValidDepreciationRecordVM.Count() > 0)
                            {
                                List<IntegrationRecordInfoViewModel> alist = childVM.ValidDepreciationRecordVM.ToList();
                                alist.Sort(delegate (IntegrationRecordInfoViewModel x, IntegrationRecordInfoViewModel y)
                                {
                                    return x.Name.CompareTo(y.Name);
                                });
                                childVM.ValidDepreciationRecordVM.Clear();
                                foreach (var item in alist)
                                {
                                    childVM.ValidDepreciationRecordVM.Add(item);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch using each account's section code instead of the settings
        /// mapping. It clears Children, reloads accounts with DataFileLocation as the query
        /// argument, and loads bank accounts from their own query. For every other section, it
        /// hands each top-level account of the matching type to the three-argument
        /// PopulateChildAccounts. Any exception is caught and dropped, leaving whatever nodes were
        /// added before it.
        /// </summary>
        private void PopulateParentFolder(IIntegrationDatabase db, Boolean SubSectionsAsFolders = true)
        {
            try
            {
                // Clearing first means a second call replaces the section nodes rather than
                // duplicating them.
                Children.Clear();

                if (_rawGLAccounts != null)
                {
                    _rawGLAccounts.RowFilter = "";
                }
                _rawGLAccounts = db.GetGLAccounts(_settings.DataFileLocation);
                _rawGLAccounts.RowFilter = "";
                _glAccounRecordInfos = GetRecordInfo(_rawGLAccounts);

                foreach (Range<int> section in db.GetSections(false))
                {
                    // Section nodes are built exactly as in populateFolders: one node per section,
                    // typed by the section.
                    IntegrationActualsTreeViewModel tvm = new IntegrationActualsTreeViewModel(this, section.Name, section, section.NodeType);
                    var vsftVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(section.NodeType);
                    tvm.ValidSectionFolderTypeVM.Add(vsftVM);
                    tvm.SelectedSectionFolderType = vsftVM;

                    if (section.NodeType == NodeType.MainBankAccounts)
                    {
                        var bankAccount = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.MainBankAccount;
                        var childtvm = new IntegrationActualsTreeViewModel(tvm, bankAccount.Name, bankAccount, bankAccount.NodeType);
                        var childvsftVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(bankAccount.NodeType);
                        childtvm.ValidSectionFolderTypeVM.Add(childvsftVM);
                        childtvm.SelectedSectionFolderType = childvsftVM;

                        // Bank accounts come from a dedicated query rather than from the mapping.
                        // Its argument is the first data date, plus the dimension filter and the
                        // flag joined by '$'.
                        var bankAccounts = _db.GetGLBankAccounts(_settings.Forecast.FirstDataDate.ToString(), CreateDimensionFilter() + "$" + hasDimensionSelected.ToString());
                        var bankAccountInfos = GetRecordInfo(bankAccounts);
                        // Each bank account is offered as a choice on the main bank node.
                        foreach (var ba in bankAccountInfos)
                        {
                            IntegrationRecordInfoViewModel newAccountVM = new IntegrationRecordInfoViewModel(ba);
                            newAccountVM.Name = ba.Name;
                            childtvm.ValidDepreciationRecordVM.Add(newAccountVM);
                        }
                        // Here the main bank node is added before the ledger bank nodes, so it
                        // comes first in the section.
                        tvm.Children.Add(childtvm);

                        foreach (IntegrationRecordInfo glAccount in bankAccountInfos)
                        {
                            // Each bank record also gets its own node under the section, typed
                            // BankAccount and switchable to NoType.
                            IntegrationActualsTreeViewModel itvm = new IntegrationActualsTreeViewModel(tvm, glAccount.Name, glAccount, NodeType.BankAccount);
                            var recordvsftvsm = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.BankAccount);
                            itvm.ValidSectionFolderTypeVM.Add(recordvsftvsm);
                            itvm.SelectedSectionFolderType = recordvsftvsm;
                            itvm.ValidSectionFolderTypeVM.Add(ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.NoType));
                            tvm.Children.Add(itvm);
                        }
                    }
                    // This is not chained to the bank branch with else, so a MainBankAccounts
                    // section also runs the account loop below. No section code maps to
                    // MainBankAccounts, so that loop adds nothing there.
                    if (section.NodeType == NodeType.Sage50Layouts)
                    {
                        // System-record nodes built here offer only their own type, without the
                        // NoType choice that populateFolders adds.
                        foreach (Node systemRecord in MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.SystemRecords)
                        {
                            IntegrationActualsTreeViewModel childtvm = new IntegrationActualsTreeViewModel(tvm, systemRecord.Name, systemRecord, systemRecord.NodeType);
                            var childvsftVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(systemRecord.NodeType);
                            childtvm.ValidSectionFolderTypeVM.Add(childvsftVM);
                            childtvm.SelectedSectionFolderType = childvsftVM;

                            tvm.Children.Add(childtvm);
                        }
                    }
                    else
                    {
                        // Each top-level account whose section code matches this section becomes a
                        // source of children for the same section node.
                        foreach (IntegrationRecordInfo glAccount in _glAccounRecordInfos)
                        {
                            NodeType recordNodeType = NodeType.NoType;
                            // The value is the section_order column read in GetRecordInfo. Codes 2
                            // and 3 both give BalanceSheetLiabilities, 5 and 7 both give
                            // IncomeStatementIncome, and anything outside 1 to 8 gives NoType.
                            switch (glAccount.IntegrationNodeType)
                            {
                                case 1:
                                    recordNodeType = NodeType.BalanceSheetAssets;
                                    break;
                                case 2:
                                    recordNodeType = NodeType.BalanceSheetLiabilities;
                                    break;
                                case 3:
                                    recordNodeType = NodeType.BalanceSheetLiabilities;
                                    break;
                                case 4:
                                    recordNodeType = NodeType.BalanceSheetEquity;
                                    break;
                                case 5:
                                    recordNodeType = NodeType.IncomeStatementIncome;
                                    break;
                                case 6:
                                    recordNodeType = NodeType.FixedAssets;
                                    break;
                                case 7:
                                    recordNodeType = NodeType.IncomeStatementIncome;
                                    break;
                                case 8:
                                    recordNodeType = NodeType.IncomeTax;
                                    break;
                                default:
                                    recordNodeType = NodeType.NoType;
                                    break;
                            }

                            if (section.NodeType == recordNodeType)
                            {
                                // accountcode is overwritten for each matching account and read by
                                // PopulateChildAccounts as the parent code, so it must be set
                                // right before the call. Several accounts of the same type all add
                                // their children to this one section node.
                                tvm.accountcode = glAccount.Code;
                                PopulateChildAccounts(tvm, null, tvm);
                            }
                        }
                    }
                    Children.Add(tvm);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Returns a WHERE clause over five dimension columns: ProfitCode for the first, and
        /// OcrCode2 to OcrCode5 for the rest. A selected dimension must match one of its chosen
        /// codes, and an unselected one must be null or empty. For example, on HANA with only
        /// dimension 1 set to ',North,South', the result begins with where "ProfitCode" in
        /// ('North','South') and then requires the other four columns to be empty.
        /// </summary>
        public string CreateDimensionFilter()
        {
            string cost1, cost2, cost3, cost4, cost5;
            // HANA gets quoted column names and IfNull, while other databases get unquoted names
            // and isnull. The conditions are otherwise identical.
            if (_db.IsHanaDatabase)
            {
                if (_settings.Dimension1SelectedSegmentsEnumerable.Count() > 0)
                {
                    // The first character is dropped, so the setting is taken to begin with a
                    // separator. Commas then become quote-comma-quote, so a code that contains a
                    // comma is split into two values. A single quote inside a code is doubled so
                    // it stays within its literal.
                    cost1 = _settings.Dimension1SelectedSegments.Substring(1, _settings.Dimension1SelectedSegments.Length - 1);
                    cost1 = " where \"ProfitCode\" in ('" + cost1.Replace("'", "''").Replace(",", "','") + "') ";
                    // Only ever sets the flag to true; a dimension without a selection leaves it
                    // as it was.
                    hasDimensionSelected = true;
                }
                else
                {
                    // With nothing selected, the clause still filters: it keeps rows whose
                    // dimension value is null or empty rather than allowing every value.
                    cost1 = "  where IfNull(\"ProfitCode\",'')='' ";
                }

                if (_settings.Dimension2SelectedSegmentsEnumerable.Count() > 0)
                {
                    cost2 = _settings.Dimension2SelectedSegments.Substring(1, _settings.Dimension2SelectedSegments.Length - 1);
                    cost2 = " and \"OcrCode2\" in ('" + cost2.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                }
                else
                {
                    cost2 = " and IfNull(\"OcrCode2\",'')='' ";
                }

                if (_settings.Dimension3SelectedSegmentsEnumerable.Count() > 0)
                {
                    cost3 = _settings.Dimension3SelectedSegments.Substring(1, _settings.Dimension3SelectedSegments.Length - 1);
                    cost3 = " and \"OcrCode3\" in ('" + cost3.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                }
                else
                {
                    cost3 = " and IfNull(\"OcrCode3\",'')='' ";
                }

                if (_settings.Dimension4SelectedSegmentsEnumerable.Count() > 0)
                {
                    cost4 = _settings.Dimension4SelectedSegments.Substring(1, _settings.Dimension4SelectedSegments.Length - 1);
                    cost4 = " and \"OcrCode4\" in ('" + cost4.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                }
                else
                {
                    cost4 = " and IfNull(\"OcrCode4\",'')='' ";
                }

                if (_settings.Dimension5SelectedSegmentsEnumerable.Count() > 0)
                {
                    cost5 = _settings.Dimension5SelectedSegments.Substring(1, _settings.Dimension5SelectedSegments.Length - 1);
                    cost5 = " and \"OcrCode5\" in ('" + cost5.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                }
                else
                {
                    cost5 = " and IfNull(\"OcrCode5\",'')='' ";
                }
            }

            else
            {
                // Same five conditions as the HANA branch, written with unquoted column names and
                // isnull.
                if (_settings.Dimension1SelectedSegmentsEnumerable.Count() > 0)
                {
                    cost1 = _settings.Dimension1SelectedSegments.Substring(1, _settings.Dimension1SelectedSegments.Length - 1);
                    cost1 = "  where ProfitCode in ('" + cost1.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                }
                else
                {
                    cost1 = "  where isnull(ProfitCode,'')='' ";
                }

                if (_settings.Dimension2SelectedSegmentsEnumerable.Count() > 0)
                {
                    cost2 = _settings.Dimension2SelectedSegments.Substring(1, _settings.Dimension2SelectedSegments.Length - 1);
                    cost2 = " and OcrCode2 in ('" + cost2.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                }
                else
                {
                    cost2 = " and isnull(OcrCode2,'')='' ";
                }

                if (_settings.Dimension3SelectedSegmentsEnumerable.Count() > 0)
                {
                    cost3 = _settings.Dimension3SelectedSegments.Substring(1, _settings.Dimension3SelectedSegments.Length - 1);
                    cost3 = " and OcrCode3 in ('" + cost3.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                }
                else
                {
                    cost3 = " and isnull(OcrCode3,'')='' ";
                }

                if (_settings.Dimension4SelectedSegmentsEnumerable.Count() > 0)
                {
                    cost4 = _settings.Dimension4SelectedSegments.Substring(1, _settings.Dimension4SelectedSegments.Length - 1);
                    cost4 = " and OcrCode4 in ('" + cost4.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                }
                else
                {
                    cost4 = " and isnull(OcrCode4,'')='' ";
                }

                if (_settings.Dimension5SelectedSegmentsEnumerable.Count() > 0)
                {
                    cost5 = _settings.Dimension5SelectedSegments.Substring(1, _settings.Dimension5SelectedSegments.Length - 1);
                    cost5 = " and OcrCode5 in ('" + cost5.Replace("'", "''").Replace(",", "','") + "') ";
                    hasDimensionSelected = true;
                }
                else
                {
                    cost5 = " and isnull(OcrCode5,'')='' ";
                }
            }

            // The parts are joined with single spaces. The first part always carries the where
            // keyword and the rest start with and, so callers receive a complete clause.
            return cost1 + " " + cost2 + " " + cost3 + " " + cost4 + " " + cost5;
        }

        /// <summary>
        /// Fetches the children of parentNode's account and builds them recursively. Non-postable
        /// children become folder nodes whose own children are fetched in turn. Postable children
        /// become record nodes, which are placed directly under the parent or nested under
        /// dimension segment folders. Every call shown passes null for sage50Folder.
        /// </summary>
        private void PopulateChildAccounts(IntegrationActualsTreeViewModel sectionNode, Range<int> sage50Folder, IntegrationActualsTreeViewModel parentNode)
        {
            // Reset before the query that replaces it.
            _rawGLChildAccounts = null;
            string parentAccountCode = "";
            // A folder node stores its account code as the Maximum of its Range, set when the
            // folder is made below. Any other parent must have accountcode set, as
            // PopulateParentFolder does for section nodes.
            if (parentNode.NodeType == NodeType.Folder)
            {
                parentAccountCode = (((Range<int>)parentNode.details).Maximum.ToString());
            }
            else
                parentAccountCode = parentNode.accountcode;

            // Uses the same 'code$filter$flag' argument as populateChildGLAccounts, with
            // DataFileLocation as the first argument.
            _rawGLChildAccounts = _db.GetGLChildAccounts(_settings.DataFileLocation, null, parentAccountCode + "$" + CreateDimensionFilter() + "$" + hasDimensionSelected.ToString());
            _glAccounChildRecordInfos = GetRecordInfo(_rawGLChildAccounts);

            // The recursive call below replaces _glAccounChildRecordInfos, but this loop continues
            // over the list it started with.
            foreach (var row in _glAccounChildRecordInfos)
            {

                if (row.Postable == "N")
                {
                    var recordNodeType = NodeType.Folder;

                    // The code is stored as an int, so it must parse as Int32 or Int32.Parse
                    // throws. When read back above, it becomes the int's text, so '01200' returns
                    // as '1200'.
                    IntegrationActualsTreeViewModel childParentNote = new IntegrationActualsTreeViewModel(parentNode, row.Name, new Range<int>(0, Int32.Parse(row.Code), row.Name, "", NodeType.Folder), recordNodeType);
                    var itvsftVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.Folder);
                    childParentNote.ValidSectionFolderTypeVM.Add(itvsftVM);
                    childParentNote.SelectedSectionFolderType = itvsftVM;

                    // Recursion keeps the same section node, so accounts at any depth take their
                    // types from the top section.
                    PopulateChildAccounts(sectionNode, null, childParentNote);

                    // A folder is attached only if something was added under it, so empty branches
                    // are dropped.
                    if (childParentNote.Children != null && childParentNote.Children.Count > 0)
                        parentNode.Children.Add(childParentNote);
                }
                else
                {
                    NodeType recordNodeType;
                    // This switch has no cost-of-sales or P&L case, so unlike the two-argument
                    // overload, those sections give NoType here.
                    switch (sectionNode.NodeType)
                    {
                        case NodeType.BalanceSheetAssets:
                            recordNodeType = NodeType.Asset;
                            break;
                        case NodeType.BalanceSheetLiabilities:
                            recordNodeType = NodeType.Account;
                            break;
                        case NodeType.BalanceSheetEquity:
                            recordNodeType = NodeType.Account;
                            break;
                        case NodeType.IncomeStatementIncome:
                            recordNodeType = NodeType.Income;
                            break;
                        case NodeType.FixedAssets:
                            recordNodeType = NodeType.FixedAsset;
                            break;
                        case NodeType.IncomeTax:
                            recordNodeType = NodeType.IncomeStatementCost;
                            break;
                        default:
                            recordNodeType = NodeType.NoType;
                            break;

                    }

                    // This node is placed directly when no dimension folders apply or a
                    // dimension's folder switch is off. With the switch on, a separate copy is
                    // made inside the folder.
                    IntegrationActualsTreeViewModel record = new IntegrationActualsTreeViewModel(parentNode, row.Name, row, recordNodeType);
                    var supportedTypes = ValidRecordTypes(sectionNode.NodeType);
                    foreach (NodeType nodeType in supportedTypes)
                    {
                        var recordType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(nodeType);
                        record.ValidSectionFolderTypeVM.Add(recordType);
                        if (nodeType == recordNodeType)
                            record.SelectedSectionFolderType = recordType;

                    }
                    // Fixed assets found on this path are collected the same way as in the
                    // two-argument overload.
                    if (record.NodeType == NodeType.FixedAsset)
                    {
                        _fixedAssets.Add(row);
                    }

                    // Level1Node to Level5Node track where each dimension level puts its folders,
                    // and each level's matched folder becomes the anchor for the next level. Level
                    // 1 starts at parentNode. A deeper level whose anchor was never moved starts
                    // at the section node.
                    IntegrationActualsTreeViewModel Level1Node = sectionNode;
                    IntegrationActualsTreeViewModel Level2Node = sectionNode;
                    IntegrationActualsTreeViewModel Level3Node = sectionNode;
                    IntegrationActualsTreeViewModel Level4Node = sectionNode;
                    IntegrationActualsTreeViewModel Level5Node = sectionNode;

                    Level1Node = parentNode;

                    // Segments from GetSegments are kept when their code is among dimension 1's
                    // selections. If none are kept, the record goes straight under parentNode in
                    // the else below.
                    var level1Folders = _db.GetSegments().Where(level1Segment => _settings.Dimension1SelectedSegmentsEnumerable.Contains(level1Segment.SegmentCode));
                    if (level1Folders.Count() > 0)
                    {

                        // Dimension levels are nested: the level-2 search runs once per level-1
                        // segment, and so on, so GetSegments is queried again on each pass.
                        foreach (var level1Folder in level1Folders.ToList())
                        {
                            // Always true in this branch, since only postable rows reach it.
                            if (row.Postable == "Y")
                            {
                                // The row matches a segment only when its first dimension code
                                // equals the segment code. This relies on costcenter having been
                                // filled by GetRecordInfo.
                                if (row.costcenter[0] != null)
                                {
                                    if (row.costcenter[0] == level1Folder.SegmentCode)
                                    {
                                        IntegrationActualsTreeViewModel itvm;
                                        // Existing folders are found by their label 'code -
                                        // description', which must match what
                                        // CreateChildFolderNode produces. Repeated rows with the
                                        // same code therefore reuse one folder.
                                        var fnode = Level1Node.Children.FirstOrDefault(x => ((IntegrationActualsTreeViewModel)x).Label == level1Folder.SegmentCode + " - " + level1Folder.SegmentDescription);
                                        if (fnode != null)
                                            itvm = (IntegrationActualsTreeViewModel)fnode;
                                        else
                                        {
                                            itvm = CreateChildFolderNode(Level1Node, level1Folder);
                                        }

                                        // With the folder switch on, a new node for this row goes
                                        // inside the segment folder, and the folder is attached to
                                        // the current level. With the switch off, the original
                                        // record node goes directly onto the current level and the
                                        // folder is not attached.
                                        if (_settings.Dimension1AsFolder == true)
                                        {
                                            IntegrationActualsTreeViewModel tvm = new IntegrationActualsTreeViewModel(itvm, row.Name, row, recordNodeType);
                                            var childrecordsupportedTypes = ValidRecordTypes(sectionNode.NodeType);
                                            foreach (NodeType nodeType in childrecordsupportedTypes)
                                            {
                                                var recordType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(nodeType);
                                                tvm.ValidSectionFolderTypeVM.Add(recordType);
                                                if (nodeType == recordNodeType)
                                                    tvm.SelectedSectionFolderType = recordType;
                                            }
                                            // Contains keeps a folder from being attached to the
                                            // same level twice when later rows reuse it.
                                            if (!itvm.Children.Contains(tvm))
                                            {
                                                itvm.Children.Add(tvm);
                                            }
                                            if (!Level1Node.Children.Contains(itvm))
                                            {
                                                Level1Node.Children.Add(itvm);
                                            }
                                        }
                                        else
                                        {
                                            if (!Level1Node.Children.Contains(record))
                                                Level1Node.Children.Add(record);
                                        }

                                        // The next level nests under this folder whether or not
                                        // the folder was attached above.
                                        Level2Node = itvm;
                                    }
                                }
                            }

                            // Level 2 repeats the matching and placement of level 1, one level
                            // deeper, still comparing the row through costcenter[0]. The anchor is
                            // Level2Node and the switch is Dimension2AsFolder.
                            var level2Folders = _db.GetSegments().Where(level2Segment => _settings.Dimension2SelectedSegmentsEnumerable.Contains(level2Segment.SegmentCode));
                            if (level2Folders.Count() > 0)
                            {

                                foreach (var level2Folder in level2Folders.ToList())
                                {
                                    if (row.Postable == "Y")
                                    {
                                        if (row.costcenter[0] != null)
                                        {
                                            if (row.costcenter[0] == level2Folder.SegmentCode)
                                            {
                                                IntegrationActualsTreeViewModel itvm;
                                                var fnode = Level2Node.Children.FirstOrDefault(x => ((IntegrationActualsTreeViewModel)x).Label == level2Folder.SegmentCode + " - " + level2Folder.SegmentDescription);
                                                if (fnode != null)
                                                    itvm = (IntegrationActualsTreeViewModel)fnode;
                                                else
                                                {
                                                    itvm = CreateChildFolderNode(Level2Node, level2Folder);
                                                }

                                                if (_settings.Dimension2AsFolder == true)
                                                {
                                                    IntegrationActualsTreeViewModel tvm = new IntegrationActualsTreeViewModel(itvm, row.Name, row, recordNodeType);
                                                    var childrecordsupportedTypes = ValidRecordTypes(sectionNode.NodeType);
                                                    foreach (NodeType nodeType in childrecordsupportedTypes)
                                                    {
                                                        var recordType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(nodeType);
                                                        tvm.ValidSectionFolderTypeVM.Add(recordType);
                                                        if (nodeType == recordNodeType)
                                                            tvm.SelectedSectionFolderType = recordType;
                                                    }
                                                    if (!itvm.Children.Contains(tvm))
                                                        itvm.Children.Add(tvm);
                                                    if (!Level2Node.Children.Contains(itvm))
                                                        Level2Node.Children.Add(itvm);
                                                }
                                                else
                                                {
                                                    if (!Level2Node.Children.Contains(record))
                                                        Level2Node.Children.Add(record);
                                                }

                                                // Level 3 nests under this folder.
                                                Level3Node = itvm;
                                            }
                                        }
                                    }

                                    // Level 3 works the same way, anchored at Level3Node and
                                    // switched by Dimension3AsFolder.
                                    var level3Folders = _db.GetSegments().Where(level3Segment => _settings.Dimension3SelectedSegmentsEnumerable.Contains(level3Segment.SegmentCode));
                                    if (level3Folders.Count() > 0)
                                    {

                                        foreach (var level3Folder in level3Folders.ToList())
                                        {
                                            if (row.Postable == "Y")
                                            {
                                                if (row.costcenter[0] != null)
                                                {
                                                    if (row.costcenter[0] == level3Folder.SegmentCode)
                                                    {
                                                        IntegrationActualsTreeViewModel itvm;
                                                        var fnode = Level3Node.Children.FirstOrDefault(x => ((IntegrationActualsTreeViewModel)x).Label == level3Folder.SegmentCode + " - " + level3Folder.SegmentDescription);
                                                        if (fnode != null)
                                                            itvm = (IntegrationActualsTreeViewModel)fnode;
                                                        else
                                                        {
                                                            itvm = CreateChildFolderNode(Level3Node, level3Folder);
                                                        }

                                                        if (_settings.Dimension3AsFolder == true)
                                                        {
                                                            IntegrationActualsTreeViewModel tvm = new IntegrationActualsTreeViewModel(itvm, row.Name, row, recordNodeType);
                                                            var childrecordsupportedTypes = ValidRecordTypes(sectionNode.NodeType);
                                                            foreach (NodeType nodeType in childrecordsupportedTypes)
                                                            {
                                                                var recordType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(nodeType);
                                                                tvm.ValidSectionFolderTypeVM.Add(recordType);
                                                                if (nodeType == recordNodeType)
                                                                    tvm.SelectedSectionFolderType = recordType;
                                                            }
                                                            if (!itvm.Children.Contains(tvm))
                                                                itvm.Children.Add(tvm);
                                                            if (!Level3Node.Children.Contains(itvm))
                                                                Level3Node.Children.Add(itvm);
                                                        }
                                                        else
                                                        {
                                                            if (!Level3Node.Children.Contains(record))
                                                                Level3Node.Children.Add(record);
                                                        }

                                                        // Level 4 nests under this folder.
                                                        Level4Node = itvm;
                                                    }
                                                }
                                            }

                                            // Level 4 works the same way, anchored at Level4Node
                                            // and switched by Dimension4AsFolder.
                                            var level4Folders = _db.GetSegments().Where(level4Segment => _settings.Dimension4SelectedSegmentsEnumerable.Contains(level4Segment.SegmentCode));
                                            if (level4Folders.Count() > 0)
                                            {

                                                foreach (var level4Folder in level4Folders.ToList())
                                                {
                                                    if (row.Postable == "Y")
                                                    {
                                                        if (row.costcenter[0] != null)
                                                        {
                                                            if (row.costcenter[0] == level4Folder.SegmentCode)
                                                            {
                                                                IntegrationActualsTreeViewModel itvm;
                                                                var fnode = Level4Node.Children.FirstOrDefault(x => ((IntegrationActualsTreeViewModel)x).Label == level4Folder.SegmentCode + " - " + level4Folder.SegmentDescription);
                                                                if (fnode != null)
                                                                    itvm = (IntegrationActualsTreeViewModel)fnode;
                                                                else
                                                                {
                                                                    itvm = CreateChildFolderNode(Level4Node, level4Folder);
                                                                }

                                                                if (_settings.Dimension4AsFolder == true)
                                                                {
                                                                    IntegrationActualsTreeViewModel tvm = new IntegrationActualsTreeViewModel(itvm, row.Name, row, recordNodeType);
                                                                    var childrecordsupportedTypes = ValidRecordTypes(sectionNode.NodeType);
                                                                    foreach (NodeType nodeType in childrecordsupportedTypes)
                                                                    {
                                                                        var recordType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(nodeType);
                                                                        tvm.ValidSectionFolderTypeVM.Add(recordType);
                                                                        if (nodeType == recordNodeType)
                                                                            tvm.SelectedSectionFolderType = recordType;
                                                                    }

                                                                    if (!itvm.Children.Contains(tvm))
                                                                        itvm.Children.Add(tvm);
                                                                    if (!Level4Node.Children.Contains(itvm))
                                                                        Level4Node.Children.Add(itvm);
                                                                }
                                                                else
                                                                {
                                                                    if (!Level4Node.Children.Contains(record))
                                                                        Level4Node.Children.Add(record);
                                                                }

                                                                // Level 5 nests under this folder.
                                                                Level5Node = itvm;
                                                            }
                                                        }
                                                    }

                                                    // Level 5 is the innermost level, anchored at
                                                    // Level5Node and switched by Dimension5AsFolder. It
                                                    // sets no further anchor.
                                                    var level5Folders = _db.GetSegments().Where(level5Segment => _settings.Dimension5SelectedSegmentsEnumerable.Contains(level5Segment.SegmentCode));
                                                    if (level5Folders.Count() > 0)
                                                    {

                                                        foreach (var level5Folder in level5Folders.ToList())
                                                        {
                                                            if (row.Postable == "Y")
                                                            {
                                                                if (row.costcenter[0] != null)
                                                                {
                                                                    if (row.costcenter[0] == level5Folder.SegmentCode)
                                                                    {
                                                                        IntegrationActualsTreeViewModel itvm;
                                                                        var fnode = Level5Node.Children.FirstOrDefault(x => ((IntegrationActualsTreeViewModel)x).Label == level5Folder.SegmentCode + " - " + level5Folder.SegmentDescription);
                                                                        if (fnode != null)
                                                                            itvm = (IntegrationActualsTreeViewModel)fnode;
                                                                        else
                                                                        {
                                                                            itvm = CreateChildFolderNode(Level5Node, level5Folder);
                                                                        }

                                                                        if (_settings.Dimension5AsFolder == true)
                                                                        {
                                                                            IntegrationActualsTreeViewModel tvm = new IntegrationActualsTreeViewModel(itvm, row.Name, row, recordNodeType);
                                                                            var childrecordsupportedTypes = ValidRecordTypes(sectionNode.NodeType);
                                                                            foreach (NodeType nodeType in childrecordsupportedTypes)
                                                                            {
                                                                                var recordType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(nodeType);
                                                                                tvm.ValidSectionFolderTypeVM.Add(recordType);
                                                                                if (nodeType == recordNodeType)
                                                                                    tvm.SelectedSectionFolderType = recordType;
                                                                            }
                                                                            if (!itvm.Children.Contains(tvm))
                                                                                itvm.Children.Add(tvm);
                                                                            if (!Level5Node.Children.Contains(itvm))
                                                                                Level5Node.Children.Add(itvm);
                                                                        }
                                                                        else
                                                                        {
                                                                            if (!Level5Node.Children.Contains(record))
                                                                                Level5Node.Children.Add(record);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // No dimension-1 segment is selected, so the record sits directly under
                        // its parent and no deeper levels are tried. When segments are selected
                        // but none matches the row at any level, the row gets no node at all.
                        parentNode.Children.Add(record);
                    }
                }
            }
        }

        /// <summary>
        /// Makes a folder node labelled 'code - description', with its parent set but not added to
        /// the parent's Children; callers attach it themselves. Its Range has Maximum 0, so unlike
        /// account folders it carries no account code.
        /// </summary>
        private static IntegrationActualsTreeViewModel CreateChildFolderNode(IntegrationActualsTreeViewModel currentParentNode, IntegrationSegment segment)
        {
            IntegrationActualsTreeViewModel child = new IntegrationActualsTreeViewModel(currentParentNode, segment.SegmentCode + " - " + segment.SegmentDescription, new Range<int>(0, 0, segment.SegmentCode + " - " + segment.SegmentDescription, "", NodeType.Folder), NodeType.Folder);
            var childvsftVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.Folder);
            child.ValidSectionFolderTypeVM.Add(childvsftVM);
            child.SelectedSectionFolderType = childvsftVM;
            return child;
        }

        /// <summary>
        /// Converts every row of the view's table into a record, reading account columns by
        /// lower-case name. Postable rows also get per-cycle balances and a name based on their
        /// dimension codes. Each record is appended to both the returned list and
        /// _AllglAccountRecordInfos.
        /// </summary>
        private List<IntegrationRecordInfo> GetRecordInfo(DataView rows)
        {
            List<IntegrationRecordInfo> recordInfo = new List<IntegrationRecordInfo>();
            string[] integrationPeriods = _db.GetIntegrationPeriods().ToArray();
            foreach (DataRow row in rows.Table.AsEnumerable())
            {

                int totalcycles = _settings.Forecast.TotalCycles;
                int freq = _settings.Forecast.PeriodFrequency.FrequencyPerYear;

                // Balance has one slot per period across all cycles, so 3 cycles at 12 periods a
                // year give 36 slots. Unfilled slots stay 0, and Active is always 'Y'.
                IntegrationRecordInfo newrow = new IntegrationRecordInfo
                {
                    Code = row["acctcode"].ToString().Trim(),
                    Name = row["acctname"].ToString().Trim(),
                    IntegrationNodeType = Convert.ToDouble(row["section_order"]),
                    Budget = row["budget"].ToString().Trim(),
                    Postable = row["postable"].ToString().Trim(),
                    Balance = new decimal[totalcycles * freq],
                    Active = "Y"
                };

                // Dimension codes are read only when the result has a profitcode column.
                // Convert.ToString turns a DBNull value into an empty string.
                if (rows.Table.Columns.Contains("profitcode"))
                {
                    newrow.costcenter = new string[] { Convert.ToString(row["profitcode"]), Convert.ToString(row["ocrcode2"]), Convert.ToString(row["ocrcode3"]), Convert.ToString(row["ocrcode4"]), Convert.ToString(row["ocrcode5"]) };
                }

                // Only postable rows get balances; folder accounts keep an all-zero array.
                if (newrow.Postable == "Y")
                {
                    int startPeriod = 0;
                    decimal balance = 0;
                    int endPeriod = 0;
                    string filter = _settings.DataFileLocation;
                    string periodFilter = "";
                    for (int currentperiod = 0; currentperiod < totalcycles; currentperiod++)
                    {
                        DateTime PeriodStartDate = new DateTime();
                        // Each cycle starts currentperiod * 12 months after the forecast start.
                        // Example: cycle 2 starts 24 months in. The cycle's periods
                        // fill Balance slots from currentperiod * freq onward.
                        PeriodStartDate = _settings.Forecast.ForecastStartDate.AddMonths(currentperiod * 12);
                        // The query argument is 'date$location$filter$flag', with the cycle start
                        // date written as its default DateTime text.
                        periodFilter = PeriodStartDate + "$" + filter + "$" + CreateDimensionFilter() + "$" + hasDimensionSelected.ToString();

                        foreach (DataRow balanceRow in _db.GetGLAccountsBalance(newrow.Code, periodFilter, freq).Table.AsEnumerable())
                        {
                            startPeriod = Int32.Parse(balanceRow["startPeriod"].ToString().Trim());
                            balance = Decimal.Parse(balanceRow["balance"].ToString().Trim());
                            endPeriod = Int32.Parse(balanceRow["AbsEntry"].ToString().Trim());
                            // The slot is the row's AbsEntry minus its startPeriod, offset by
                            // whole cycles. For example, freq 12, cycle 1, startPeriod 40 and
                            // AbsEntry 43 give slot 3 + 12 = 15. A difference below 0 or past the
                            // last slot throws IndexOutOfRangeException, and a difference of freq
                            // or more lands in a later cycle's slots.
                            newrow.Balance[(endPeriod - startPeriod) + (currentperiod * freq)] = balance;
                        }
                    }
                }
                // The five dimension codes in order; empty ones are skipped when building the key.
                var level1 = newrow.costcenter[0];
                var level2 = newrow.costcenter[1];
                var level3 = newrow.costcenter[2];
                var level4 = newrow.costcenter[3];
                var level5 = newrow.costcenter[4];

                var recordname = newrow.Name;
                // The key joins the non-empty codes with '-'. For example, 'North', '', 'Retail',
                // '', '' give 'North-Retail', and '', 'East', '', '', '' give 'East'.
                var folderkey = level1;
                if (level2 != "" && level2 != null)
                {
                    if (folderkey != "")
                        folderkey = folderkey + "-" + level2;
                    else
                        folderkey = level2;
                }
                if (level3 != "" && level3 != null)
                {
                    if (folderkey != "")
                        folderkey = folderkey + "-" + level3;
                    else
                        folderkey = level3;
                }
                if (level4 != "" && level4 != null)
                {
                    if (folderkey != "")
                        folderkey = folderkey + "-" + level4;
                    else
                        folderkey = level4;
                }
                if (level5 != "" && level5 != null)
                {
                    if (folderkey != "")
                        folderkey = folderkey + "-" + level5;
                    else
                        folderkey = level5;
                }

                if (newrow.Postable == "Y")
                {
                    // With AccountCodeAsFolderChecked on, a postable row with any dimension code
                    // is renamed to the key alone, such as 'North-Retail'. A row with no codes
                    // keeps its name.
                    if (_settings.AccountCodeAsFolderChecked == true)
                    {
                        if (folderkey != "")
                        {
                            recordname = folderkey;
                            newrow.Name = folderkey;
                        }
                        else
                        {
                            recordname = newrow.Name;
                        }
                    }

                    else
                    {
                        recordname = recordname + " [" + newrow.Code + "]";
                        // Otherwise a non-empty key is appended to the name in brackets and stored
                        // in RecordCode2. For example, 'Rent' with key 'North' becomes 'Rent
                        // [North]'.
                        if (folderkey != "" && folderkey != null && folderkey != "----")
                        {
                            recordname = recordname + " [" + folderkey + "]";
                            newrow.RecordCode2 = folderkey;
                            newrow.Name = newrow.Name + " [" + folderkey + "]";
                        }

                    }


                }

                recordInfo.Add(newrow);
                // Also appended to the class-wide list, so records from every query accumulate
                // there, duplicates included.
                _AllglAccountRecordInfos.Add(newrow);
            }
            return recordInfo;
        }

        /// <summary>
        /// Returns false only for a P&amp;L row whose twelve period columns, Period0 to Period11,
        /// are all zero; any non-zero period, or IsPnl false, returns true. A balance-sheet row of
        /// all zeros therefore returns true. The &amp;&amp; chain stops at the first non-zero
        /// column, so later columns are not converted.
        /// </summary>
        private static bool ShouldAddRecordInfo(DataRow row)
        {
            if (Convert.ToDecimal(row["Period0"]) == 0
                && Convert.ToDecimal(row["Period1"]) == 0
                && Convert.ToDecimal(row["Period2"]) == 0
                && Convert.ToDecimal(row["Period3"]) == 0
                && Convert.ToDecimal(row["Period4"]) == 0
                && Convert.ToDecimal(row["Period5"]) == 0
                && Convert.ToDecimal(row["Period6"]) == 0
                && Convert.ToDecimal(row["Period7"]) == 0
                && Convert.ToDecimal(row["Period8"]) == 0
                && Convert.ToDecimal(row["Period9"]) == 0
                && Convert.ToDecimal(row["Period10"]) == 0
                && Convert.ToDecimal(row["Period11"]) == 0
                && (bool)row["IsPnl"])
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does nothing, so refreshing this root leaves the tree as the constructor built it.
        /// </summary>
        public override void Refresh()
        {
        }
    }
}
