/*
 * Wraps one Profile and names the forecast settings' profile collection as the list it belongs to.
 */
namespace Dalrilia.ViewModel
{
    using Dalrilia.DataAccessLayer;
    using Dalrilia.Model;

    public class ProfileViewModel : CollectionItemViewModel<Model.Profile>
    {

        public override EntityCollection<Model.Profile> Collection
        {
            get { return Forecast.Settings.ProfileCollection; }
        }

        public ProfileViewModel(Model.Profile profile)
            : base(profile)
        {
        }

    }

}
