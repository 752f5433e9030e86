/*
 * Builds a tree of actual figures to import from an integration database. The constructor reads
 * twelve chosen period columns of GL account rows and turns them into IntegrationRecordInfo
 * objects: one per GL code, or one per GL code and branch for profit-and-loss accounts. It then
 * adds one node per database section and fills it with bank-account, balance-detail,
 * branch-folder, account-group-folder or account nodes. GetRecordInfo must run before any folders
 * are built, because it fills _glAccounRecordInfos and _accNo, which CreateFolders,
 * PopulateChildAccounts and FixedAssets then read. RefreshFolders reruns the whole build with a
 * different folder option.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Dalrilia.ViewModel
{
    public class EXONETTreeViewModel : IntegrationActualsTreeViewModel, IMapIntegrationSectionType
    {
        /// <summary>
        /// Source for periods, GL rows, sections, branches and bank account codes; it is queried
        /// again on every rebuild.
        /// </summary>
        private IIntegrationDatabase _db;
        /// <summary>
        /// Branch filter passed to GetGLAccounts. When it equals ALL_BRANCHES, profit-and-loss
        /// sections are split into one folder per branch.
        /// </summary>
        private string _filter;
        /// <summary>
        /// Raw GL rows for the chosen periods. GetRecordInfo changes its RowFilter, while
        /// FixedAssets reads the underlying Table, so that filter does not affect it.
        /// </summary>
        private DataView _rawGLAccounts;
        /// <summary>
        /// Indexes into GetIntegrationPeriods, one for each of the twelve columns. Indices 0 to 11
        /// are read, so at least twelve entries are needed.
        /// </summary>
        private int[] _periodsToImport;

        /// <summary>
        /// Records built by GetRecordInfo. Every tree node that shows an account takes its record
        /// from this list.
        /// </summary>
        private List<IntegrationRecordInfo> _glAccounRecordInfos;
        /// <summary>
        /// Distinct GLCODE values from the raw rows, walked once per branch in GetRecordInfo.
        /// </summary>
        private DataRowCollection _glCodes;
        /// <summary>
        /// Distinct ACCNO and GROUPNAME pairs. Each pair becomes a folder, or a group of accounts,
        /// under the section whose name equals GROUPNAME.
        /// </summary>
        private DataTable _accNo;

        /// <summary>
        /// REPCODE value that marks fixed-asset rows. GetF5SectionType maps the same code to
        /// FixProVal.
        /// </summary>
        private static readonly String FIXEDASSETTYPE = "30";

        /// <summary>
        /// Branch name that stands for no single branch. Loops over the branch list skip it.
        /// </summary>
        private const string ALL_BRANCHES = "ALL BRANCHES";


        
        /// <summary>
        /// Stores the inputs and builds the tree at once with SubSectionsAsFolders false, so
        /// accounts sit directly under their section or branch node. Every top-level section is
        /// then fully expanded.
        /// </summary>
        public EXONETTreeViewModel(IIntegrationDatabase db, int[] periodsToImport, string filter)
        {
            _db = db;
            _filter = filter;
            _periodsToImport = periodsToImport;

            using (new Splash("Getting data from MYOB-EXO...")) // Get together a progress control to stop the system locking up
            {
                PopulateParentFolder(_db, false);
                // Executing ExpandAllCommand calls SetAllIsExpanded(true) on the section and on
                // each node below it. Calling Execute directly skips the command's CanExecute
                // check.
                foreach (IntegrationTreeViewItemViewModel child in Children)
                {
                    ((IntegrationActualsTreeViewModel)child).ExpandAllCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Rebuilds Children from scratch: it fetches rows, builds records, then adds one node per
        /// section. Any exception is caught and shown in a message box, so the tree keeps only the
        /// sections added before the failure.
        /// </summary>
        private void PopulateParentFolder(IIntegrationDatabase db, bool SubSectionsAsFolders = true)
        {
            try
            {
                ///This is the first method that is populating data in the tree view.
                Children.Clear();
                // select the appropriate period for displaying in the futureactuals tree view.
                string[] glCodeColumns = new string[12];
                // Picks column i from period name _periodsToImport[i]. For example, if
                // _periodsToImport[0] is 3, the fourth period name becomes the first column. Fewer
                // than twelve indices throws here, and the catch below shows the error.
                var allColumns = _db.GetIntegrationPeriods().ToArray();
                for (int i = 0; i < glCodeColumns.Length; ++i)
                {
                    glCodeColumns[i] = allColumns[_periodsToImport[i]];
                }

                // Fetches only the twelve chosen period columns, using the base class helper to
                // format them as a SQL column list.
                _rawGLAccounts = db.GetGLAccounts(_filter, null, String.Join(",", IntegrationActualsTreeViewModel.ToDynamicColumnSQLListFormat(glCodeColumns)));
                // Must run right after the fetch, because it also fills _accNo, which
                // CreateFolders reads later in this loop.
                _glAccounRecordInfos = GetRecordInfo(_rawGLAccounts);

                List<Range<int>> sections = db.GetSections(false);
                foreach (Range<int> section in sections)
                {
                    IntegrationActualsTreeViewModel sectionNode = new IntegrationActualsTreeViewModel(this, section.Name, section, section.NodeType);
                    // Needed for changing type in tree view
                    ObjectViewModel<NodeType> sectionFolderType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(section.NodeType);
                    // The section's own type is its only valid folder type, and it is selected.
                    sectionNode.ValidSectionFolderTypeVM.Add(sectionFolderType);
                    sectionNode.SelectedSectionFolderType = sectionFolderType;

                    // Integration for the Bank ACCC
                    if (section.NodeType == NodeType.BankAcccs)
                    {
                        // In a bank section, the selected forecast's main bank account becomes a
                        // child node. Its ValidDepreciationRecordVM lists every bank account code
                        // that has a GL record.
                        var mainBankAccc = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.MainBankAccount;
                        IntegrationActualsTreeViewModel BankActualsVm = new IntegrationActualsTreeViewModel(sectionNode, mainBankAccc.Name, mainBankAccc, mainBankAccc.NodeType);
                        // Needed for changing type in tree view
                        ObjectViewModel<NodeType> ActualsVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(mainBankAccc.NodeType);
                        BankActualsVm.ValidSectionFolderTypeVM.Add(ActualsVM);
                        BankActualsVm.SelectedSectionFolderType = ActualsVM;


                        foreach (var account in _db.GetBankAccounts())
                        {

                            // Bank codes with no matching record are skipped. If several records
                            // share a code, as profit-and-loss accounts split by branch do, only
                            // the first one is used.
                            var ri = _glAccounRecordInfos.Where(info => info.Code == account).FirstOrDefault();
                            if (ri!=null)
                            {
                                var record = new IntegrationRecordInfoViewModel(ri);
                                record.Name = ri.Name;
                                BankActualsVm.ValidDepreciationRecordVM.Add(record);
                            }
                            
                        }

                        // A second pass gives each matched bank account its own child node of type
                        // MainSalesAsset, with UnAssigned offered as the other type.
                        sectionNode.Children.Add(BankActualsVm);

                        //Add the Account to the Depreciation 
                       

                        foreach (var account in _db.GetBankAccounts())
                        {

                            var recordInfo = _glAccounRecordInfos.Where(info => info.Code == account).FirstOrDefault();
                            if (recordInfo != null)
                            {
                                //Create a node for each
                                IntegrationActualsTreeViewModel AccountFolderNode = new IntegrationActualsTreeViewModel(sectionNode, recordInfo.Name, recordInfo, NodeType.MainSalesAsset);
                                // Needed for changing type in tree view
                                ObjectViewModel<NodeType> DepreciationVm = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.MainSalesAsset);
                                AccountFolderNode.ValidSectionFolderTypeVM.Add(DepreciationVm);
                                AccountFolderNode.SelectedSectionFolderType = DepreciationVm;

                                //add an unassigned type
                                AccountFolderNode.ValidSectionFolderTypeVM.Add(ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.UnAssigned));

                                sectionNode.Children.Add(AccountFolderNode);
                            }
                            
                        }
                    }
                    else if (section.NodeType == NodeType.BalanceDets)
                    {

                        // In a balance-detail section, each system record of the selected forecast
                        // becomes a child node, and each is offered every GL record, sorted by
                        // name.
                        foreach (var BalDetItem in MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.SystemRecords)
                        {


                            //Create a node for each source of Balance Detail Records BalDetItem
                            IntegrationActualsTreeViewModel AccountFolderNode = new IntegrationActualsTreeViewModel(sectionNode, BalDetItem.Name, BalDetItem, BalDetItem.NodeType);
                            // Needed for changing type in tree view
                            ObjectViewModel<NodeType> DepreciationVm = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(BalDetItem.NodeType);
                            AccountFolderNode.ValidSectionFolderTypeVM.Add(DepreciationVm);
                            AccountFolderNode.SelectedSectionFolderType = DepreciationVm;



                            foreach (var recordInfo in _glAccounRecordInfos)
                            {
                                var record = new IntegrationRecordInfoViewModel(recordInfo);
                                record.Name = recordInfo.Name;
                                AccountFolderNode.ValidDepreciationRecordVM.Add(record);
                            }

                            //Sort the IntegrationRecordInfoViewModel to make things easier for the user
                            if (AccountFolderNode != null && AccountFolderNode.ValidDepreciationRecordVM != null && AccountFolderNode.ValidDepreciationRecordVM.Count() > 0)
                            {
                                // Sorts a copy, then clears and refills the existing collection,
                                // so the same collection instance is kept. Name.CompareTo is
                                // culture-sensitive, so for example "bank" sorts before "Cash".
                                List<IntegrationRecordInfoViewModel> namesOrder = AccountFolderNode.ValidDepreciationRecordVM.ToList();
                                namesOrder.Sort(delegate (IntegrationRecordInfoViewModel x, IntegrationRecordInfoViewModel y)
                                {
                                    return x.Name.CompareTo(y.Name);
                                });

                                AccountFolderNode.ValidDepreciationRecordVM.Clear();
                                foreach (var record in namesOrder)
                                {
                                    AccountFolderNode.ValidDepreciationRecordVM.Add(record);
                                }

                            }

                            sectionNode.Children.Add(AccountFolderNode);
                        }
                    }

                    // Integration for Branches
                    else if (_filter == ALL_BRANCHES && IsPnlSection(sectionNode.NodeType))
                    {
                        foreach (var branch in _db.GetBrachList())
                        {
                            if (branch == ALL_BRANCHES)
                            {
                                continue;
                            }
                            // A Range that carries only the branch name and the BranchFolder type;
                            // both numbers are 0.
                            IntegrationActualsTreeViewModel parentNode = new IntegrationActualsTreeViewModel(sectionNode, branch, new Range<int>(0, 0, branch, "", NodeType.BranchFolder), NodeType.BranchFolder);
                            // Needed for changing type in tree view
                            ObjectViewModel<NodeType> branchFolderType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.BranchFolder);
                            parentNode.ValidSectionFolderTypeVM.Add(branchFolderType);
                            parentNode.SelectedSectionFolderType = branchFolderType;
                            CreateFolders(SubSectionsAsFolders, section, sectionNode, parentNode, branch);
                            sectionNode.Children.Add(parentNode);
                        }
                    }
                    // Other cases
                    else
                    {
                        // An empty filter turns off the branch check in PopulateChildAccounts, so
                        // every matching account of every branch is added.
                        CreateFolders(SubSectionsAsFolders, section, sectionNode, sectionNode, "");
                    }
                    
                        // The section node is attached only after all its children have been
                        // built.
                        Children.Add(sectionNode);
                    

                }
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed; the constructor or RefreshFolders goes on to
                // expand whatever was built.
                DialogFactory.ShowMessageBoxOk(ex.Message, "Integration for MYOB-EXO");
            }
        }

        /// <summary>
        /// Handles each ACCNO and GROUPNAME pair whose group name equals the section name. With
        /// subSectionsAsFolders true, a BranchFolder named after ACCNO is made and the matching
        /// accounts go into it; otherwise the accounts go straight under parentNode. For example, a
        /// section with ACCNO 100 and 110 gets folders "100" and "110".
        /// </summary>
        private void CreateFolders(bool subSectionsAsFolders, Range<int> section, IntegrationActualsTreeViewModel sectionNode, IntegrationActualsTreeViewModel parentNode, string filter)
        {
            foreach (var folder in _accNo.AsEnumerable().Where(folder => folder.Field<string>("GROUPNAME") == section.Name))
            {
                if (subSectionsAsFolders)
                {
                    IntegrationActualsTreeViewModel folderNode = new IntegrationActualsTreeViewModel(sectionNode, folder["ACCNO"].ToString(), new Range<int>(0, 0, folder["ACCNO"].ToString(), "", NodeType.BranchFolder), NodeType.BranchFolder);
                    // Needed for changing type in tree view
                    ObjectViewModel<NodeType> folderType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.BranchFolder);
                    folderNode.ValidSectionFolderTypeVM.Add(folderType);
                    folderNode.SelectedSectionFolderType = folderType;
                    PopulateChildAccounts(sectionNode, folder, folderNode, filter);
                    parentNode.Children.Add(folderNode);
                }
                else
                {
                    PopulateChildAccounts(sectionNode, folder, parentNode, filter);
                }
            }
        }

        /// <summary>
        /// The four profit-and-loss section types. They decide both the per-branch record split in
        /// GetRecordInfo and the branch folders in PopulateParentFolder.
        /// </summary>
        private bool IsPnlSection(NodeType sectionNodeType)
        {
            var pnlSectionTypes = new List<NodeType>() { NodeType.Income, NodeType.SubSectionExpenses, NodeType.Exp, NodeType.OtherIncome};
            return pnlSectionTypes.Contains(sectionNodeType);
        }

        /// <summary>
        /// Adds a child node for each record whose IntegrationNodeType equals the folder's ACCNO.
        /// Bank account codes are left out, and when filter is set, so are records whose
        /// RecordCode2 names another branch. Records from non-profit-and-loss sections have
        /// RecordCode2 "", so any non-empty filter excludes them.
        /// </summary>
        private void PopulateChildAccounts(IntegrationActualsTreeViewModel sectionNode, DataRow folder, IntegrationActualsTreeViewModel parentNode, string filter)
        {
            foreach (var recordInfo in _glAccounRecordInfos)
            {
                if (!string.IsNullOrEmpty(filter) && recordInfo.RecordCode2 != filter) // a subsection folder node
                {
                    continue;
                }
                // ACCNO is compared as a double, so folder "100" matches IntegrationNodeType
                // 100.0. The bank account list is fetched again for each record.
                if (!_db.GetBankAccounts().Contains(recordInfo.Code) && recordInfo.IntegrationNodeType == Convert.ToDouble(folder["ACCNO"].ToString()))
                {
                    //MYOB counts all income as positive, Forecast only has expenses set ut this way
                    if (sectionNode.NodeType == NodeType.SubSectionExpenses)
                    {
                        // Negates each period balance on the record object itself; for example,
                        // 250 becomes -250.
                        for (int i = 0; i < recordInfo.Balance.Length; i++)
                        {
                            recordInfo.Balance[i] = recordInfo.Balance[i] * -1;
                        }
                    }
                    // The node's type is the first valid record type for the section. Every valid
                    // type is added as a choice, and the first one is marked selected.
                    IntegrationActualsTreeViewModel childNode = new IntegrationActualsTreeViewModel(parentNode, recordInfo.Name, recordInfo, ValidRecordTypes(sectionNode.NodeType).FirstOrDefault());
                    // Needed for changing type in tree view
                    foreach (NodeType validRecordType in ValidRecordTypes(sectionNode.NodeType))
                    {
                        ObjectViewModel<NodeType> valid = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(validRecordType);
                        childNode.ValidSectionFolderTypeVM.Add(valid);
                        if (validRecordType == ValidRecordTypes(sectionNode.NodeType).FirstOrDefault())
                        {
                            childNode.SelectedSectionFolderType = valid;
                        }
                    }
                    //Populate Depreciation Records
                    if (sectionNode.NodeType == NodeType.FixProVal)
                    {
                        foreach (var validDepRecordInfo in _glAccounRecordInfos)
                        {
                            // FixedAssets scans the raw table again for each record checked.
                            if (FixedAssets().Contains(validDepRecordInfo.Code))
                            {
                                var record = new IntegrationRecordInfoViewModel(validDepRecordInfo);
                                record.Name = validDepRecordInfo.Name;
                                childNode.ValidDepreciationRecordVM.Add(record);
                            }
                        }
                    }
                    if (sectionNode.NodeType == NodeType.OtherIncome || sectionNode.NodeType == NodeType.Exp)
                    {
                        foreach (var validDepRecordInfo in _glAccounRecordInfos)
                        {
                            if (FixedAssets().Contains(validDepRecordInfo.Code))
                            {
                                var record = new IntegrationRecordInfoViewModel(validDepRecordInfo);
                                record.Name = validDepRecordInfo.Name;
                                childNode.ValidDepreciationRecordVM.Add(record);
                            }
                        }
                    }

                    //Sort the IntegrationRecordInfoViewModel to make things easier for the user
                    if (childNode!=null && childNode.ValidDepreciationRecordVM != null && childNode.ValidDepreciationRecordVM.Count() > 0)
                    {
                        List<IntegrationRecordInfoViewModel> namesOrder = childNode.ValidDepreciationRecordVM.ToList();
                        namesOrder.Sort(delegate (IntegrationRecordInfoViewModel x, IntegrationRecordInfoViewModel y)
                        {
                            return x.Name.CompareTo(y.Name);
                        });

                        childNode.ValidDepreciationRecordVM.Clear();
                        foreach(var record in namesOrder)
                        {
                            childNode.ValidDepreciationRecordVM.Add(record);
                        }

                    }

                    
                    parentNode.Children.Add(childNode);
                }
            }
        }

        /// <summary>
        /// Lazily yields the GLCODE of each raw row whose REPCODE is FIXEDASSETTYPE. A code appears
        /// once for each such row, so it may repeat when a code has rows for several branches.
        /// </summary>
        private IEnumerable<string> FixedAssets()
        {
            var currencyRows = _rawGLAccounts.Table.Rows;
            foreach (DataRow cur in currencyRows)
            {
                if (cur["REPCODE"].ToString() == FIXEDASSETTYPE)
                {
                    yield return cur["GLCODE"].ToString();
                }
            }
        }

        /// <summary>
        /// For each branch except ALL_BRANCHES and each distinct GL code, filters the view to that
        /// code and branch and builds a record from the first matching row. Profit-and-loss
        /// accounts get one record per branch, with RecordCode2 set to the branch. Other accounts
        /// get one record, from the first branch that has rows, with RecordCode2 "". For example,
        /// income code 4000 in branches A and B gives two records; asset code 1200 in A and B gives
        /// one, from A.
        /// </summary>
        private List<IntegrationRecordInfo> GetRecordInfo(DataView rows)
        {
            _glCodes = rows.ToTable(true, new[] { "GLCODE" }).Rows;
            _accNo = rows.ToTable(true, new[] { "ACCNO", "GROUPNAME" });
            List<IntegrationRecordInfo> recordInfos = new List<IntegrationRecordInfo>();
            string[] periods = _db.GetIntegrationPeriods().ToArray();
            //branch code column is alwayz "BCODE", set to that 
            foreach (var branch in _db.GetBrachList())
            {
                if (branch == ALL_BRANCHES)
                {
                    continue;
                }
                foreach (DataRow glcode in _glCodes)
                {
                    // Single quotes are doubled so the values fit inside the quoted literals of
                    // the DataView filter expression. A null branch is matched as "".
                    rows.RowFilter = "GLCODE = '" + glcode["GLCODE"].ToString().Replace("'", "''") + "' AND BCODE = '" + (branch ?? "").Replace("'", "''") + "'";
                    if (rows.Count == 0)
                    {
                        continue;
                    }
                    var recordCode = "";
                    // The section type, and so the per-branch split, comes from the REPCODE of the
                    // first matching row.
                    bool pnlSection = IsPnlSection(GetF5SectionType(rows[0]["REPCODE"].ToString()));
                    if (pnlSection)
                    {
                        recordCode = branch;
                    }
                    // This list is only checked for non-profit-and-loss accounts, to keep just one
                    // record per code.
                    var existingRecordList = recordInfos.Where(ri => ri.Code == glcode["GLCODE"].ToString()).ToList();
                    if (!pnlSection && existingRecordList.Any())
                    {
                        continue;
                    }
                    // Balance column i is read from period name _periodsToImport[i] of the first
                    // matching row. A DBNull or non-numeric cell makes Convert.ToDecimal throw,
                    // and the catch in PopulateParentFolder handles it.
                    IntegrationRecordInfo recordInfo = new IntegrationRecordInfo()
                    {
                        Code = glcode["GLCODE"].ToString(),
                        Name = rows[0]["NAME"].ToString(),
                        IntegrationNodeType = Convert.ToDouble(rows[0]["ACCNO"]),
                        RecordCode2 = recordCode,
                        SectionName = rows[0]["GROUPNAME"].ToString(),
                        Active = "N",
                        Balance = new decimal[]
                        {
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[0]]]),
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[1]]]),
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[2]]]),
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[3]]]),
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[4]]]),
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[5]]]),
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[6]]]),
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[7]]]),
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[8]]]),
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[9]]]),
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[10]]]),
                            Convert.ToDecimal(rows[0][periods[_periodsToImport[11]]]),
                        }
                    };
                    // Clears the filter once the record is built; the next iteration sets its own
                    // filter anyway.
                    rows.RowFilter = "";

                    recordInfos.Add(recordInfo);
                }
            }

            return recordInfos;
        }

        /// <summary>
        /// Rebuilds the whole tree, querying the database again, with the given folder option, then
        /// expands every section as the constructor does.
        /// </summary>
        public override void RefreshFolders(bool SubSectionsAsFolders)
        {
            using (new Splash("Re-Building Tree...")) // Get together a progress control to stop the system locking up
            {
                PopulateParentFolder(_db, SubSectionsAsFolders);
                foreach (IntegrationTreeViewItemViewModel child in Children)
                {
                    ((IntegrationActualsTreeViewModel)child).ExpandAllCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Implementation of IMapIntegrationSectionType Method, get the F5 section from the exonet type
        /// </summary>
        /// <param name="ExoType"></param>
        /// <returns></returns> F5 NodeType
        public  NodeType GetF5SectionType(string ExoType)
        {

            // Codes "10" and "20" both map to SalesFolder, and "70", "75" and "85" all map to Exp.
            // "0" and any unlisted code give UnAssigned.
            switch (ExoType)
            {
                case "0":
                    return NodeType.UnAssigned;
                case "10":
                    return NodeType.SalesFolder;
                case "20":
                    return NodeType.SalesFolder;
                case "30":
                    return NodeType.FixProVal;
                case "40":
                    return NodeType.CurPay;
                case "50":
                    return NodeType.CapExFolder;
                case "60":
                    return NodeType.Income;
                case "65":
                    return NodeType.SubSectionExpenses;
                case "70":
                    return NodeType.Exp;
                case "75":
                    return NodeType.Exp;
                case "80":
                    return NodeType.OtherIncome;
                case "85":
                    return NodeType.Exp;
                default:
                    return NodeType.UnAssigned;
            }
        }


    }
}
