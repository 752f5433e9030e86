/*
 * Lets the panel's device grids and its add and delete commands work on one shared list of flash
 * records, PDOFlashItems. DeviceView builds filtered views of that list and caches them by name.
 * AddDevice looks the type up in DeviceKinds, whose factories make zeroed records with their flash
 * header set, then picks a free P-Link address, adds the record and wraps each of its points into
 * PointData. DeleteDevice undoes this, taking the device's points out of ZoneData and PointData
 * before removing its record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Data;
using T = RallaVel.pdevice_flash_header.EnumDeviceTypes;
using D = RallaVel.flash_header.EnumFlashDataTypes;

namespace RallaVel
{
    internal sealed partial class PDOPanel
    {
        /// <summary>
        /// One view per name, so every grid bound to the same property shares a single filtered
        /// view.
        /// </summary>
        readonly Dictionary<string, CollectionViewSource> _deviceViews = new Dictionary<string, CollectionViewSource>();

        /// <summary>A view of the panel's records of some kinds, as a device grid shows them (made on first use).</summary>
        CollectionViewSource DeviceView(string name, params Type[] kinds)
        {
            // Only the first call for a name builds the view; kinds given in later calls with that
            // name are ignored.
            if (!_deviceViews.TryGetValue(name, out var view))
            {
                view = new CollectionViewSource { Source = PDOFlashItems };
                // Matches on the exact runtime type, so a record of a derived class is not shown;
                // null entries are skipped.
                view.Filter += (s, e) => e.Accepted = e.Item != null && kinds.Contains(e.Item.GetType());
                _deviceViews[name] = view;
            }
            return view;
        }

        public CollectionViewSource CollectionViewSourceDeviceKeypad => DeviceView("Keypad", typeof(PDOflash_keypad));
        public CollectionViewSource CollectionViewSourceDeviceClassA => DeviceView("ClassA", typeof(PDOflash_class_A_card));
        /// <summary>
        /// The DRV-50 grid lists LED-16 records too.
        /// </summary>
        public CollectionViewSource CollectionViewSourceDeviceDrv50 => DeviceView("Drv50", typeof(PDOflash_drv_50), typeof(PDOflash_led_16));
        public CollectionViewSource CollectionViewSourceDeviceRelay5 => DeviceView("Relay5", typeof(PDOflash_rly_5));
        public CollectionViewSource CollectionViewSourceDeviceNCE1000 => DeviceView("NCE1000", typeof(PDOflash_nce_1000));
        public CollectionViewSource CollectionViewSourceDeviceNCF1000 => DeviceView("NCF1000", typeof(PDOflash_ncf_1000));
        public CollectionViewSource CollectionViewSourceDeviceSLCLoop => DeviceView("SLCLoop", typeof(PDOflash_slc_loop));
        /// <summary>
        /// The IDC-6 grid also lists PDOflash_pfc_4064_conv records.
        /// </summary>
        public CollectionViewSource CollectionViewSourceDeviceIDC6 => DeviceView("IDC6", typeof(PDOflash_conv_idc_6), typeof(PDOflash_pfc_4064_conv));
        public CollectionViewSource CollectionViewSourceDeviceMC1000Host => DeviceView("MC1000Host", typeof(PDOflash_mc_1000_host));
        public CollectionViewSource CollectionViewSourceDeviceMC1000Client => DeviceView("MC1000Client", typeof(PDOflash_mc_1000_client));
        public CollectionViewSource CollectionViewSourceDevicePowerSupply => DeviceView("PowerSupply",
            typeof(PDOflash_pwr_supply), typeof(PDOflash_psn_1000_pwr_supply), typeof(PDOflash_pfc_6500_pwr_supply));

        /// <summary>Gen2 panels add PSN-1000 power supplies, the others the older power supply.</summary>
        public T AddOnPowerSupplyDeviceType => IsGen2Panel ? T.PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE : T.PLINK_PWR_SUPPLY_DEV_TYPE;

        /// <summary>6500-series panels add their own Class A card.</summary>
        public T AddOnClassACardDeviceType =>
            ModelNumber.StartsWith(ModelNumbers.PFC6500) || ModelNumber == ModelNumbers.PFC6800 ? T.PLINK_CA_6500_CLASS_A_CARD_DEV_TYPE : T.PLINK_CLASS_A_CARD_DEV_TYPE;

        /// <summary>The record class and record type of each device that can be added.</summary>
        static readonly Dictionary<T, Tuple<Func<IPDODevice>, D>> DeviceKinds = new Dictionary<T, Tuple<Func<IPDODevice>, D>>
        {
            { T.PLINK_LCD_ANNUNCIATOR_2X16_DEV_TYPE, Kind<PDOflash_keypad, flash_keypad>(D.FLASH_KEYPAD_TYPE) },
            { T.PLINK_SLC_LOOP_DEV_TYPE, Kind<PDOflash_slc_loop, flash_slc_loop>(D.FLASH_SLC_LOOP_TYPE) },
            { T.PLINK_GEN2_SLC_LOOP_DEV_TYPE, Kind<PDOflash_slc_loop, flash_slc_loop>(D.FLASH_GEN2_SLC_LOOP_TYPE) },
            { T.PLINK_PWR_SUPPLY_DEV_TYPE, Kind<PDOflash_pwr_supply, flash_pwr_supply>(D.FLASH_PWR_SUPPLY_TYPE) },
            { T.PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE, Kind<PDOflash_psn_1000_pwr_supply, flash_psn_1000_pwr_supply>(D.FLASH_PSN_1000_PWR_SUPPLY_TYPE) },
            { T.PLINK_CLASS_A_CARD_DEV_TYPE, Kind<PDOflash_class_A_card, flash_class_A_card>(D.FLASH_CLASS_A_CARD_TYPE) },
            { T.PLINK_CA_6500_CLASS_A_CARD_DEV_TYPE, Kind<PDOflash_class_A_card, flash_class_A_card>(D.FLASH_CLASS_A_CARD_TYPE) },
            { T.PLINK_DRV_50_DEV_TYPE, Kind<PDOflash_drv_50, flash_drv_50>(D.FLASH_DRV_50_TYPE) },
            { T.PLINK_RLY_5_DEV_TYPE, Kind<PDOflash_rly_5, flash_rly_5>(D.FLASH_RLY_5_TYPE) },
            { T.PLINK_LED_16_DEV_TYPE, Kind<PDOflash_led_16, flash_led_16>(D.FLASH_LED_16_TYPE) },
            { T.PLINK_FCB_1000_DEV_TYPE, Kind<PDOflash_fcb_1000, flash_fcb_1000>(D.FLASH_FCB_1000_TYPE) },
            { T.PLINK_SPG_1000_DEV_TYPE, Kind<PDOflash_spg_1000, flash_spg_1000>(D.FLASH_SPG_1000_TYPE) },
            { T.PLINK_FIB_1000_DEV_TYPE, Kind<PDOflash_fib_1000, flash_fib_1000>(D.FLASH_FIB_1000_TYPE) },
            { T.PLINK_MC_1000_HOST_SIDE_DEV_TYPE, Kind<PDOflash_mc_1000_host, flash_mc_1000_host>(D.FLASH_MC_1000_HOST_SIDE_TYPE) },
            { T.PLINK_MC_1000_CLIENT_SIDE_DEV_TYPE, Kind<PDOflash_mc_1000_client, flash_mc_1000_client>(D.FLASH_MC_1000_CLIENT_SIDE_TYPE) },
            { T.PLINK_CONV_IDC_6_DEV_TYPE, Kind<PDOflash_conv_idc_6, flash_conv_idc_6>(D.FLASH_CONV_IDC_6_TYPE) },
            { T.PLINK_NCE_1000_DEV_TYPE, Kind<PDOflash_nce_1000, flash_nce_1000>(D.FLASH_NCE_1000_TYPE) },
            { T.PLINK_NCF_1000_DEV_TYPE, Kind<PDOflash_ncf_1000, flash_ncf_1000>(D.FLASH_NCF_1000_TYPE) },
        };

        /// <summary>A new record of one kind: zeroed, with its flash header (type and length) and device type set.</summary>
        static Tuple<Func<IPDODevice>, D> Kind<TItem, TStruct>(D dataType) where TItem : PDOflash_item<TStruct>, IPDODevice, new() where TStruct : struct
        {
            // Each call of the factory builds a new record, so added devices never share one
            // struct.
            return Tuple.Create<Func<IPDODevice>, D>(() =>
            {
                // The buffer has the marshalled size of the struct, and every byte stays zero
                // except the header.
                var bytes = new byte[Marshal.SizeOf(typeof(TStruct))];
                // Bytes 0-1 hold the data type and bytes 2-3 the record length, in the machine's
                // byte order; for a 40-byte struct the length bytes are 40 and 0.
                BitConverter.GetBytes((ushort)dataType).CopyTo(bytes, 0);
                BitConverter.GetBytes((ushort)bytes.Length).CopyTo(bytes, 2);
                return new TItem { it = Utils.ByteArrayToStructure<TStruct>(bytes) };
            }, dataType);
        }

        /// <summary>
        /// Adds a device of the type at the given P-Link address, or at the lowest free one for 0.
        /// Returns an empty string, or the reason the device cannot be added.
        /// </summary>
        public string AddDevice(T deviceType, byte address)
        {
            // A type with no entry in DeviceKinds is refused with a message.
            if (!DeviceKinds.TryGetValue(deviceType, out var kind))
            {
                return $"A {Utils.LookupDeviceType(deviceType)} cannot be added to this panel.";
            }
            // The addresses in use, taken from every record that is a device.
            var used = new HashSet<byte>(PDOFlashItems.OfType<IPDODevice>().Select(d => d.Address));
            if (address == 0)
            {
                // The lowest address from 1 to 254 not in use: with 1, 2 and 4 used, it is 3. When
                // all are used, FirstOrDefault gives 0, which the next test catches.
                address = (byte)Enumerable.Range(1, 254).FirstOrDefault(a => !used.Contains((byte)a));
                if (address == 0)
                {
                    return "No P-Link address is free for another device.";
                }
            }
            else if (used.Contains(address))
            {
                return $"P-Link address {address} is already used.";
            }

            // Runs the kind's factory. Device types that share a factory, such as the two SLC loop
            // types, are told apart by the DeviceType set next.
            var device = kind.Item1();
            device.DeviceType = deviceType;
            device.Address = address;
            device.Name = Utils.LookupDeviceType(deviceType);
            device.Panel = this;
            PDOFlashItems.Add((IPDOFlashItem)device);
            // Each point of the new device gets a wrapper in PointData, indexed from 0, but only
            // when the panel has point data.
            if (device is IPointDevice pointDevice && PointData != null)
            {
                for (ushort i = 0; i < pointDevice.point.Length; i++)
                {
                    PointData.Add(new PointWrapper(i, pointDevice, IsReleasingEnabled, PointData));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Deletes a device once confirm accepts the question; its points leave their zones. The
        /// panel's built-in device is kept unless allowDeleteOfInternalDevice is set. Returns an
        /// empty string, or the reason the device was kept.
        /// </summary>
        public string DeleteDevice(IPDODevice device, Func<string, bool> confirm, bool allowDeleteOfInternalDevice)
        {
            // Checked before asking, so no question is shown for a built-in device that may not be
            // deleted.
            if (device.IsInternalDevice() && !allowDeleteOfInternalDevice)
            {
                return $"The built-in {device.Type} cannot be deleted.";
            }
            if (!confirm($"Delete {device.Type} {device.Address} ({device.Name})?"))
            {
                // A declined question also returns an empty string, so an empty result does not
                // mean the device is gone.
                return string.Empty;
            }
            if (device is IPointDevice pointDevice && PointData != null)
            {
                // Copied to a list so that PointData is not changed while the query over it runs;
                // the points leave their zones before they leave PointData.
                var points = PointData.Where(p => p.PDevice == pointDevice).ToList();
                ZonePointAssignmentHelper.RemovePointsFromZones(ZoneData, points);
                points.ForEach(p => PointData.Remove(p));
            }
            // The record goes last, after its points are gone from the zones and from PointData.
            PDOFlashItems.Remove((IPDOFlashItem)device);
            return string.Empty;
        }
    }
}
