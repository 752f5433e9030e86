/*
 * Profile list that follows the periods tab's selection. Whenever its items change, it also
 * updates every cached OptionComboBoxViewModel whose entity is a SelectProfileOption, so those
 * combo boxes list the current profiles.
 */
namespace Dalrilia.ViewModel
{
    using System.ComponentModel;
    using System.Linq;
    using Common;
    using Model;

    public class ProfileCollectionViewModel : CollectionViewModel<Profile>
    {
        public ProfileCollectionViewModel(ProfileCollection collection)
            : base(collection)
        {
            this.PeriodsTabbedVM.PropertyChanged += this.TabbedChanged;
        }

        internal override void ItemsChanged()
        {
            base.ItemsChanged();
            foreach (var vm in ViewModelFactory
                .GetCache<OptionComboBoxViewModel>()
                .Where(n => n.ForecastEntity is SelectProfileOption))
                vm.ItemsChanged();
        }

        public void TabbedChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only SelectedIndex changes on the tab re-run the selection update.
            if (e.PropertyName == "SelectedIndex")
            {
                this.SelectedItemChanged();
            }
        }


    }

}
