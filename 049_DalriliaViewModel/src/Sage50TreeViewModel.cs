/*
 * Builds a tree of view models from Sage 50 Accounts data so actuals can be mapped into the
 * currently selected forecast. The constructor and RefreshFolders both obtain a
 * Sage50AccountsWrapper and rebuild the children through PopulateParentFolder, then run
 * ExpandAllCommand on each top-level node. PopulateParentFolder clears the tree and reloads the
 * nominal records and bank account codes into fields that PopulateChildAccounts reads, so it must
 * run before PopulateChildAccounts. Each wrapper section becomes one node: the bank and system
 * sections get special children, and other sections get the accounts whose codes fall in
 * chart-of-accounts ranges, optionally grouped under folder nodes.
 */
using System.Collections.Generic;
using System;
using Dalrilia.Common;
using Dalrilia.Model;
using System.Linq;
using System.Windows;

namespace Dalrilia.ViewModel
{
    public class Sage50TreeViewModel : IntegrationActualsTreeViewModel
    {
        #region Constructor

        /// <summary>
        /// The wrapper is created once and reused by later rebuilds, so RefreshFolders rereads data
        /// through the same instance.
        /// </summary>
        Sage50AccountsWrapper sage50Wrapper;
        /// <summary>
        /// Nominal records from the last build; PopulateChildAccounts reads this field rather than
        /// querying the wrapper again.
        /// </summary>
        IEnumerable<Model.IntegrationRecordInfo> sage50Accounts;
        /// <summary>
        /// Bank account codes from the last build, compared against nominal codes as decimals.
        /// </summary>
        IEnumerable<decimal> sage50BankAccounts;
        /// <summary>
        /// Connection parameters are kept so RefreshFolders can recreate the wrapper if the field
        /// is empty.
        /// </summary>
        string _path;
        string _username;
        string _password;
        string _version;
        string _selectedCOA;
        int[] _periodsToImport;

        public Sage50TreeViewModel(string path, string username, string password, int[] periodsToImport, string version, string selectedChartOfAccounts)
        {
            // The splash stays up for the whole using block and is disposed when it ends,
            // including on an exception.
            using (new Dalrilia.Common.Splash("Getting data from Sage 50 Accounts..."))
            {
                this._path = path;
                this._username = username;
                this._password = password;
                this._periodsToImport = periodsToImport;
                this._version = version;
                this._selectedCOA = selectedChartOfAccounts;

                this.sage50Wrapper = new Dalrilia.Model.Sage50AccountsWrapper(path, username, password, this._periodsToImport, this._version, selectedChartOfAccounts);
                // The first build never groups sub-sections into folders; RefreshFolders can
                // rebuild with folders later.
                PopulateParentFolder(sage50Wrapper, false);

                // The cast holds for every node PopulateParentFolder adds, since it only adds
                // IntegrationActualsTreeViewModel instances.
                foreach (IntegrationTreeViewItemViewModel tree in this.Children)
                {
                    ((IntegrationActualsTreeViewModel)tree).ExpandAllCommand.Execute(null);
                }
            }
        }

        public override void RefreshFolders(bool SubSectionsAsFolders)
        {
            using (new Dalrilia.Common.Splash("Re-Building Tree..."))
            {
                // When the wrapper is absent, it is rebuilt from the parameters stored by the
                // constructor.
                if (this.sage50Wrapper == null)
                {
                    //create it using current paramters
                    this.sage50Wrapper = new Dalrilia.Model.Sage50AccountsWrapper(_path, _username, _password, this._periodsToImport, this._version, _selectedCOA);
                }

                PopulateParentFolder(sage50Wrapper, SubSectionsAsFolders);

                foreach (IntegrationTreeViewItemViewModel tree in this.Children)
                {
                    ((IntegrationActualsTreeViewModel)tree).ExpandAllCommand.Execute(null);
                }
            }
        }

        private void PopulateParentFolder(Sage50AccountsWrapper wrapper, bool SubSectionsAsFolders)
        {
            // Any exception while building is shown in a message box and not rethrown. The tree
            // keeps whatever sections were added before the failure.
            try
            {
                // Clear all the children before we populate
                this.Children.Clear();

                this.sage50Accounts = wrapper.NominalRecords(false);
                this.sage50BankAccounts = wrapper.BankAccounts(false);

                foreach (Range<int> sage50Section in wrapper.Sections)
                {
                    IntegrationActualsTreeViewModel sectionNode = new IntegrationActualsTreeViewModel(this, sage50Section.Name, sage50Section, sage50Section.NodeType);
                    // Each node gets a folder-type option matching its own node type, and that
                    // option is selected.
                    ObjectViewModel<NodeType> VM1 = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(sage50Section.NodeType);
                    sectionNode.ValidSectionFolderTypeVM.Add(VM1);
                    sectionNode.SelectedSectionFolderType = VM1;

                    if (sage50Section.NodeType == NodeType.BankAccount)
                    {

                        // The main bank account comes from the forecast selected in the main
                        // window. It becomes the first child of the bank section.
                        MainBankAccountRecord mainBank = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.MainBankAccount;
                        IntegrationActualsTreeViewModel mainBankViewModel = new IntegrationActualsTreeViewModel(sectionNode, mainBank.Name, mainBank, mainBank.NodeType);
                        ObjectViewModel<NodeType> VM2 = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(mainBank.NodeType);
                        mainBankViewModel.ValidSectionFolderTypeVM.Add(VM2);
                        mainBankViewModel.SelectedSectionFolderType = VM2;

                        //populate for Main Bank Account (first child of Bank Accounts)
                        foreach (decimal account in sage50BankAccounts)
                        {
                            // This looks up the nominal record whose code equals the bank code as
                            // a decimal; for example, "1200" matches 1200. A non-numeric code
                            // throws in Convert.ToDecimal. If no record matches, info is null and
                            // the next lines throw; either way the catch below handles it.
                            var info = sage50Accounts.Where(info1 => Convert.ToDecimal(info1.Code) == account).FirstOrDefault();
                            IntegrationRecordInfoViewModel dep = new IntegrationRecordInfoViewModel(info);
                            dep.Name = info.Name;
                            // Every bank account is offered as a choice on the main bank node.
                            mainBankViewModel.ValidDepreciationRecordVM.Add(dep);
                        }

                        sectionNode.Children.Add(mainBankViewModel);

                        // This second pass adds each bank account as its own node, after the main
                        // bank node.
                        foreach (decimal account in sage50BankAccounts)
                        {
                            var info = sage50Accounts.Where(info1 => Convert.ToDecimal(info1.Code) == account).FirstOrDefault();
                            IntegrationActualsTreeViewModel accountVM = new IntegrationActualsTreeViewModel(sectionNode, info.Name, info, NodeType.ReceiptCash);
                            ObjectViewModel<NodeType> VM3 = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.ReceiptCash);
                            accountVM.ValidSectionFolderTypeVM.Add(VM3);
                            accountVM.SelectedSectionFolderType = VM3;

                            // Decimals1 is added as a second option, but ReceiptCash stays
                            // selected.
                            accountVM.ValidSectionFolderTypeVM.Add(ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>((NodeType.Decimals1)));

                            sectionNode.Children.Add(accountVM);
                        }
                    }

                    else if (sage50Section.NodeType == NodeType.SystemFigures)
                    {
                        // There is one node per system record of the forecast, and every nominal
                        // record is offered as a choice on each.
                        foreach (Node snode in MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.SystemRecords)
                        {
                            IntegrationActualsTreeViewModel systemNode = new IntegrationActualsTreeViewModel(sectionNode, snode.Name, snode, snode.NodeType);
                            ObjectViewModel<NodeType> VM4 = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(snode.NodeType);
                            systemNode.ValidSectionFolderTypeVM.Add(VM4);
                            systemNode.SelectedSectionFolderType = VM4;
                            foreach (var info in sage50Accounts)
                            {
                                IntegrationRecordInfoViewModel dep = new IntegrationRecordInfoViewModel(info);
                                dep.Name = info.Name;
                                systemNode.ValidDepreciationRecordVM.Add(dep);
                            }

                            // The choices are copied, sorted by Name with string CompareTo, then
                            // cleared and re-added so the collection ends up in alphabetical
                            // order. A null Name would throw in the comparison.
                            if (systemNode != null && systemNode.ValidDepreciationRecordVM != null && systemNode.ValidDepreciationRecordVM.Count() > 0)
                            {
                                List<IntegrationRecordInfoViewModel> recordInfoVMList = systemNode.ValidDepreciationRecordVM.ToList();
                                recordInfoVMList.Sort((x, y) => x.Name.CompareTo(y.Name));
                                systemNode.ValidDepreciationRecordVM.Clear();
                                foreach (var recordInfoVM in recordInfoVMList)
                                {
                                    systemNode.ValidDepreciationRecordVM.Add(recordInfoVM);
                                }
                            }

                            sectionNode.Children.Add(systemNode);
                        }
                    }

                    else
                    {
                        // This keeps folders whose IntegrationAccountType, as a double, lies
                        // within the section's inclusive Minimum..Maximum. For a section of 1 to
                        // 3, a folder of type 2 is kept and one of type 4 is skipped.
                        foreach (Range<int> sage50Folder in wrapper.CharOfAccounts.Where(folder => (Convert.ToDouble(folder.IntegrationAccountType) >= sage50Section.Minimum
                            && Convert.ToDouble(folder.IntegrationAccountType) <= sage50Section.Maximum)))
                        {
                            if (SubSectionsAsFolders)
                            {
                                // The label shows the folder's code range, for example "Name
                                // [4000-4999]".
                                IntegrationActualsTreeViewModel sectionFolderNode = new IntegrationActualsTreeViewModel(sectionNode, sage50Folder.Name + " [" + sage50Folder.Minimum.ToString() + "-" + sage50Folder.Maximum.ToString() + "]", sage50Folder, NodeType.Category1);
                                ObjectViewModel<NodeType> VM4 = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.Category1);
                                sectionFolderNode.ValidSectionFolderTypeVM.Add(VM4);
                                sectionFolderNode.SelectedSectionFolderType = VM4;
                                // The section is passed separately so record types come from the
                                // section's node type, while the accounts attach to the folder
                                // node.
                                PopulateChildAccounts(sectionNode, sage50Folder, sectionFolderNode);
                                sectionNode.Children.Add(sectionFolderNode);
                            }
                            else
                            {
                                // Without folders, the accounts attach directly to the section
                                // node.
                                PopulateChildAccounts(sectionNode, sage50Folder, sectionNode);
                            }
                        }

                    }

                    // The section node is added only after all its children are built.
                    Children.Add(sectionNode);
                }
            }
            catch (Exception exc)
            {
                DialogFactory.ShowMessageBoxOk(exc.Message, "Integration for Sage 50 Accounts");
            }
        }

        /// <summary>
        /// Compares only the first four characters of each string as integers, inclusive at both
        /// ends. For example, "12005" becomes "1200", which lies in "1200" to "1299", so the result
        /// is true. Empty or non-numeric input throws in int.Parse.
        /// </summary>
        public bool CheckAccountInRange(string accountCode, string lowRange, string highRange)
        {
            bool result = false;

            string code = accountCode.Length > 4 ? accountCode.Substring(0, 4) : accountCode;
            string low  = lowRange.Length  > 4 ? lowRange.Substring(0, 4)  : lowRange;
            string high = highRange.Length > 4 ? highRange.Substring(0, 4) : highRange;

            if (int.Parse(code) >= int.Parse(low) && int.Parse(code) <= int.Parse(high))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Attaches to parentNode one node per nominal account that falls in the folder's range. It
        /// relies on sage50Accounts and sage50BankAccounts having been set by PopulateParentFolder.
        /// </summary>
        private void PopulateChildAccounts(IntegrationActualsTreeViewModel sectionNode, Range<int> sage50Folder, IntegrationActualsTreeViewModel parentNode)
        {
            foreach (IntegrationRecordInfo info in sage50Accounts)
            {
                // Bank accounts are skipped here because the bank section already lists them.
                if (!sage50BankAccounts.Contains(Convert.ToDecimal(info.Code)))
                {
                    if (CheckAccountInRange(info.Code, sage50Folder.Minimum.ToString(), sage50Folder.Maximum.ToString()))
                    {
                        // The node's type is the first valid record type for the section. If that
                        // list is empty, it gets the default NodeType and no option is selected
                        // below.
                        IntegrationActualsTreeViewModel nominalNode = new IntegrationActualsTreeViewModel(parentNode, info.Name, info, ValidRecordTypes(sectionNode.NodeType).FirstOrDefault());
                        foreach (var recordType in ValidRecordTypes(sectionNode.NodeType))
                        {
                            ObjectViewModel<NodeType> recordTypeVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(recordType);
                            nominalNode.ValidSectionFolderTypeVM.Add(recordTypeVM);

                            // Only the first record type is selected; the rest stay available as
                            // options.
                            if (recordType == ValidRecordTypes(sectionNode.NodeType).FirstOrDefault())
                            {
                                nominalNode.SelectedSectionFolderType = recordTypeVM;
                            }
                        }

                        // For fixed-asset folders, each nominal record whose code appears in
                        // FixedAssets(true) becomes a depreciation choice. FixedAssets is called
                        // once per record inside the loop.
                        if (sectionNode.NodeType == NodeType.FixedAssetFolder)
                        {
                            foreach (var inf in sage50Accounts)
                            {
                                if (sage50Wrapper.FixedAssets(true).Contains(Convert.ToDecimal(inf.Code)))
                                {
                                    IntegrationRecordInfoViewModel dep = new IntegrationRecordInfoViewModel(inf);
                                    dep.Name = inf.Name;
                                    nominalNode.ValidDepreciationRecordVM.Add(dep);
                                }
                            }
                        }
                        else if (sectionNode.NodeType == NodeType.CapitalAssets || sectionNode.NodeType == NodeType.OtherAssets)
                        {
                            // Capital and other asset sections get the same fixed-asset choices as
                            // the branch above.
                            foreach (var inf in sage50Accounts)
                            {
                                if (sage50Wrapper.FixedAssets(true).Contains(Convert.ToDecimal(inf.Code)))
                                {
                                    IntegrationRecordInfoViewModel dep = new IntegrationRecordInfoViewModel(inf);
                                    dep.Name = inf.Name;
                                    nominalNode.ValidDepreciationRecordVM.Add(dep);
                                }
                            }
                        }

                        // The choices are sorted by Name the same way as for system nodes, so the
                        // list displays alphabetically.
                        if (nominalNode != null && nominalNode.ValidDepreciationRecordVM != null && nominalNode.ValidDepreciationRecordVM.Count() > 0)
                        {
                            List<IntegrationRecordInfoViewModel> recordInfoVMList = nominalNode.ValidDepreciationRecordVM.ToList();
                            recordInfoVMList.Sort((x, y) => x.Name.CompareTo(y.Name));
                            nominalNode.ValidDepreciationRecordVM.Clear();
                            foreach(var recordInfoVM in recordInfoVMList)
                            {
                                nominalNode.ValidDepreciationRecordVM.Add(recordInfoVM);
                            }
                        }

                        parentNode.Children.Add(nominalNode);
                    }
                }
            }
        }

        /// <summary>
        /// This does nothing; rebuilding the tree goes through RefreshFolders.
        /// </summary>
        public override void Refresh()
        {
        }

        #endregion
    }
}
