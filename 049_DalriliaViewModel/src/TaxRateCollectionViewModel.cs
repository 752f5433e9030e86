/*
 * Sales tax rate list that also edits the forecast's sales tax settings: the deferred payment
 * months, the sales tax scheme and how net receipts and payments are derived. These values are
 * read from and written to the forecast's SalesTaxRecord and settings on each access.
 * ValidPeriodsVM and SelectedPeriodIndex cast the derivation to DueProfile, so they may only be
 * read while IsPaymentsMonthVisible is true; otherwise the cast throws. Like the other
 * collections, the list follows the periods tab's selection.
 */
namespace Dalrilia.ViewModel
{
    using Dalrilia.Common;
    using Dalrilia.Model;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;

    public class TaxRateCollectionViewModel : CollectionViewModel<SalesTaxRate>
    {
        public SalesTaxRecord SalesTaxRecord
        {
            get
            {
                return this.ForecastEntity.Forecast.SalesTaxRecord;
            }
        }

        public int DeferredPaymentMonths
        {
            get
            {
                return this.ForecastEntity.Forecast.Settings.DeferredPaymentMonths;
            }
            set
            {
                // An unchanged value skips the recalculation.
                if (this.ForecastEntity.Forecast.Settings.DeferredPaymentMonths == value) return;
                this.ForecastEntity.Forecast.Settings.DeferredPaymentMonths = value;
                // Calculate Forecast
                this.SalesTaxRecord.Calculate(true);
                this.OnPropertyChanged("DeferredPaymentMonths");
            }
        }

        public bool IsPaymentsMonthVisible
        {
            get
            {
                return this.SalesTaxRecord.NetReceiptsPayments.Derivation is DueProfile;
            }
        }

        public ObservableCollection<ObjectViewModel<object>> ValidPeriodsVM
        {
            get
            {
                // The option's items are cast to IEnumerable<object> so each one can be wrapped in
                // a generic ObjectViewModel.
                return ViewModelFactory.GetViewModels<ObjectViewModel<object>, object>((IEnumerable<object>)((DueProfile)this.SalesTaxRecord.NetReceiptsPayments.Derivation).DueProfileOption.Items);
            }
        }

        public int SelectedPeriodIndex
        {
            get
            {
                return ((DueProfile)this.SalesTaxRecord.NetReceiptsPayments.Derivation).DueProfileOption.SelectedIndex;
            }
            // The write goes straight to the option and raises no change event here.
            set
            {
                ((DueProfile)this.SalesTaxRecord.NetReceiptsPayments.Derivation).DueProfileOption.SelectedIndex = value;
            }
        }

        public ObservableCollection<ObjectViewModel<NodeType>> ValidDerivationTypesVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<NodeType>, NodeType>(this.SalesTaxRecord.NetReceiptsPayments.ValidDerivationTypes);
            }
        }

        public ObjectViewModel<NodeType> DerivationTypeVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(this.SalesTaxRecord.NetReceiptsPayments.DerivationType);
            }
            set
            {
                // After the derivation type changes, the visibility of the payments month, its
                // period list and its selected index are raised again because they depend on the
                // type; DerivationTypeVM itself is not raised.
                this.SalesTaxRecord.NetReceiptsPayments.DerivationType = value.ModelObject;
                this.OnPropertyChanged(() => this.IsPaymentsMonthVisible);
                this.OnPropertyChanged(() => this.ValidPeriodsVM);
                this.OnPropertyChanged(() => this.SelectedPeriodIndex);
            }
        }

        public ObservableCollection<ObjectViewModel<object>> ValidSalesTaxSchemesVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<object>, object>((IEnumerable<object>)this.SalesTaxRecord.SalesTaxSchemeOption.Items);
            }
        }

        public int SelectedSalesTaxSchemeIndex
        {
            get
            {
                return this.SalesTaxRecord.SalesTaxSchemeOption.SelectedIndex;
            }
            set
            {
                // As with SelectedPeriodIndex, the write raises no change event here.
                this.SalesTaxRecord.SalesTaxSchemeOption.SelectedIndex = value;
            }
        }

        public TaxRateCollectionViewModel(SalesTaxRateCollection collection)
            : base(collection)
        {
            this.PeriodsTabbedVM.PropertyChanged += this.TabbedChanged;
        }

        public void TabbedChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other property changes on the tab are ignored.
            if (e.PropertyName == "SelectedIndex")
            {
                this.SelectedItemChanged();
            }
        }



    }

}
