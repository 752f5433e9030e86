/*
 * Backs the employee-groups dialog: a list of groups held in an EmployeeCollection, one of them
 * selected by index, and editors for that group's wage settings. Each per-group property reads and
 * writes the Employee at the current SelectedIndex, so changing the selection raises notifications
 * for all of them together. Edits that affect wages go through WagesChanged, which re-reads the
 * gross rate and refreshes the displayed value lists. Edits, adds and deletes also clear
 * _canCancel, so Cancel is no longer offered. The whole record is recalculated only on OK, as a
 * background task.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System.Collections.ObjectModel;

namespace Dalrilia.ViewModel
{
    public class EmployeeCollectionViewModel : DialogViewModel
    {
        /// <summary>
        /// Position of the selected group in EmployeeCollection. It can briefly hold -1 after the
        /// first group is deleted, and the SelectedIndex getter turns that back into 0.
        /// </summary>
        private int _selectedIndex;

        public override string EnglishName
        {
            get { return "Employee Groups Entry"; }
        }

        public override bool IsResizable
        {
            get { return false; }
        }

        public override bool IsEnabled
        {
            get { return !Forecast.WhatIfsSelected; } // No updates allowed with what-ifs selected
        }

        public Employee Employee
        {
            // Indexed again on every read, so the Employee returned always follows the current
            // selection rather than a stored reference.
            get { return EmployeeCollection[SelectedIndex]; }
        }

        public EmployeeCollection EmployeeCollection
        {
            get { return (EmployeeCollection)ModelObject; }
        }

        public ObservableCollection<Node> Employees
        {
            // A fresh collection is built on each read, so the bound list only sees added, deleted
            // or renamed groups after Employees is raised.
            get { return new ObservableCollection<Node>(EmployeeCollection.Children); }
        }

        public ObservableCollection<ObjectViewModel<object>> ValidPeriodsVM
        {
            get { return ForecastVM.ValidPeriodsVM; }
        }

        public override bool CanCancel
        {
            get { return _canCancel; }
        }

        public int SelectedIndex
        {
            get
            {
                // With an empty collection the raw negative index is kept; otherwise a negative
                // index is read as the first group, e.g. -1 after deleting group 0 becomes 0.
                if (_selectedIndex < 0 && EmployeeCollection.Count > 0) _selectedIndex = 0;
                return _selectedIndex;
            }
            set
            {
                _selectedIndex = value;
                SelectedItemChanged();
            }
        }

        public string EmployeeName
        {
            get { return Employee.Name; }
            set
            {
                // A rename changes the text of the group list, so EmployeeGroupsChanged is used
                // here instead of WagesChanged.
                if (Employee.Name == value) return;
                Employee.Name = value;
                EmployeeGroupsChanged();
            }
        }

        public decimal NumberOfEmployees
        {
            get { return Employee.NumberOfEmployees; }
            set
            {
                if (Employee.NumberOfEmployees == value) return;
                Employee.NumberOfEmployees = value;
                WagesChanged();
            }
        }

        public decimal Allowance
        {
            get { return Employee.Allowance; }
            set
            {
                if (Employee.Allowance == value) return;
                Employee.Allowance = value;
                WagesChanged();
            }
        }

        public decimal HoursPerWeek
        {
            get { return Employee.HoursPerWeek; }
            set
            {
                if (Employee.HoursPerWeek == value) return;
                Employee.HoursPerWeek = value;
                WagesChanged();
            }
        }

        public decimal GrossWagesRate
        {
            // The rate is shown for the period tab selected in PeriodsTabbedVM, and the setter
            // converts the entered value back for that same tab; there is no equality check, so
            // every write triggers WagesChanged.
            get { return Employee.GetDisplayedGrossWagesRate(PeriodsTabbedVM.SelectedIndex); }
            set
            {
                Employee.SetCycleRateFromDisplay(PeriodsTabbedVM.SelectedIndex, value);
                WagesChanged();
            }
        }

        public ObjectViewModel<Frequency> FrequencyVM
        {
            get { return ViewModelFactory.GetViewModel<ObjectViewModel<Frequency>, Frequency>(Employee.GrossWagesRateFrequency); }
            set
            {
                // After a frequency change only the displayed rate is re-read; WagesChanged is not
                // called, so the value lists are not refreshed and _canCancel is left as it was.
                if (Employee.GrossWagesRateFrequency == value.ModelObject) return;
                Employee.GrossWagesRateFrequency = value.ModelObject;
                OnPropertyChanged(() => GrossWagesRate);
            }
        }

        public ObservableCollection<ObjectViewModel<Frequency>> ValidFrequenciesVM
        {
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<Frequency>, Frequency>(Employee.ValidFrequencies); }
        }

        public ObservableCollection<Node> PensionsVM
        {
            get { return new ObservableCollection<Node>(Forecast.Settings.PensionSchemeCollection.Children); }
        }

        public ObservableCollection<Node> NISchemeVM
        {
            get { return new ObservableCollection<Node>(Forecast.Settings.NationalInsuranceSchemeCollection.Children); }
        }

        public int FromPeriodIndex
        {
            get { return Employee.FromPeriodIndex; }
            set
            {
                if (Employee.FromPeriodIndex == value) return;
                Employee.FromPeriodIndex = value;
                WagesChanged();
            }
        }

        public int ToPeriodIndex
        {
            get { return Employee.ToPeriodIndex; }
            set
            {
                if (Employee.ToPeriodIndex == value) return;
                Employee.ToPeriodIndex = value;
                WagesChanged();
            }
        }

        public Node SelectedPension
        {
            get { return Employee.PensionScheme.Node; }
            set
            {
                // The comparison is made against the scheme's node, but the Employee stores only
                // its NodeId; the getter resolves it back through PensionScheme.
                if (Employee.PensionScheme.Node == value) return;
                Employee.PensionSchemeNodeId = value.NodeId;
                WagesChanged();
            }
        }

        public Node SelectedNIScheme
        {
            get { return Employee.NIScheme.Node; }
            set
            {
                if (Employee.NIScheme.Node == value) return;
                Employee.NISchemeNodeId = value.NodeId;
                WagesChanged();
            }
        }

        public ObservableCollection<ValueListViewModel> ValueListsVM
        {
            get { return ViewModelFactory.GetValueListViewModels<ValueList>(Employee.DisplayedValueLists); }
        }

        public RelayCommand AddEmployeesGroupCommand { get; private set; }
        public RelayCommand DeleteEmployeesGroupCommand { get; private set; }

        public RelayCommand EnterBonusesCommand { get; private set; }

        /// <summary>
        /// Starts true, and each write to it in this class sets it to false, so after the first
        /// change Cancel stays unavailable for the life of this view model.
        /// </summary>
        private bool _canCancel = true;

        public EmployeeCollectionViewModel(EmployeeCollection employeeCollection)
            : base(employeeCollection)
        {
            AddEmployeesGroupCommand = new RelayCommand(p => { AddEmployeesGroup(); });
            DeleteEmployeesGroupCommand = new RelayCommand(p => { DeleteEmployeesGroup(); });
            EnterBonusesCommand = new RelayCommand((object param) => { EnterBonuses(); });
        }

        public void EnterBonuses()
        {
            DialogFactory.ShowDialog(new CommissionViewModel(this));
        }

        protected override void OnClosingOk()
        {
            // Runs once on OK, as a background task started through Forecast, rather than after
            // each field edit.
            Forecast.RunBackgroundTask(() => { EmployeeCollection.Record.Calculate(); });
        }

        protected override void OnClosingCancel()
        {
        }

        private void AddEmployeesGroup()
        {
            // The new group goes right after the current one and then becomes selected, e.g. with
            // group 2 selected it is inserted and selected at 3.
            int index = _selectedIndex + 1;
            // Employee group is added at indicated index
            EmployeeCollection.AddItemAt(index);
            _canCancel = false;
            OnPropertyChanged(() => Employees);
            SelectedIndex = index;
        }

        private void DeleteEmployeesGroup()
        {
            if (EmployeeCollection.Count <= 1) return;
            int index = _selectedIndex;
            Employee.Delete();
            _canCancel = false;
            OnPropertyChanged(() => Employees);
            // Selects the group before the deleted one; deleting group 0 sets -1, which the
            // SelectedIndex getter reads as 0 while groups remain.
            SelectedIndex = index - 1;
            // Bonuses are recalculated for the newly selected group; the last group is never
            // deleted, so one is always left.
            Employee.CalculateBonuses();
        }

        internal void WagesChanged()
        {
            OnPropertyChanged(() => GrossWagesRate);

            // ValueListsVM is read for the currently selected group, so only that group's
            // displayed lists are refreshed.
            foreach (ValueListViewModel valueListVM in ValueListsVM) valueListVM.RefreshValues();

            _canCancel = false;
        }

        private void EmployeeGroupsChanged()
        {
            OnPropertyChanged(() => Employees);
            // Employees returns a new collection, so SelectedIndex is raised as well, letting the
            // bound selection be read again against it.
            OnPropertyChanged(() => SelectedIndex);

            _canCancel = false;
        }

        private void SelectedItemChanged()
        {
            // The per-group properties are raised so that bound fields read them again from the
            // newly selected Employee.
            OnPropertyChanged(() => SelectedIndex);
            OnPropertyChanged(() => EmployeeName);
            OnPropertyChanged(() => NumberOfEmployees);
            OnPropertyChanged(() => HoursPerWeek);
            OnPropertyChanged(() => GrossWagesRate);
            OnPropertyChanged(() => FrequencyVM);
            OnPropertyChanged(() => FromPeriodIndex);
            OnPropertyChanged(() => ToPeriodIndex);
            OnPropertyChanged(() => SelectedPension);
            OnPropertyChanged(() => ValueListsVM);
            OnPropertyChanged(() => SelectedNIScheme);
            OnPropertyChanged(() => Allowance);
        }

        protected override void OnNext()
        {
        }
    }
}
