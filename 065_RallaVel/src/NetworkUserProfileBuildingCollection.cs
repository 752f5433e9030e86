using System.Collections.Generic;
using System.Collections.ObjectModel;
using Fenrevel.Wpf;

namespace RallaVel
{
    /// <summary>
    /// A network building as the network editor lists it; a user profile's building collection wraps it.
    /// </summary>
    class BuildingViewModel : BindableBase
    {
        /// <summary>The building's number in the network.</summary>
        public int Number { get; set; }
    }

    /// <summary>
    /// One building of a user profile's list, with whether the profile may reach it (false at first).
    /// </summary>
    class NetworkUserProfileBuilding : BindableBase
    {
        bool _isChecked;

        public NetworkUserProfileBuilding(BuildingViewModel building)
        {
            Building = building;
        }

        public BuildingViewModel Building { get; }

        /// <summary>Whether the profile (or keypad) reaches the building.</summary>
        public bool Selected => IsChecked;

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                RaisePropertyChanged(nameof(IsChecked));
            }
        }
    }

    /// <summary>
    /// The network's buildings wrapped for one user profile, each initially unchecked.
    /// </summary>
    class NetworkUserProfileBuildingCollection : ObservableCollection<NetworkUserProfileBuilding>
    {
        public NetworkUserProfileBuildingCollection(IEnumerable<BuildingViewModel> buildings)
        {
            foreach (var building in buildings)
                Add(new NetworkUserProfileBuilding(building));
        }
    }

    /// <summary>
    /// The whole building collection as a single row, so a grid can show every building in one record.
    /// </summary>
    class NetworkUserProfileBuildingCollectionAsOne
    {
        public NetworkUserProfileBuildingCollectionAsOne(NetworkUserProfileBuildingCollection buildings)
        {
            Buildings = buildings;
        }

        public NetworkUserProfileBuildingCollection Buildings { get; }
    }
}
