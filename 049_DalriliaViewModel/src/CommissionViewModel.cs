/*
 * Drives the dialog where commission, bonuses, cumulative bonuses and amended wages are entered
 * for one employee group. That group is the Employee the parent EmployeeCollectionViewModel had
 * selected when this dialog was built, and it is passed to the base as the model object. Each list
 * property wraps the matching Employee data through ViewModelFactory. Pressing OK calls the
 * parent's WagesChanged, so the parent re-reads its rate and value lists and no longer offers
 * Cancel; Cancel and Next do nothing here.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class CommissionViewModel : DialogViewModel
    {
        private EmployeeCollectionViewModel _parentVM;

        public override string EnglishName
        {
            get { return "Bonuses Commission Entry"; }
        }

        public Employee Employee
        {
            get { return (Employee)ModelObject; }
        }

        public BudgetDataViewModel CommissionVM
        {
            get { return ViewModelFactory.GetBudgetDataViewModel<Commission>(Employee.Commission); }
        }

        public ValueListViewModel BonusesVM
        {
            get { return ViewModelFactory.GetValueListViewModel<Bonuses>(Employee.Bonuses); }
        }

        public ValueListViewModel CumulativeBonusesVM
        {
            get { return ViewModelFactory.GetValueListViewModel<CumulativeBonuses>(Employee.CumulativeBonuses); }
        }

        public ValueListViewModel AmendedWagesVM
        {
            get { return ViewModelFactory.GetValueListViewModel<AmendedWages>(Employee.AmendedWages); }
        }

        public CommissionViewModel(EmployeeCollectionViewModel parentVM)
            : base(parentVM.Employee)
        {
            _parentVM = parentVM;
        }

        protected override void OnClosingOk()
        {
            _parentVM.WagesChanged();
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
    }
}
