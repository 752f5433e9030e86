/*
 * Builds a tree of integration nodes from a data table and turns the user's choices on that tree
 * into tab-separated import text. AddFromTable links each row under its parent through a static
 * map keyed by row number, which GetNode reads. GetImportData then walks the tree from this node.
 * It writes « lines for sections and folders (via GetChildrenData) and » lines for records (via
 * GetRecordValues). GetRecordValues calls the two GetPLDepreciaition methods, which search the
 * tree for profit and loss depreciation records tied to a fixed asset. The static ToSQLFormat
 * helpers turn values into SQL literal or bracketed identifier text.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class IntegrationActualsTreeViewModel : IntegrationNodeTreeViewModel
    {
        protected string _label;
        private NodeType _nodeType;
        private object _details;
        private ObservableCollection<ObjectViewModel<NodeType>> _validSectionFolderTypeVM = new ObservableCollection<ObjectViewModel<NodeType>>();
        private ObservableCollection<IntegrationRecordInfoViewModel> _validDepreciationRecordVM = new ObservableCollection<IntegrationRecordInfoViewModel>();
        private ObjectViewModel<NodeType> _selectedSectionFolderType = ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.None);
        private ObjectViewModel<IntegrationRecordInfo> _selectedDepreciationRecordVM = ViewModelFactory.GetViewModel<ObjectViewModel<IntegrationRecordInfo>, IntegrationRecordInfo>(new IntegrationRecordInfo());
        /// <summary>
        /// Shared by every instance, so nodes added by one tree are visible to GetNode on any
        /// other. Keys are the RowNum values from AddFromTable, and a later row with the same
        /// number replaces the entry.
        /// </summary>
        private static readonly ConcurrentDictionary<int, IntegrationActualsTreeViewModel> NODEID_NODE_MAP =
           new ConcurrentDictionary<int, IntegrationActualsTreeViewModel>();
        /// <summary>
        /// Section and folder lines start with one « per nesting level. Record lines start with »
        /// characters instead, so a reader of the import text can tell the line kinds apart and how
        /// deep each one is.
        /// </summary>
        public static readonly string OpeningTagCharacter = "«";
        public static readonly string ClosingTagCharacter = "»";
        /// <summary>
        /// GetRecordValues adds records whose selected type is DepreciationPNLIntegration here
        /// instead of writing them to the import text.
        /// </summary>
        List<IntegrationActualsTreeViewModel> PnlDepList = new List<IntegrationActualsTreeViewModel>();
        public IntegrationActualsTreeViewModel ParentActualsTreeViewModel
        {
            // An explicit cast, so a parent of another IntegrationTreeViewItemViewModel subclass
            // raises InvalidCastException.
            get { return (IntegrationActualsTreeViewModel)_parent; }
        }
        public IntegrationActualsTreeViewModel() : base(null, null)
        {
        }
        /// <summary>
        /// When details is an IntegrationRecordInfo, the node is marked not postable and takes
        /// budget and account code from it. Any other details, including null, leave the node
        /// postable. isBudget reads this, so every record node reports true.
        /// </summary>
        public IntegrationActualsTreeViewModel(IntegrationTreeViewItemViewModel parent, string label, object details, NodeType nodetype)
           : base(parent, null)
        {
            _label = label;
            _details = details;
            _nodeType = nodetype;

            if (details is IntegrationRecordInfo)
            {
                _postable = "N";
                _budget = ((IntegrationRecordInfo)details).Budget;
                _accountcode = ((IntegrationRecordInfo)details).Code;
            }
            else
            {
                _postable = "Y";
            }
        }



        private void resetSection(IntegrationActualsTreeViewModel parentNode, string parentSection)
        {
        }
        /// <summary>
        /// A row's parent must already be in NODEID_NODE_MAP, either from an earlier row or
        /// registered beforehand, so rows need parents before children. Any exception stops the
        /// loop, skips the remaining rows and is shown in a message box rather than thrown to the
        /// caller.
        /// </summary>
        public void AddFromTable(DataTable table, IMapIntegrationSectionType mapper)
        {
            try
            {
                foreach (DataRow row in table.Rows)
                {
                    // Rows without an Id are skipped and the rest of the table is still processed.
                    if (row["Id"] is DBNull)
                    {
                        Console.WriteLine("null id");

                        continue;
                    }

                    // Direct unboxing casts, so RowNum and ParentRowNum must be non-null int
                    // columns; a DBNull or another numeric type raises InvalidCastException.
                    int rowNumber = (int)row["RowNum"];
                    string Id = row["Id"].ToString();
                    string typeCode = row["TypeCode"] is DBNull ? "" : row["TypeCode"].ToString();
                    // The mapper turns the row's type code into the NodeType stored on the new
                    // node and on a section's Range.
                    NodeType nodeType = mapper.GetF5SectionType(typeCode);
                    string name = row["Name"] is DBNull ? "" : row["Name"].ToString();
                    int parentRowNumber = (int)row["ParentRowNum"];
                    string type = row["Type"] is DBNull ? null : (string)row["Type"];
                    string custom1 = row["Custom1"] is DBNull ? null : (string)row["Custom1"];
                    string custom2 = row["Custom2"] is DBNull ? null : (string)row["Custom2"];
                    string custom3 = row["Custom3"] is DBNull ? null : (string)row["Custom3"];

                    IntegrationActualsTreeViewModel parent = GetNode(parentRowNumber);

                    if (parent == null)
                    {
                        // Caught by the handler below, which ends the import of the remaining
                        // rows.
                        throw new IndexOutOfRangeException("There was an error in building the importation tree. \r\n Please contact support");
                    }

                    bool alreadyExists = false;
                    // Iterates over a copy of the child list. A row whose number already appears
                    // among its parent's children is ignored, so loading the same table twice adds
                    // no duplicates.
                    foreach (IntegrationTreeViewItemViewModel child in parent._children.ToList())
                    {
                        if (((IntegrationActualsTreeViewModel)child).Id == rowNumber)
                        {
                            alreadyExists = true;
                            break;
                        }
                    }

                    if (alreadyExists)
                    {
                        continue;
                    }

                    object detail = null;
                    // Only SECTION rows get details (a Range carrying name, type code and node
                    // type). FOLDER, RECORD and any other type leave details null, which the
                    // constructor treats as postable.
                    switch (type)
                    {
                        case "SECTION":
                            detail = new Range<int>(0, 0, name, typeCode, nodeType);
                            break;
                        case "FOLDER":

                            break;
                        case "RECORD":

                            break;
                    }

                    IntegrationActualsTreeViewModel treeViewModel =
                        new IntegrationActualsTreeViewModel(parent, name, detail, nodeType);
                    treeViewModel.Id = rowNumber;
                    // Registering the node before later rows are read lets those rows find it as
                    // their parent.
                    NODEID_NODE_MAP[rowNumber] = treeViewModel;
                    parent._children.Add(treeViewModel);
                }
            }
            catch (Exception ex)
            {
                DialogFactory.ShowMessageBoxOk(ex.Message, "Integration for MYOB-EXO");
            }
        }

        /// <summary>
        /// Returns null when the id has not been registered; AddFromTable treats that as a fatal
        /// error for the row.
        /// </summary>
        public IntegrationActualsTreeViewModel GetNode(int id)
        {
            IntegrationActualsTreeViewModel node = null;
            if (NODEID_NODE_MAP.ContainsKey(id))
            {
                node = NODEID_NODE_MAP[id];
            }

            return node;
        }

        /// <summary>
        /// Returns the first direct child whose NodeType is in dataTypes, or null when none matches
        /// or the node has no children.
        /// </summary>
        private Node GetData(Node record, List<NodeType> dataTypes)
        {
            foreach (Node child in record.Children)
            {
                if (dataTypes.Contains(child.NodeType))
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// Only top-level children whose selected section type is not None are exported, with their
        /// details cast to Range&lt;int&gt;. Each section becomes a «label» line with the section's
        /// node type, followed by lines for its children. The places argument sets how many
        /// decimals balances keep.
        /// </summary>
        public string GetImportData(int places, bool roundup)
        {
            StringBuilder data = new StringBuilder();


            foreach (IntegrationActualsTreeViewModel section in this.Children)
            {
                if (section.SelectedSectionFolderType.ModelObject != NodeType.None)
                {
                    data.Append(OpeningTagCharacter);
                    // Single quotes are removed from labels throughout the output.
                    data.Append(section.Label.Trim().Replace("'", ""));
                    data.Append(ClosingTagCharacter);
                    Range<int> theSection = (Range<int>)section.details;
                    data.Append("\t");
                    data.Append(theSection.NodeType);
                    data.AppendLine();
                    // For system record sections, each child's details must be a Node whose
                    // ForecastEntity is a Record. Every child gives one record line and then a
                    // second line holding only a tab, and the generic child handling below is
                    // skipped.
                    if (section.NodeType == NodeType.SystemRecordSection)
                    { foreach (IntegrationActualsTreeViewModel child in section.Children)
                        {
                            data.Append(ClosingTagCharacter);
                            data.Append(((Node)child.details).Name.Trim().Replace("'", ""));
                            Record recInvnt = (Record)((Node)child.details).ForecastEntity;
                            data.Append("\t");
                            data.Append(recInvnt.NodeType);
                            data.Append("\t");
                            data.Append("Imported Record");
                            data.Append("\t");
                            string childCode = "";
                            string childIntegrationCode = "";
                            // Selected codes are joined with a trailing semicolon each; selecting
                            // codes 100 and 200 gives "100;200;", and no selection gives an empty
                            // field.
                            foreach (IntegrationRecordInfoViewModel viewModel in child.ValidDepreciationRecordVM)
                            {
                                if (viewModel.IsSelected)
                                {
                                    childCode = childCode + viewModel.RecordInfo.Code + ";";
                                    childIntegrationCode = childIntegrationCode + viewModel.RecordInfo.IntegrationGlCodeId + ";";
                                }
                            }
                            data.Append(childCode);
                            data.Append("\t");
                            data.Append("");
                            data.Append("\t");
                            data.Append("");
                            data.Append("\t");
                            data.Append(childIntegrationCode);
                            data.Append("\t");
                            data.Append("");
                            data.AppendLine("\t");
                            data.Append("");
                            data.AppendLine("\t");
                        }
                        continue;
                    }
                    // Record children go to GetRecordValues at level "", so their lines start with
                    // a single ». Bank account records are written inline here, and anything else
                    // is treated as a folder starting at one «.
                    foreach (IntegrationActualsTreeViewModel child in section.Children)
                    {
                        if (child.details is IntegrationRecordInfo)
                        {
                                GetRecordValues(places, roundup, data, theSection, child, "");
                        }
                        else if (child.details is MainBankAccountRecord)
                        {
                            data.Append(ClosingTagCharacter);
                            data.Append(child.Label.Trim().Replace("'", ""));
                            // Fields: name, record node type, the literal "Imported Record",
                            // selected codes, two empty fields, selected integration GL codes and
                            // one more empty field.
                            Record recInvnt = (Record)child.details; ;
                            data.Append("\t");
                            data.Append(recInvnt.NodeType);
                            data.Append("\t");
                            data.Append("Imported Record");
                            data.Append("\t");
                            string childCode = "";
                            string childIntegrationCode = "";
                            foreach (IntegrationRecordInfoViewModel viewModel in child.ValidDepreciationRecordVM)
                            {
                                if (viewModel.IsSelected)
                                {
                                    childCode = childCode + viewModel.RecordInfo.Code + ";";
                                    childIntegrationCode = childIntegrationCode + viewModel.RecordInfo.IntegrationGlCodeId + ";";
                                }
                            }
                            data.Append(childCode);
                            data.Append("\t");
                            data.Append("");
                            data.Append("\t");
                            data.Append("");
                            data.Append("\t");
                            data.Append(childIntegrationCode);
                            data.Append("\t");
                            data.Append("");
                            data.AppendLine("\t");
                        }
                        else
                        {
                            GetChildrenData(places, roundup, data, theSection, child, OpeningTagCharacter);
                        }
                    }
                }
            }
            return data.ToString();
        }

        /// <summary>
        /// Writes the folder line with the current run of « characters, then recurses with one more
        /// « per level. For example, a folder under a section writes "«Name" and its subfolder
        /// "««Sub". The node's details must hold a Range&lt;int&gt; for its NodeType to be written.
        /// </summary>
        void GetChildrenData(int places, bool roundup, StringBuilder data, Range<int> theSection, IntegrationActualsTreeViewModel node, string level)
        {
            data.Append(level);
            data.Append(node.Label.Trim().Replace("'", ""));
            Range<int> childSection = (Range<int>)node.details;
            data.Append("\t");
            data.Append(childSection.NodeType);
            data.AppendLine();

            foreach (IntegrationActualsTreeViewModel child in node.Children)
            {
                if (child.details is IntegrationRecordInfo)
                {
                    
                    
                        // Records keep the folder's level, so a record inside a "«" folder is
                        // written with "»»".
                        GetRecordValues(places, roundup, data, theSection, child, level);
                }
                else
                {
                    GetChildrenData(places, roundup, data, theSection, child, level + OpeningTagCharacter);
                }
            }
        }
        /// <summary>
        /// Walks the whole subtree under treeModel and collects the code of every record typed as
        /// DepreciationPNLIntegration whose selected depreciation entries include the fixed asset's
        /// code. Nodes without IntegrationRecordInfo details are recursed into. For example,
        /// records 6100 and 6200 both pointing at asset 1500 give "6100;6200;".
        /// </summary>
        public string GetPLDepreciaitionGLCode(IntegrationRecordInfo FixedAssetrecord, IntegrationActualsTreeViewModel treeModel)
        {
            string depreciationCodes = "";
            foreach (IntegrationActualsTreeViewModel record in treeModel.Children)
            {

                if (record.details is IntegrationRecordInfo)
                {
                    if (record.SelectedDepreciationRecord.ModelObject != null && record.SelectedSectionFolderType.ModelObject == NodeType.DepreciationPNLIntegration)
                    {
                        foreach (IntegrationRecordInfoViewModel viewModel in record.ValidDepreciationRecordVM)
                        {
                            if (viewModel.IsSelected && viewModel.RecordInfo.Code == FixedAssetrecord.Code)
                            {
                                depreciationCodes = depreciationCodes + ((IntegrationRecordInfo)record.details).Code + ";";
                            }
                        }
                    }
                }
                else
                {
                    depreciationCodes += GetPLDepreciaitionGLCode(FixedAssetrecord, record);
                }

            }
            return depreciationCodes;
        }
        /// <summary>
        /// Same walk as GetPLDepreciaitionGLCode, but it collects each matching record's
        /// IntegrationGlCodeId instead of its Code. The two lists therefore line up entry by entry.
        /// </summary>
        public string GetPLDepreciaitionOtherIntegrationCode(IntegrationRecordInfo FixedAssetrecord, IntegrationActualsTreeViewModel treeModel)
        {
            string depreciationCodes = "";
            foreach (IntegrationActualsTreeViewModel record in treeModel.Children)
            {

                if (record.details is IntegrationRecordInfo)
                {
                    if (record.SelectedDepreciationRecord.ModelObject != null && record.SelectedSectionFolderType.ModelObject == NodeType.DepreciationPNLIntegration)
                    {
                        foreach (IntegrationRecordInfoViewModel viewModel in record.ValidDepreciationRecordVM)
                        {
                            if (viewModel.IsSelected && viewModel.RecordInfo.Code == FixedAssetrecord.Code)
                            {
                                depreciationCodes = depreciationCodes + ((IntegrationRecordInfo)record.details).IntegrationGlCodeId + ";";
                            }
                        }
                    }
                }
                else
                {
                    depreciationCodes += GetPLDepreciaitionOtherIntegrationCode(FixedAssetrecord, record);
                }

            }
            return depreciationCodes;
        }
        /// <summary>
        /// Records typed None or DepreciationPNLIntegration produce no line. The depreciation ones
        /// are only gathered into PnlDepList. Every other record produces one line, prefixed by one
        /// » plus one more for each « in level.
        /// </summary>
        void GetRecordValues(int places, bool roundup, StringBuilder data, Range<int> theSection, IntegrationActualsTreeViewModel record, string level)
        {
            if (record.SelectedSectionFolderType.ModelObject == NodeType.DepreciationPNLIntegration)
            {
                PnlDepList.Add(record);
            }
            
            if (record.SelectedSectionFolderType.ModelObject != NodeType.None &&   (int)record.SelectedSectionFolderType.ModelObject!= (int)NodeType.DepreciationPNLIntegration)
            {
                // ClosingTagCharacter is a single character, so this yields 1 + level length »
                // characters: level "" gives "»" and level "««" gives "»»»".
                data.Append(ClosingTagCharacter +
                    new string(Convert.ToChar(ClosingTagCharacter), level.Count()));
                data.Append(record.Label.Trim().Replace("'", ""));
                IntegrationRecordInfo recInvnt = (IntegrationRecordInfo)record.details;
                data.Append("\t");
                data.Append(record.SelectedSectionFolderType.ModelObject.ToString());
                data.Append("\t");
                data.Append("Imported Record");
                data.Append("\t");
                data.Append(recInvnt.Code);
                data.Append("\t");
                data.Append(recInvnt.RecordCode2);
                data.Append("\t");
                string sChildren = "";
                string sIntegrationChildren = "";
                string sDepreciationChildren = "";
                string sOtherDepreciationChildren = "";
                string id = "";
                // For fixed assets with a depreciation selection, this field holds the selected
                // depreciation record codes and fills the integration children list. Other records
                // write RecordCode3 here instead.
                if (record.SelectedDepreciationRecord.ModelObject != null && record.SelectedSectionFolderType.ModelObject == NodeType.Fixed_Assets)
                {
                    string fid = "";
                    foreach (IntegrationRecordInfoViewModel viewModel in record.ValidDepreciationRecordVM)
                    {
                        if (viewModel.IsSelected)
                        {
                            fid = fid + viewModel.RecordInfo.Code + ";";
                            sIntegrationChildren = sIntegrationChildren + viewModel.RecordInfo.IntegrationGlCodeId + ";";
                        }
                    }
                    data.Append(fid);
                }
                else
                {
                    data.Append(recInvnt.RecordCode3);
                }

                // Fixed asset lines also carry the P&L depreciation codes that refer to this
                // asset. The search starts at this node, not at the record's section, so it covers
                // every section below the tree's root.
                if (record.SelectedSectionFolderType.ModelObject == NodeType.Fixed_Assets)
                {
                    sDepreciationChildren = GetPLDepreciaitionGLCode(recInvnt, this);
                    sOtherDepreciationChildren = GetPLDepreciaitionOtherIntegrationCode(recInvnt, this);
                }
                data.Append("\t");

                data.Append(recInvnt.IntegrationGlCodeId);
                data.Append("\t");
                data.Append(sIntegrationChildren);
                data.Append("\t");
                data.Append(sDepreciationChildren);
                data.Append("\t");
                data.Append(sOtherDepreciationChildren);
                data.Append("\t");
                data.Append(id);
                data.Append("\t");
                // Balances are written as tab-separated columns. In profit and loss sections each
                // value is negated before rounding, so a balance of 150 is written as the rounded
                // form of -150.
                data.AppendLine(string.Join("\t", Rounding(recInvnt.Balance, places, roundup, (int)theSection.NodeType == (int)NodeType.ProfitAndLossSection ? -1 : 1)));
            }
        }

        /// <summary>
        /// Lazy iterator; each value is multiplied by multiplier and then rounded to places
        /// decimals by Calculator.RoundOff, keeping the input order.
        /// </summary>
        IEnumerable<decimal> Rounding(decimal[] numbers, int places, bool roundup, decimal multiplier = 1)
        {
            foreach (decimal number in numbers)
            {
                decimal value = Calculator.RoundOff(number * multiplier, places);
                yield return value;
            }
        }

        /// <summary>
        /// Every branch ends with None, so the choice of no type is always offered.
        /// BalanceSheetRecord gets the same list as BalanceSheetSection, and any type not listed
        /// yields only None.
        /// </summary>
        public IEnumerable<NodeType> ValidRecordTypes(NodeType sectionType)
        {
            switch (sectionType)
            {
                case NodeType.ProfitAndLossSection:
                    yield return NodeType.ProfitAndLossRecord;
                    yield return NodeType.Depreciation;
                    yield return NodeType.MYOBIncomeAccount;
                    yield return NodeType.None;
                    break;
                case NodeType.BalanceSheetSection:
                case NodeType.BalanceSheetRecord:
                    yield return NodeType.Bank;
                    yield return NodeType.AssetCategory;
                    yield return NodeType.Asset;
                    yield return NodeType.Debt;
                    yield return NodeType.Debtor;
                    yield return NodeType.InsuranceType;
                    yield return NodeType.Investment;
                    yield return NodeType.LoanPayable;
                    yield return NodeType.Stock;
                    yield return NodeType.DepreciationPNLIntegration;
                    yield return NodeType.None;
                    break;
                case NodeType.Models:
                    yield return NodeType.None;
                    break;
                case NodeType.cashflowstatementSection:
                    yield return NodeType.Depreciation;
                    yield return NodeType.MYOBIncomeAccount;
                    yield return NodeType.Income;
                    yield return NodeType.None;
                    break;
                case NodeType.cashflowstatementRecordAccInvcSection:
                    yield return NodeType.InvoiceDebtor;
                    yield return NodeType.None;
                    break;
                case NodeType.cashflowstatementRecordInvestmentSection:
                    yield return NodeType.Fixed_Assets;
                    yield return NodeType.Equity;
                    yield return NodeType.Loan;
                    yield return NodeType.Overdraft;
                    yield return NodeType.InvestmentMaturity;
                    yield return NodeType.None;
                    break;
                case NodeType.cashflowstatementRecordPayablesSection:
                    yield return NodeType.Creditor;
                    yield return NodeType.Payment;
                    yield return NodeType.InvoiceCreditor;
                    yield return NodeType.None;
                    break;
                case NodeType.cashflowstatementRecordStandSection:
                    yield return NodeType.GST;
                    yield return NodeType.Tax;
                    yield return NodeType.Payroll;
                    yield return NodeType.Dividend;
                    yield return NodeType.Interest;
                    yield return NodeType.Loan;
                    yield return NodeType.Overdraft;
                    yield return NodeType.Creditor;
                    yield return NodeType.Payment;
                    yield return NodeType.None;
                    break;
                case NodeType.cashflowstatementRecordSalesSection:
                    yield return NodeType.Sales;
                    yield return NodeType.CostOfSales;
                    yield return NodeType.None;
                    break;
                case NodeType.cashflowstatementRecordExpenseSection:
                    yield return NodeType.Expense;
                    yield return NodeType.None;
                    break;
                default:
                    yield return NodeType.None;
                    break;
            }
        }

        public ObservableCollection<ObjectViewModel<NodeType>> ValidSectionFolderTypeVM
        {
            get
            {
                return _validSectionFolderTypeVM;
            }
        }
        public ObservableCollection<IntegrationRecordInfoViewModel> ValidDepreciationRecordVM
        {
            get
            {
                return _validDepreciationRecordVM;
            }
        }
        protected string _accountcode = string.Empty;
        protected string _postable = "N";
        protected string _budget = "N";
        protected string _parentSectionType = string.Empty;
        protected string _section = "N";
        /// <summary>
        /// The getter below returns "Black" whatever was assigned.
        /// </summary>
        private string _isBlue;
        public string IsBlue
        {
            get { return "Black"; }
            set
            {
                _isBlue = value; ;
            }
        }
        public string Label
        {
            get
            {
                return _label;
            }

            set
            {
                if (_label == value)
                {
                    return;
                }

                _label = value;
            }
        }

        public NodeType NodeType
        {
            get
            {
                return _nodeType;
            }

            // Also raises isMappableRecord because that property is derived from NodeType.
            set
            {
                if (_nodeType == value)
                {
                    return;
                }

                _nodeType = value;
                OnPropertyChanged("NodeType");
                OnPropertyChanged("isMappableRecord");
            }
        }

        public int Id { get; set; }

        /// <summary>
        /// True when the node is budgeted or not postable, so every node built from
        /// IntegrationRecordInfo details counts.
        /// </summary>
        public bool isBudget
        {
            get
            {
                return (_budget == "Y" || _postable == "N");
            }

        }
        /// <summary>
        /// True for fixed asset and main bank account nodes, for Node details whose Entity is a
        /// SystemRecord, and for nodes flagged as P&amp;L depreciation.
        /// </summary>
        public bool isMappableRecord
        {
            get
            {
                if (((int)NodeType == (int)NodeType.Fixed_Assets || (int)NodeType == (int)NodeType.MainBankAccount) ||
                     ((details is Node) && ((Node)details).Entity is SystemRecord) || (IsPNLDepreciation))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }
        bool _IsPNLDepreciation = false;
        public bool IsPNLDepreciation
        {
            get
            {
                return _IsPNLDepreciation;
            }

            // Also raises isMappableRecord since that property reads this flag.
            set
            {
                if (_IsPNLDepreciation == value)
                {
                    return;
                }

                _IsPNLDepreciation = value;
                OnPropertyChanged("IsPNLDepreciation");
                OnPropertyChanged("isMappableRecord");
            }
        }
        /// <summary>
        /// Passes a value to the base only when it differs from the current state, so an unchanged
        /// value causes no base set.
        /// </summary>
        public override bool IsExpanded
        {
            get
            { return base.IsExpanded; }
            set
            {
                if (value != base.IsExpanded)
                {
                    base.IsExpanded = value;
                }
            }
        }

        public object details
        {
            get
            {
                return _details;
            }
            set
            {
                _details = value;
            }
        }

        /// <summary>
        /// Starts as the view model for None, which keeps a node out of the import text until a
        /// type is chosen.
        /// </summary>
        public ObjectViewModel<NodeType> SelectedSectionFolderType
        {
            get
            {
                return _selectedSectionFolderType;
            }

            set
            {
                if (_selectedSectionFolderType == value)
                {
                    return;
                }

                _selectedSectionFolderType = value;
                // Compared with == against the view model the factory returns for
                // DepreciationPNLIntegration. The flag is only ever set to true here, so choosing
                // another type afterwards leaves IsPNLDepreciation true.
                if (_selectedSectionFolderType == ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(NodeType.DepreciationPNLIntegration))
                {
                    IsPNLDepreciation = true;
                }
                OnPropertyChanged("SelectedSectionFolderType");
            }
        }
        public ObjectViewModel<IntegrationRecordInfo> SelectedDepreciationRecord
        {
            get
            {
                return _selectedDepreciationRecordVM;
            }

            set
            {
                if (_selectedDepreciationRecordVM == value)
                {
                    return;
                }

                _selectedDepreciationRecordVM = value;

                OnPropertyChanged("SelectedDepreciationRecord");
            }
        }
        public string accountcode
        {
            get
            {
                return _accountcode;
            }

            set
            {
                _accountcode = value;
            }
        }

        public string Postable
        {
            get
            {
                return _postable;
            }

            set
            {
                _postable = value;
            }
        }
        public string Budget
        {
            get
            {
                return _budget;
            }

            set
            {
                _budget = value;
            }
        }
        public string ParentSectionType
        {
            get
            {
                return _parentSectionType;
            }

            set
            {
                _parentSectionType = value;
            }
        }
        public string Section
        {
            get
            {
                return _section;
            }

            set
            {
                _section = value;
            }
        }
        public override void Refresh()
        {
        }

        /// <summary>
        /// Turns each value into SQL literal text, tested in order: null or DBNull gives NULL,
        /// enums give their number, Frequency gives its Id, bool gives 1 or 0. Strings and Guids
        /// become N'...' with quotes doubled, so "it's" becomes N'it''s'. DateTime uses a fixed
        /// year-month-day time format, and anything else uses ToString with quotes doubled.
        /// </summary>
        internal static IEnumerable<string> ToSQLFormat(IEnumerable<object> values)
        {
            foreach (object item in values)
            {
                if (item == null || item is DBNull)
                {
                    yield return "NULL";
                }
                else if (item is Enum)
                {
                    // Unboxing to int succeeds only for enums whose underlying type is int; other
                    // enums raise InvalidCastException.
                    yield return ((int)item).ToString();
                }
                else if (item is Frequency)
                {
                    yield return ((Frequency)item).Id.ToString();
                }
                else if (item is bool || item is bool?)
                {
                    yield return ((bool)item) ? "1" : "0";
                }
                else if (item is string || item is Guid)
                {
                    yield return "N'" + item.ToString().Replace("'", "''") + "'";
                }
                else if (item is DateTime)
                {
                    yield return "'" + ((DateTime)item).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                }
                else
                {
                    yield return item.ToString().Replace("'", "''");
                }
            }
        }

        /// <summary>
        /// Wraps strings and Guids in brackets as SQL identifiers, doubling any closing bracket so
        /// "a]b" becomes "[a]]b]". Null or DBNull gives NULL, and other values use ToString with
        /// single quotes doubled.
        /// </summary>
        internal static IEnumerable<string> ToDynamicColumnSQLListFormat(IEnumerable<object> values)
        {
            foreach (object item in values)
            {

                if (item == null || item is DBNull)
                {
                    yield return "NULL";
                }
                else if (item is string || item is Guid)
                {
                    yield return "[" + item.ToString().Replace("]", "]]") + "]";
                }
                else
                {
                    yield return item.ToString().Replace("'", "''");
                }
            }
        }
    }
}
