/*
 * Wraps a consolidation forecast for editing. It builds a selection tree from the consolidation's
 * forecast selection and tracks the selected tree item. That item drives SelectedForecast,
 * EnableInterest and AssociateInterest, which are re-announced together whenever it changes. The
 * class also maps a consolidation-type label, English or localized, back to the enum stored in the
 * consolidation options. The constructor seeds that type from the model's options and wires the
 * currency command.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;
using Dalrilia.Model;



namespace Dalrilia.ViewModel
{
    public class ConsolidationDetailsViewModel : ForecastDetailsViewModel, ISelectionTreeViewModel<SelectionTreeItemViewModel>
    {
        #region ---------------- Variables ---------------

        /// <summary>
        /// Value that AssociateInterest reports while no tree item is selected.
        /// </summary>
        decimal _AssociateInterest = 0.0M;

        bool _viewByForecast = true;
        private SelectionTreeItemViewModel _selectedItemVM;
        private ConsolidationType _ConsolidaitonType = ConsolidationType.ByName;

        #endregion

        /// <summary>
        /// Casts the base Forecast; the constructor hands the base a Consolidation.
        /// </summary>
        public Model.Consolidation Consolidation => (Model.Consolidation)Forecast;

        public string SelectionName => Localization.GetLocalizedLabel("Select Forecast for Consolidation");

        public ObservableCollection<SelectionTreeItemViewModel> SelectionTree
        {
            get
            {
                Model.Selection _selection = Consolidation.ForecastSelection;
                // Loads the tree under the selection's root node before its view models are built,
                // and does so again on every read of this property.
                Model.Node.LoadTree(_selection.SelectionTreeRootNode, true);

                // The tree view models are built from a reference to the root node, so the
                // collection holds the root and the UI walks down from it.
                ObservableCollection<SelectionTreeItemViewModel> nodes = ViewModelFactory.GetViewModels<SelectionTreeItemViewModel, Referenceable>(_selection.GetReferenceTo(_selection.SelectionTreeRootNode));
              
                return nodes;
            }
        }


        public bool IsConsolidaitonSelection { get; set; }

        public SelectionTreeItemViewModel SelectedItemVM
        {
            get => _selectedItemVM;
            set
            {
                // Reassigning the same item raises no notifications.
                if (_selectedItemVM == value)
                    return;

                _selectedItemVM = value;
                // All three properties are computed from the selected item, so each must be
                // re-read when it changes.
                OnPropertyChanged(() => SelectedForecast);
                OnPropertyChanged(() => EnableInterest);
                OnPropertyChanged(() => AssociateInterest);
            }
        }

        public decimal AssociateInterest
        {
            get => SelectedItemVM == null ? _AssociateInterest : SelectedItemVM.AssociateInterest;
            set
            {
                // Writes made while nothing is selected are dropped rather than stored in the
                // field.
                if (SelectedItemVM != null)
                    SelectedItemVM.AssociateInterest = value;
            }
        }

        /// <summary>
        /// Interest is editable only when the selected node's category is Forecast; any other node
        /// category, or no selection, disables it.
        /// </summary>
        public bool EnableInterest => _selectedItemVM != null && _selectedItemVM.ModelObject.TargetNode.NodeTypeCategory == NodeTypeCategory.Forecast;
        
        /// <summary>
        /// Null for no selection or a non-forecast node; otherwise the factory supplies the
        /// properties view model for the selected target node.
        /// </summary>
        public ForecastPropertiesViewModel SelectedForecast => _selectedItemVM == null || _selectedItemVM.ModelObject.TargetNode.NodeTypeCategory != NodeTypeCategory.Forecast ? null : ViewModelFactory.GetViewModel<ForecastPropertiesViewModel, Node>(_selectedItemVM.ModelObject.TargetNode);

        public bool ViewByForecast { get => _viewByForecast; set => _viewByForecast = value; }

        /// <summary>
        /// The order is ByName, then ByGLCode, matching the two cases the setter understands.
        /// </summary>
        public IEnumerable<string> ConsolidationTypes
        {
            get
            {
                yield return Localization.GetLocalizedLabel(ConsolidationType.ByName);
                yield return Localization.GetLocalizedLabel(ConsolidationType.ByGLCode);
            }
        }
        /// <summary>
        /// The setter matches on the English or localized labels; an unmatched string leaves the
        /// previous type in place.
        /// </summary>
        public string SelectedConsolidaitonType
        {
            get => Localization.GetLocalizedLabel(_ConsolidaitonType);
            set
            {
                // English labels are matched first; for example, "By G L Code" sets ByGLCode. Any
                // other text is compared with the two localized labels, and a string matching
                // neither keeps the previous type.
                switch (value)
                {
                    case "By Name":
                        _ConsolidaitonType = ConsolidationType.ByName;
                        break;
                    case "By G L Code":
                        _ConsolidaitonType = ConsolidationType.ByGLCode;
                        break;
                    default:
                        if (value == Localization.GetLocalizedLabel(ConsolidationType.ByName))
                            _ConsolidaitonType = ConsolidationType.ByName;
                        else if (value == Localization.GetLocalizedLabel(ConsolidationType.ByGLCode))
                            _ConsolidaitonType = ConsolidationType.ByGLCode;
                        break;
                }
                // The consolidation options are written only when the resolved type differs from
                // the stored one.
                if (Consolidation.ConsolidationOptions.ConsolidationType != _ConsolidaitonType)
                {
                    Consolidation.ConsolidationOptions.ConsolidationType = _ConsolidaitonType;
                }
            }
        }

        public bool ViewByOrganization { get; set; }

        #region Commands
        public RelayCommand UpdateCurrenciesCommand { get; private set; }
        #endregion

        public ConsolidationDetailsViewModel(Model.Consolidation consolidation) : base(consolidation)
        {
            UpdateCurrenciesCommand = new RelayCommand(param =>
            {
                this.UpdateCurrencies();
            });
            IsConsolidaitonSelection = true;
            // Seeding from the options lets the getter show the stored type before any set.
            _ConsolidaitonType = consolidation.ConsolidationOptions.ConsolidationType;
        }

        void UpdateCurrencies()
        {
            // Recalculation is switched off on the forecast before the currency collection dialog
            // opens.
            Forecast.RecalcAllowed = false;

            DialogFactory.ShowDialog(new CurrencyCollectionViewModel(Forecast.Settings.CurrencyCollection));

        }
    }
}
