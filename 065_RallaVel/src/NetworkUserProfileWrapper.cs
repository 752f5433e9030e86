using System.Collections.ObjectModel;

namespace RallaVel
{
  class NetworkUserProfileWrapper : UserProfileWrapper
  {
    // This converts a collection of buildings into a wrapped
    // collection with an initially false IsChecked
    // property.
    public NetworkUserProfileBuildingCollection NetworkUserProfileBuildings { get; set; }

    public NetworkUserProfileWrapper(int index, PDOflash_user_profiles userProfiles,
      ObservableCollection<BuildingViewModel> buildings) : base(index, userProfiles)
    {
      //wrap buildings
      this.NetworkUserProfileBuildings = new NetworkUserProfileBuildingCollection(buildings);

      //Also wrap the collection in the collection view source
      this.NetworkUserProfileBuildingCollectionAsOne = new ObservableCollection<NetworkUserProfileBuildingCollectionAsOne>();
      // The single wrapped collection is placed in a one-item list so it can be bound as one row
      // that holds every building.
      this.NetworkUserProfileBuildingCollectionAsOne.Add(new NetworkUserProfileBuildingCollectionAsOne(this.NetworkUserProfileBuildings));
    }

    public ObservableCollection<NetworkUserProfileBuildingCollectionAsOne> NetworkUserProfileBuildingCollectionAsOne { get; set; }
  }
}
