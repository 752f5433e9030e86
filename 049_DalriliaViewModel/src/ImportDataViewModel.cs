/*
 * Lets the user choose which accounts of an accounting package to import as budgets into the
 * current forecast. A constructor builds the package-specific tree view model, picked by the
 * forecast's SoftwareIntegrationType or, in the second constructor, always for AccountRight. The
 * tree members of this class read through RootChartofAccountsVM. On OK, the tree's import data,
 * produced with the chosen rounding and direction, goes to
 * MainWindowViewModel.ImportIntegrationData. The mapping commands save the tree's choices to XML
 * through the recursive LoadChild and LoadDepreciationRecordVM, and restore them through the
 * recursive LoadChildSelection by matching nodes on Label and NodeLevel.
 */
#region Using Directives

using System.Windows;
using MediatorLib;
using MYOB.AccountRight.SDK;
using MYOB.AccountRight.SDK.Contracts;
using MYOB.AccountRight.SDK.Contracts.Sale;
using Dalrilia.Model;
using Dalrilia.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Dalrilia.DataAccessLayer;
using System;
using Microsoft.Win32;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;
using Dalrilia.ViewModel;

#endregion //Using Directives

namespace Dalrilia.ViewModel
{
    #region Class ImportDataViewModel
    public class ImportDataViewModel : DialogViewModel
    {
        #region Fields

        /// <summary>
        /// Root of the account tree; set only by a constructor, and left null by the first
        /// constructor for integration types the switch does not list.
        /// </summary>
        IntegrationActualsTreeViewModel RootChartofAccountsVM;
        bool _subSectionsAsFolders;
        private int _tabIndex;
        private ObjectViewModel<int> _selectedRoundingVM;
        /// <summary>
        /// Round up and round down are kept as opposites by their setters, with round up as the
        /// starting choice.
        /// </summary>
        private bool _isRoundUpValuesChecked = true;
        private bool _isRoundDownValuesChecked;

        #endregion      //Fields

        #region Custom Properties
        public RelayCommand ExportMappingCommand { get; private set; }
        public RelayCommand ImportMappingCommand { get; private set; }

        #endregion

        #region Ctors      

        /// <summary>
        /// path, userName and password are used only in the BudgetsSage50 case; every other case
        /// reads its connection from Forecast.IntegrationSettings, and every case receives
        /// periodsToImport.
        /// </summary>
        public ImportDataViewModel(string path, string userName, string password, int[] periodsToImport)
            : base(null)
        {
            // Both commands are always enabled because ShowImportExport returns true.
            this.ExportMappingCommand = new RelayCommand(param => OnExport(), param => ShowImportExport());
            this.ImportMappingCommand = new RelayCommand(param => OnImport(), param => ShowImportExport());
            switch (Forecast.SoftwareIntegrationType)
            {
                case SoftwareIntegrationType.BudgetsSAPBusiness1:
                    RootChartofAccountsVM = new SAPBusinessOneTreeViewModel(Forecast.IntegrationSettings.IntegrationDB, periodsToImport, Forecast.IntegrationSettings);
                    break;
                case SoftwareIntegrationType.BudgetsSage200:
                    RootChartofAccountsVM = new Sage200TreeViewModel(Forecast.IntegrationSettings.IntegrationDB, periodsToImport, Forecast.IntegrationSettings);
                    break;
                case SoftwareIntegrationType.BudgetsSage50:
                    RootChartofAccountsVM = new Sage50TreeViewModel(path, userName, password, periodsToImport, Forecast.IntegrationSettings.ApplicationVersion, Forecast.IntegrationSettings.SelectedChartOfAccounts);
                    break;
                case SoftwareIntegrationType.BudgetsSage300:
                    RootChartofAccountsVM = new Sage300TreeViewModel(Forecast.IntegrationSettings.IntegrationDB, periodsToImport, Forecast.IntegrationSettings);
                    break;
                case SoftwareIntegrationType.BudgetsEXONET:
                    RootChartofAccountsVM = new EXONETTreeViewModel(Forecast.IntegrationSettings.IntegrationDB, periodsToImport, Forecast.IntegrationSettings.DataFileLocation);
                    break;
                case SoftwareIntegrationType.BudgetsXero:
                    RootChartofAccountsVM = new XeroTreeViewModel(Forecast.IntegrationSettings.IntegrationDB, periodsToImport, Forecast.IntegrationSettings);
                    break;
                case SoftwareIntegrationType.BudgetsMYOBAdvanced:
                    RootChartofAccountsVM = new MyobAdvancedTreeViewModel(Forecast.IntegrationSettings.IntegrationDB, periodsToImport, Forecast.IntegrationSettings);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Builds an AccountRight tree from the SDK configuration, company file, credentials and
        /// OAuth key service, whatever the forecast's SoftwareIntegrationType is.
        /// </summary>
        public ImportDataViewModel(IApiConfiguration configuration, CompanyFile companyFile, ICompanyFileCredentials credentials, IOAuthKeyService oAuthKeyService)
           : base(null)
        {
            this.ExportMappingCommand = new RelayCommand(param => OnExport(), param => ShowImportExport());
            this.ImportMappingCommand = new RelayCommand(param => OnImport(), param => ShowImportExport());
            RootChartofAccountsVM = new AccountRightTreeViewModel(Forecast.IntegrationSettings, Forecast.IntegrationSettings.IntegrationDB, configuration, companyFile, credentials, oAuthKeyService);

        }

        #endregion  //Ctors      

        #region ImportDataViewModel Overrides

        public override string EnglishName
        {
            // Empty without a forecast; otherwise uses the enum member's name, giving for example
            // Import BudgetsXero Actuals As Budgets.
            get { return Forecast == null ? "" : "Import " + Forecast.SoftwareIntegrationType.ToString() + " Actuals As Budgets"; }
        }

        #endregion //ImportDataViewModel Overrides
        public ObservableCollection<IntegrationTreeViewItemViewModel> ChartofAccounts
        {
            get { return RootChartofAccountsVM.Children; }
            // The setter discards its value; the collection always comes from the root tree.
            set
            {

            }
        }
        public bool SubSectionsAsFolders
        {
            get
            {
                return _subSectionsAsFolders;
            }
            set
            {
                // An unchanged value returns early, so the tree is not rebuilt.
                if (_subSectionsAsFolders == value)
                {
                    return;
                }
                _subSectionsAsFolders = value;
                // The tree rebuilds its folders first, then ChartofAccounts is announced as
                // changed so the view rereads the children.
                RootChartofAccountsVM.RefreshFolders(_subSectionsAsFolders);
                OnPropertyChanged(() => ChartofAccounts);
            }
        }
        public bool ShowSubSectionAsFolders
        {
            // False when there is no forecast; otherwise the integration database's capability
            // decides.
            get { return Forecast != null && Forecast.IntegrationSettings.IntegrationDB.CanSelectSubsectionAsFolder; }
        }
        public ObservableCollection<ObjectViewModel<int>> ValidRoundingsVM
        {
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<int>, int>(ValidRoundings); }
        }
        public int TabIndex
        {
            get
            {
                return _tabIndex;
            }
            set
            {
                if (_tabIndex == value)
                {
                    return;
                }
                _tabIndex = value;
            }
        }

        /// <summary>
        /// The rounding choices offered, in the order ValidRoundingsVM builds them.
        /// </summary>
        private static int[] ValidRoundings = new[] { 1, 10, 100, 1000 };

        public bool IsRoundUpValuesChecked
        {
            get
            {
                return _isRoundUpValuesChecked;
            }
            set
            {
                if (_isRoundUpValuesChecked == value)
                {
                    return;
                }
                // Writing the other field directly keeps the pair opposite without re-entering the
                // other setter; neither setter raises a property change.
                _isRoundUpValuesChecked = value;
                _isRoundDownValuesChecked = !value;
            }
        }
        public ObjectViewModel<int> SelectedRoundingVM
        {
            get
            {
                // With nothing chosen yet, the first entry of ValidRoundingsVM is taken and kept.
                if (_selectedRoundingVM == null)
                {
                    _selectedRoundingVM = ValidRoundingsVM[0];
                }
                return _selectedRoundingVM;
            }
            set
            {
                if (_selectedRoundingVM == value)
                {
                    return;
                }
                _selectedRoundingVM = value;
            }
        }

        public bool IsRoundDownValuesChecked
        {
            get
            {
                return _isRoundDownValuesChecked;
            }
            set
            {
                if (_isRoundDownValuesChecked == value)
                {
                    return;
                }
                _isRoundDownValuesChecked = value;
                _isRoundUpValuesChecked = !value;
            }
        }
        public override bool ShowNext => false;
        public bool ShowImportExport()
        {
            return true;
        }
        public string DisplayLabel { get; private set; }
        
        #region Protected Overrides 
        protected override void OnClosingOk()
        {
            // The selected rounding's ModelObject is converted to int; choosing 100 with round up
            // checked calls GetImportData(100, true).
            MainWindowViewModel.MainWindowVM.ImportIntegrationData(this.RootChartofAccountsVM.GetImportData(Convert.ToInt32(SelectedRoundingVM.ModelObject), IsRoundUpValuesChecked));
        }
        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }

        #endregion //Protected Overrides 

        /// <summary>
        /// Writes nothing and shows no message when the tree is null or has no top-level children.
        /// Top-level nodes are mapped here and deeper levels through LoadChild, each entry keeping
        /// label, level, node type, account code, budget flag, folder type label and selected
        /// depreciation records.
        /// </summary>
        private void ExportMappingAsXML(IntegrationActualsTreeViewModel RootChartofAccountsVM, string filename)
        {
            IntegrationImportDatas IntegrationMappingInfo = new IntegrationImportDatas();
            IntegrationMappingInfo.ForecastID = Forecast.Id;
            IntegrationMappingInfo.IntegrationImpDatas = new List<IntegrationImportData>();
            if (RootChartofAccountsVM != null && RootChartofAccountsVM.Children.Count > 0)
            {
                // The typed foreach casts each child, so a child that is not an
                // IntegrationActualsTreeViewModel throws InvalidCastException.
                foreach (IntegrationActualsTreeViewModel child in RootChartofAccountsVM.Children)
                {
                    IntegrationImportData integrationMap = new IntegrationImportData();
                    integrationMap.Label = child.Label;
                    integrationMap.NodeLevel = child.NodeLevel;
                    integrationMap.NodeType = child.NodeType.ToString();
                    integrationMap.Name = child.accountcode;
                    integrationMap.isBudget = child.isBudget;
                    integrationMap.SelectedSectionFolderType = child.SelectedSectionFolderType?.Label;
                    integrationMap.ValidDepreciationRecordVM = LoadDepreciationRecordVM(child);
                    // Children is set only when the node has children.
                    if (child.Children.Count > 0)
                    {
                        integrationMap.Children = LoadChild(child.Children);
                    }
                    IntegrationMappingInfo.IntegrationImpDatas.Add(integrationMap);
                }

                XmlSerializer serializer = new XmlSerializer(typeof(IntegrationImportDatas));
                // File.Create replaces any existing file at the chosen path.
                using (FileStream stream = File.Create(filename))
                {
                    serializer.Serialize(stream, IntegrationMappingInfo);
                }
                DialogFactory.ShowMessageBoxOk("Mapping Exported Successfully.", "Forecast Mapping Export");
            }

        }

        /// <summary>
        /// Recursive copy of a subtree into mapping entries with the same fields as the top level;
        /// a null or empty collection gives an empty result.
        /// </summary>
        private ObservableCollection<IntegrationImportData> LoadChild(ObservableCollection<IntegrationTreeViewItemViewModel> children)
        {
            ObservableCollection<IntegrationImportData> IntegrationMappingInfo = new ObservableCollection<IntegrationImportData>();
            if (children != null && children.Count > 0)
            {
                foreach (IntegrationActualsTreeViewModel child in children)
                {
                    IntegrationImportData integrationMap = new IntegrationImportData();
                    integrationMap.Label = child.Label;
                    integrationMap.NodeLevel = child.NodeLevel;
                    integrationMap.NodeType = child.NodeType.ToString();
                    integrationMap.Name = child.accountcode;
                    integrationMap.isBudget = child.isBudget;
                    integrationMap.SelectedSectionFolderType = child.SelectedSectionFolderType?.Label;
                    integrationMap.ValidDepreciationRecordVM = LoadDepreciationRecordVM(child);
                    if (child.Children.Count > 0)
                    {
                        integrationMap.Children = LoadChild(child.Children);
                    }
                    IntegrationMappingInfo.Add(integrationMap);

                }

            }
            return IntegrationMappingInfo;
        }

        /// <summary>
        /// Only selected depreciation records are exported, and Name, GL code and RecordCode2 are
        /// the three values the import later compares to reselect them.
        /// </summary>
        private ObservableCollection<IngerationDepreciationRecord> LoadDepreciationRecordVM(IntegrationActualsTreeViewModel child)
        {
            ObservableCollection<IngerationDepreciationRecord> records = new ObservableCollection<IngerationDepreciationRecord>();
            if (child.ValidDepreciationRecordVM.Count > 0)
            {
                foreach (var item in child.ValidDepreciationRecordVM)
                {
                    if (item.IsSelected)
                    {
                        IngerationDepreciationRecord record = new IngerationDepreciationRecord();
                        record.Name = item.RecordInfo.Name;
                        record.GLCode = item.RecordInfo.IntegrationGlCodeId;
                        record.Record02 = item.RecordInfo.RecordCode2;
                        records.Add(record);
                    }
                }
            }

            return records;
        }

        private void ImportXMLFile(string filename)
        {
            IntegrationImportDatas IntegrationMappingInfo;
            try
            {
                // The whole file is read into memory, then parsed with DTD processing prohibited
                // and no resolver, so the reader rejects DTDs and fetches no external references.
                string fileContentString = File.ReadAllText(filename);
                StringReader reader = new StringReader(fileContentString);
                XmlSerializer serializer = new XmlSerializer(typeof(IntegrationImportDatas));
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                {
                    IntegrationMappingInfo = (IntegrationImportDatas)serializer.Deserialize(xmlReader);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException || ex is XmlException)
            {
                // Only read, access, serializer and XML errors show this message; any other
                // exception goes on to the caller.
                DialogFactory.ShowMessageBoxOk("The selected file is not a valid mapping file.", "Forecast Mapping Import");
                return;
            }
            // The forecast id in the file must be present and match the current forecast's id.
            if (IntegrationMappingInfo.ForecastID.HasValue && IntegrationMappingInfo.ForecastID.Value == Forecast.Id)
            {
                if (RootChartofAccountsVM != null && RootChartofAccountsVM.Children.Count > 0)
                {
                    // Each tree child is compared with every file entry; a match needs equal Label
                    // and NodeLevel, and when several entries match, the last one's folder type
                    // wins.
                    for (int i = 0; i < RootChartofAccountsVM.Children.Count; i++)
                    {
                        foreach (var child in IntegrationMappingInfo.IntegrationImpDatas)
                        {
                            var childVM = (IntegrationActualsTreeViewModel)RootChartofAccountsVM.Children[i];
                            if (childVM.Label == child.Label && childVM.NodeLevel == child.NodeLevel)
                            {
                                // A folder type label that is absent from the valid list yields
                                // null, clearing the selection.
                                childVM.SelectedSectionFolderType = childVM.ValidSectionFolderTypeVM.Where(x => x.Label == child.SelectedSectionFolderType).FirstOrDefault();
                                // Matching only sets IsSelected to true, so records that are
                                // already selected stay selected and the import adds to the
                                // current choice.
                                if (child.ValidDepreciationRecordVM.Count > 0 && childVM.ValidDepreciationRecordVM.Count > 0)
                                {
                                    foreach (var item in childVM.ValidDepreciationRecordVM)
                                    {
                                        foreach (var RecordInfo in child.ValidDepreciationRecordVM)
                                        {
                                            if (item.RecordInfo.Name == RecordInfo.Name && item.RecordInfo.IntegrationGlCodeId == RecordInfo.GLCode && item.RecordInfo.RecordCode2 == RecordInfo.Record02)
                                            {
                                                item.IsSelected = true;
                                                // After the first match, the inner loop stops for
                                                // that tree record.
                                                break;
                                            }
                                        }

                                    }
                                }

                                if (childVM.Children.Count > 0)
                                {
                                    // LoadChildSelection returns the node it was given, so writing
                                    // it back leaves the tree the same, though the
                                    // ObservableCollection still raises a Replace notification for
                                    // that slot.
                                    RootChartofAccountsVM.Children[i] = LoadChildSelection(childVM, child);
                                }

                            }
                        }
                    }
                }
                // Shown whenever the forecast id matches, even when no node matched.
                DialogFactory.ShowMessageBoxOk("Import Successful.", "Forecast Mapping Import");
            }
            else
            {
                DialogFactory.ShowMessageBoxOk("Mapping file selected is from another Forecast. Please select the correct mapping file.", "Forecast Mapping Import");
            }

        }

        /// <summary>
        /// Applies the same matching rules one level down and recurses into deeper children;
        /// returns the node it was given.
        /// </summary>
        private IntegrationActualsTreeViewModel LoadChildSelection(IntegrationActualsTreeViewModel integrationActualsTreeViewModel, IntegrationImportData importData)
        {
            for (int i = 0; i < integrationActualsTreeViewModel.Children.Count; i++)
            {
                foreach (var child in importData.Children)
                {
                    var childVM = (IntegrationActualsTreeViewModel)integrationActualsTreeViewModel.Children[i];
                    if (childVM.Label == child.Label && childVM.NodeLevel == child.NodeLevel)
                    {
                        childVM.SelectedSectionFolderType = childVM.ValidSectionFolderTypeVM.Where(x => x.Label == child.SelectedSectionFolderType).FirstOrDefault();
                        if (child.ValidDepreciationRecordVM.Count > 0 && childVM.ValidDepreciationRecordVM.Count > 0)
                        {
                            foreach (var item in childVM.ValidDepreciationRecordVM)
                            {
                                foreach (var RecordInfo in child.ValidDepreciationRecordVM)
                                {
                                    if (item.RecordInfo.Name == RecordInfo.Name && item.RecordInfo.IntegrationGlCodeId == RecordInfo.GLCode && item.RecordInfo.RecordCode2 == RecordInfo.Record02)
                                    {
                                        item.IsSelected = true;
                                        break;
                                    }
                                }

                            }
                        }
                        if (childVM.Children.Count > 0)
                        {
                            integrationActualsTreeViewModel.Children[i] = LoadChildSelection(childVM, child);
                        }
                    }
                }
            }
            return integrationActualsTreeViewModel;
        }

        #region Protected methods
        protected void OnExport()
        {
            // Offers the forecast name as the file name with an .xml extension; cancelling writes
            // nothing.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = this.Forecast.Name;
            dlg.DefaultExt = ".xml";
            dlg.Filter = "XML documents (.xml)|*.xml";
            var result = dlg.ShowDialog();
            if (result == true)
            {
                var finalpath = dlg.FileName;
                ExportMappingAsXML(RootChartofAccountsVM, finalpath);
            }
        }
        protected void OnImport()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".xml";
            dlg.Filter = "XML documents (.xml)|*.xml";
            var result = dlg.ShowDialog();
            if (result == true)
            {
                var finalpath = dlg.FileName;
                ImportXMLFile(finalpath);
                // Refresh runs after any chosen file, including one rejected as invalid or as
                // belonging to another forecast.
                RootChartofAccountsVM.Refresh();
            }
        }

        #endregion //Protected methods
    }
    #endregion //Class ImportDataViewModel
}
