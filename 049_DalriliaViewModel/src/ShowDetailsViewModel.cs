/*
 * Turns a details option into a command that opens the matching dialog. The details object's
 * runtime type picks the dialog view model, checked in order: employee collection, bonuses,
 * hot-link source, hot-link details, formula data. The first match wins, so an object that is both
 * IHotLink and HotLinkDetails gets the data-source dialog. Any other type passes null to
 * DialogFactory.ShowDialog.
 */
using System.Linq.Expressions;

using Dalrilia.DataAccessLayer;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class ShowDetailsViewModel : OptionViewModel
    {
        public ForecastEntity Details { get { return ((ShowDetailsOption)ForecastEntity).Details; } }
        /// <summary>
        /// The option's label is the localized label of its details.
        /// </summary>
        public override string Label { get { return Details.LocalizedLabel; } }
        public RelayCommand ShowDetailsCommand { get; private set; }

        public ShowDetailsViewModel(ShowDetailsOption obj) : base(obj) 
        {
            ShowDetailsCommand = new RelayCommand(param => { ShowDetails();});
        }

        private void ShowDetails()
        {
            IDialogViewModel dialogVM;
            if (Details is EmployeeCollection)
            {
                dialogVM = new EmployeeCollectionViewModel((EmployeeCollection)Details);
            }
            else if (Details is Bonuses)
            {
                dialogVM = new BonusesViewModel((Bonuses)Details);
            }
            else if (Details is IHotLink)
            {
                dialogVM = new HotLinkDataSourceViewModel((IHotLink)Details);
            }
            else if (Details is HotLinkDetails)
            {
                dialogVM = new HotLinkDetailsExcelViewModel((HotLinkDetails)Details);
            }
            else if (Details is FormulaData)
            {
                dialogVM = new FormulaViewModel((FormulaData)Details);
            }
            else
                dialogVM = null;

            DialogFactory.ShowDialog(dialogVM);
        }
    }
}
