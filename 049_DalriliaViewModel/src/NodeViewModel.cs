/*
 * Typed base for view models over a ForecastEntity. It keeps the entity's tree node as the untyped
 * ModelObject and casts that node's entity back to T on each read. It also lets the user change
 * the node's type. This is enabled only when more than one type is valid, the node is not a
 * consolidation and is not referenced, and no what-ifs are selected.
 */
namespace Dalrilia.ViewModel
{
    using Dalrilia.Common;
    using Dalrilia.Model;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    public abstract class NodeViewModel<T> : NodeViewModel where T : ForecastEntity
    {
        public T ForecastEntity
        {
            get
            {
                // The cast assumes the node's entity is a T; any other type throws
                // InvalidCastException.
                return (T)this.ModelObject.ForecastEntity;
            }
        }

        public NodeViewModel ParentVM
        {
            get
            {
                return ViewModelFactory.GetNodeViewModel(this.ForecastEntity.ParentEntity);
            }
        }

        public virtual bool IsEnabledProperties
        {
            get
            {
                return !Forecast.WhatIfsSelected;
            }
        }

        public virtual bool IsEnabledNodeType
        {
            get
            {
                return !Forecast.WhatIfsSelected &&
                    !this.IsConsolidation &&
                    this.ForecastEntity.ValidNodeTypes != null &&
                    this.ForecastEntity.ValidNodeTypes.Count() > 1 &&
                    !this.ModelObject.IsReferenced;
            }
        }

        public ObservableCollection<ObjectViewModel<NodeType>> ValidNodeTypesVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<NodeType>, NodeType>(this.ForecastEntity.ValidNodeTypes);
            }
        }

        public virtual ObjectViewModel<NodeType> SelectedNodeTypeVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(this.ModelObject.NodeType);
            }
            set
            {
                // Choosing the current type does nothing.
                if (value.ModelObject == this.ModelObject.NodeType) return;
                // A type for which the entity factory has no class shows a message and raises the
                // property again, so the bound control goes back to the current type.
                if (EntityFactory.GetType(value.ModelObject) == null)
                {
                    DialogFactory.ShowMessageBoxOk("Not available yet.", null);
                    this.OnPropertyChanged(() => this.SelectedNodeTypeVM);
                    return;
                }
                this.ModelObject.NodeType = value.ModelObject;
                // The forecast view model is told first, then this node raises its multiplier
                // changes.
                ForecastVM.SelectedItemChanged();
                this.NodeTypeChanged();
            }
        }

        public NodeViewModel(T forecastTreeNode)
            : base(forecastTreeNode.Node)
        {

        }

        public virtual void NodeTypeChanged()
        {
            this.OnPropertyChanged(() => this.TotalWhatIfMultiplier);
            this.OnPropertyChanged(() => this.WhatIfMultiplier);
        }

    }

}
