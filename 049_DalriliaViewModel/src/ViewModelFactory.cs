/*
 * Maps model objects to view models and keeps one view model per pair of view-model type and model
 * object in a static concurrent dictionary, so repeated requests for the same entity return the
 * same instance. Most public methods end in GetCache<V>, which builds a missing view model with
 * Activator.CreateInstance, passing the model object as the only constructor argument. The
 * collection helpers wrap results in ObservableCollection and may drop invisible or unmatched
 * ones. Referenced record and budget-data view models use a second cache keyed by entity and
 * target node. ClearCache empties only the first cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public static class ViewModelFactory
    {
        /// <summary>
        /// Lazily walks the cache and removes entries whose model object is a deleted INode while
        /// enumerating. ConcurrentDictionary allows this during enumeration. Pruning reaches only
        /// as far as the caller enumerates. Unlike GetCache, this method does not take the lock on
        /// CACHE.
        /// </summary>
        public static IEnumerable<V> GetExistingViewModels<V>() where V : ViewModelBase
        {
            foreach (KeyValuePair<Tuple<Type, object>, ViewModelBase> keyValuePair in CACHE)
            {
                if (keyValuePair.Key.Item2 is INode && ((INode)keyValuePair.Key.Item2).IsDeleted)
                {
                    ViewModelBase viewModelBase;
                    CACHE.TryRemove(keyValuePair.Key, out viewModelBase);
                }
                else if (keyValuePair.Value is V)
                {
                    yield return (V)keyValuePair.Value;
                }
            }
        }

        /// <summary>
        /// The cache key includes V. Asking for the same object with two different view-model types
        /// gives two separate instances.
        /// </summary>
        public static V GetViewModel<V, T>(T e) where V : ObjectViewModel<T>
        {
            return GetCache<V>(e);
        }

        public static V GetCollectionViewModel<V, T>(EntityCollection<T> e)
            where V : CollectionViewModel<T>
            where T : ForecastEntity
        {
            return GetCache<V>(e);
        }

        /// <summary>
        /// Picks the view-model type from the entity's runtime type. A consolidation is cached
        /// under ConsolidationViewModel and a forecast under ForecastViewModel. Any other entity
        /// resolves to the forecast view model of its owning Forecast.
        /// </summary>
        public static ForecastViewModel GetForecastViewModel(ForecastEntity e)
        {
            return e is Consolidation ? GetNodeViewModel<ConsolidationViewModel, Consolidation>((Consolidation)e)
                     : e is Model.Forecast ? GetNodeViewModel<ForecastViewModel, Model.Forecast>((Model.Forecast)e)
                     : GetNodeViewModel<ForecastViewModel, Model.Forecast>(e.Forecast);
        }

        public static V GetNodeViewModel<V, T>(T e)
            where V : NodeViewModel
            where T : ForecastEntity
        {
            return GetCache<V>(e);
        }

        /// <summary>
        /// Specific node types are matched first. Only when none matches does the node's category
        /// decide. A null entity, or a category with no case, gives null.
        /// </summary>
        public static NodeViewModel GetNodeViewModel(ForecastEntity e)
        {

            if (e != null)
            {
                NodeType nodeType = e.NodeType;
                switch (nodeType)
                {
                    case NodeType.StockComponent:
                        return GetCache<StockComponentsViewModel>(e);
                    case NodeType.Loan:
                        return GetCache<LoanDetailsViewModel>(e);
                    case NodeType.FinancedAsset:
                        return GetCache<FinancedAssetDetailsViewModel>(e);
                    case NodeType.Currency:
                        return GetCache<CurrencyViewModel>(e);
                    case NodeType.Pension:
                        return GetCache<PensionViewModel>(e);
                    case NodeType.ContractRetention:
                        return GetCache<ContractRetentionViewModel>(e);
                    case NodeType.ForExForecastExchangeRate:
                    // Both exchange-rate node types share the TaxRateViewModel class. Each entity
                    // still gets its own cached instance.
                    case NodeType.ForExIncomeStatementExchangeRate:
                        return GetCache<TaxRateViewModel>(e);
                    case NodeType.PaymentProfile:
                        return GetCache<ProfileViewModel>(e);
                    default:
                        switch (e.Node.NodeTypeCategory)
                        {
                            case NodeType.Record:
                                return GetCache<RecordViewModel>(e);
                            case NodeType.BudgetData:
                                // Budget data is keyed on its Record, so it returns the same
                                // RecordViewModel as its parent record, not a view model of its
                                // own.
                                return GetCache<RecordViewModel>(e.Record);
                            case NodeType.Folder:
                                return GetCache<FolderViewModel>(e);
                            case NodeType.Section:
                                return GetCache<SectionViewModel>(e);
                            case NodeType.Forecast:
                                return GetCache<ForecastViewModel>(e);
                            case NodeType.Department:
                                return GetCache<DepartmentViewModel>(e);
                            default:
                                return null;
                        }
                }
            }
            return null;
        }

        public static BudgetDataViewModel GetBudgetDataViewModel<T>(T e)
            where T : BudgetData
        {
            return GetNodeViewModel<BudgetDataViewModel, T>(e);
        }

        public static DerivationViewModel GetDerivationViewModel<T>(T e)
        where T : Derivation
        {
            return GetNodeViewModel<DerivationViewModel, T>(e);
        }
        public static SubDerivationViewModel GetSubDerivationViewModel<T>(T e)
            where T : SubDerivation
        {
            return GetNodeViewModel<SubDerivationViewModel, T>(e);
        }
        public static ValueListViewModel GetValueListViewModel<T>(T e)
            where T : ValueList
        {
            return GetNodeViewModel<ValueListViewModel, T>(e);
        }

        /// <summary>
        /// A null sequence gives an empty collection rather than null. Items whose view model is
        /// not visible are left out.
        /// </summary>
        public static ObservableCollection<V> GetViewModels<V, T>(IEnumerable<T> e)
        where V : ObjectViewModel<T>
        {
            var collection = new ObservableCollection<V>();

            if (e != null)
            {
                foreach (T o in e)
                {
                    V viewModel = GetViewModel<V, T>(o);

                    if (viewModel.IsVisible)
                    {
                        collection.Add(viewModel);
                    }
                }
            }

            return collection;
        }

        /// <summary>
        /// Unlike the sequence overload, a null array returns null. Otherwise the array is copied
        /// to a list and passed on.
        /// </summary>
        public static ObservableCollection<V> GetViewModels<V, T>(params T[] e)
            where V : ObjectViewModel<T>
        {
            if (e == null)
            {
                return null;
            }

            var list = e.ToList();
            return GetViewModels<V, T>(list);
        }

        public static ObservableCollection<NodeViewModel> GetNodeViewModels(IEnumerable<ForecastEntity> e)
        {
            // The ObservableCollection constructor enumerates the iterator at once, so every
            // entity is resolved here. Entities with no matching view model are skipped.
            return new ObservableCollection<NodeViewModel>(YieldNodeViewModels(e));
        }
        private static IEnumerable<NodeViewModel> YieldNodeViewModels(IEnumerable<ForecastEntity> e)
        {
            foreach (ForecastEntity entity in e)
            {
                NodeViewModel viewModel = GetNodeViewModel(entity);

                if (viewModel != null)
                {
                    yield return viewModel;
                }
            }
        }

        /// <summary>
        /// Besides dropping invisible view models, this also drops null results, for example those
        /// from null entities.
        /// </summary>
        public static ObservableCollection<V> GetNodeViewModels<V, T>(IEnumerable<T> e)
        where V : NodeViewModel
        where T : ForecastEntity
        {
            var collection = new ObservableCollection<V>();

            if (e != null)
            {
                foreach (T o in e)
                {
                    V viewModel = GetNodeViewModel<V, T>(o);

                    if (viewModel != null && viewModel.IsVisible)
                    {
                        collection.Add(viewModel);
                    }
                }
            }

            return collection;
        }

        /// <summary>
        /// A null array returns null. An empty array gives an empty collection.
        /// </summary>
        public static ObservableCollection<V> GetNodeViewModels<V, T>(params T[] e)
            where V : NodeViewModel
            where T : ForecastEntity
        {
            if (e == null)
            {
                return null;
            }

            var list = e.ToList();
            return GetNodeViewModels<V, T>(list);
        }

        /// <summary>
        /// The type tests run in order, so an option that matches more than one test gets the first
        /// matching view model. An option of no listed type yields null, and that null stays in the
        /// collection that GetOptionViewModels builds.
        /// </summary>
        private static IEnumerable<OptionViewModel> YieldOptionViewModels(IEnumerable<Option> options)
        {
            foreach (Option option in options)
            {
                if (option is BooleanOption)
                {
                    yield return GetCache<CheckBoxViewModel>(option);
                }
                else if (option is SelectOneOption)
                {
                    yield return GetCache<OptionComboBoxViewModel>(option);
                }
                else if (option is ValueEntry)
                {
                    yield return GetCache<ValueEntryViewModel>(option);
                }
                else if (option is HotLinkOption)
                {
                    yield return GetCache<RefreshOptionViewModel>(option);
                }
                else if (option is ShowDetailsOption)
                {
                    yield return GetCache<ShowDetailsViewModel>(option);
                }
                else
                {
                    yield return null;
                }
            }
        }

        /// <summary>
        /// A null source returns null instead of an empty collection.
        /// </summary>
        public static ObservableCollection<OptionViewModel> GetOptionViewModels(IEnumerable<Option> options)
        {
            if (options == null)
            {
                return null;
            }
            return new ObservableCollection<OptionViewModel>(YieldOptionViewModels(options));
        }

        public static ObservableCollection<RecordViewModel> GetRecordViewModels<T>(IEnumerable<T> e)
            where T : Record
        {
            return GetNodeViewModels<RecordViewModel, T>(e);
        }
        public static ObservableCollection<BudgetDataViewModel> GetBudgetDataViewModels<T>(IEnumerable<T> e)
            where T : BudgetData
        {
            return GetNodeViewModels<BudgetDataViewModel, T>(e);
        }
        public static ObservableCollection<ValueListViewModel> GetValueListViewModels<T>(IEnumerable<T> e)
            where T : ValueList
        {
            return GetNodeViewModels<ValueListViewModel, T>(e);
        }

        /// <summary>
        /// Cache dictionary of ViewModel by forecast entity
        /// </summary>
        private static readonly ConcurrentDictionary<Tuple<Type, object>, ViewModelBase>
            CACHE = new ConcurrentDictionary<Tuple<Type, object>, ViewModelBase>();

        /// <summary>
        /// Matches on the exact view-model type in the key, not on subclasses. Because this is an
        /// iterator, the lock is taken on the first MoveNext and released only when enumeration
        /// ends or the enumerator is disposed.
        /// </summary>
        internal static IEnumerable<V> GetCache<V>() where V : ViewModelBase
        {

            lock (CACHE)
            {
                Type type = typeof(V);
                foreach (KeyValuePair<Tuple<Type, object>, ViewModelBase> cache in CACHE)
                {
                    if (cache.Key.Item1 == type)
                    {
                        yield return (V)cache.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Checking and inserting under one lock means that callers using this method cannot create
        /// two view models for the same key. For example, two calls of
        /// GetCache&lt;RecordViewModel&gt;(record) return the same instance. A null object returns
        /// null and caches nothing.
        /// </summary>
        internal static V GetCache<V>(object e) where V : ViewModelBase
        {
            lock (CACHE)
            {
                if (e == null)
                {
                    return default(V);
                }
                // get a view model for it
                Type ForGETVIEW = typeof(V);
                // Tuple equality compares its items with Equals, so two model objects that are
                // equal under Equals share one cached view model.
                Tuple<Type, object> key = new Tuple<Type, object>(ForGETVIEW, e);

                if (CACHE.ContainsKey(key))
                {
                    return (V)CACHE[key];
                }
                // V must have a public constructor that accepts the model object's runtime type.
                // Otherwise Activator throws and nothing is cached.
                V viewModel = (V)Activator.CreateInstance(ForGETVIEW, e);
                CACHE[key] = viewModel;
                return viewModel;
            }
        }

        /// <summary>
        /// Retrieves a collection of <see cref="ReferencedBudgetDataViewModel"/> or
        /// <see cref="ReferencedRecordViewModel"/> objects from a collection of <see cref="ForecastEntity"/>
        /// objects wrapping them into the approriate <see cref="ReferencedRecordViewModel"/> variants.
        /// </summary>
        /// <param name="e">The collection of source forecast entities</param>
        /// <param name="targetForecastNode">The target node for the new collection</param>
        /// <returns>An ObservableCollection&lt;T&gt; containing a set of 
        /// <see cref="ReferencedBudgetDataViewModel"/> or <see cref="ReferencedRecordViewModel"/> 
        /// objects wrapping the corresponding <see cref="ForecastEntity"/> objects with respect to a particular
        /// target node</returns>
        public static ObservableCollection<T> GetReferencedNodeViewModels<T>(IEnumerable<ForecastEntity> e,
            Dalrilia.Model.Node targetForecastNode)
            where T : NodeViewModel
        {
            return new ObservableCollection<T>(YieldReferencedNodeViewModels<T>(e, targetForecastNode));
        }

        private static IEnumerable<T> YieldReferencedNodeViewModels<T>(IEnumerable<ForecastEntity> e,
            Dalrilia.Model.Node targetForecastNode)
            where T : NodeViewModel
        {
            foreach (ForecastEntity entity in e)
            {
                yield return (T)GetReferencedNodeViewModel(entity, targetForecastNode);
            }
        }

        /// <summary>
        /// Records and budget data get wrapper view models keyed by both entity and target node.
        /// The same entity referenced from two targets therefore gets two wrappers. Other
        /// categories ignore the target and use the shared GetNodeViewModel cache.
        /// </summary>
        public static NodeViewModel GetReferencedNodeViewModel(ForecastEntity e, Node targetForecastNode)
        {
            if (e == null)
            {
                return null;
            }

            var key = Tuple.Create((object)e, targetForecastNode);

            Type type;
            switch (e.Node.NodeTypeCategory)
            {
                case NodeType.Record:
                    type = typeof(ReferencedRecordViewModel);
                    break;
                case NodeType.BudgetData:
                    type = typeof(ReferencedBudgetDataViewModel);
                    break;
                default:
                    return GetNodeViewModel(e);
            }

            // This lookup and insert take no lock, unlike GetCache.
            if (REFERENCEDNODE_CACHE.ContainsKey(key))
            {
                return REFERENCEDNODE_CACHE[key];
            }

            // The wrapper types are built with an (entity, target node) constructor. The new
            // instance is stored and returned in one expression.
            return REFERENCEDNODE_CACHE[key] = (NodeViewModel)Activator.CreateInstance(type, e, targetForecastNode);
        }

        // cache for view models that have been referenced by instances of ReferencedNodeViewModel subclasses
        private static readonly ConcurrentDictionary<Tuple<object, Node>,
            NodeViewModel> REFERENCEDNODE_CACHE
            = new ConcurrentDictionary<Tuple<object, Node>, NodeViewModel>();

        /// <summary>
        /// The key uses typeof(T), so T must be the view-model type the entry was created under, or
        /// nothing is removed. An object with no entry is ignored.
        /// </summary>
        internal static void RemoveCache<T>(object obj) where T:ViewModelBase
        {
            Tuple<Type, Object> key = new Tuple<Type, object>(typeof (T), obj);
            if (CACHE.ContainsKey(key))
            {
                ViewModelBase viewModelBase = CACHE[key];
                ViewModelBase instance;
                CACHE.TryRemove(key, out instance);
                viewModelBase = null;
            }
        }

        /// <summary>
        /// Only CACHE is emptied. Referenced wrappers stay in REFERENCEDNODE_CACHE.
        /// </summary>
        public static void ClearCache()
        {
            CACHE.Clear();
        }
    }
}
