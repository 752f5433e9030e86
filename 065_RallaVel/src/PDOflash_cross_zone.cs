/*
 * Builds, on the first call, an observable collection with one CrossZoneWrapper per entry of
 * it.cross_zone_list, each given its list position and this owner, then returns that same cached
 * collection on every later call.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RallaVel
{
    internal class PDOflash_cross_zone : PDOflash_item<flash_cross_zone>
    {
        private ObservableCollection<CrossZoneWrapper> _CrossZoneWrapper;
        public IEnumerable<CrossZoneWrapper> GetCrossZoneWrapperData()
        {
            if (_CrossZoneWrapper == null)
            {
                // Built only once, so entries added to cross_zone_list afterwards do not appear in
                // the collection.
                _CrossZoneWrapper = new ObservableCollection<CrossZoneWrapper>();
                int index = 0;
                foreach (var czd in it.cross_zone_list)
                {
                    _CrossZoneWrapper.Add(new CrossZoneWrapper(index, this));
                    index++;
                }
            }
            return _CrossZoneWrapper;
        }
    }
}
