/*
 * Wraps an SLC loop's record for the device grids and for reading and writing; the record's own
 * length decides how many points it holds. ReadStruct derives the point count from the header's
 * length. WriteStruct recomputes that length from the points present before writing, so the pair
 * handles a loop of any point count. IsGen2 switches the device type and the record type together
 * between the Gen2 loop and the older loop, and CanSLCModelBeChanged is the check to make before
 * setting it. Name and Address raise change notifications, and an address change is passed to
 * DeviceHelpers with the old value.
 */
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of an SLC loop, with the device members the device grids show.</summary>
    internal class PDOflash_slc_loop : PDOflash_item<flash_slc_loop>, IPDODevice, IPointDevice, INotifyPropertyChanged
    {
        public PDOflash_slc_loop()
        {
            it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PLINK_GEN2_SLC_LOOP_DEV_TYPE;
            it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_GEN2_SLC_LOOP_TYPE;
            // No length is set here, because WriteStruct computes it from the point array each
            // time the record is written.
            Name = "SLC";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        public PDOPanel Panel { get; set; }

        public pdevice_flash_header PDeviceFlashHeader => it.pdevice_flash_hdr;

        public string Name
        {
            get { return it.pdevice_flash_hdr.name; }
            set
            {
                it.pdevice_flash_hdr.name = DeviceHelpers.PrepDeviceNameString(value);
                NotifyPropertyChanged("Name");
            }
        }

        public string Type
        {
            get { return Utils.LookupDeviceType(it.pdevice_flash_hdr.type); }
            set { }
        }

        public pdevice_flash_header.EnumDeviceTypes DeviceType
        {
            get { return it.pdevice_flash_hdr.type; }
            set { it.pdevice_flash_hdr.type = value; }
        }

        public byte Address
        {
            get { return it.pdevice_flash_hdr.address; }
            set
            {
                byte oldValue = it.pdevice_flash_hdr.address;
                it.pdevice_flash_hdr.address = value;
                NotifyPropertyChanged("Address");
                DeviceHelpers.HandleDeviceAddressChange(this, oldValue);
            }
        }

        public ushort Flags
        {
            get { return it.pdevice_flash_hdr.flags; }
            set { it.pdevice_flash_hdr.flags = value; }
        }

        public ushort FlagsClassABit
        {
            get { return this.GetClassABit(); }
            set { this.SetClassABit(value); }
        }

        public point_data[] point
        {
            get { return it.point; }
            set { it.point = value; }
        }

        /// <summary>The loop speaks the Gen2 (PAD) protocol: its device and record types are the Gen2 loop's.</summary>
        public bool IsGen2
        {
            // Only the device type is checked; the setter keeps the record type in step with it.
            get { return it.pdevice_flash_hdr.type == pdevice_flash_header.EnumDeviceTypes.PLINK_GEN2_SLC_LOOP_DEV_TYPE; }
            set
            {
                // Both types change together so the device header and the record header agree on
                // which loop this is. The point array is left as it is.
                it.pdevice_flash_hdr.type = value ? pdevice_flash_header.EnumDeviceTypes.PLINK_GEN2_SLC_LOOP_DEV_TYPE : pdevice_flash_header.EnumDeviceTypes.PLINK_SLC_LOOP_DEV_TYPE;
                it.pdevice_flash_hdr.flash_hdr.data_type = value ? flash_header.EnumFlashDataTypes.FLASH_GEN2_SLC_LOOP_TYPE : flash_header.EnumFlashDataTypes.FLASH_SLC_LOOP_TYPE;
                NotifyPropertyChanged(nameof(IsGen2));
            }
        }

        /// <summary>The protocol may change only while no point of the loop is in use; otherwise the reason is returned.</summary>
        public string CanSLCModelBeChanged()
        {
            // A null point array counts as having no points in use. Any point whose type is not
            // FLASH_PTYPE_UNUSED blocks the change, and an empty string means the change is
            // allowed.
            return it.point != null && it.point.Any(p => p.type != point_data.EnumPointType.FLASH_PTYPE_UNUSED)
                ? $"The protocol of SLC Loop {Address} cannot be changed while it has points. Delete its points first."
                : string.Empty;
        }

        /// <summary>The device header, then as many points as its length holds.</summary>
        public override void ReadStruct(MemoryStream ms)
        {
            it.pdevice_flash_hdr = (pdevice_flash_header)PDOPanel.ReadStruct(ms, typeof(pdevice_flash_header));
            // The point count is (length − header size) ÷ point size, using integer division. With
            // a 40-byte header and 20-byte points, a length of 140 gives 5 points, and a leftover
            // of up to 19 bytes is not read.
            it.point = new point_data[(it.pdevice_flash_hdr.flash_hdr.length - Marshal.SizeOf(typeof(pdevice_flash_header))) / Marshal.SizeOf(typeof(point_data))];
            for (int i = 0; i < it.point.Length; i++)
            {
                // Points are read in order straight after the header, so the stream must already
                // stand at the start of this record.
                it.point[i] = (point_data)PDOPanel.ReadStruct(ms, typeof(point_data));
            }
        }

        /// <summary>The length counts the header and every point; it is set before the header is written.</summary>
        public override void WriteStruct(MemoryStream ms)
        {
            // With those same sizes, 5 points give 40 + 5 × 20 = 140. The cast to ushort wraps any
            // total above 65535, and the point array must not be null here.
            it.pdevice_flash_hdr.flash_hdr.length = (ushort)(Marshal.SizeOf(typeof(pdevice_flash_header)) + it.point.Length * Marshal.SizeOf(typeof(point_data)));
            PDOPanel.WriteStruct(it.pdevice_flash_hdr, ms, typeof(pdevice_flash_header));
            foreach (var p in it.point)
            {
                PDOPanel.WriteStruct(p, ms, typeof(point_data));
            }
        }
    }
}
