using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace RallaVel
{
    /// <summary>
    /// One zone of a panel's zone record, as the zone grids and the audits see it: its fields are
    /// read and written in the record itself; Points are the points assigned to it (built from the
    /// zone assignment pool when a configuration is read).
    /// </summary>
    class ZoneWrapper : INotifyPropertyChanged
    {
        internal readonly PDOPanel _panel;

        public ZoneWrapper(PDOPanel panel, int index)
        {
            _panel = panel;
            Index = index;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public int Index { get; }

        /// <summary>Zones are numbered from 1.</summary>
        public int Number => Index + 1;

        zone[] Zones => _panel.PDOflash_zone.it.zone;

        public string name
        {
            get { return Zones[Index].name; }
            set { Zones[Index].name = value; NotifyPropertyChanged(nameof(name)); }
        }

        public zone.EnumStyle style
        {
            get { return Zones[Index].style; }
            set { Zones[Index].style = value; NotifyPropertyChanged(nameof(style)); }
        }

        public ushort predischarge_sec_timer
        {
            get { return Zones[Index].predischarge_sec_timer; }
            set { Zones[Index].predischarge_sec_timer = value; NotifyPropertyChanged(nameof(predischarge_sec_timer)); }
        }

        public byte man_rel_predischarge_sec_timer
        {
            get { return Zones[Index].man_rel_predischarge_sec_timer; }
            set { Zones[Index].man_rel_predischarge_sec_timer = value; NotifyPropertyChanged(nameof(man_rel_predischarge_sec_timer)); }
        }

        public ZonePointCollection Points { get; } = new ZonePointCollection();

        /// <summary>The network zones that reference this zone.</summary>
        public ZoneWrapperCollection NetworkZones { get; } = new ZoneWrapperCollection();

        /// <summary>A zone is used once a point is assigned to it or its style is set.</summary>
        public bool IsZoneUsed => Points.Count > 0 || !string.IsNullOrWhiteSpace(name);

        bool _isZoneSelected = true;
        public bool IsZoneSelected
        {
            get { return _isZoneSelected; }
            set { _isZoneSelected = value; NotifyPropertyChanged(nameof(IsZoneSelected)); }
        }

        public SmokeControlOptionsWrapper SmokeControlOptionsWrapper { get; set; } = new SmokeControlOptionsWrapper();

        /// <summary>
        /// Clears the zone: its points leave it and its record returns to the panel's default zone.
        /// A zone that a cross zone uses is kept; the text returned says so (empty when deleted).
        /// </summary>
        public string DeleteZone(PDOflash_cross_zone crossZones)
        {
            if (crossZones != null && crossZones.it.cross_zone_list != null
                && crossZones.it.cross_zone_list.Any(c => c.first_zone == Number || c.second_zone == Number))
            {
                return $"Zone {Number} is used by a Cross Zone and cannot be deleted.{System.Environment.NewLine}";
            }
            ZonePointAssignmentHelper.RemovePointsFromZones(new[] { this }, new List<PointWrapper>(Points));
            Zones[Index] = _panel.DefaultZone != null && _panel.DefaultZone.it.zone.Length > 0 ? _panel.DefaultZone.it.zone[0] : new zone();
            NotifyPropertyChanged(null);
            return string.Empty;
        }
    }

    /// <summary>The points of one zone; adds and removes can hold back the change event until pumped.</summary>
    class ZonePointCollection : ObservableCollection<PointWrapper>
    {
        bool _suspend;

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!_suspend)
            {
                base.OnCollectionChanged(e);
            }
        }

        public void AddWithNoNotifyPropertyChange(PointWrapper p)
        {
            _suspend = true;
            Add(p);
            _suspend = false;
        }

        public void RemoveWithNoNotifyPropertyChange(PointWrapper p)
        {
            _suspend = true;
            Remove(p);
            _suspend = false;
        }

        public void PumpCollectionChanged()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
