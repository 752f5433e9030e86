/*
 * Builds and saves the mapping between the accounting system's GL accounts and the forecast's
 * sections for an SAP integration. For SAP only, the constructor points the integration database
 * at the configured database name and fills two trees. SAPGLAccounts holds the database accounts
 * not yet mapped, under one "SAP B1" root, with their children loaded recursively. ForecastMap has
 * one node per forecast section, holding the accounts already mapped to it. Child accounts are
 * fetched with a dimension filter from CreateDimensionFilter, which also sets the shared
 * hasDimensionSelected flag sent with it. OnClosingOk flattens ForecastMap into
 * GLAccountSectionMapping rows, replaces the mapping's list, saves it and stores it in the
 * settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class MappingGLAccountSectionsViewModel : DialogViewModel
    {
        /// <summary>
        /// The mapping being edited; its AccountMapping list decides which accounts appear under
        /// sections and which are left out of SAPGLAccounts.
        /// </summary>
        private IntegrationMapping maping;
        private ForecastIntegrationSettings _settings;
        private IIntegrationDatabase _db;
        private IEnumerable<GLAccountTreeViewModel> _SAPGLAccounts;
        private ObservableCollection<GLAccountTreeViewModel> _ForecastMap;
        /// <summary>
        /// Set to true by CreateDimensionFilter when any dimension has segments selected; nothing
        /// in this class sets it back to false, so once true, later child lookups also send True.
        /// </summary>
        private bool hasDimensionSelected;

        public IEnumerable<GLAccountTreeViewModel> SAPGLAccounts
        {
            get { return _SAPGLAccounts; }
            set { _SAPGLAccounts = value; OnPropertyChanged("SAPGLAccounts"); }
        }

        public ObservableCollection<GLAccountTreeViewModel> ForecastMap
        {
            get { return _ForecastMap; }
            set { _ForecastMap = value; OnPropertyChanged("ForecastMap"); }
        }

        public MappingGLAccountSectionsViewModel(ForecastIntegrationSettings settings, IntegrationMapping map) : base(map)
        {
            // Population happens only for SAP; for other integration types the fields and both
            // trees stay unset.
            if (Forecast.SoftwareIntegrationType == SoftwareIntegrationType.SAP)
            {
                using (new Splash("Getting data ...", 0))
                {

                    _settings = settings;
                    // The database, settings and mapping must be assigned before the populate
                    // calls, which read _db, _settings and maping.
                    _db = settings.IntegrationDB;
                    _db.DatabaseName = settings.DatabaseName;
                    maping = map;
                    populateSAPGLAccounts();

                    populateF5SectionsGLMapping();

                    // The mapping is stored on the settings at load as well as on OK.
                    _settings.Mapping = maping;
                }
            }
        }

        public override bool CanOk
        {
            get
            {
                return true;
            }
        }

        public override bool ShowNext
        {
            get
            {
                return false;
            }
        }

        void populateF5SectionsGLMapping()
        {
            ForecastMap = new ObservableCollection<GLAccountTreeViewModel>();                     
            // Each section node's GLAccountCode holds its NodeType as an integer string, such as
            // "3"; OnClosingOk parses it back to tell section nodes from blank ones.
            foreach (var range in _db.GetSections(false))
            {
                GLAccountTreeViewModel map = new GLAccountTreeViewModel();
                map.GLAccount = range.Name;
                map.GLAccountCode = ((int)range.NodeType).ToString();
                map.Postable = "";
                // Level 0 with no parent starts the search at the section's level 1 rows.
                map.ChildGLAccount = GetChildF5Accounts(map.GLAccountCode, 0, null);
                ForecastMap.Add(map);
            }
        }

        /// <summary>
        /// Rebuilds the saved mapping for one section as a tree. A row matches when its section
        /// code equals gLAccountCode and its Level equals level + 1 as text; below level 1 its
        /// ParentCode must also equal parentCode. Example: for section "3", level 0 takes rows with
        /// Level "1" whatever their parent. A row with code "100" then recurses at level 1, taking
        /// rows with Level "2" and ParentCode "100".
        /// </summary>
        ObservableCollection<GLAccountTreeViewModel> GetChildF5Accounts(string gLAccountCode, int level, string parentCode)
        {
            ObservableCollection<GLAccountTreeViewModel> glAccountTree = new ObservableCollection<GLAccountTreeViewModel>();
            int levels = level + 1;
            if (maping.AccountMapping.Any(x => ((int)x.ForecastSectionType).ToString() == gLAccountCode && x.Level == levels.ToString() && (levels == 1 || x.ParentCode == parentCode)))
            {
                foreach (var r in maping.AccountMapping.Where(x => ((int)x.ForecastSectionType).ToString() == gLAccountCode && x.Level == levels.ToString() && (levels == 1 || x.ParentCode == parentCode)))
                {
                    GLAccountTreeViewModel glTree = new GLAccountTreeViewModel();
                    glTree.GLAccount = r.GLAccountName;
                    glTree.GLAccountCode = r.GLAccountCode;
                    glTree.Postable = r.Postable;
                    glTree.Level = r.Level;
                    glTree.ParentCode = r.ParentCode;
                    glTree.IsEnabled = true;
                    glTree.ChildGLAccount = GetChildF5Accounts(gLAccountCode, levels, r.GLAccountCode);
                    glAccountTree.Add(glTree);
                }
            }

            else
            {
                // With no matching rows, a single blank node is returned, so every section and
                // every leaf has one child; ConvertChildAccountTolist skips it because its code is
                // empty.
                GLAccountTreeViewModel Tree = new GLAccountTreeViewModel();
                Tree.GLAccount = "";
                Tree.GLAccountCode = "";
                Tree.Postable = "";
                glAccountTree.Add(Tree);
            }

            return glAccountTree;
        }

        /// <summary>
        /// Builds the left-hand tree: one "SAP B1" root whose children are the accounts
        /// GetGLAccounts returns for the data file, minus any already mapped, each with its
        /// sub-accounts loaded by GetChildGLAccounts.
        /// </summary>
        void populateSAPGLAccounts()
        {
            ObservableCollection<GLAccountTreeViewModel> list = new ObservableCollection<GLAccountTreeViewModel>();
            DataView dataView = _db.GetGLAccounts(_settings.DataFileLocation);
            List<GLAccountTreeViewModel> finalList = new List<GLAccountTreeViewModel>();

            GLAccountTreeViewModel map = new GLAccountTreeViewModel();
            map.GLAccount = "SAP B1";

            foreach (var item in dataView.Table.AsEnumerable())
            {
                // Codes are compared after Trim against every section's rows, so an account mapped
                // anywhere is hidden here, and a hidden account's children are not loaded either.
                if (!maping.AccountMapping.Any(x => x.GLAccountCode == item["AcctCode"].ToString().Trim()))
                {
                    GLAccountTreeViewModel glTree = new GLAccountTreeViewModel();
                    glTree.GLAccount = item["AcctName"].ToString().Trim();
                    glTree.GLAccountCode = item["AcctCode"].ToString().Trim();
                    glTree.Postable = item["Postable"].ToString().Trim();
                    glTree.Level = item["Levels"].ToString().Trim();
                    glTree.ParentCode = item["FatherNum"].ToString().Trim();
                    glTree.ChildGLAccount = GetChildGLAccounts(glTree.GLAccountCode);
                    list.Add(glTree);
                }
            }
            map.ChildGLAccount = list;
            finalList.Add(map);
            SAPGLAccounts = finalList.AsEnumerable();
        }


        /// <summary>
        /// Returns a WHERE clause over the five dimension columns: a selected dimension becomes an
        /// IN list, and an unselected one requires the column to be null or empty. The HANA branch
        /// quotes column names and uses IfNull; the other uses bare names and isnull. Example: for
        /// a segments string such as ",A,B", the first character is dropped, single quotes are
        /// doubled and each comma becomes "','", giving ProfitCode in ('A','B').
        /// </summary>
        public string CreateDimensionFilter()
        {
            string dim1, dim2, dim3, dim4, dim5;
            if (_db.IsHanaDatabase)
            {
                // The branch is chosen by counting the enumerable, while the clause text comes
                // from the string property, whose first character is always dropped.
                if (_settings.Dimension1SelectedSegmentsEnumerable.Count() > 0)
                {
                    dim1 = _settings.Dimension1SelectedSegments.Substring(1, _settings.Dimension1SelectedSegments.Length - 1);
                    dim1 = " where \"ProfitCode\" in (" + "'" + dim1.Replace("'", "''").Replace(",", "','") + "'" + ") ";
                    hasDimensionSelected = true;
                }
                else
                {
                    dim1 = "  where IfNull(\"ProfitCode\",'')='' ";
                }

                if (_settings.Dimension2SelectedSegmentsEnumerable.Count() > 0)
                {
                    dim2 = _settings.Dimension2SelectedSegments.Substring(1, _settings.Dimension2SelectedSegments.Length - 1);
                    dim2 = " and \"OcrCode2\" in (" + "'" + dim2.Replace("'", "''").Replace(",", "','") + "'" + ") ";
                    hasDimensionSelected = true;
                }
                else
                {
                    dim2 = " and IfNull(\"OcrCode2\",'')='' ";
                }

                if (_settings.Dimension3SelectedSegmentsEnumerable.Count() > 0)
                {
                    dim3 = _settings.Dimension3SelectedSegments.Substring(1, _settings.Dimension3SelectedSegments.Length - 1);
                    dim3 = " and \"OcrCode3\" in (" + "'" + dim3.Replace("'", "''").Replace(",", "','") + "'" + ") ";
                    hasDimensionSelected = true;
                }
                else
                {
                    dim3 = " and IfNull(\"OcrCode3\",'')='' ";
                }

                if (_settings.Dimension4SelectedSegmentsEnumerable.Count() > 0)
                {
                    dim4 = _settings.Dimension4SelectedSegments.Substring(1, _settings.Dimension4SelectedSegments.Length - 1);
                    dim4 = " and \"OcrCode4\" in (" + "'" + dim4.Replace("'", "''").Replace(",", "','") + "'" + ") ";
                    hasDimensionSelected = true;
                }
                else
                {
                    dim4 = " and IfNull(\"OcrCode4\",'')='' ";
                }

                if (_settings.Dimension5SelectedSegmentsEnumerable.Count() > 0)
                {
                    dim5 = _settings.Dimension5SelectedSegments.Substring(1, _settings.Dimension5SelectedSegments.Length - 1);
                    dim5 = " and \"OcrCode5\" in (" + "'" + dim5.Replace("'", "''").Replace(",", "','") + "'" + ") ";
                    hasDimensionSelected = true;
                }
                else
                {
                    dim5 = " and IfNull(\"OcrCode5\",'')='' ";
                }
            }
            else
            {
                if (_settings.Dimension1SelectedSegmentsEnumerable.Count() > 0)
                {
                    dim1 = _settings.Dimension1SelectedSegments.Substring(1, _settings.Dimension1SelectedSegments.Length - 1);
                    dim1 = "  where ProfitCode in (" + "'" + dim1.Replace("'", "''").Replace(",", "','") + "'" + ") ";
                    hasDimensionSelected = true;
                }
                else
                {
                    dim1 = "  where isnull(ProfitCode,'')='' ";
                }
                if (_settings.Dimension2SelectedSegmentsEnumerable.Count() > 0)
                {
                    dim2 = _settings.Dimension2SelectedSegments.Substring(1, _settings.Dimension2SelectedSegments.Length - 1);
                    dim2 = " and OcrCode2 in (" + "'" + dim2.Replace("'", "''").Replace(",", "','") + "'" + ") ";
                    hasDimensionSelected = true;
                }
                else
                {
                    dim2 = " and isnull(OcrCode2,'')='' ";
                }
                if (_settings.Dimension3SelectedSegmentsEnumerable.Count() > 0)
                {
                    dim3 = _settings.Dimension3SelectedSegments.Substring(1, _settings.Dimension3SelectedSegments.Length - 1);
                    dim3 = " and OcrCode3 in (" + "'" + dim3.Replace("'", "''").Replace(",", "','") + "'" + ") ";
                    hasDimensionSelected = true;
                }
                else
                {
                    dim3 = " and isnull(OcrCode3,'')='' ";
                }
                if (_settings.Dimension4SelectedSegmentsEnumerable.Count() > 0)
                {
                    dim4 = _settings.Dimension4SelectedSegments.Substring(1, _settings.Dimension4SelectedSegments.Length - 1);
                    dim4 = " and OcrCode4 in (" + "'" + dim4.Replace("'", "''").Replace(",", "','") + "'" + ") ";
                    hasDimensionSelected = true;
                }
                else
                {
                    dim4 = " and isnull(OcrCode4,'')='' ";
                }
                if (_settings.Dimension5SelectedSegmentsEnumerable.Count() > 0)
                {
                    dim5 = _settings.Dimension5SelectedSegments.Substring(1, _settings.Dimension5SelectedSegments.Length - 1);
                    dim5 = " and OcrCode5 in (" + "'" + dim5.Replace("'", "''").Replace(",", "','") + "'" + ") ";
                    hasDimensionSelected = true;
                }
                else
                {
                    dim5 = " and isnull(OcrCode5,'')='' ";
                }
            }
            // The pieces are joined with spaces; dim1 always opens the clause with where, so the
            // other four can always begin with and.
            return dim1 + " " + dim2 + " " + dim3 + " " + dim4 + " " + dim5;
        }

        /// <summary>
        /// Loads the sub-accounts of one account and recurses into each one not already mapped, so
        /// there is one database call per account visited.
        /// </summary>
        ObservableCollection<GLAccountTreeViewModel> GetChildGLAccounts(string gLAccountCode)
        {
            ObservableCollection<GLAccountTreeViewModel> glAccountTree = new ObservableCollection<GLAccountTreeViewModel>();
            // The lookup key is one string of the account code, the filter and the flag, joined by
            // "$". Concatenation evaluates left to right, so CreateDimensionFilter runs before the
            // flag is read, and the flag already reflects this filter.
            DataView dataView = _db.GetGLChildAccounts(_settings.DataFileLocation, null, gLAccountCode + "$" + CreateDimensionFilter() + "$" + hasDimensionSelected.ToString());

            foreach (var item in dataView.Table.AsEnumerable())
            {
                if (!maping.AccountMapping.Any(x => x.GLAccountCode == item["AcctCode"].ToString().Trim()))
                {
                    GLAccountTreeViewModel glTree = new GLAccountTreeViewModel();
                    glTree.GLAccount = item["AcctName"].ToString().Trim();
                    glTree.GLAccountCode = item["AcctCode"].ToString().Trim();
                    glTree.Postable = item["Postable"].ToString().Trim();
                    glTree.Level = item["Levels"].ToString().Trim();
                    glTree.ParentCode = item["FatherNum"].ToString().Trim();
                    glTree.ChildGLAccount = GetChildGLAccounts(glTree.GLAccountCode);
                    glAccountTree.Add(glTree);
                }
            }
            return glAccountTree;
        }

        public override string EnglishName
        {
            get
            {
                // The title comes from the integration type, though the trees are filled only for
                // SAP.
                return Forecast.SoftwareIntegrationType.ToString() + " Mapping GL Accounts";
            }
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnClosingOk()
        {
            List<GLAccountTreeViewModel> list = new List<GLAccountTreeViewModel>();

            // The list is replaced wholesale, so anything not in ForecastMap at this point is
            // dropped from the saved mapping.
            maping.AccountMapping = new List<GLAccountSectionMapping>();
            foreach (var map in ForecastMap)
            {
                int i = 0;                
                // Only nodes whose code parses to a positive integer count as sections; TryParse
                // leaves 0 for any other code, and those nodes are skipped.
                int.TryParse(map.GLAccountCode, out i);
                if (i > 0)
                {
                    map.ForecastSectionNodeType = (NodeType)i;
                    // The blank placeholder makes this count 1 even for an unmapped section;
                    // ConvertChildAccountTolist then skips it.
                    if (map.ChildGLAccount.Count > 0)
                    {
                        foreach (var parentAcc in ConvertChildAccountTolist(map.ChildGLAccount, map, 0))
                        {
                            list.Add(parentAcc);
                        }
                    }
                }
            }

            foreach (var acct in list)
            {
                GLAccountSectionMapping glSectionMap = new GLAccountSectionMapping()
                {
                    IntegrationMappingId = maping.Id,
                    GLAccountName = acct.GLAccount.Replace("'",""),
                    GLAccountCode = acct.GLAccountCode,
                    ParentCode = acct.ParentCode,
                    Level = acct.Level,
                    Postable = acct.Postable,
                    ForecastSectionType = acct.ForecastSectionNodeType
                };
                maping.AccountMapping.Add(glSectionMap);
            }
            // The mapping is saved before being stored on the settings.
            maping.SaveMapping();
            _settings.Mapping = maping;
        }

        /// <summary>
        /// Flattens a section's tree depth-first, each account before its children. Every account
        /// takes its NodeType from parent, which stays the section node at all depths. Its Level is
        /// rewritten as the depth below the section: direct children get "1", their children "2".
        /// </summary>
        List<GLAccountTreeViewModel> ConvertChildAccountTolist(ObservableCollection<GLAccountTreeViewModel> childGLAccount, GLAccountTreeViewModel parent, int level)
        {
            List<GLAccountTreeViewModel> list = new List<GLAccountTreeViewModel>();
            foreach (var acct in childGLAccount)
            {
                // Blank-code nodes, and anything below them, are left out.
                if (!string.IsNullOrEmpty(acct.GLAccountCode))
                {
                    int levels = level + 1;
                    acct.ForecastSectionNodeType = (NodeType)int.Parse(parent.GLAccountCode);
                    acct.Level = levels.ToString();
                    list.Add(acct);
                    if (acct.ChildGLAccount.Count > 0)
                    {
                        foreach (var parentAcc in ConvertChildAccountTolist(acct.ChildGLAccount, parent, levels))
                        {
                            list.Add(parentAcc);
                        }
                    }
                }
            }
            return list;
        }

        protected override void OnNext()
        {
        }
    }
}
