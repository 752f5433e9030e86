/*
 * Builds the Sage 300 import tree. GL accounts are loaded once from the integration database and
 * turned into IntegrationRecordInfo records, then arranged under one node per section that
 * GetSections returns. Bank and system-record sections get fixed record nodes whose drop-downs
 * list matching GL accounts. Every other section keeps the accounts whose group code matches the
 * section and nests them by up to five dimension segments. The loaded DataView and record list are
 * kept in fields because PopulateChildAccounts and FixedAssets read them again, so both must be
 * filled before any section is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dalrilia.Model;
using System.Windows;
using Dalrilia.Common;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Root of the tree: its Children are the section nodes, and the whole tree is built inside the
    /// constructor.
    /// </summary>
    public class Sage300TreeViewModel : IntegrationActualsTreeViewModel
    {
        /// <summary>
        /// Source of GL accounts, sections, segments, bank account codes and period column names;
        /// it is queried repeatedly while the tree is built, not only once.
        /// </summary>
        private IIntegrationDatabase _db;
        /// <summary>
        /// Supplies the forecast, the mapping of segment positions to roles, the selected segment
        /// codes per dimension and the DimensionNAsFolder switches that shape the tree.
        /// </summary>
        private ForecastIntegrationSettings _settings;
        private string _filter;
        /// <summary>
        /// One record for every row of the loaded GL table, rebuilt on each PopulateParentFolder
        /// call. Lookups by Code return these shared objects, and the loan-section sign change is
        /// applied to them in place.
        /// </summary>
        private List<IntegrationRecordInfo> _glAccounRecordInfos;
        private int[] _periodsToImport;
        /// <summary>
        /// GL rows for the forecast's first data year; tree building reads its underlying Table,
        /// while FixedAssets reads the view itself.
        /// </summary>
        private DataView _glAccounts;
        /// <summary>
        /// Default column names for the six account segment positions; a position whose
        /// GLCodeSegments setting is empty uses the constant with the same position.
        /// </summary>
        private const string AccountSegmentValue01 = "ACSEGVAL01";
        private const string AccountSegmentValue02 = "ACSEGVAL02";
        private const string AccountSegmentValue03 = "ACSEGVAL03";
        private const string AccountSegmentValue04 = "ACSEGVAL04";
        private const string AccountSegmentValue05 = "ACSEGVAL05";
        private const string AccountSegmentValue06 = "ACSEGVAL06";

        /// <summary>
        /// _settings is assigned before building because PopulateParentFolder reads it at once. The
        /// splash stays up until both building and expansion finish, since both run inside the
        /// using block.
        /// </summary>
        public Sage300TreeViewModel(IIntegrationDatabase db, int[] periodsToImport, ForecastIntegrationSettings settings)
        {
            this._db = db;
            this._filter = settings.DataFileLocation;
            this._periodsToImport = periodsToImport;
            this._settings = settings;

            using (Splash s = new Splash("Getting data from Sage 300...", 0))
            {
                this.PopulateParentFolder(this._db, false);

                // Expands every top-level section node so all levels are open when first shown;
                // each child must be an IntegrationActualsTreeViewModel or the cast throws.
                foreach (IntegrationTreeViewItemViewModel child in this.Children)
                {
                    ((IntegrationActualsTreeViewModel)child).ExpandAllCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Rebuilds Children from scratch. Each section takes one of three paths: bank, system
        /// records, or account sections grouped by segments. The first two end with continue, so
        /// the segment grouping never runs for them.
        /// </summary>
        private void PopulateParentFolder(IIntegrationDatabase db, bool SubSectionsAsFolders = true)
        {
            this.Children.Clear();

            // May be null, in which case no extra restriction is passed to GetGLAccounts.
            string SegmentFilter = GenerateSegmentFilterString();

            // Must run before GetRecordInfo and before any PopulateChildAccounts call, since both
            // depend on _glAccounts or on the record list built from it.
            _glAccounts = db.GetGLAccounts(_settings.Forecast.FirstDataDate.Year.ToString(), null, SegmentFilter);
            _glAccounRecordInfos = GetRecordInfo(_glAccounts);

            // Sections are appended in the order GetSections(false) yields them.
            foreach (Range<int> section in db.GetSections(false))
            {
                IntegrationActualsTreeViewModel sectionNode = new IntegrationActualsTreeViewModel(this, section.Name, section, section.NodeType);
                // Each section node offers only its own node type as a folder type, and that type
                // is selected.
                ObjectViewModel<NodeType> supportedInstTypeVM = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(section.NodeType);
                sectionNode.ValidSectionFolderTypeVM.Add(supportedInstTypeVM);
                sectionNode.SelectedSectionFolderType = supportedInstTypeVM;

                if (section.NodeType == NodeType.BankSection)
                {

                    // The main bank account comes from the currently selected forecast, not from
                    // Sage. Its node offers as choices the Sage bank accounts that also appear
                    // among the loaded GL records.
                    MainBankAccountRecord record = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.MainBankAccount;
                    IntegrationActualsTreeViewModel recordNode = new IntegrationActualsTreeViewModel(sectionNode,
                        record.Name, record, record.NodeType);
                    ObjectViewModel<NodeType> supportedInstTypeVM2 = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(record.NodeType);
                    recordNode.ValidSectionFolderTypeVM.Add(supportedInstTypeVM2);
                    recordNode.SelectedSectionFolderType = supportedInstTypeVM2;

                    foreach (string account in db.GetBankAccounts())
                    {
                        // Bank codes with no loaded GL row are skipped without error, for example
                        // a code whose row was excluded by the segment filter.
                        IntegrationRecordInfo info = _glAccounRecordInfos.Where(x => x.Code == account).FirstOrDefault();
                        if (info != null)
                        {
                            IntegrationRecordInfoViewModel item = new IntegrationRecordInfoViewModel(info);
                            item.Name = info.Name;
                            recordNode.ValidDepreciationRecordVM.Add(item);
                        }
                    }

                    sectionNode.Children.Add(recordNode);

                    // A second pass over the same bank codes adds one BankRecord node per found
                    // account directly under the section. NotSupported is added as a second
                    // choice, while BankRecord stays selected.
                    foreach (string account in db.GetBankAccounts())
                    {
                        IntegrationRecordInfo info = _glAccounRecordInfos.Where(x => x.Code == account).FirstOrDefault();
                        if (info != null)
                        {
                            IntegrationActualsTreeViewModel recordNodeBank = new IntegrationActualsTreeViewModel(sectionNode,
                                info.Name, info, NodeType.BankRecord);
                            ObjectViewModel<NodeType> supportedInstTypeVM3 = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.BankRecord);
                            recordNodeBank.ValidSectionFolderTypeVM.Add(supportedInstTypeVM3);
                            recordNodeBank.SelectedSectionFolderType = supportedInstTypeVM3;
                            recordNodeBank.ValidSectionFolderTypeVM.Add(ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.NotSupported));
                            sectionNode.Children.Add(recordNodeBank);
                        }
                    }
                    // The bank section is added only after its record nodes are in place, and
                    // continue skips the segment grouping.
                    this.Children.Add(sectionNode);
                    continue;
                }
                else if (section.NodeType == NodeType.SystemRecord)
                {
                    // One node per system record of the selected forecast. Each node lists every
                    // loaded GL account as a choice, not only the accounts of one group.
                    foreach (Node systemRecord in MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast.SystemRecords)
                    {
                        IntegrationActualsTreeViewModel recordNode = new IntegrationActualsTreeViewModel(sectionNode,
                            systemRecord.Name, systemRecord, systemRecord.NodeType);
                        ObjectViewModel<NodeType> supportedInstTypeVM2 = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(systemRecord.NodeType);
                        recordNode.ValidSectionFolderTypeVM.Add(supportedInstTypeVM2);
                        recordNode.SelectedSectionFolderType = supportedInstTypeVM2;

                        foreach (IntegrationRecordInfo info in _glAccounRecordInfos)
                        {
                            IntegrationRecordInfoViewModel item = new IntegrationRecordInfoViewModel(info);
                            item.Name = info.Name;
                            recordNode.ValidDepreciationRecordVM.Add(item);
                        }

                        // The sort is done on a List copy, which is then written back by clearing
                        // the collection and re-adding the items. Name is "code - description", so
                        // the order follows the formatted code first.
                        if (recordNode != null && recordNode.ValidDepreciationRecordVM != null && recordNode.ValidDepreciationRecordVM.Count() > 0)
                        {
                            List<IntegrationRecordInfoViewModel> vmsList = recordNode.ValidDepreciationRecordVM.ToList();
                            vmsList.Sort((x, y) => x.Name.CompareTo(y.Name));
                            recordNode.ValidDepreciationRecordVM.Clear();

                            foreach (IntegrationRecordInfoViewModel a in vmsList)
                            {
                                recordNode.ValidDepreciationRecordVM.Add(a);
                            }
                        }

                        sectionNode.Children.Add(recordNode);
                    }
                    this.Children.Add(sectionNode);
                    continue;
                }

                // Rows of the whole table whose trimmed ACCTGRPCOD equals the section's trimmed
                // IntegrationAccountType; for example, a section typed "40 " keeps rows with "40".
                EnumerableRowCollection<DataRow> sectionAccounts = _glAccounts.Table
                    .AsEnumerable()
                    .Where(row => row.Field<string>("ACCTGRPCOD").Trim() == section.IntegrationAccountType.Trim());

                // Resolves one column per role: GLCodeSergment1 is the account code and
                // GLCodeSergment2..6 are dimensions 1..5. With an empty setting the positional
                // default is used; otherwise GetSegmentValue finds which setting names the role.
                // For example, if GLCodeSegments1 is "Account Code", GLCodeSergment1 becomes
                // ACSEGVAL02. The result is null when no setting names the role.
                string GLCodeSergment1 = (_settings.GLCodeSegments0 == null || _settings.GLCodeSegments0 == "") ? AccountSegmentValue01 : GetSegmentValue(_settings.GLCodeSegments0, 1);
                string GLCodeSergment2 = (_settings.GLCodeSegments1 == null || _settings.GLCodeSegments1 == "") ? AccountSegmentValue02 : GetSegmentValue(_settings.GLCodeSegments1, 2);
                string GLCodeSergment3 = (_settings.GLCodeSegments2 == null || _settings.GLCodeSegments2 == "") ? AccountSegmentValue03 : GetSegmentValue(_settings.GLCodeSegments2, 3);
                string GLCodeSergment4 = (_settings.GLCodeSegments3 == null || _settings.GLCodeSegments3 == "") ? AccountSegmentValue04 : GetSegmentValue(_settings.GLCodeSegments3, 4);
                string GLCodeSergment5 = (_settings.GLCodeSegments4 == null || _settings.GLCodeSegments4 == "") ? AccountSegmentValue05 : GetSegmentValue(_settings.GLCodeSegments4, 5);
                string GLCodeSergment6 = (_settings.GLCodeSegments5 == null || _settings.GLCodeSegments5 == "") ? AccountSegmentValue06 : GetSegmentValue(_settings.GLCodeSegments5, 6);
                // First segment 02-0000
                var children = sectionAccounts.Where(child => (!string.IsNullOrEmpty(child.Field<string>(GLCodeSergment1).Trim()) &&
                                                               string.IsNullOrEmpty(child.Field<string>(GLCodeSergment2).Trim())));

                // Accounts with a value in the account segment and an empty Dimension 1 segment go
                // directly under the section, for example a row with account "4000" and a blank
                // Dimension 1 column.
                PopulateChildAccounts(sectionNode, sectionNode, children);

                // Second segment 02-xxxx-0000
                var glDimension1Segments = db.GetSegments().Where(level1Segment => _settings.Dimension1SelectedSegmentsEnumerable.Contains(level1Segment.SegmentCode));

                // Current parents for levels 2 to 5. They start at the section node and move to a
                // folder only when that dimension is shown as folders. Because they are declared
                // outside the loops, they keep the last folder assigned across later iterations.
                IntegrationActualsTreeViewModel level2AccountFolder = sectionNode;
                IntegrationActualsTreeViewModel level3AccountFolder = sectionNode;
                IntegrationActualsTreeViewModel level4AccountFolder = sectionNode;
                IntegrationActualsTreeViewModel level5AccountFolder = sectionNode;

                // Iterates the Dimension 1 segments from GetSegments whose code is in the selected
                // set; each deeper level calls GetSegments again and filters with its own
                // selection.
                foreach (IntegrationSegment level1Folder in glDimension1Segments.ToList())
                {
                    // Accounts that stop at Dimension 1: the segment code matches and the
                    // Dimension 2 segment is empty.
                    var children1 = sectionAccounts.Where(child => child.Field<string>(GLCodeSergment2).Trim() == level1Folder.SegmentCode &&
                                                                    string.IsNullOrEmpty(child.Field<string>(GLCodeSergment3).Trim()));

                    // A folder is created for every selected segment even when Dimension1AsFolder
                    // is off. In that case it is never added, and its accounts go straight under
                    // the section.
                    IntegrationActualsTreeViewModel sectionNodeFolderLevel1 = CreateChildFolderNode(sectionNode, level1Folder);
                    if (_settings.Dimension1AsFolder)
                    {
                        PopulateChildAccounts(sectionNode, sectionNodeFolderLevel1, children1);
                        sectionNode.Children.Add(sectionNodeFolderLevel1);

                        level2AccountFolder = sectionNodeFolderLevel1;
                    }
                    else
                    {
                        PopulateChildAccounts(sectionNode, sectionNode, children1);
                    }


                    // Third segment 02-xxxx-xxxx-0000
                    var glDimension2Segments = db.GetSegments().Where(level2Segment => _settings.Dimension2SelectedSegmentsEnumerable.Contains(level2Segment.SegmentCode));
                    foreach (IntegrationSegment level2Folder in glDimension2Segments.ToList())
                    {
                        // Accounts that stop at Dimension 2 under the current Dimension 1 code;
                        // each deeper level adds one more equality and tests the next segment for
                        // empty.
                        var children2 = sectionAccounts.Where(child =>
                                                        child.Field<string>(GLCodeSergment2).Trim() == level1Folder.SegmentCode &&
                                                        child.Field<string>(GLCodeSergment3).Trim() == level2Folder.SegmentCode &&
                                                        string.IsNullOrEmpty(child.Field<string>(GLCodeSergment4).Trim()));

                        // Reuses a child of the current parent whose Label equals the segment code
                        // instead of creating another folder; only a newly created folder is added
                        // below.
                        IntegrationTreeViewItemViewModel existingLevel3Folder = level2AccountFolder.Children.FirstOrDefault(x => ((IntegrationActualsTreeViewModel)x).Label == level2Folder.SegmentCode);
                        IntegrationActualsTreeViewModel sectionNodeFolderLevel2 = null;

                        if (existingLevel3Folder != null)
                        {
                            sectionNodeFolderLevel2 = (IntegrationActualsTreeViewModel)existingLevel3Folder;
                        }
                        else
                        {
                            sectionNodeFolderLevel2 = CreateChildFolderNode(level2AccountFolder, level2Folder);
                        }

                        // sectionNode is still passed as the first argument, so record types and
                        // sign rules follow the section, while the second argument decides where
                        // the accounts are placed.
                        if (_settings.Dimension2AsFolder)
                        {
                            PopulateChildAccounts(sectionNode, sectionNodeFolderLevel2, children2);
                            if (existingLevel3Folder == null)
                            {
                                level2AccountFolder.Children.Add(sectionNodeFolderLevel2);
                            }

                            level3AccountFolder = sectionNodeFolderLevel2;
                        }
                        else
                        {
                            PopulateChildAccounts(sectionNode, level2AccountFolder, children2);
                        }

                        // Dimension 3 repeats the same steps one level deeper, with
                        // level3AccountFolder as the parent and Dimension3AsFolder deciding
                        // whether its folders are added.
                        var glDimension3Segments = db.GetSegments().Where(level3Segment => _settings.Dimension3SelectedSegmentsEnumerable.Contains(level3Segment.SegmentCode));
                        foreach (IntegrationSegment level3Folder in glDimension3Segments.ToList())
                        {
                            var children3 = sectionAccounts.Where(child =>
                                                        child.Field<string>(GLCodeSergment2).Trim() == level1Folder.SegmentCode &&
                                                        child.Field<string>(GLCodeSergment3).Trim() == level2Folder.SegmentCode &&
                                                        child.Field<string>(GLCodeSergment4).Trim() == level3Folder.SegmentCode &&
                                                        string.IsNullOrEmpty(child.Field<string>(GLCodeSergment5).Trim()));

                            IntegrationTreeViewItemViewModel existingLevel4Folder = level3AccountFolder.Children.FirstOrDefault(x => ((IntegrationActualsTreeViewModel)x).Label == level3Folder.SegmentCode);
                            IntegrationActualsTreeViewModel sectionNodeFolderLevel3 = null;

                            if (existingLevel4Folder != null)
                            {
                                sectionNodeFolderLevel3 = (IntegrationActualsTreeViewModel)existingLevel4Folder;
                            }
                            else
                            {
                                sectionNodeFolderLevel3 = CreateChildFolderNode(level3AccountFolder, level3Folder);
                            }

                            if (_settings.Dimension3AsFolder)
                            {
                                PopulateChildAccounts(sectionNode, sectionNodeFolderLevel3, children3);
                                if (existingLevel4Folder == null)
                                {
                                    level3AccountFolder.Children.Add(sectionNodeFolderLevel3);
                                }

                                level4AccountFolder = sectionNodeFolderLevel3;
                            }
                            else
                            {
                                PopulateChildAccounts(sectionNode, level3AccountFolder, children3);
                            }

                            // Dimension 4 repeats the pattern under level4AccountFolder.
                            var glDimension4Segments = db.GetSegments().Where(level4Segment => _settings.Dimension4SelectedSegmentsEnumerable.Contains(level4Segment.SegmentCode));

                            foreach (IntegrationSegment level4Folder in glDimension4Segments.ToList())
                            {
                                var children4 = sectionAccounts.Where(child =>
                                                      child.Field<string>(GLCodeSergment2).Trim() == level1Folder.SegmentCode &&
                                                      child.Field<string>(GLCodeSergment3).Trim() == level2Folder.SegmentCode &&
                                                      child.Field<string>(GLCodeSergment4).Trim() == level3Folder.SegmentCode &&
                                                      child.Field<string>(GLCodeSergment5).Trim() == level4Folder.SegmentCode &&
                                                      string.IsNullOrEmpty(child.Field<string>(GLCodeSergment6).Trim()));


                                IntegrationTreeViewItemViewModel existingLevel5Folder = level4AccountFolder.Children.FirstOrDefault(x => ((IntegrationActualsTreeViewModel)x).Label == level4Folder.SegmentCode);
                                IntegrationActualsTreeViewModel sectionNodeFolderLevel4 = null;

                                if (existingLevel5Folder != null)
                                {
                                    sectionNodeFolderLevel4 = (IntegrationActualsTreeViewModel)existingLevel5Folder;
                                }
                                else
                                {
                                    sectionNodeFolderLevel4 = CreateChildFolderNode(level4AccountFolder, level4Folder);
                                }

                                if (_settings.Dimension4AsFolder)
                                {
                                    PopulateChildAccounts(sectionNode, sectionNodeFolderLevel4, children4);
                                    if (existingLevel5Folder == null)
                                    {
                                        level4AccountFolder.Children.Add(sectionNodeFolderLevel4);
                                    }

                                    // level5AccountFolder becomes the parent for Dimension 5
                                    // folders only when Dimension 4 is shown as folders; otherwise
                                    // it keeps its earlier value.
                                    level5AccountFolder = sectionNodeFolderLevel4;

                                }
                                else
                                {
                                    PopulateChildAccounts(sectionNode, level4AccountFolder, children4);
                                }

                                var glDimension5Segments = db.GetSegments().Where(level5Segment => _settings.Dimension5SelectedSegmentsEnumerable.Contains(level5Segment.SegmentCode));
                                foreach (IntegrationSegment level5Folder in glDimension5Segments.ToList())
                                {
                                    // Dimension 5 is the deepest level, so its rows must match all
                                    // five dimension segments and no segment is tested for empty.
                                    var children5 = sectionAccounts.Where(child =>
                                                      child.Field<string>(GLCodeSergment2).Trim() == level1Folder.SegmentCode &&
                                                      child.Field<string>(GLCodeSergment3).Trim() == level2Folder.SegmentCode &&
                                                      child.Field<string>(GLCodeSergment4).Trim() == level3Folder.SegmentCode &&
                                                      child.Field<string>(GLCodeSergment5).Trim() == level4Folder.SegmentCode &&
                                                      child.Field<string>(GLCodeSergment6).Trim() == level5Folder.SegmentCode);



                                    IntegrationTreeViewItemViewModel existingLevel5Folder1 = level5AccountFolder.Children.FirstOrDefault(x => ((IntegrationActualsTreeViewModel)x).Label == level5Folder.SegmentCode);
                                    IntegrationActualsTreeViewModel sectionNodeFolderLevel5 = null;

                                    if (existingLevel5Folder1 != null)
                                    {
                                        sectionNodeFolderLevel5 = (IntegrationActualsTreeViewModel)existingLevel5Folder1;
                                    }
                                    else
                                    {
                                        sectionNodeFolderLevel5 = CreateChildFolderNode(level5AccountFolder, level5Folder);
                                    }

                                    if (_settings.Dimension5AsFolder)
                                    {
                                        PopulateChildAccounts(sectionNode, sectionNodeFolderLevel5, children5);

                                        if (existingLevel5Folder1 == null)
                                        {
                                            level5AccountFolder.Children.Add(sectionNodeFolderLevel5);
                                        }

                                    }
                                    else
                                    {
                                        PopulateChildAccounts(sectionNode, level5AccountFolder, children5);
                                    }

                                    // Folders that are still empty after all deeper levels have
                                    // run are removed from their parent. Pruning happens innermost
                                    // first on the way out of the loops, so a branch with no
                                    // accounts at any depth disappears.
                                    if (sectionNodeFolderLevel5.Children.Count == 0)
                                    {
                                        level5AccountFolder.Children.Remove(sectionNodeFolderLevel5);
                                    }

                                }

                                if (sectionNodeFolderLevel4.Children.Count == 0)
                                {
                                    level4AccountFolder.Children.Remove(sectionNodeFolderLevel4);
                                }
                            }

                            if (sectionNodeFolderLevel3.Children.Count == 0)
                            {
                                level3AccountFolder.Children.Remove(sectionNodeFolderLevel3);
                            }

                        }

                        if (sectionNodeFolderLevel2.Children.Count == 0)
                        {
                            level2AccountFolder.Children.Remove(sectionNodeFolderLevel2);
                        }
                    }

                    // Level 1 folders are pruned directly against the section node.
                    if (sectionNodeFolderLevel1.Children.Count == 0)
                    {
                        sectionNode.Children.Remove(sectionNodeFolderLevel1);
                    }

                }

                // Added after its children are built, so the section enters Children fully
                // populated.
                this.Children.Add(sectionNode);
            }
        }


        /// <summary>
        /// Builds an extra condition that restricts one dimension column to its selected codes. It
        /// returns null when SegmentFilter is null or outside 1..5. Case n resolves the column of
        /// Dimension n through GetSegmentValue(…, n + 1). Example: SegmentFilter "2",
        /// GLCodeSegments2 = "Dimension 2" and Dimension2SelectedSegments "A,B" give "AND
        /// ACSEGVAL03 In ( 'A','B','' )".
        /// </summary>
        private string GenerateSegmentFilterString()
        {
            string SegmentFilter = null;
            if (_settings.SegmentFilter != null)
            {
                // int.Parse throws FormatException for text that is not an integer, so a non-null
                // setting must hold a number.
                int filterSegment = int.Parse(_settings.SegmentFilter);
                switch (filterSegment)
                {
                    case 1:
                        SegmentFilter = "AND " + GetSegmentValue(AccountSegmentValue01, (filterSegment + 1)) + " In ( " + GetFilterData(filterSegment, _settings.Dimension1SelectedSegments) + " )";
                        break;
                    case 2:
                        SegmentFilter = "AND " + GetSegmentValue(AccountSegmentValue02, (filterSegment + 1)) + " In ( " + GetFilterData(filterSegment, _settings.Dimension2SelectedSegments) + " )";
                        break;
                    case 3:
                        SegmentFilter = "AND " + GetSegmentValue(AccountSegmentValue03, (filterSegment + 1)) + " In ( " + GetFilterData(filterSegment, _settings.Dimension3SelectedSegments) + " )";
                        break;
                    case 4:
                        SegmentFilter = "AND " + GetSegmentValue(AccountSegmentValue04, (filterSegment + 1)) + " In ( " + GetFilterData(filterSegment, _settings.Dimension4SelectedSegments) + " )";
                        break;
                    case 5:
                        SegmentFilter = "AND " + GetSegmentValue(AccountSegmentValue05, (filterSegment + 1)) + " In ( " + GetFilterData(filterSegment, _settings.Dimension5SelectedSegments) + " )";
                        break;
                }
            }
            return SegmentFilter;
        }

        /// <summary>
        /// Turns a comma-separated list into single-quoted SQL literals, doubling any embedded
        /// quote, and always ends the list with an empty-string literal. Empty entries are dropped,
        /// so "A,,O'K" becomes "'A','O''K',''", and an input with no non-empty entries becomes
        /// "''".
        /// </summary>
        private string GetFilterData(int segmentFilter, string DimensionSelectedSegments)
        {
            string selctedSegments = null;
            List<string> strSel = DimensionSelectedSegments.Split(",".ToCharArray()).ToList();
            if (strSel.Count() > 0)
            {
                for (int i = 0; i < strSel.Count(); i++)
                {
                    if (!string.IsNullOrEmpty(strSel[i]))
                    {
                        selctedSegments = selctedSegments + "'" + strSel[i].Replace("'", "''") + "'" + ",";
                    }
                }
                if (selctedSegments != null && selctedSegments.StartsWith(","))
                {
                    selctedSegments = selctedSegments.Substring(1, selctedSegments.Length);
                }
                // Every appended literal is followed by a comma, so this trims the last one before
                // the closing empty literal is added.
                if (selctedSegments != null && selctedSegments.EndsWith(","))
                {
                    selctedSegments = selctedSegments.Substring(0, selctedSegments.Length - 1);
                }
                if (!string.IsNullOrEmpty(selctedSegments))
                {
                    // The extra empty literal means the IN list always has at least one entry.
                    selctedSegments = selctedSegments + ",''";
                }
                else
                {
                    selctedSegments = "''";
                }
            }
            return selctedSegments;
        }

        /// <summary>
        /// Finds which positional column holds a role. i = 1 looks for a setting equal to "Account
        /// Code", and i = 2..6 look for "Dimension 1".."Dimension 5". Settings are checked from
        /// GLCodeSegments0 upward, the first match wins, and its position picks ACSEGVAL01..06. No
        /// match, or i outside 1..6, gives null. Example: i = 4 with GLCodeSegments3 = "Dimension
        /// 3" returns ACSEGVAL04.
        /// </summary>
        private string GetSegmentValue(string v, int i)
        {
            string value = null;
            if (i == 1)
            {
                if (_settings.GLCodeSegments0 == "Account Code")
                {
                    value = AccountSegmentValue01;
                }
                else if (_settings.GLCodeSegments1 == "Account Code")
                {
                    value = AccountSegmentValue02;
                }
                else if (_settings.GLCodeSegments2 == "Account Code")
                {
                    value = AccountSegmentValue03;
                }
                else if (_settings.GLCodeSegments3 == "Account Code")
                {
                    value = AccountSegmentValue04;
                }
                else if (_settings.GLCodeSegments4 == "Account Code")
                {
                    value = AccountSegmentValue05;
                }
                else if (_settings.GLCodeSegments5 == "Account Code")
                {
                    value = AccountSegmentValue06;
                }
            }
            if (i == 2)
            {
                if (_settings.GLCodeSegments0 == "Dimension 1")
                {
                    value = AccountSegmentValue01;
                }
                else if (_settings.GLCodeSegments1 == "Dimension 1")
                {
                    value = AccountSegmentValue02;
                }
                else if (_settings.GLCodeSegments2 == "Dimension 1")
                {
                    value = AccountSegmentValue03;
                }
                else if (_settings.GLCodeSegments3 == "Dimension 1")
                {
                    value = AccountSegmentValue04;
                }
                else if (_settings.GLCodeSegments4 == "Dimension 1")
                {
                    value = AccountSegmentValue05;
                }
                else if (_settings.GLCodeSegments5 == "Dimension 1")
                {
                    value = AccountSegmentValue06;
                }
            }
            if (i == 3)
            {
                if (_settings.GLCodeSegments0 == "Dimension 2")
                {
                    value = AccountSegmentValue01;
                }
                else if (_settings.GLCodeSegments1 == "Dimension 2")
                {
                    value = AccountSegmentValue02;
                }
                else if (_settings.GLCodeSegments2 == "Dimension 2")
                {
                    value = AccountSegmentValue03;
                }
                else if (_settings.GLCodeSegments3 == "Dimension 2")
                {
                    value = AccountSegmentValue04;
                }
                else if (_settings.GLCodeSegments4 == "Dimension 2")
                {
                    value = AccountSegmentValue05;
                }
                else if (_settings.GLCodeSegments5 == "Dimension 2")
                {
                    value = AccountSegmentValue06;
                }

            }
            if (i == 4)
            {
                if (_settings.GLCodeSegments0 == "Dimension 3")
                {
                    value = AccountSegmentValue01;
                }
                else if (_settings.GLCodeSegments1 == "Dimension 3")
                {
                    value = AccountSegmentValue02;
                }
                else if (_settings.GLCodeSegments2 == "Dimension 3")
                {
                    value = AccountSegmentValue03;
                }
                else if (_settings.GLCodeSegments3 == "Dimension 3")
                {
                    value = AccountSegmentValue04;
                }
                else if (_settings.GLCodeSegments4 == "Dimension 3")
                {
                    value = AccountSegmentValue05;
                }
                else if (_settings.GLCodeSegments5 == "Dimension 3")
                {
                    value = AccountSegmentValue06;
                }
            }
            if (i == 5)
            {
                if (_settings.GLCodeSegments0 == "Dimension 4")
                {
                    value = AccountSegmentValue01;
                }
                else if (_settings.GLCodeSegments1 == "Dimension 4")
                {
                    value = AccountSegmentValue02;
                }
                else if (_settings.GLCodeSegments2 == "Dimension 4")
                {
                    value = AccountSegmentValue03;
                }
                else if (_settings.GLCodeSegments3 == "Dimension 4")
                {
                    value = AccountSegmentValue04;
                }
                else if (_settings.GLCodeSegments4 == "Dimension 4")
                {
                    value = AccountSegmentValue05;
                }
                else if (_settings.GLCodeSegments5 == "Dimension 4")
                {
                    value = AccountSegmentValue06;
                }
            }
            if (i == 6)
            {
                if (_settings.GLCodeSegments0 == "Dimension 5")
                {
                    value = AccountSegmentValue01;
                }
                else if (_settings.GLCodeSegments1 == "Dimension 5")
                {
                    value = AccountSegmentValue02;
                }
                else if (_settings.GLCodeSegments2 == "Dimension 5")
                {
                    value = AccountSegmentValue03;
                }
                else if (_settings.GLCodeSegments3 == "Dimension 5")
                {
                    value = AccountSegmentValue04;
                }
                else if (_settings.GLCodeSegments4 == "Dimension 5")
                {
                    value = AccountSegmentValue05;
                }
                else if (_settings.GLCodeSegments5 == "Dimension 5")
                {
                    value = AccountSegmentValue06;
                }
            }
            return value;
        }

        /// <summary>
        /// Makes a FolderSegment node labelled "code - description", backed by a Range built with
        /// 0, 0 and the same text, with FolderSegment as its only and selected type. The node is
        /// not added to the parent here; callers add it only when the dimension is shown as
        /// folders.
        /// </summary>
        private static IntegrationActualsTreeViewModel CreateChildFolderNode(IntegrationActualsTreeViewModel currentParentNode, IntegrationSegment segment)
        {
            IntegrationActualsTreeViewModel si = new IntegrationActualsTreeViewModel(currentParentNode
             , segment.SegmentCode + " - " + segment.SegmentDescription, new Range<int>(0, 0, segment.SegmentCode + " - " + segment.SegmentDescription, "", NodeType.FolderSegment), NodeType.FolderSegment);
            ObjectViewModel<NodeType> supportedInstTypeVM2 = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.FolderSegment);
            si.ValidSectionFolderTypeVM.Add(supportedInstTypeVM2);
            si.SelectedSectionFolderType = supportedInstTypeVM2;
            return si;
        }
        /// <summary>
        /// Maps each table row to a record: Code is trimmed ACCTFMTTD, Name is "code - ACCTDESC",
        /// SectionName is ACCTGRPDES, and Active is always "Y". The twelve balances come from the
        /// columns named by periods[1] to periods[12], so GetIntegrationPeriods must return at
        /// least 13 names, and entry 0 is not read here.
        /// </summary>
        private List<IntegrationRecordInfo> GetRecordInfo(DataView rows)
        {
            List<IntegrationRecordInfo> records = new List<IntegrationRecordInfo>();

            string[] periods = _db.GetIntegrationPeriods().ToArray();

            // Iterating Table rather than the view means any row filter or sort set on the view
            // does not apply here.
            foreach (DataRow gl in rows.Table.AsEnumerable())
            {

                IntegrationRecordInfo info = new IntegrationRecordInfo
                {
                    Code = gl["ACCTFMTTD"].ToString().Trim(),
                    Name = gl["ACCTFMTTD"].ToString().Trim() + " - " + gl["ACCTDESC"].ToString().Trim(),
                    IntegrationNodeType = System.Convert.ToDouble(gl["ACCTSEGVAL"]),
                    SectionName = gl["ACCTGRPDES"].ToString().Trim(),
                    Balance = new decimal[12] { Convert.ToDecimal(gl[periods[1]]), Convert.ToDecimal(gl[periods[2]]), Convert.ToDecimal(gl[periods[3]]), Convert.ToDecimal(gl[periods[4]]), Convert.ToDecimal(gl[periods[5]]), Convert.ToDecimal(gl[periods[6]]), Convert.ToDecimal(gl[periods[7]]), Convert.ToDecimal(gl[periods[8]]), Convert.ToDecimal(gl[periods[9]]), Convert.ToDecimal(gl[periods[10]]), Convert.ToDecimal(gl[periods[11]]), Convert.ToDecimal(gl[periods[12]]) },
                    Active = "Y",
                };

                records.Add(info);
            }

            return records;
        }

        /// <summary>
        /// Adds one record node per row under parentNode, while sectionNode's type decides the
        /// record types offered, the sign handling and the depreciation choices. Rows whose code is
        /// a bank account are skipped, because the bank section builds its own nodes for those.
        /// </summary>
        private void PopulateChildAccounts(IntegrationActualsTreeViewModel sectionNode, IntegrationActualsTreeViewModel parentNode, EnumerableRowCollection<DataRow> children)
        {
            foreach (DataRow child in children)
            {

                // Looks the row up in the shared record list by its trimmed code, so the node
                // wraps the same object that other lookups return.
                IntegrationRecordInfo info = _glAccounRecordInfos.Where(gl => gl.Code == child["ACCTFMTTD"].ToString().Trim()).FirstOrDefault();
                if (!this._db.GetBankAccounts().Contains(info.Code))
                {
                    // For loan sections each of the twelve balances is negated in place on the
                    // shared record, so 1500 becomes -1500.
                    if (sectionNode.NodeType == NodeType.LoanSection)
                    {
                        for (int i = 0; i < info.Balance.Length; i++)
                        {
                            info.Balance[i] = info.Balance[i] * decimal.MinusOne;
                        }
                    }
                    // The record's type is the first type ValidRecordTypes returns for the
                    // section. The loop below lists every returned type as a choice and selects
                    // the one equal to that first type.
                    IntegrationActualsTreeViewModel recordNode = new IntegrationActualsTreeViewModel(parentNode, info.Name, info, ValidRecordTypes(sectionNode.NodeType).FirstOrDefault());

                    foreach (NodeType ValidType in ValidRecordTypes(sectionNode.NodeType))
                    {
                        ObjectViewModel<NodeType> VMType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(ValidType);
                        recordNode.ValidSectionFolderTypeVM.Add(VMType);

                        if (ValidType == ValidRecordTypes(sectionNode.NodeType).FirstOrDefault())
                        {
                            recordNode.SelectedSectionFolderType = VMType;
                        }
                    }

                    // Fixed asset sections, and the two income tax section types below, offer
                    // every loaded account whose GRPCOD is 50 or 60 as a depreciation choice.
                    if (sectionNode.NodeType == NodeType.FixedAssetSection)
                    {
                        foreach (IntegrationRecordInfo item in _glAccounRecordInfos)
                        {
                            if (FixedAssets().Contains(item.Code))
                            {
                                IntegrationRecordInfoViewModel itemViewModel = new IntegrationRecordInfoViewModel(item);
                                itemViewModel.Name = item.Name;
                                recordNode.ValidDepreciationRecordVM.Add(itemViewModel);
                            }
                        }
                    }


                    if (sectionNode.NodeType == NodeType.IncomeTaxSection || sectionNode.NodeType == NodeType.IncomeTaxSectionExpense)
                    {
                        foreach (IntegrationRecordInfo item in _glAccounRecordInfos)
                        {
                            if (FixedAssets().Contains(item.Code))
                            {
                                IntegrationRecordInfoViewModel itemViewModel = new IntegrationRecordInfoViewModel(item);
                                itemViewModel.Name = item.Name;
                                recordNode.ValidDepreciationRecordVM.Add(itemViewModel);
                            }
                        }
                    }

                    // Same name sort as for system records, applied to the depreciation choices
                    // just added.
                    if (recordNode != null && recordNode.ValidDepreciationRecordVM != null && recordNode.ValidDepreciationRecordVM.Count() > 0)
                    {
                        List<IntegrationRecordInfoViewModel> vmsList = recordNode.ValidDepreciationRecordVM.ToList();
                        vmsList.Sort((x, y) => x.Name.CompareTo(y.Name));
                        recordNode.ValidDepreciationRecordVM.Clear();

                        foreach (IntegrationRecordInfoViewModel a in vmsList)
                        {
                            recordNode.ValidDepreciationRecordVM.Add(a);
                        }
                    }

                    // Placed under parentNode, which may be a folder or the section node itself.
                    parentNode.Children.Add(recordNode);
                }
            }
        }

        /// <summary>
        /// Lazily yields the trimmed ACCTFMTTD of the distinct (ACCTFMTTD, GRPCOD) pairs in the
        /// view whose trimmed GRPCOD is "50" or "60". The distinct table is built anew each time
        /// the sequence is enumerated, including on every Contains call.
        /// </summary>
        private IEnumerable<string> FixedAssets()
        {

            var supType = this._glAccounts.ToTable(true, "ACCTFMTTD", "GRPCOD").Rows;
            foreach (DataRow row in supType)
            {
                if (row["GRPCOD"].ToString().Trim() == "50" || row["GRPCOD"].ToString().Trim() == "60")
                    yield return row["ACCTFMTTD"].ToString().Trim();
            }
        }
    }
}
