using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace RallaVel
{
    internal sealed partial class PDOPanel
    {
        /// <summary>Every zone of the zone record, in order.</summary>
        public ZoneWrapperCollection ZoneData { get; private set; } = new ZoneWrapperCollection();

        /// <summary>Every point of every device that holds points, in record order.</summary>
        public PointWrapperCollection PointData { get; private set; }

        /// <summary>
        /// Builds ZoneData and PointData from the records read, and links each point to the zones
        /// that its run in the zone assignment pool names (count and start index in the point; the
        /// pool holds zone numbers, from 1).
        /// </summary>
        private void BuildZoneAndPointAssignmentCollections()
        {
            ZoneData = new ZoneWrapperCollection();
            if (_PDOflash_zone != null)
            {
                for (int i = 0; i < _PDOflash_zone.it.zone.Length; i++)
                {
                    ZoneData.AddWithNoNotifyPropertyChange(new ZoneWrapper(this, i));
                }
            }

            PointData = new PointWrapperCollection(this);
            ushort[] pool = _PDOflash_zone_asssignment_pool?.it.zone_pool ?? new ushort[0];
            foreach (var device in PDOFlashItems.OfType<IPointDevice>())
            {
                for (ushort i = 0; i < device.point.Length; i++)
                {
                    var p = new PointWrapper(i, device, IsReleasingEnabled, PointData);
                    var pd = device.point[i];
                    for (int k = 0; k < pd.zone_assignment_count && pd.zone_assignment_index + k < pool.Length; k++)
                    {
                        var z = ZoneData.FirstOrDefault(n => n.Number == pool[pd.zone_assignment_index + k]);
                        if (z != null)
                        {
                            p.Zones.AddWithNoNotifyPropertyChange(z);
                            z.Points.AddWithNoNotifyPropertyChange(p);
                        }
                    }
                    PointData.AddWithNoNotifyPropertyChange(p);
                }
            }
        }

        /// <summary>Each smoke control zone gets the options entry whose parent zone is that zone.</summary>
        private void BuildTimerZoneToZoneAssignments()
        {
            var options = PDOflash_smk_ctrl.it.smk_ctrl_zone_opts ?? new smk_ctrl_zone_opts[0];
            foreach (var z in ZoneData.Where(n => n.style == zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE))
            {
                var found = options.Where(o => o.parent_zone == z.Index).ToList();
                if (found.Any())
                {
                    z.SmokeControlOptionsWrapper.it = found[0];
                }
            }
        }

        /// <summary>
        /// Before a write: the points' zone links go back into the zone assignment pool as zone
        /// numbers (a point's run is shared with an equal run already in the pool, which ZonePool
        /// keeps by zone index), and the smoke control zones'
        /// options back into the smoke control record.
        /// </summary>
        private void StoreZoneAssignments()
        {
            if (PointData == null || _PDOflash_zone_asssignment_pool == null)
            {
                return;
            }
            var pool = new ZonePool();
            foreach (var p in PointData)
            {
                var zones = new ZoneWrapperCollection(p.Zones);
                p.PDevice.point[p.Index].zone_assignment_count = (ushort)zones.Count;
                p.PDevice.point[p.Index].zone_assignment_index = zones.Count == 0 ? (ushort)0 : (ushort)pool.AppendPointsZonePool(zones);
            }
            _PDOflash_zone_asssignment_pool.it.zone_pool = pool.Select(n => (ushort)(n + 1)).ToArray();
            _PDOflash_zone_asssignment_pool.it.flash_header.length =
                (ushort)(Marshal.SizeOf(typeof(flash_header)) + pool.Count * sizeof(ushort));

            var options = PDOflash_smk_ctrl.it.smk_ctrl_zone_opts;
            if (options != null)
            {
                int slot = 0;
                foreach (var z in ZoneData.Where(n => n.style == zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE).Take(options.Length))
                {
                    options[slot] = z.SmokeControlOptionsWrapper.it;
                    options[slot++].parent_zone = (ushort)z.Index;
                }
            }
        }

        /// <summary>Stores the zone assignments and reads them back; throws if a point's zones change on the way.</summary>
        public void TestZonePool()
        {
            var before = PointData.Select(p => p.Zones.Select(z => z.Index).ToList()).ToList();
            StoreZoneAssignments();
            BuildZoneAndPointAssignmentCollections();
            var after = PointData.Select(p => p.Zones.Select(z => z.Index).ToList()).ToList();
            if (before.Count != after.Count || before.Where((zones, i) => !zones.SequenceEqual(after[i])).Any())
            {
                throw new InvalidOperationException("The zone assignment pool does not give back the points' zones.");
            }
        }

        /// <summary>On Gen2 panels the programmable EOL values have no meaning: they are shown as their default (zero).</summary>
        private void SetPointEOLValues()
        {
            foreach (var eol in PDOFlashItems.OfType<PDOflash_programmable_eol_values>())
            {
                eol.it.body = new byte[flash_programmable_eol_values.BodyLength];
            }
        }

        private partial class ZonePool
        {
            /// <summary>Appends the whole run of zones at the end of the pool and returns where it starts.</summary>
            public int AppendEntirePool(ZoneWrapperCollection zones)
            {
                int start = Count;
                AddRange(zones.Select(z => z.Index));
                return start;
            }
        }
    }
}
