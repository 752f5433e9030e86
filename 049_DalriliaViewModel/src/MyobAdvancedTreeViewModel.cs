/*
 * Builds a review tree of GL accounts pulled from an IIntegrationDatabase so each account can be
 * mapped to a forecast record type. The constructor calls PopulateParentFolder, which loads the
 * raw GL rows, turns them into IntegrationRecordInfo objects through GetRecordInfo and splits out
 * bank and fixed-asset subsets. It then creates one node per section. Bank and system sections are
 * built inline, and every other section is filled by PopulateChildAccounts, which reads the lists
 * PopulateParentFolder set up, so those fields must be filled before it runs.
 */
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using Dalrilia.Common;
using System.Collections.Generic;
using System.Data;
using System;
using System.Linq;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Root tree view model; its Children are the section nodes, each holding account or record
    /// nodes with their selectable record types and candidate records.
    /// </summary>
    public class MyobAdvancedTreeViewModel : IntegrationActualsTreeViewModel
    {
        IIntegrationDatabase _db;
        ForecastIntegrationSettings _settings;
        /// <summary>
        /// Every GL account built from _rawGLAccounts, in row order; the source list for every node
        /// and choice list in the tree.
        /// </summary>
        private List<IntegrationRecordInfo> _glAccounRecordInfos;
        /// <summary>
        /// Accounts whose SectionType is AccountsBank, taken from _glAccounRecordInfos; their codes
        /// are also used to keep bank accounts out of the ordinary section folders.
        /// </summary>
        List<IntegrationRecordInfo> _bankAccounts;
        /// <summary>
        /// Accounts whose SectionType is AccountsFixedAssets; their codes decide which records are
        /// offered as choices under the fixed-assets section.
        /// </summary>
        List<IntegrationRecordInfo> _fixedAssets;
        DataView _rawGLAccounts;


        /// <summary>
        /// Builds the whole tree up front, then expands every section so all accounts are visible
        /// straight away.
        /// </summary>
        public MyobAdvancedTreeViewModel(IIntegrationDatabase db, int[] periodsToImport, ForecastIntegrationSettings settings)
        {
            _db = db;
            _settings = settings;
            // The splash is disposed when the using block ends, so it stays up through both
            // loading and expansion.
            using (new Splash("Getting data from Acumatica MYOB Adv..."))
            {
                PopulateParentFolder(_db, false);
                foreach (var vm in this.Children)
                {
                    (vm as IntegrationActualsTreeViewModel).ExpandAllCommand.Execute(null);
                }
            }
        }
        /// <summary>
        /// Rebuilds Children from scratch. If any step throws, the error message is shown and any
        /// sections already added stay in the tree.
        /// </summary>
        private void PopulateParentFolder(IIntegrationDatabase db, bool SubSectionsAsFolders = true) //30006=Bank Accounts
        {
            try
            {
                this.Children.Clear();
                // Resets the filter on the view from a previous load before the field is replaced
                // with a fresh view.
                if (_rawGLAccounts != null)
                    _rawGLAccounts.RowFilter = "";
                _rawGLAccounts = db.GetGLAccounts("", _settings.Forecast.NodeId, _settings.AccountCodeAsFolderChecked.ToString());
                // The three record lists are rebuilt here on each call, so PopulateChildAccounts
                // always sees data from this load.
                _glAccounRecordInfos = GetRecordInfo(_rawGLAccounts);

                _bankAccounts = _glAccounRecordInfos.Where(bnk => (int)bnk.SectionType == (int)NodeType.AccountsBank).ToList();

                _fixedAssets = _glAccounRecordInfos.Where(fixedAsset => (int)fixedAsset.SectionType == (int)NodeType.AccountsFixedAssets).ToList();

                // Each section becomes a node whose only offered folder type is the section's own
                // type, already selected.
                foreach (var sectionNode in db.GetSections(false))
                {
                    var actualSectionNode = new IntegrationActualsTreeViewModel(this, sectionNode.Name, sectionNode, sectionNode.NodeType);
                    var sectionNodeVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(sectionNode.NodeType);
                    actualSectionNode.ValidSectionFolderTypeVM.Add(sectionNodeVM);
                    actualSectionNode.SelectedSectionFolderType = sectionNodeVM;

                    // Bank section: one node for the forecast's main bank account, plus one
                    // bank-transaction node per bank GL account.
                    if ((int)sectionNode.NodeType == (int)NodeType.AccountsBank)
                    {
                        // Read from the globally selected forecast, so a forecast must be selected
                        // before this view model is created.
                        var bankAccount = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.MainBankAccount;
                        var actualBankAccount = new IntegrationActualsTreeViewModel(actualSectionNode, bankAccount.Name, bankAccount, bankAccount.NodeType);
                        var bankAccountVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(bankAccount.NodeType);
                        actualBankAccount.ValidSectionFolderTypeVM.Add(bankAccountVM);
                        actualBankAccount.SelectedSectionFolderType = bankAccountVM;
                        // Every bank GL account is offered as a candidate record for the main bank
                        // account node.
                        foreach (var bankAccountInfo in _bankAccounts)
                        {
                            var bankAccountInfoVM = new IntegrationRecordInfoViewModel(bankAccountInfo) { Name = bankAccountInfo.Name };
                            actualBankAccount.ValidDepreciationRecordVM.Add(bankAccountInfoVM);
                        }
                        actualSectionNode.Children.Add(actualBankAccount);
                        // Each bank GL account node may be set to AccountsBankTransaction, which
                        // is preselected, or to NoType.
                        foreach (var bankAccountInfo in _bankAccounts)
                        {
                            var actualaccountNode = new IntegrationActualsTreeViewModel(actualSectionNode, bankAccountInfo.Name, bankAccountInfo, NodeType.AccountsBankTransaction);
                            var accountNodeVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.AccountsBankTransaction);
                            actualaccountNode.ValidSectionFolderTypeVM.Add(accountNodeVM);
                            actualaccountNode.SelectedSectionFolderType = accountNodeVM;
                            actualaccountNode.ValidSectionFolderTypeVM.Add(ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.NoType));

                            actualSectionNode.Children.Add(actualaccountNode);
                        }
                    }
                    else if ((int)sectionNode.NodeType == (int)NodeType.SystemSection)
                    {
                        // System section: one node per system record of the selected forecast,
                        // each offered every GL account as a candidate record.
                        foreach (var record in MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.SystemRecords)
                        {
                            var acctualRecordNode = new IntegrationActualsTreeViewModel(actualSectionNode, record.Name, record, record.NodeType);
                            var recordNodeVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(record.NodeType);
                            acctualRecordNode.ValidSectionFolderTypeVM.Add(recordNodeVM);
                            acctualRecordNode.SelectedSectionFolderType = recordNodeVM;
                            foreach (var integrationRecordInfo in _glAccounRecordInfos)
                            {
                                var integrationRecordInfoVM = new IntegrationRecordInfoViewModel(integrationRecordInfo) { Name = integrationRecordInfo.Name };
                                acctualRecordNode.ValidDepreciationRecordVM.Add(integrationRecordInfoVM);
                            }
                            if (acctualRecordNode != null &&
                                    acctualRecordNode.ValidDepreciationRecordVM != null &&
                                    acctualRecordNode.ValidDepreciationRecordVM.Count() > 0)
                            {
                                // Candidates are copied out, sorted by Name with string.CompareTo,
                                // then put back in order, so the list is shown alphabetically. For
                                // example, "Wages", "Bank" and "Rent" become "Bank", "Rent",
                                // "Wages".
                                List<IntegrationRecordInfoViewModel> sortableList = acctualRecordNode.ValidDepreciationRecordVM.ToList();
                                sortableList.Sort((x, y) => x.Name.CompareTo(y.Name));

                                acctualRecordNode.ValidDepreciationRecordVM.Clear();
                                foreach (var item in sortableList)
                                {
                                    acctualRecordNode.ValidDepreciationRecordVM.Add(item);
                                }
                            }
                            actualSectionNode.Children.Add(acctualRecordNode);
                        }
                    }
                    else
                    {
                        // All other sections are filled from the GL list, with the section node
                        // acting as both section and parent.
                        PopulateChildAccounts(actualSectionNode, null, actualSectionNode);
                    }
                    this.Children.Add(actualSectionNode);
                }
            }
            catch (Exception err)
            {
                DialogFactory.ShowMessageBoxOk(err.Message, "Integration for Xero");
            }
        }
        /// <summary>
        /// Adds one node under parentNode for each non-bank GL account whose SectionType matches
        /// the NodeType of parentNode.details read as Range&lt;int&gt;. Its record types and
        /// candidate records depend on the section's NodeType.
        /// </summary>
        private void PopulateChildAccounts(IntegrationActualsTreeViewModel sectionNode, Range<int> sage50Folder, IntegrationActualsTreeViewModel parentNode)
        {
            List<string> bankcodes = _bankAccounts.Select(bank => bank.Code).OrderBy(Code => Code).ToList();
            List<string> fixedassetcodes = _fixedAssets.Select(fa => fa.Code).OrderBy(Code => Code).ToList();
            foreach (var account in _glAccounRecordInfos)
            {
                // Bank accounts are left out here because the bank section already lists them.
                if (!(bankcodes.Contains(account.Code)) && ((Range<int>)parentNode.details).NodeType == account.SectionType)
                {
                    // In the P&L section every period balance is negated in place on the shared
                    // record. For example, balances of 100 and -20 become -100 and 20.
                    if ((int)sectionNode.NodeType == (int)NodeType.PLSection)
                    {
                        for (int i = 0; i < account.Balance.Length; i++)
                        {
                            account.Balance[i] = account.Balance[i] * -1;
                        }
                    }
                    IntegrationActualsTreeViewModel accountNode;
                    // The node starts with the first valid record type for the section; if
                    // ValidRecordTypes returns nothing, FirstOrDefault gives the NodeType default
                    // and the loop below adds no types.
                    accountNode = new IntegrationActualsTreeViewModel(parentNode, account.Name, account, ValidRecordTypes(sectionNode.NodeType).FirstOrDefault());
                    foreach (var type in ValidRecordTypes(sectionNode.NodeType))
                    {
                        var sectionFolderTypeVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(type);
                        accountNode.ValidSectionFolderTypeVM.Add(sectionFolderTypeVM);
                        // The type matching that first entry is preselected, so the selection
                        // agrees with the type the node was created with.
                        if (type == ValidRecordTypes(sectionNode.NodeType).FirstOrDefault())
                        {
                            accountNode.SelectedSectionFolderType = sectionFolderTypeVM;
                        }
                    }
                    // Under the fixed-assets section, each account node is offered every GL record
                    // whose code is in the fixed-asset code list.
                    if ((int)sectionNode.NodeType == (int)NodeType.AccountsFixedAssets)
                    {
                        foreach (var fixedAsset in _glAccounRecordInfos)
                        {
                            if (fixedassetcodes.Contains(fixedAsset.Code))
                            {
                                var fixedAssetVM = new IntegrationRecordInfoViewModel(fixedAsset) { Name = fixedAsset.Name };
                                accountNode.ValidDepreciationRecordVM.Add(fixedAssetVM);
                            }
                        }
                    }
                    else if ((int)sectionNode.NodeType == (int)NodeType.AccountsReceivable || (int)sectionNode.NodeType == (int)NodeType.AccountsPayable)
                    {
                        foreach (var falseAPTOrARAccount in _glAccounRecordInfos)
                        {
                            if (fixedassetcodes.Contains(falseAPTOrARAccount.Code))
                            {
                                var falseAPTOrARAccountVM = new IntegrationRecordInfoViewModel(falseAPTOrARAccount) { Name = falseAPTOrARAccount.Name };
                                accountNode.ValidDepreciationRecordVM.Add(falseAPTOrARAccountVM);
                            }
                        }
                    }
                    if (accountNode != null &&
                                    accountNode.ValidDepreciationRecordVM != null &&
                                    accountNode.ValidDepreciationRecordVM.Count() > 0)
                    {
                        // Same alphabetical rebuild as for system records: copy, sort by Name,
                        // clear, re-add.
                        List<IntegrationRecordInfoViewModel> sortableList = accountNode.ValidDepreciationRecordVM.ToList();
                        sortableList.Sort((x, y) => x.Name.CompareTo(y.Name));

                        accountNode.ValidDepreciationRecordVM.Clear();
                        foreach (var item in sortableList)
                        {
                            accountNode.ValidDepreciationRecordVM.Add(item);
                        }
                    }

                    // Only nodes already added under this parent are checked, so the first account
                    // with a given label keeps it unchanged.
                    var isExistingaccount = parentNode.Children.Where(x => ((IntegrationActualsTreeViewModel)x).Label == accountNode.Label).FirstOrDefault();
                    if (isExistingaccount != null && ((IntegrationActualsTreeViewModel)isExistingaccount).Label != null)
                    {
                        // A repeated label within the same parent gets the first four characters
                        // of the account code appended, so two accounts named "Rent" become "Rent"
                        // and "Rent" plus code prefix. A code shorter than four characters is
                        // appended whole.
                        accountNode.Label = accountNode.Label + accountNode.accountcode.Substring(0, Math.Min(4, accountNode.accountcode.Length));
                    }
                    // The node is added after the label check, so later accounts with the same
                    // label are compared against it.
                    parentNode.Children.Add(accountNode);
                }
            }
        }
        /// <summary>
        /// Turns each row of the view's underlying table into an IntegrationRecordInfo. It reads
        /// rows.Table.Rows, so any RowFilter on the view does not limit which rows are converted.
        /// </summary>
        private List<IntegrationRecordInfo> GetRecordInfo(DataView rows)
        {
            List<IntegrationRecordInfo> infos = new List<IntegrationRecordInfo>();
            var fullYear = _settings.Forecast.FirstDataDate.Year.ToString();
            foreach (DataRow row in rows.Table.Rows)
            {
                // Each row must have AccountId, Code, Name, TrackingOption1, Type and Period0 to
                // Period11; the Type column is read as an int and cast to NodeType.
                var newrow = new IntegrationRecordInfo()
                {
                    IntegrationGlCodeId = row["AccountId"].ToString(),
                    Code = row["Code"].ToString(),
                    Name = row["Name"].ToString(),
                    RecordCode2 = row["TrackingOption1"].ToString(),
                    SectionType = (NodeType)Convert.ToInt32(row["Type"]),
                    Active = "Y",
                    Balance = new decimal[] {
                        Convert.ToDecimal(row["Period0"]),
                        Convert.ToDecimal(row["Period1"]),
                        Convert.ToDecimal(row["Period2"]),
                        Convert.ToDecimal(row["Period3"]),
                        Convert.ToDecimal(row["Period4"]),
                        Convert.ToDecimal(row["Period5"]),
                        Convert.ToDecimal(row["Period6"]),
                        Convert.ToDecimal(row["Period7"]),
                        Convert.ToDecimal(row["Period8"]),
                        Convert.ToDecimal(row["Period9"]),
                        Convert.ToDecimal(row["Period10"]),
                        Convert.ToDecimal(row["Period11"])
                    }
                };
                rows.RowFilter = "";
                infos.Add(newrow);
            }
            return infos;
        }
        /// <summary>
        /// Returns true for any row, so it accepts every row it is given.
        /// </summary>
        private static bool ShouldAddRecordInfo(DataRow row)
        {
            return true;
        }
    }
}
