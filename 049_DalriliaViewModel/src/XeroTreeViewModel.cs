/*
 * Builds the tree of sections and general-ledger accounts used to map Xero actuals into the
 * selected forecast. The constructor proceeds only when the Xero database holds an access token;
 * it then calls PopulateParentFolder under a splash screen and expands each top-level child.
 * PopulateParentFolder fetches the GL accounts as a DataView and turns them into
 * IntegrationRecordInfo objects through GetRecordInfo, keeping the list in _glAccounRecordInfos.
 * It then adds one node per section: bank and system-record sections are built inline, and other
 * sections are filled by PopulateChildAccounts, which matches records to the section's account
 * types. FixedAssets and PopulateChildAccounts both read the shared record list.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Dalrilia.ViewModel
{
    public class XeroTreeViewModel : IntegrationActualsTreeViewModel
    {
        /// <summary>
        /// Kept so PopulateChildAccounts can look up bank account ids after construction.
        /// </summary>
        IIntegrationDatabase _db;
        ForecastIntegrationSettings _settings;

        /// <summary>
        /// Rebuilt on each populate and shared, as the same objects, by every node that wraps a
        /// record.
        /// </summary>
        List<IntegrationRecordInfo> _glAccounRecordInfos;
        /// <summary>
        /// Distinct account codes and distinct code/type pairs, both set as side effects of
        /// GetRecordInfo.
        /// </summary>
        DataRowCollection _glCodes;
        DataTable _accNo;
        /// <summary>
        /// GetRecordInfo changes this view's RowFilter for each code, so the filter must be reset
        /// before the view is read whole again.
        /// </summary>
        DataView _rawGLAccounts;
        public XeroTreeViewModel(IIntegrationDatabase db, int[] periodsToImport, ForecastIntegrationSettings settings)
        {
            _db = db;
            _settings = settings;
            // The cast requires the database to be a XeroDatabase. Without a token, the tree is
            // left empty and the user is told to authenticate.
            if (((XeroDatabase)db).AccessToken != null)
            {
                using (new Splash("Getting data from Xero..."))
                {
                    PopulateParentFolder(_db, false);
                    // Runs after population so that every section node created above is expanded.
                    foreach (IntegrationActualsTreeViewModel item in this.Children)
                        item.ExpandAllCommand.Execute(null);
                }
            }
            else
                DialogFactory.ShowMessageBoxOk("Please Authenticate using the settings menu before importing data.", "Integration for Xero");

            
        }

        /// <summary>
        /// Any exception is caught and shown in a message box. Because Children is cleared first
        /// and sections are added one at a time, a failure can leave a partly built tree.
        /// </summary>
        private void PopulateParentFolder(IIntegrationDatabase db, bool SubSectionsAsFolders = true)
        {
            try
            {
                this.Children.Clear();
                // Clears the previous view's code filter before that view is replaced.
                if (_rawGLAccounts != null)
                    _rawGLAccounts.RowFilter = "";
                _rawGLAccounts = db.GetGLAccounts(_settings.Forecast.FirstDataDate.ToString(), null, _settings.AccountCodeAsFolderChecked.ToString());
                // Starts unfiltered so GetRecordInfo sees every row when it collects distinct
                // codes.
                _rawGLAccounts.RowFilter = "";
                _glAccounRecordInfos = GetRecordInfo(_rawGLAccounts);
                

                foreach (var section in db.GetSections(false))
                {
                    // Each section node offers exactly one folder type, its own, and preselects
                    // it.
                    IntegrationActualsTreeViewModel sectionNode = new IntegrationActualsTreeViewModel(this, section.Name, section, section.NodeType);
                    ObjectViewModel<NodeType> validNode = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(section.NodeType);
                    sectionNode.ValidSectionFolderTypeVM.Add(validNode);
                    sectionNode.SelectedSectionFolderType = validNode;

                    #region #2 Section - BankFolder
                    // The bank section gets one child for the forecast's main bank account, whose
                    // depreciation list holds the GL records matching Xero bank accounts, and then
                    // one BankAccount child per matched bank account. A bank account id with no
                    // record is skipped, and when several records share an id only the first is
                    // used.
                    if (section.NodeType == NodeType.BankFolder)
                    {
                        var forecast = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast;
                        var bankFolder = forecast.MainBankAccount;
                        IntegrationActualsTreeViewModel bankFolderSections = new IntegrationActualsTreeViewModel(sectionNode, bankFolder.Name, bankFolder, bankFolder.NodeType);
                        ObjectViewModel<NodeType> bankFolderValidNode = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(bankFolder.NodeType);
                        bankFolderSections.ValidSectionFolderTypeVM.Add(bankFolderValidNode);
                        bankFolderSections.SelectedSectionFolderType = bankFolderValidNode;

                        
                        //Add Valid GL account in depreciation valid record box under Bank folder-Main bank account section
                        foreach (string account in db.GetBankAccounts())
                        {
                            var matchedRecordInfo = _glAccounRecordInfos.Where(info =>
                            info.IntegrationGlCodeId == account).FirstOrDefault();
                            if (matchedRecordInfo != null)
                            {
                                IntegrationRecordInfoViewModel integrationRecordInfoVM = new IntegrationRecordInfoViewModel(matchedRecordInfo);
                                integrationRecordInfoVM.Name = matchedRecordInfo.Name;
                                
                                bankFolderSections.ValidDepreciationRecordVM.Add(integrationRecordInfoVM);
                            }
                        }

                        
                        sectionNode.Children.Add(bankFolderSections);
                        
                        foreach (string account in db.GetBankAccounts())
                        {
                            var matchedRecordInfo = _glAccounRecordInfos.Where(info =>
                            info.IntegrationGlCodeId == account).FirstOrDefault();
                            if (matchedRecordInfo != null)
                            {
                                IntegrationActualsTreeViewModel bankAccount = new IntegrationActualsTreeViewModel(sectionNode, matchedRecordInfo.Name, matchedRecordInfo, NodeType.BankAccount);
                                ObjectViewModel<NodeType> bankAccountValidNode = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.BankAccount);
                                bankAccount.ValidSectionFolderTypeVM.Add(bankAccountValidNode);
                                bankAccount.SelectedSectionFolderType = bankAccountValidNode;
                                // Bank accounts may also be switched to Unknown, while BankAccount
                                // stays preselected.
                                bankAccount.ValidSectionFolderTypeVM.Add(ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.Unknown));
                                sectionNode.Children.Add(bankAccount);
                            }
                        }
                        this.Children.Add(sectionNode);
                        // Bank and system-record sections skip PopulateChildAccounts, so their GL
                        // records are not added again as ordinary children.
                        continue;
                    }
                    #endregion

                    #region #13 Section - System records - Ver 5.4.0
                    // Each system record of the selected forecast becomes a child, with every GL
                    // record offered as a depreciation option.
                    if (section.NodeType == NodeType.SystemRecordFolder)
                    {
                        foreach (var systemRecord in MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.SystemRecords)
                        {
                            IntegrationActualsTreeViewModel glAccount = new IntegrationActualsTreeViewModel(sectionNode, systemRecord.Name, systemRecord, systemRecord.NodeType);
                            ObjectViewModel<NodeType> glAccountValidNode = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(systemRecord.NodeType);
                            glAccount.ValidSectionFolderTypeVM.Add(glAccountValidNode);
                            glAccount.SelectedSectionFolderType = glAccountValidNode;

                            foreach (IntegrationRecordInfo r in _glAccounRecordInfos)
                            {
                                IntegrationRecordInfoViewModel intRecord = new IntegrationRecordInfoViewModel(r);
                                intRecord.Name = r.Name;
                                glAccount.ValidDepreciationRecordVM.Add(intRecord);
                            }

                            //Sort depreciation list
                            if (glAccount != null && glAccount.ValidDepreciationRecordVM != null && glAccount.ValidDepreciationRecordVM.Count() > 0)
                            {
                                // Copies, sorts by Name with string.CompareTo, clears and re-adds,
                                // so the existing bound collection ends up in name order.
                                List<IntegrationRecordInfoViewModel> gl = glAccount.ValidDepreciationRecordVM.ToList();
                                gl.Sort((x, y) => x.Name.CompareTo(y.Name));
                                glAccount.ValidDepreciationRecordVM.Clear();
                                foreach (IntegrationRecordInfoViewModel g in gl)
                                {
                                    glAccount.ValidDepreciationRecordVM.Add(g);
                                }
                            }

                            sectionNode.Children.Add(glAccount);
                        }
                        this.Children.Add(sectionNode);
                        continue;

                    }
                    #endregion

                    // For ordinary sections, the section node is both the type source and the
                    // parent of the account nodes.
                    PopulateChildAccounts(sectionNode, null, sectionNode);
                    this.Children.Add(sectionNode);
                }
            }
            catch (Exception ex) {
                DialogFactory.ShowMessageBoxOk(ex.Message, "Integration for Xero");
            }

        }

        /// <summary>
        /// Adds one child per GL record that is not a bank account and whose upper-cased type is
        /// listed in the parent's AccountTypes. parentNode.details must be a Range&lt;int&gt;, or
        /// the cast throws.
        /// </summary>
        private void PopulateChildAccounts(IntegrationActualsTreeViewModel sectionNode, Range<int> sage50Folder, IntegrationActualsTreeViewModel parentNode)
        {

            foreach (IntegrationRecordInfo integrationInfor in _glAccounRecordInfos)
            {
                if (!_db.GetBankAccounts().Contains(integrationInfor.IntegrationGlCodeId) &&
                    ((Range<int>)parentNode.details).AccountTypes.Contains(integrationInfor.StringIntegrationNodeType.ToUpper()))
                {
                    // Under AccountType sections, balances are negated in place on the shared
                    // record object (100 becomes -100), so every other holder of that record sees
                    // the negated values.
                    if (sectionNode.NodeType == NodeType.AccountType)
                    {
                        for (int i = 0; i < integrationInfor.Balance.Length; i++)
                        {
                            integrationInfor.Balance[i] = integrationInfor.Balance[i] * -1;
                        }
                        
                    }
                    // The record's node type defaults to the first valid record type for the
                    // section. All valid types are offered, and that first one is preselected.
                    IntegrationActualsTreeViewModel child = new IntegrationActualsTreeViewModel(parentNode, integrationInfor.Name, integrationInfor, ValidRecordTypes(sectionNode.NodeType).FirstOrDefault());
                    foreach (NodeType validNodeType in ValidRecordTypes(sectionNode.NodeType))
                    {
                        ObjectViewModel<NodeType> validNode = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(validNodeType);
                        child.ValidSectionFolderTypeVM.Add(validNode);
                        if (validNodeType == ValidRecordTypes(sectionNode.NodeType).FirstOrDefault())
                            child.SelectedSectionFolderType = validNode;
                    }

                    #region Production Depreciation integration
                    //Add valid GL accounts to fixed asset, disposal, cumulative depreciation and depreciation expense
                    if (sectionNode.NodeType == NodeType.FixedAssetSchedule)
                    {
                        foreach (IntegrationRecordInfo validGLAccount in _glAccounRecordInfos)
                        {
                            // FixedAssets is lazy, so it is enumerated again for every record
                            // tested here.
                            if (FixedAssets().Contains(validGLAccount.IntegrationGlCodeId))
                            {
                                IntegrationRecordInfoViewModel integrationRecordInfoVM = new IntegrationRecordInfoViewModel(validGLAccount);
                                integrationRecordInfoVM.Name = validGLAccount.Name;
                                child.ValidDepreciationRecordVM.Add(integrationRecordInfoVM);
                            }
                        }

                    }
                    if (sectionNode.NodeType == NodeType.DisposalAssetSchedule ||
                        sectionNode.NodeType == NodeType.OpeningAssetSchedule)
                    {
                        foreach (IntegrationRecordInfo validGLAccount in _glAccounRecordInfos)
                        {
                            if (FixedAssets().Contains(validGLAccount.IntegrationGlCodeId))
                            {
                                IntegrationRecordInfoViewModel integrationRecordInfoVM = new IntegrationRecordInfoViewModel(validGLAccount);
                                integrationRecordInfoVM.Name = validGLAccount.Name;
                                child.ValidDepreciationRecordVM.Add(integrationRecordInfoVM);
                            }
                        }

                    }

                    //Sort depreciation list
                    if (child != null && child.ValidDepreciationRecordVM != null && child.ValidDepreciationRecordVM.Count() > 0)
                    {
                        var gL = child.ValidDepreciationRecordVM.ToList();
                        gL.Sort((x, y) => x.Name.CompareTo(y.Name));
                        child.ValidDepreciationRecordVM.Clear();
                        foreach (IntegrationRecordInfoViewModel gL_1 in gL)
                        {
                            child.ValidDepreciationRecordVM.Add(gL_1);
                        }
                    }
                    #endregion  Production Depreciation integration


                    parentNode.Children.Add(child);
                }
            }

        }

        /// <summary>
        /// For each distinct code, filters the view to that code's rows and creates one
        /// IntegrationRecordInfo per kept row. The view is left filtered to the last code, which is
        /// why PopulateParentFolder resets RowFilter.
        /// </summary>
        private List<IntegrationRecordInfo> GetRecordInfo(DataView rows)
        {
            _glCodes = rows.ToTable(true, "Code").Rows;
            _accNo = rows.ToTable(true, "Code", "Type");
            var infos = new List<IntegrationRecordInfo>();
            foreach (DataRow accounts in _glCodes)
            {
                // Single quotes are doubled for the RowFilter expression; for example, O'Neil
                // becomes 'O''Neil'.
                rows.RowFilter = "Code = " + "'" + accounts["Code"].ToString().Replace("'", "''") + "'";
                foreach (DataRowView row in rows)
                {
                    DataRow r = row.Row;
                    var integrationName = r["Name"].ToString();
                    var subLine1 = r["TrackingOption1"].ToString();
                    var subLine2 = r["TrackingOption2"].ToString();
                   
                    integrationName = r["Name"].ToString();
                    // For profit-and-loss rows, the tracking options are appended to the name and
                    // apostrophes are removed; for example, "Sales" with options "North" and
                    // "Retail" becomes "Sales (North, Retail)".
                    if ((bool)r["IsPnl"])
                    {
                        var subLines = "";
                        if (!string.IsNullOrEmpty(subLine1))
                        {
                            subLines += subLine1;
                        }
                        if (!string.IsNullOrEmpty(subLine2))
                        {
                            subLines += ", " + subLine2;
                        }
                        if (!string.IsNullOrEmpty(subLines.Trim()))
                        {
                            subLines = " (" + subLines + ")";
                        }
                        integrationName = r["Name"].ToString() + subLines;
                        integrationName = integrationName.Replace("'", "");
                    }
                    // A null IncludeAllAccounts setting counts as false, so zero-valued
                    // profit-and-loss rows are then dropped.
                    bool includeAllAccounts = _settings.IncludeAllAccounts ?? false;
                    if (ShouldAddRecordInfo(r) || includeAllAccounts)
                    {
                        var recordInfo = new IntegrationRecordInfo()
                        {
                            IntegrationGlCodeId = r["AccountId"].ToString(),
                            Code = accounts["Code"].ToString(),
                            Name = integrationName,
                            RecordCode2 = r["TrackingOption1"].ToString().Replace("'", ""),
                            RecordCode3 = r["TrackingOption2"].ToString().Replace("'", ""),
                            StringIntegrationNodeType = rows[0]["Type"].ToString(),
                            SectionName = r["Type"].ToString(),
                            Active = "Y",
                            Balance = new decimal[_settings.Forecast.NumberOfYears * _settings.Forecast.PeriodsPerYear]
                        };

                        for (int j = 0; j < _settings.Forecast.NumberOfYears * _settings.Forecast.PeriodsPerYear; j++)
                        {
                            var key = "Period" + j;
                            if (r.Table.Columns.Contains(key))
                            {
                                recordInfo.Balance[j] = Convert.ToDecimal(r[key]);
                            }
                        }
                        infos.Add(recordInfo);
                    }
                }
            }
            
            return infos;
        }

        /// <summary>
        /// Rejects only profit-and-loss rows whose Period0 to Period11 are all zero; balance-sheet
        /// rows are always kept. Periods after Period11 are not checked, and each of the twelve
        /// columns must exist in the row.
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
                       (bool)row["IsPnl"])
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lazily yields the ids of records whose type, compared upper-cased, is "FIXED", reading
        /// _glAccounRecordInfos at enumeration time.
        /// </summary>
        private IEnumerable<string> FixedAssets()
        {
            var FixedAsset = _glAccounRecordInfos.Where(intInfor =>
            intInfor.StringIntegrationNodeType.ToUpper() == "FIXED");
            foreach (var item in FixedAsset)
            {
                yield return item.IntegrationGlCodeId;
            }
        }

    }
}
