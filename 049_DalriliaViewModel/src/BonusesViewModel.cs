/*
 * Wraps a Bonuses model object in a dialog view model and exposes two value-list view models for
 * binding: one for the Bonuses object itself and one for its CumulativeBonuses. Both are fetched
 * from ViewModelFactory on every property read. The dialog's OK, cancel and next hooks do no extra
 * work.
 */
using System.Data.OleDb;
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class BonusesViewModel : DialogViewModel
    {
        #region Commands
        #endregion

        #region Properties
        public override string EnglishName { get { return "Bonuses Entry"; } }

        public Bonuses Bonuses { get { return (Bonuses)ModelObject; } }

        public ValueListViewModel BonusesVM { get { return ViewModelFactory.GetValueListViewModel<Bonuses>(Bonuses); } }
        public ValueListViewModel CumulativeBonusesVM { get { return ViewModelFactory.GetValueListViewModel<CumulativeBonuses>(Bonuses.CumulativeBonuses); } }
        #endregion

        #region Constructors/Cleanup

        public BonusesViewModel(Bonuses bonuses) : base(bonuses) {}

        #endregion

        #region Event Handlers:
        #endregion

        #region Public methods:
        #endregion

        #region Internal Methods:

        protected override void OnClosingOk()
        {
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
        #endregion
    }
}
