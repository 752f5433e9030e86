/*
 * Lets the user pick a PLCopen XML document and, inside it, a POU with an FBD or SFC body and
 * optionally one of its interface variables, then turns the choice into a reference for an
 * AutomationML interface. Loaded documents are kept in _documents; choosing a file fills the FBD
 * and SFC lists, choosing a POU fills the variable and variable-type lists, and each selection
 * calls MakeReference with the file name and the item's global ID. FBDIsSelected and SFCIsSelected
 * flip each other and decide which POU list feeds the variables. EditReference sets up the view
 * from the interface class, preselects the existing reference, shows the modal dialog and, on OK,
 * saves the chosen item and returns a relative or absolute reference.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows.Data;
using System.Xml.Linq;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.AmlObjects;
using Aml.Engine.PLCopen;
using Aml.Engine.PLCopen.Extensions;
using Aml.Engine.XML;
using Aml.Editor.Views.Dialogs;

namespace Aml.Editor.ViewModels.ExternalDataEditors
{
    /// <summary>
    /// Implements a view model to edit PLCopen POU and variable references.
    /// </summary>
    public class PlcOpenReferences : ExternalDataWithMimeTypeEditorViewModel
    {
        #region Private Members

        /// <summary>
        /// Variable class names the type list may show; an empty list means no restriction (see
        /// FilterVarTypes).
        /// </summary>
        private List<string> _allowedVarTypes;

        private ObservableCollection<PLCOpenItemViewModel> _FBDCollection;

        /// <summary>
        /// FBD starts as the active POU kind while the SFC flag starts false, so the pair begins
        /// consistent.
        /// </summary>
        private bool _FBDIsSelected = true;

        private PLCOpenItemViewModel _selectedFBD;

        private PLCOpenItemViewModel _selectedSFC;

        private PLCOpenItemViewModel _selectedVariable;

        private string _selectedVariableType;

        private ObservableCollection<PLCOpenItemViewModel> _SFCCollection;

        private bool _SFCIsSelected;

        /// <summary>
        /// Backing flag only; the ShowSFC getter also requires at least one SFC.
        /// </summary>
        private bool _showSFC = false;

        private bool _showVariable = false;

        private ObservableCollection<PLCOpenItemViewModel> _variableCollection;

        private ObservableCollection<string> _variableTypes;

        #endregion

        #region Constructors

        /// <summary>
        /// Passes a null attribute to the base and sets up none of the relationship, filters or
        /// buttons that the other constructor sets.
        /// </summary>
        public PlcOpenReferences()
            : base(null)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="PlcOpenReferences"/>.
        /// </summary>
        public PlcOpenReferences(RefURIAttributeType attribute)
          : base(attribute)
        {
            Relationship = AutomationMLContainer.RelationshipType.PLCopenXml;

            if (attribute != null)
                PopulateView();

            // The filters go on the default collection views, which CollectionViewSource shares
            // per collection, so every control bound to these collections sees the filtered lists.
            VariableTypesView.Filter = FilterVarTypes;
            VariableCollectionView.Filter = FilterVariables;

            HasOkButton = true;
            HasCancelButton = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the allowed variable types.
        /// </summary>
        public List<string> AllowedVarTypes
        {
            // Created on first access so callers never see null.
            get { return _allowedVarTypes ?? (_allowedVarTypes = new List<string>()); }
        }

        /// <summary>
        /// Gets the collection of function block diagrams.
        /// </summary>
        public ObservableCollection<PLCOpenItemViewModel> FBDCollection
        {
            get { return _FBDCollection ?? (_FBDCollection = new ObservableCollection<PLCOpenItemViewModel>()); }
        }

        /// <summary>
        /// Gets the collection view of function block diagrams.
        /// </summary>
        public ListCollectionView FBDCollectionView
        {
            // GetDefaultView returns the same view object on each call for the same collection, so
            // filter and current item are shared with bound controls.
            get { return CollectionViewSource.GetDefaultView(FBDCollection) as ListCollectionView; }
        }

        /// <summary>
        /// <see langword="true"/>, if <see cref="SelectedFBD"/> is selected otherwise <see langword="false"/>.
        /// </summary>
        public bool FBDIsSelected
        {
            get { return _FBDIsSelected; }
            set
            {
                // The equality check also ends the re-entrant call made by SFCIsSelected, which is
                // why the field is assigned before SFCIsSelected is touched.
                if (_FBDIsSelected == value)
                    return;
                _FBDIsSelected = value;
                // Example: setting false stores false, then SFCIsSelected = true stores true and
                // calls FBDIsSelected = false again, which returns at once; the SFC setter then
                // refreshes the reference and variables.
                SFCIsSelected = !value;
                RaisePropertyChanged("FBDIsSelected");

                // Reference and variables are refreshed here only when FBD becomes active; the SFC
                // setter covers the other direction.
                if (!FBDIsSelected)
                    return;

                UpdatePOUReference();
                UpdateVariables();
            }
        }

        /// <summary>
        /// Gets or sets the reference of the selected file.
        /// </summary>
        public override (string FilePath, string FileName)? SelectedExternalFile
        {
            get { return base.SelectedExternalFile; }
            set
            {
                // _selectedExternalFile is the base backing field; setting the same file again
                // skips reloading the POU lists.
                if (_selectedExternalFile.Equals(value))
                    return;
                base.SelectedExternalFile = value;
                // The base setter runs first so UpdatePOUs reads the new file.
                UpdatePOUs();
            }
        }

        /// <summary>
        /// Gets or sets the selected function block diagram.
        /// </summary>
        public PLCOpenItemViewModel SelectedFBD
        {
            get { return _selectedFBD; }
            set
            {
                if (_selectedFBD == value)
                    return;
                _selectedFBD = value;
                // Variables are rebuilt only when FBD is the active kind, so changing the FBD
                // while SFC is active keeps the SFC's variables.
                if (FBDIsSelected)
                    UpdateVariables();
                RaisePropertyChanged("SelectedFBD");
                UpdatePOUReference();
            }
        }

        /// <summary>
        /// Updates the reference for a selected pou.
        /// </summary>
        private void UpdatePOUReference()
        {
            // In variable mode the reference targets a variable (set by SelectedVariable), so a
            // POU change must not replace it.
            if (ShowVariable)
                return;

            // Only the active kind counts: if its list has no selection, no reference is made even
            // when the other kind has one.
            if (_selectedFBD != null && SelectedExternalFile.HasValue && FBDIsSelected)
                MakeReference(SelectedExternalFile.Value.FileName, SelectedFBD.GlobalID());
            else if (_selectedSFC != null && SelectedExternalFile.HasValue && SFCIsSelected)
                MakeReference(SelectedExternalFile.Value.FileName, SelectedSFC.GlobalID());
        }

        /// <summary>
        /// Gets or sets the selected sequential function chart.
        /// </summary>
        public PLCOpenItemViewModel SelectedSFC
        {
            get { return _selectedSFC; }
            set
            {
                if (_selectedSFC == value)
                    return;
                _selectedSFC = value;
                // Mirrors SelectedFBD: variables follow the SFC only while SFC is active.
                if (SFCIsSelected)
                    UpdateVariables();
                RaisePropertyChanged("SelectedSFC");
                UpdatePOUReference();
            }
        }

        /// <summary>
        /// Gets or sets the selected variable.
        /// </summary>
        public PLCOpenItemViewModel SelectedVariable
        {
            get { return _selectedVariable; }
            set
            {
                if (_selectedVariable == value)
                    return;
                _selectedVariable = value;
                RaisePropertyChanged("SelectedVariable");
                RaisePropertyChanged("ShowVariable");

                // A null selection leaves the type filter and the reference unchanged.
                if (_selectedVariable == null)
                    return;
                // The variable node's parent is its variable-class group; its name becomes the
                // type filter, which refreshes the variable view.
                SelectedVariableType = _selectedVariable.PlcNode.Parent.VarClassName();
                // Only in variable mode does the chosen variable become the reference target.
                if (SelectedExternalFile.HasValue && ShowVariable)
                    MakeReference(SelectedExternalFile.Value.FileName, SelectedVariable.GlobalID());
            }
        }

        /// <summary>
        /// Gets or sets the selected variable type.
        /// </summary>
        public string SelectedVariableType
        {
            get { return _selectedVariableType; }
            set
            {
                if (_selectedVariableType == value)
                    return;
                _selectedVariableType = value;
                RaisePropertyChanged("SelectedVariableType");
                // Refresh reapplies FilterVariables with the new type, then the first matching
                // variable becomes the view's current item.
                VariableCollectionView.Refresh();
                VariableCollectionView.MoveCurrentToFirst();
            }
        }

        /// <summary>
        /// Gets the collection of sequential function chats.
        /// </summary>
        public ObservableCollection<PLCOpenItemViewModel> SFCCollection
        {
            get { return _SFCCollection ?? (_SFCCollection = new ObservableCollection<PLCOpenItemViewModel>()); }
        }

        /// <summary>
        /// Gets the collection view of sequential function charts.
        /// </summary>
        public ListCollectionView SFCCollectionView
        {
            get { return CollectionViewSource.GetDefaultView(SFCCollection) as ListCollectionView; }
        }

        /// <summary>
        /// <see langword="true"/>, if <see cref="SelectedSFC"/> is selected otherwise <see langword="false"/>.
        /// </summary>
        public bool SFCIsSelected
        {
            get { return _SFCIsSelected; }
            set
            {
                if (_SFCIsSelected == value)
                    return;
                _SFCIsSelected = value;
                FBDIsSelected = !_SFCIsSelected;

                if (SFCIsSelected)
                {
                    UpdatePOUReference();
                    UpdateVariables();
                }

                RaisePropertyChanged("SFCIsSelected");
            }
        }

        /// <summary>
        /// Gets whether the FBD area should be shown or not.
        /// </summary>
        public bool ShowFBD
        {
            // No flag here: the FBD area shows whenever at least one FBD exists.
            get { return FBDCollection.Count > 0; }
        }

        /// <summary>
        /// Gets whether the SFC area should be shown or not.
        /// </summary>
        public bool ShowSFC
        {
            // Both the flag and a non-empty list are needed; a true flag with no SFCs still reads
            // false.
            get { return _showSFC && SFCCollection.Count > 0; }
            set
            {
                if (_showSFC == value)
                    return;
                _showSFC = value;
                RaisePropertyChanged("ShowSFC");
            }
        }

        /// <summary>
        /// Gets whether the variable area should be shown or not.
        /// </summary>
        public bool ShowVariable
        {
            // Same rule as ShowSFC: with the flag set but no variables, the area stays hidden.
            get { return _showVariable && VariableCollection.Count > 0; }
            set { Set(ref _showVariable, value, "ShowVariable"); }
        }

        /// <summary>
        /// Gets the collection of variables.
        /// </summary>
        public ObservableCollection<PLCOpenItemViewModel> VariableCollection
        {
            get { return _variableCollection ?? (_variableCollection = new ObservableCollection<PLCOpenItemViewModel>()); }
        }

        /// <summary>
        /// Gets the collection view of variables.
        /// </summary>
        public ListCollectionView VariableCollectionView
        {
            get { return CollectionViewSource.GetDefaultView(VariableCollection) as ListCollectionView; }
        }

        /// <summary>
        /// Gets the collection of variable types.
        /// </summary>
        public ObservableCollection<string> VariableTypes
        {
            get { return _variableTypes ?? (_variableTypes = new ObservableCollection<string>()); }
        }

        /// <summary>
        /// Gets the collection view of variable types.
        /// </summary>
        public ListCollectionView VariableTypesView
        {
            get { return CollectionViewSource.GetDefaultView(VariableTypes) as ListCollectionView; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// @see base
        /// </summary>
        public override string EditReference(string value, IObjectWithAttributes objWithAttributes, bool init = true)
        {
            // Only interface classes can be edited; any other object yields an empty string.
            InterfaceClassType intClass = objWithAttributes as InterfaceClassType;
            if (intClass == null)
                return string.Empty;

            // The dialog gets this view model and is owned by the main window, so it opens modal
            // over it.
            EditPLCReference dialog = new EditPLCReference(this) { Owner = System.Windows.Application.Current.MainWindow };
            // For a variable interface, the ancestors' internal elements are searched for an
            // interface that sets the mode: interlocking logic limits the view to input variables,
            // plain logic shows every kind with variables. Each interface is tested for
            // interlocking logic before plain logic, and the first match ends both loops.
            if (intClass.IsVariableInterface())
            {
                bool isIlInterfacePresent = false;
                foreach (var intElement in intClass.Ancestors<InternalElementType>())
                {
                    foreach (var intInterface in intElement.ExternalInterface)
                    {
                        if (intInterface.IsInterlockingLogicInterface())
                        {
                            PrepareForInterlockingInputVariableView();
                            isIlInterfacePresent = true;
                            break;
                        }

                        if (intInterface.IsLogicInterface())
                        {
                            PrepareForAnyView(true);
                            isIlInterfacePresent = true;
                            break;
                        }
                    }

                    if (isIlInterfacePresent)
                        break;
                }

                // No matching interface found: fall back to the full view with variables.
                if (isIlInterfacePresent == false)
                    PrepareForAnyView(true);

                // The POU is selected before the variable so the variable list has been built when
                // SelectVariable looks the variable up.
                if (string.IsNullOrEmpty(value) == false)
                {
                    SelectPOU(value);
                    SelectVariable(value);
                }
            }
            else if (intClass.IsLogicInterface())
            {
                // Logic interfaces get the full view without variables; any other interface class
                // leaves the view as it was.
                PrepareForAnyView(false);
                if (string.IsNullOrEmpty(value) == false)
                    SelectPOU(value);
            }

            dialog.ShowDialog();

            // Result is read after the modal dialog closes; anything but OK returns the original
            // value unchanged.
            if (Result != System.Windows.Forms.DialogResult.OK)
                return value;

            PLCOpenItemViewModel selectedItem = null;
            // The item to save depends on the interface class: interlocking logic takes the FBD,
            // variable kinds take the variable, and logic takes the FBD if set, else the SFC.
            if (intClass.IsInterlockingLogicInterface())
            {
                selectedItem = SelectedFBD;
            }
            else if (intClass.IsInterlockingVariableInterface() || intClass.IsVariableInterface())
            {
                selectedItem = SelectedVariable;
            }
            else if (intClass.IsLogicInterface())
            {
                selectedItem = SelectedFBD ?? (PLCOpenItemViewModel)SelectedSFC;
            }

            // No selection of the required kind keeps the original value.
            if (selectedItem == null)
                return value;

            // Wraps IsPartInAMLContainer in the delegate type that SaveChanges takes.
            var acmlPlcOpenPartCheck = new IsInContainer<string, AutomationMLContainer.RelationshipType, PackagePart, bool>(IsPartInAMLContainer);
            selectedItem.SaveChanges(SelectedExternalFile, acmlPlcOpenPartCheck);
            // Which of the two reference forms is returned depends on IsRelativeReference.
            return IsRelativeReference ? RelativeReference : AbsoluteReference;
        }

        /// <summary>
        /// @see base
        /// </summary>
        public override string GetFragment()
        {
            // The fragment is the selected variable's global ID, or the base fragment when no
            // variable is selected.
            return SelectedVariable == null ? base.GetFragment() : SelectedVariable.GlobalID();
        }

        /// <summary>
        /// @see base
        /// </summary>
        public override bool IsExternalInterface(ExternalInterfaceType element)
        {
            return element.IsPLCopenXMLInterface();
        }

        /// <summary>
        /// @see base
        /// </summary>
        public override bool LoadFromFile(string filename, out string resolvedFileName)
        {
            // Defaults to the given name; it changes only when the relative fallback below
            // applies.
            resolvedFileName = filename;
            // Fallback applies only when the name does not exist as given and the current AML file
            // does exist.
            if (File.Exists(filename) == false && File.Exists(MainViewModel.Instance.FilePath))
            {
                // Only use resolved path for technical calculations but use original location for external reference.
                string file = filename.TrimStart('/');
                string dir = Path.GetDirectoryName(MainViewModel.Instance.FilePath);
                // GetDirectoryName returns null for a root path, which leaves no base directory to
                // resolve against.
                if (dir == null)
                    throw new InvalidOperationException();
                resolvedFileName = Path.Combine(dir, file);
            }

            if (File.Exists(resolvedFileName) == false)
                return false;

            (string, string) externalFile = (filename, resolvedFileName);
            // The same pair of original and resolved names already loaded counts as success
            // without reloading.
            if (ExternalFiles.Contains(externalFile))
                return true;

            try
            {
                // Any exception while loading or registering makes the method return false.
                var document = PLCopenDocument.LoadFromFile(resolvedFileName);
                if (document == null)
                    return false;
                ExternalFiles.Add(externalFile);
                // The document is keyed by the name as given, not by the resolved path.
                _documents.Add(filename, document);
                // Tells bindings on Files that the list of loaded files has changed.
                RaisePropertyChanged("Files");
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// @see base
        /// </summary>
        public override IDocument LoadFromStream(Stream s)
        {
            return PLCopenDocument.LoadFromStream(s);
        }

        /// <summary>
        /// Prepares the view for a Logic interface.
        /// </summary>
        /// <param name="showVariables">Whether the variables are be shown or not.</param>
        internal void PrepareForAnyView(bool showVariables)
        {
            // ShowSFC is set true, but its getter still hides the area when no SFCs exist.
            ShowVariable = showVariables;
            ShowSFC = true;

            // FBD is preferred. Because each flag setter flips the other, setting SFCIsSelected
            // false when there are no SFCs switches FBD back on, so the pair never ends with both
            // false.
            FBDIsSelected = FBDCollection.Count > 0;
            if (FBDIsSelected == false)
                SFCIsSelected = SFCCollection.Count > 0;

            // Clearing AllowedVarTypes lifts the type filter; both views are refreshed to reapply
            // their filters and reset to their first items.
            AllowedVarTypes.Clear();
            VariableTypesView.Refresh();
            VariableCollectionView.Refresh();
            VariableTypesView.MoveCurrentToFirst();
            VariableCollectionView.MoveCurrentToFirst();
        }

        /// <summary>
        /// Prepares the view for an interlocking function.
        /// </summary>
        internal void PrepareForInterlockingFunctionView()
        {
            // Interlocking function: FBD only, no SFC or variable area, and no type restriction.
            FBDIsSelected = true;
            ShowSFC = false;
            ShowVariable = false;
            AllowedVarTypes.Clear();
        }

        /// <summary>
        /// Prepares the view for an interlocking input variable.
        /// </summary>
        internal void PrepareForInterlockingInputVariableView()
        {
            FBDIsSelected = true;
            ShowSFC = false;
            ShowVariable = true;
            AllowedVarTypes.Clear();
            // Restricts the type list to the entry equal to "input", then reapplies the filters.
            AllowedVarTypes.Add("input");
            VariableTypesView.Refresh();
            VariableCollectionView.Refresh();
            VariableTypesView.MoveCurrentToFirst();
            VariableCollectionView.MoveCurrentToFirst();
        }

        /// <summary>
        /// Prepares the view for an interlocking output variable.
        /// </summary>
        internal void PrepareForInterlockingOutputVariableView()
        {
            FBDIsSelected = true;
            ShowSFC = false;
            ShowVariable = true;
            AllowedVarTypes.Clear();
            // Same as the input case, with the type list restricted to "output".
            AllowedVarTypes.Add("output");
            VariableTypesView.Refresh();
            VariableCollectionView.Refresh();
            VariableTypesView.MoveCurrentToFirst();
            VariableCollectionView.MoveCurrentToFirst();
        }

        /// <summary>
        /// Selects an existing POU reference or the first one if <paramref name="referenceUri"/> is <see langword="null"/>.
        /// </summary>
        /// <param name="referenceUri">The reference uri.</param>
        internal void SelectPOU(string referenceUri)
        {
            string globalId;
            // Stops when SelectProject fails or yields no global ID.
            if (SelectProject(referenceUri, out globalId) == false)
                return;

            if (string.IsNullOrEmpty(globalId))
                return;

            // A document that is not a PLCopenDocument gives null, and the null-conditional then
            // ends the lookup.
            var plcDoc = _documents[SelectedFile] as PLCopenDocument;
            XElement pou = plcDoc?.project.Node.FindPOUWithId(globalId);
            if (pou == null)
                return;

            // Items are matched by comparing their XML node with the found POU; the FBD list is
            // tried first.
            SelectedFBD = FBDCollection.FirstOrDefault(f => f.PlcNode.Equals(pou));

            if (SelectedFBD == null)
            {
                // Not an FBD: try the SFC list and make SFC active only when found, since
                // SFCIsSelected = false turns FBD back on.
                SelectedSFC = SFCCollection.FirstOrDefault(f => f.PlcNode.Equals(pou));
                SFCIsSelected = SelectedSFC != null;
            }
            else
                FBDIsSelected = true;
        }

        /// <summary>
        /// Selects an existing variable reference or the first one if <paramref name="referenceUri"/> is <see langword="null"/>.
        /// </summary>
        /// <param name="referenceUri">The reference uri.</param>
        internal void SelectVariable(string referenceUri)
        {
            string globalId;
            if (SelectProject(referenceUri, out globalId) == false)
                return;

            if (string.IsNullOrEmpty(globalId))
                return;

            // A selected file is required because the document is looked up by its FilePath.
            if (SelectedExternalFile.HasValue == false)
                return;

            var plcDoc = _documents[SelectedExternalFile.Value.FilePath] as PLCopenDocument;
            XElement variable = plcDoc?.project.Node.FindVariableWithId(globalId);
            if (variable == null)
                return;

            // The variable's owning POU decides which list becomes active, so VariableCollection
            // is rebuilt for that POU before the variable is looked up in it.
            var pou = variable.Pou();
            if (pou != null)
            {
                SelectedFBD = FBDCollection.FirstOrDefault(f => f.PlcNode.Equals(pou.Node));
                FBDIsSelected = SelectedFBD != null;

                if (SelectedFBD == null)
                {
                    SelectedSFC = SFCCollection.FirstOrDefault(f => f.PlcNode.Equals(pou.Node));
                    SFCIsSelected = SelectedSFC != null;
                }
            }

            // MoveCurrentTo keeps the view's current item in step with the selection.
            SelectedVariable = VariableCollection.FirstOrDefault(f => f.PlcNode.Equals(variable));
            if (SelectedVariable != null)
                VariableCollectionView.MoveCurrentTo(SelectedVariable);
        }

        /// <summary>
        /// Filters the variables.
        /// </summary>
        /// <param name="obj">The variable item.</param>
        /// <returns>Retruns booleon expression.</returns>
        private bool FilterVariables(object obj)
        {
            // With no type chosen every variable passes.
            if (string.IsNullOrEmpty(SelectedVariableType))
                return true;

            var item = obj as PLCOpenItemViewModel;
            // Keeps a variable only when its parent group name equals the selected type exactly,
            // case included.
            return item != null && SelectedVariableType.Equals(item.PlcNode.Parent.VarClassName());
        }

        /// <summary>
        /// Filters the variable types.
        /// </summary>
        /// <param name="obj">The variable type.</param>
        /// <returns>Retruns booleon expression.</returns>
        private bool FilterVarTypes(object obj)
        {
            // An empty list lifts the restriction.
            if (AllowedVarTypes.Count == 0)
                return true;
            var str = obj as string;
            // Non-string or empty entries are filtered out.
            return !string.IsNullOrEmpty(str) && AllowedVarTypes.Contains(str);
        }

        /// <summary>
        /// Updates the collection of function block diagrams.
        /// </summary>
        private void UpdateFBDs()
        {
            // Cleared first so every early return leaves an empty list.
            FBDCollection.Clear();

            if (string.IsNullOrEmpty(SelectedFile))
                return;

            IDocument document = null;
            // A file that is not loaded only refreshes ShowFBD. With no selected file, document
            // stays null, nothing is added and SelectedFBD becomes null.
            if (SelectedExternalFile.HasValue && _documents.TryGetValue(SelectedExternalFile.Value.FilePath, out document) == false)
            {
                RaisePropertyChanged("ShowFBD");
                return;
            }

            var plcDoc = document as PLCopenDocument;
            if (plcDoc != null)
            {
                foreach (var pou in plcDoc.project.types.SelectMany(t => t.pous).SelectMany(p => p.pou))
                {
                    // A POU is listed when any of its bodies has an FBD; a POU with both FBD and
                    // SFC bodies appears in both lists.
                    if (pou.body.Any(b => b.FBD.Exists))
                        FBDCollection.Add(new PLCOpenItemViewModel(pou.Node));
                }
            }

            // Selecting the first item runs the SelectedFBD setter, which may rebuild the
            // variables and the reference.
            SelectedFBD = FBDCollection.FirstOrDefault();
            RaisePropertyChanged("ShowFBD");
        }

        /// <summary>
        /// Updates the collections with Function Block Diagrams (FBDs) and Sequential Function Charts (SFCs).
        /// </summary>
        private void UpdatePOUs()
        {
            // With no file, all three lists are emptied and every visibility property is re-raised
            // so the areas hide.
            if (string.IsNullOrEmpty(SelectedFile))
            {
                FBDCollection.Clear();
                SFCCollection.Clear();
                VariableCollection.Clear();
                RaisePropertyChanged("ShowFBD");
                RaisePropertyChanged("ShowSFC");
                RaisePropertyChanged("ShowVariable");
                return;
            }

            // FBDs are loaded before SFCs; each selection setter rebuilds the variables only for
            // the kind that is active.
            UpdateFBDs();
            UpdateSFCs();
        }

        /// <summary>
        /// Updates the collection of sequential function charts.
        /// </summary>
        private void UpdateSFCs()
        {
            // Cleared first so every early return leaves an empty list.
            SFCCollection.Clear();

            if (string.IsNullOrEmpty(SelectedFile))
                return;

            IDocument document = null;
            if (SelectedExternalFile.HasValue && _documents.TryGetValue(SelectedExternalFile.Value.FilePath, out document) == false)
            {
                RaisePropertyChanged("ShowSFC");
                return;
            }

            var plcDoc = document as PLCopenDocument;
            if (plcDoc!=null)
            {
                foreach (var pou in plcDoc.project.types.SelectMany(t => t.pous).SelectMany(p => p.pou))
                {
                    // Same scan as UpdateFBDs, keeping POUs with any SFC body.
                    if (pou.body.Any(b => b.SFC.Exists))
                        SFCCollection.Add(new PLCOpenItemViewModel(pou.Node));
                }
            }

            // Selecting the first SFC runs its setter, which may rebuild the variables and the
            // reference.
            SelectedSFC = SFCCollection.FirstOrDefault();
            RaisePropertyChanged("ShowSFC");
        }

        /// <summary>
        /// Updates the collection of variables.
        /// </summary>
        private void UpdateVariables()
        {
            // Both lists are cleared up front so every early exit leaves the variable area empty
            // and hidden.
            VariableCollection.Clear();
            VariableTypes.Clear();
            RaisePropertyChanged("ShowVariable");

            if (string.IsNullOrEmpty(SelectedFile))
                return;

            if (SelectedExternalFile.HasValue && 
                _documents.TryGetValue(SelectedExternalFile.Value.FilePath, out _) == false)
            {
                RaisePropertyChanged("ShowVariable");
                return;
            }

            pouType pou = null;
            // SFC is checked first; only the active kind's selection supplies the POU.
            if (SFCIsSelected && SelectedSFC != null)
                pou = SelectedSFC.Pou();
            else if (FBDIsSelected && SelectedFBD != null)
                pou = SelectedFBD.Pou();
            
            if (pou == null)
            {
                RaisePropertyChanged("ShowVariable");
                return;
            }

            // A POU without an interface section leaves both lists empty.
            if (pou.interFace.Exists)
            {
                foreach (var var in pou.interFace.Vars())
                {
                    VariableCollection.Add(new PLCOpenItemViewModel(var.Node));
                    var type = var.Node.Parent.VarClassName();
                    // Types are kept distinct in first-seen order; variables in groups A, B, A
                    // give the two types A and B.
                    if (VariableTypes.Contains(type) == false)
                        VariableTypes.Add(type);
                }
            }

            // Both views reset to their first filtered items; the type must be set before the
            // variable is read, because setting it refreshes and repositions the variable view.
            VariableTypesView.MoveCurrentToFirst();
            VariableCollectionView.MoveCurrentToFirst();

            SelectedVariableType = VariableTypesView.CurrentItem as string;
            // Goes through the SelectedVariable setter, which makes the variable the reference
            // when variable mode is on.
            SelectedVariable = VariableCollectionView.CurrentItem as PLCOpenItemViewModel;
            RaisePropertyChanged("ShowVariable");
        }

        #endregion
    }
}
