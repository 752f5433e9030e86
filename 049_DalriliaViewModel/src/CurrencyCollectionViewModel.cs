/*
 * Currency list shown in a dialog, in which the default currency's values cannot be edited.
 * Changing the default asks for confirmation first, then recalculates under a wait cursor and
 * closes open reports. It follows the periods tab's selection through TabbedChanged. Its dialog
 * members offer only OK, and Ok, Cancel, Next and Command1 do nothing.
 */
namespace Dalrilia.ViewModel
{
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;
    using Dalrilia.Model;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public class CurrencyCollectionViewModel : CollectionViewModel<Currency>, IDialogViewModel
    {
        public override bool ShowDefault
        {
            get
            {
                return false;
            }
        }

        public override bool CanEditValues
        {
            get
            {
                // Values are editable for every currency except the default one.
                return this.SelectedItemIndex != Collection.DefaultIndex;
            }
        }

        public CurrencyCollectionViewModel(CurrencyCollection collection)
            : base(collection)
        {
            // PeriodsTabbedVM comes from the base class; changes to its SelectedIndex re-run
            // SelectedItemChanged through TabbedChanged.
            this.PeriodsTabbedVM.PropertyChanged += this.TabbedChanged;
        }

        protected override void DefaultItem()
        {
            // Answering no leaves the default unchanged and skips all of the work below.
            if (DialogFactory.ShowMessageBoxYesNo("Are you sure to change the local currency? This will take a while to re-calculate the Forecast."))
            {
                using (new WaitCursor())
                {
                    base.DefaultItem();

                    //close all reports as the values suffixes, symbols and number of decimal places could differ
                    MainWindowViewModel.MainWindowVM.CloseAllReports();

                    // Called last, once the default has moved and the reports are closed.
                    ForecastVM.RecordPropertiesChanged();
                }
            }

        }

        #region IDialogViewModel Members

        public bool CanRefresh
        {
            get { return false; }
        }

        public bool ShowCancel
        {
            get { return false; }
        }

        public bool ShowNext
        {
            get { return false; }
        }

        public bool CanOk
        {
            get { return true; }
        }

        public bool CanCancel
        {
            get { return false; }
        }

        public void Ok() { }
        public void Cancel() { }
        public void Next() { }

        public virtual bool HasCommand1
        {
            get
            {
                return false;
            }
        }

        public virtual bool Command1WillClose
        {
            get
            {
                return true;
            }
        }

        public virtual void Command1() { }

        #endregion

        /// <summary>
        /// Other property changes on the tab are ignored.
        /// </summary>
        public void TabbedChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedIndex")
            {
                this.SelectedItemChanged();
            }
        }

    }

}
