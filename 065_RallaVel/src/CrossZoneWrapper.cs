/*
 * Exposes one slot of a cross zone record's list for data binding, reading and writing the owner's
 * record directly with no copy kept.
 */
using System.ComponentModel;

namespace RallaVel
{
    /// <summary>One entry of the cross zone record: two zones (by number, 0 for none) that must both be in alarm.</summary>
    internal class CrossZoneWrapper : INotifyPropertyChanged
    {
        readonly int _index;
        readonly PDOflash_cross_zone _owner;

        public CrossZoneWrapper(int index, PDOflash_cross_zone owner)
        {
            _index = index;
            _owner = owner;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// One-based label for the slot: index 0 shows as 1.
        /// </summary>
        public int Number => _index + 1;

        public ushort first_zone
        {
            get { return _owner.it.cross_zone_list[_index].first_zone; }
            // Only changes made through this wrapper raise PropertyChanged; a write to the record
            // from elsewhere isn't announced.
            set { _owner.it.cross_zone_list[_index].first_zone = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(first_zone))); }
        }

        public ushort second_zone
        {
            get { return _owner.it.cross_zone_list[_index].second_zone; }
            set { _owner.it.cross_zone_list[_index].second_zone = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(second_zone))); }
        }
    }
}
