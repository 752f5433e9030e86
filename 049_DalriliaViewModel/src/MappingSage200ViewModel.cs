/*
 * Builds and saves the mapping between Sage 200 general ledger accounts and forecast sections.
 * Construction, under a splash, loads two trees. The Sage side comes from the integration database
 * as report types, report categories, category folders and nominal accounts, leaving out codes
 * already in the mapping. The forecast side has one root per database section, with children
 * rebuilt from the saved mapping rows. On OK the forecast tree is flattened into fresh rows, saved
 * and set on the settings, and every builder and the save share the mapping, settings and database
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class MappingSage200ViewModel : DialogViewModel
    {
        /// <summary>
        /// Mapping under edit: both tree builders read its AccountMapping, and OnClosingOk replaces
        /// that list wholesale.
        /// </summary>
        IntegrationMapping maping;

        ForecastIntegrationSettings _settings;
        IIntegrationDatabase _db;

        /// <summary>
        /// Sage-side tree: a one-element sequence holding the Sage 200 root node.
        /// </summary>
        IEnumerable<GLAccountTreeViewModel> _SAPGLAccounts;

        /// <summary>
        /// Forecast-side tree with one root per section. OnClosingOk reads only this tree when
        /// saving.
        /// </summary>
        ObservableCollection<GLAccountTreeViewModel> _ForecastMap;
        public IEnumerable<GLAccountTreeViewModel> SAPGLAccounts
        {
            get
            {
                return _SAPGLAccounts;
            }
            set
            {
                _SAPGLAccounts = value;
                OnPropertyChanged("SAPGLAccounts");
            }
        }
        public ObservableCollection<GLAccountTreeViewModel> ForecastMap
        {
            get
            {
                return _ForecastMap;
            }
            set
            {
                _ForecastMap = value;
                OnPropertyChanged("ForecastMap");
            }
        }

        public MappingSage200ViewModel(ForecastIntegrationSettings settings, IntegrationMapping map)
            : base(map)
        {
            using (new Splash("Getting data ..."))
            {
                _settings = settings;
                _db = settings.IntegrationDB;
                // The database name is set before any query below uses the connection.
                _db.DatabaseName = settings.DatabaseName;

                maping = map;
                // Both builders run while AccountMapping still holds the saved rows. Those rows
                // decide what the Sage tree omits and what the forecast tree shows.
                populateSageGLAccounts();
                populateF5SectionsGLMapping();
                _settings.Mapping = maping;
            }
        }

        private void populateF5SectionsGLMapping()
        {
            ForecastMap = new ObservableCollection<GLAccountTreeViewModel>();
            IEnumerable<Range<int>> sectionList = _db.GetSections();
            foreach (var item in sectionList)
            {
                GLAccountTreeViewModel accountVM = new GLAccountTreeViewModel();
                accountVM.GLAccount = item.Name;
                // A root's code is the section's NodeType as an integer string, e.g. a type whose
                // value is 3 gives "3". Mapping rows are matched against it the same way, and
                // OnClosingOk parses it back.
                accountVM.GLAccountCode = ((int)(item.NodeType)).ToString();
                accountVM.Postable = "";
                // Children start at level 1 with no parent filter.
                accountVM.ChildGLAccount = GetChildF5Accounts(accountVM.GLAccountCode, 0, null);
            
                ForecastMap.Add(accountVM);
            }
        }



        private ObservableCollection<GLAccountTreeViewModel> GetChildF5Accounts(string gLAccountCode, int level, string parentCode)
        {
            
            ObservableCollection<GLAccountTreeViewModel> tree = new ObservableCollection<GLAccountTreeViewModel>();

            // Mapping rows store Level as a string, so the next level is compared as text; called
            // with level 0, it looks for rows at "1".
            int levels = level + 1;

            // The existence check ignores the parent code. When rows exist at this level for the
            // section but none sit under this parent, the result is an empty collection; when the
            // level has no rows at all, the result is one blank placeholder.
            if (maping.AccountMapping.Any(x => (((int)x.ForecastSectionType).ToString() == gLAccountCode ) && x.Level == levels.ToString()))
            {
                // Level 1 takes every row of the section, while deeper levels take only rows whose
                // ParentCode equals the caller's GLAccountCode. E.g. rows (section 3, level 1,
                // code 4000) and (section 3, level 2, parent 4000, code 4010) give 3, then 4000,
                // then 4010, then a placeholder under 4010.
                foreach (var item in maping.AccountMapping.Where(x => (((int)x.ForecastSectionType).ToString() == gLAccountCode && x.Level == levels.ToString()) && (levels == 1 || x.ParentCode == parentCode)))
                {
                    GLAccountTreeViewModel accountVM = new GLAccountTreeViewModel();
                    accountVM.GLAccount = item.GLAccountName;
                    accountVM.GLAccountCode = item.GLAccountCode;
                    accountVM.Postable = item.Postable;
                    accountVM.Level = item.Level;
                    accountVM.ParentCode = item.ParentCode;
                    accountVM.GLAccountID = item.GLAccountID;
                    accountVM.IsEnabled = true;
                    // Recursion ends where no row exists at the next level.
                    accountVM.ChildGLAccount = GetChildF5Accounts(gLAccountCode, levels, item.GLAccountCode);
               tree.Add(accountVM);
                }
            }
            else
            {
                // The placeholder has an empty code, so ConvertChildAccountTolist drops it on
                // save.
                GLAccountTreeViewModel accountVM = new GLAccountTreeViewModel();
                accountVM.GLAccount = "";
                accountVM.GLAccountCode = "";
                accountVM.Postable = "";
                tree.Add(accountVM);
            }
            return tree;
        }

        private void populateSageGLAccounts()
        {
            // The returned view carries report type, category and folder columns together, and
            // CreateMappingTreeModel splits them into tree levels.
            DataView dv = _db.GetGLAccounts(_settings.DataFileLocation);

            List<GLAccountTreeViewModel> list1 = new List<GLAccountTreeViewModel>();
            // A single labelled root holds all report types, so the Sage tree has one top node.
            GLAccountTreeViewModel itemList = new GLAccountTreeViewModel() { GLAccount = "Sage 200" };
            itemList.ChildGLAccount = new ObservableCollection<GLAccountTreeViewModel>();
                CreateMappingTreeModel(itemList, dv);
                list1.Add(itemList);
                SAPGLAccounts = list1.AsEnumerable<GLAccountTreeViewModel>();
        }

        private void CreateMappingTreeModel(GLAccountTreeViewModel sageGLAccountsList, DataView parentSApAccounts)
        {
            // ToTable with distinct set removes repeated rows over the listed columns, turning the
            // joined view into one table per tree level.
            DataTable parentTable = parentSApAccounts.ToTable(true, "NLAccountReportTypeID", "Name");
            DataTable childTable = parentSApAccounts.ToTable(true, "NLAccountReportCategoryTypeID", "NRCTTypeID", "ReportCategoryName");
            DataTable subChildTable = parentSApAccounts.ToTable(true, "NRCCategoryID", "NRCRTID", "NRCCode", "NRCDescription", "NRCRCTID");

            // Parent List
            foreach (DataRow dr in parentTable.Rows)
            {
            GLAccountTreeViewModel model = new GLAccountTreeViewModel();
            model.GLAccount = dr.Field<String>("Name");
            // Report type, category and folder ids are read as Int64, so those columns must hold
            // long values or Field throws InvalidCastException.
            model.Level = dr.Field<Int64>("NLAccountReportTypeID").ToString();
            model.ChildGLAccount = new ObservableCollection<GLAccountTreeViewModel>();

            // Child List
                foreach (DataRow child in childTable.Rows)
                {
                    // A category belongs to a report type when its NRCTTypeID equals the type's
                    // NLAccountReportTypeID. Every category row is tested against every type.
                    if (dr.Field<Int64>("NLAccountReportTypeID") == child.Field<Int64>("NRCTTypeID"))
                    {
                        GLAccountTreeViewModel childModel = new GLAccountTreeViewModel();

                        childModel.GLAccount = child.Field<String>("ReportCategoryName");
                        childModel.Level = child.Field<Int64>("NLAccountReportCategoryTypeID").ToString();
                        childModel.GLAccountCode = child.Field<Int64>("NLAccountReportCategoryTypeID").ToString();
                        childModel.ParentCode = dr.Field<Int64>("NLAccountReportTypeID").ToString();
                        childModel.ChildGLAccount = new ObservableCollection<GLAccountTreeViewModel>();

                        // Folders attach to a category when their NRCRCTID matches the category
                        // id.
                        var results = subChildTable.AsEnumerable()
                        .Where(row => row.Field<Int64>("NRCRCTID") == child.Field<Int64>("NLAccountReportCategoryTypeID"));
                        // Sub child List
                        foreach (DataRow folder in results.CopyToDataTable().Rows)
                        {
                            // A folder whose category id already appears as a mapped GLAccountCode
                            // is left out together with all its accounts, so mapped items are not
                            // offered twice.
                            if (!(maping.AccountMapping.Any(x =>x.GLAccountCode == folder["NRCCategoryID"].ToString().Trim() )))
                            {
                                        GLAccountTreeViewModel referenceModel = new GLAccountTreeViewModel();
                                referenceModel.GLAccount = folder.Field<String>("NRCDescription");
                                referenceModel.Level = folder.Field<Int64>("NRCCategoryID").ToString();
                                referenceModel.GLAccountCode = folder.Field<Int64>("NRCCategoryID").ToString();
                                referenceModel.ParentCode = child.Field<Int64>("NLAccountReportCategoryTypeID").ToString();
                                referenceModel.ChildGLAccount = GetChildSsgeAccounts(folder.Field<Int64>("NRCCategoryID").ToString());
                                childModel.ChildGLAccount.Add(referenceModel);
                            }
                        }
                        // The category is added even when every folder under it was filtered out.
                        model.ChildGLAccount.Add(childModel);

                    }
                }
                sageGLAccountsList.ChildGLAccount.Add(model);

            }

        }

        private ObservableCollection<GLAccountTreeViewModel> GetChildSsgeAccounts(string NRCCategoryID)
        {
            ObservableCollection<GLAccountTreeViewModel> tree = new ObservableCollection<GLAccountTreeViewModel>();
            DataView childAccountsView = _db.GetGLChildAccounts(NRCCategoryID, _settings.ForecastNodeId, "");
            {
                foreach (DataRow item in childAccountsView.Table.Rows)
                {
                    // Accounts already mapped by trimmed AccountNumber are omitted.
                    if (!(maping.AccountMapping.Any(x => x.GLAccountCode == item.Field<String>("AccountNumber").ToString().Trim() )))
                    {
                        GLAccountTreeViewModel accMapping = new GLAccountTreeViewModel();
                        // With segments on and a cost centre or department present, the name shows
                        // both; e.g. Sales, CC1 and D2 give "Sales( CC1 - D2)".
                        if (_settings.UseSegments && (item.Field<String>("AccountCostCentre") != "" || item.Field<String>("AccountDepartment") != ""))
                        {
                            accMapping.GLAccount = item.Field<String>("AccountName") + "( " +
                                                   item.Field<String>("AccountCostCentre") + " - " +
                                                   item.Field<String>("AccountDepartment") + ")";
                        }                        
                        else
                        {  
                            accMapping.GLAccount = item.Field<String>("AccountName");
                        }
                        accMapping.GLAccountCode = item.Field<String>("AccountNumber").ToString();
                        // Level and GLAccountID both carry the nominal account id, and ParentCode
                        // is the account's report category.
                        accMapping.Level = item.Field<Int64>("NLNominalAccountID").ToString();
                        accMapping.ParentCode = item.Field<Int64>("NLAccountReportCategoryID").ToString();
                        accMapping.GLAccountID = item.Field<Int64>("NLNominalAccountID").ToString();
                        // Each account's children are fetched with category id "0" and pass
                        // through the same filters, so every account triggers one more query.
                        accMapping.ChildGLAccount = GetChildSsgeAccounts("0");
                        accMapping.Postable = item.Field<String>("Postable");
                        tree.Add(accMapping);
                    }
                }
            }

            return tree;
            
        }
        /// <summary>
        /// OK is always enabled and no Next step is shown.
        /// </summary>
        public override bool CanOk
        {
            get { return true;}
        }

        public override bool ShowNext
        {
            get { return false; }
        }

        public override string EnglishName
        {
            get { return Forecast.SoftwareIntegrationType.ToString() + " Mapping GL Accounts"; }
        }

        /// <summary>
        /// Cancel saves nothing. The settings already point at this mapping object from
        /// construction, with its rows unchanged.
        /// </summary>
        protected override void OnClosingCancel()
        {
           }

            protected override void OnClosingOk()
            {

                List<GLAccountTreeViewModel> gLAccountTreeViewModel = new List<GLAccountTreeViewModel>();
                // Rows are rebuilt from scratch, so any saved row absent from the forecast tree is
                // dropped.
                maping.AccountMapping = new List<GLAccountSectionMapping>();
                foreach (var item in ForecastMap)
                {
                    int itemCode = 0;
                    // Roots whose code does not parse to a positive integer, including blank ones,
                    // are skipped with their children.
                    int.TryParse(item.GLAccountCode, out itemCode);
                    if (itemCode > 0)
                    {
                        // The root only supplies the section type; its descendants become the
                        // mapping rows.
                        item.ForecastSectionNodeType = (NodeType)itemCode;
                        if (item.ChildGLAccount.Count > 0)
                        {
                            foreach (var itemAccount in ConvertChildAccountTolist(item.ChildGLAccount, item, 0))
                            {
                                gLAccountTreeViewModel.Add(itemAccount);
                            }
                        }
                    }

                }
                        
                // Each flattened node becomes one row tied to the mapping's Id. Apostrophes are
                // removed from names, e.g. "Director's Loan" is stored as "Directors Loan".
                foreach (var item in gLAccountTreeViewModel)
                {
                    GLAccountSectionMapping section = new GLAccountSectionMapping()
                    {
                        IntegrationMappingId = maping.Id,
                        GLAccountName = item.GLAccount.Replace("'",""),
                        GLAccountCode = item.GLAccountCode,
                        ParentCode = item.ParentCode,
                        GLAccountID = item.GLAccountID,
                        Level = item.Level,
                        Postable = item.Postable,
                        ForecastSectionType = item.ForecastSectionNodeType
                    };
                    maping.AccountMapping.Add(section);
                }
                // Rows are saved first, then the settings take the updated mapping.
                maping.SaveMapping();
                _settings.Mapping = maping;
            }

            /// <summary>
            /// Flattens a subtree in pre-order: A holding B and C yields A, B, C. Nodes with an
            /// empty code are skipped with all their descendants. Items are changed in place: each
            /// gets the root's section type, because parent stays the root through the recursion,
            /// and a Level equal to its depth below the root, the form GetChildF5Accounts reads
            /// back.
            /// </summary>
            private List<GLAccountTreeViewModel> ConvertChildAccountTolist(ObservableCollection<GLAccountTreeViewModel> childGLAccount, GLAccountTreeViewModel parent, int level)
            {
                List<GLAccountTreeViewModel> childList = new List<GLAccountTreeViewModel>();
                foreach (var item in childGLAccount)
                {
                    if (!String.IsNullOrEmpty(item.GLAccountCode)) {
                        int itemLevel = level + 1;
                        // OnClosingOk only passes roots whose code parsed as a positive integer,
                        // so this parse succeeds.
                        item.ForecastSectionNodeType = (NodeType)int.Parse(parent.GLAccountCode);
                        item.Level = itemLevel.ToString();
                        childList.Add(item);
                        if (item.ChildGLAccount.Count > 0)
                        {
                            foreach (var itemAccount in ConvertChildAccountTolist(item.ChildGLAccount, parent, itemLevel))
                            {
                                childList.Add(itemAccount);
                            }
                        }
                    }
                    
                   
                }
                return childList;
            }

        protected override void OnNext()
        {
        }
    }
}
