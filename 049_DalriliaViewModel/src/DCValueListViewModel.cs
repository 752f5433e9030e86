/*
 * Narrows a ValueListViewModel's values to the days of the selected daily cashflow tab, keeping
 * those whose index lies between DCPeriodStartIndex and DCPeriodEndIndex inclusive and whose
 * WeekDayList entry is true. The filtered list is built on first read and kept until
 * RefreshCollection refills it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Dalrilia.Model;
using Dalrilia.ViewModel;

namespace Dalrilia.ViewModel
{
    public class DCValueListViewModel
    {
        private ValueListViewModel _valueListViewModel;
        private ObservableCollection<DCValueViewModel> _dcValueVMs;

        public ValueListViewModel ValueListViewModel
        {
            get { return _valueListViewModel; }
            set { _valueListViewModel = value; }
        }

        public ValueList ValueList
        {
            get { return ValueListViewModel.ValueList; }
        }

        public ObservableCollection<ValueViewModel> Collection
        {
            get { return ValueListViewModel.Collection; }
        }

        public ObservableCollection<DCValueViewModel> DCCollection
        {
            get
            {
                if (_dcValueVMs == null)
                {
                    _dcValueVMs = GetDCCollection();
                }
                return _dcValueVMs;
            }
            set
            {
                // Items are appended to the existing collection rather than replacing it, so views
                // bound to that instance receive the additions; the collection must already exist.
                foreach (var c in value)
                {
                    _dcValueVMs.Add(c);
                }
            }
        }

        private ObservableCollection<DCValueViewModel> GetDCCollection()
        {
            ObservableCollection<DCValueViewModel> dcValueViewModels = new ObservableCollection<DCValueViewModel>();
            foreach (var c in Collection.Where(c => c.Index >= StartIndex && c.Index <= EndIndex))
            {
                // WeekDayList is indexed by value index and must cover every index in the tab's
                // range.
                if (ValueListViewModel.ForecastVM.DailyCashflowVM.WeekDayList[c.Index])
                    dcValueViewModels.Add(new DCValueViewModel(c));
            }
            return dcValueViewModels;
        }

        internal int StartIndex
        {
            get { return ValueListViewModel.ForecastVM.DailyCashflowVM.DCPeriodsTabbedVM.DCPeriodStartIndex; }
        }

        internal int EndIndex
        {
            get { return ValueListViewModel.ForecastVM.DailyCashflowVM.DCPeriodsTabbedVM.DCPeriodEndIndex; }
        }

        public DCValueListViewModel( ValueListViewModel valueListVM)
        {
            _valueListViewModel = valueListVM;
        }

        public void RefreshCollection()
        {
            // Reading DCCollection creates the cache if needed, the clear empties it, and the
            // setter then appends the newly filtered values to the same instance.
            DCCollection.Clear();
            DCCollection = GetDCCollection();
        }
    }
}
