/*
 * Exposes a flash_pseudo_points struct as a device, mapping its pdevice_flash_hdr fields to
 * properties. It writes and reads the struct as a device header followed by a variable number of
 * pseudo_point_data records, whose count is carried only by the header length. WriteStruct
 * recomputes that length before writing, and ReadStruct derives the record count from it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace RallaVel
{
  class PDOflash_pseudo_points : PDOflash_item<flash_pseudo_points>, IPDODevice
  {
    public PDOflash_pseudo_points()
    {
      it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PLINK_PSEUDO_POINT_DEV_TYPE;
      it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_PSEUDO_POINT_TYPE;
      // Only a starting value; WriteStruct replaces it with the length of the header plus the
      // current records.
      it.pdevice_flash_hdr.flash_hdr.length = (ushort)Marshal.SizeOf(it);
      it.pdevice_flash_hdr.flash_hdr.flags = 0x7FFF;
      this.Name = "";
    }

    public pdevice_flash_header PDeviceFlashHeader
    {
      get { return it.pdevice_flash_hdr; }
    }

    #region device properties

    public string Name
    {
      get
      {
        return it.pdevice_flash_hdr.name;
      }
      set
      {
        // An equal value is ignored; any other value is stored after
        // DeviceHelpers.PrepDeviceNameString.
        if (value == it.pdevice_flash_hdr.name)
          return;
        it.pdevice_flash_hdr.name = DeviceHelpers.PrepDeviceNameString(value);
      }
    }

    /// <summary>
    /// Derived from DeviceType through Utils.LookupDeviceType; assignments are discarded.
    /// </summary>
    public string Type
    {
      get
      {
        return Utils.LookupDeviceType(it.pdevice_flash_hdr.type);
      }
      set
      {
      }
    }

    public pdevice_flash_header.EnumDeviceTypes DeviceType
    {
      get
      {
        return it.pdevice_flash_hdr.type;
      }
      set
      {
        it.pdevice_flash_hdr.type = value;
      }
    }

    public byte Address
    {
      get
      {
        return it.pdevice_flash_hdr.address;
      }
      set
      {
        it.pdevice_flash_hdr.address = value;
      }
    }

    public ushort Flags
    {
      get
      {
        return it.pdevice_flash_hdr.flags;
      }
      set
      {
        it.pdevice_flash_hdr.flags = value;
      }
    }

    /// <summary>
    /// Read-only in effect: the value comes from GetClassABit and the setter discards input.
    /// </summary>
    public ushort FlagsClassABit
    {
      get { return this.GetClassABit(); }
      set { }
    }

    public PDOPanel Panel { get; set; }

    #endregion device properties

    /// <summary>
    /// With a 20-byte header and 4-byte records, 10 points give 20 + 10 * 4 = 60; the ushort cast
    /// wraps any total over 65535.
    /// </summary>
    protected void ComputeFlashHeaderLength()
    {
      it.pdevice_flash_hdr.flash_hdr.length = (ushort)Marshal.SizeOf(typeof(pdevice_flash_header));
      it.pdevice_flash_hdr.flash_hdr.length += (ushort)(it.pseudo_point.Length * Marshal.SizeOf(typeof(pseudo_point_data)));
    }

    public override void WriteStruct(MemoryStream ms)
    {
      ComputeFlashHeaderLength();
      PDOPanel.WriteStruct(it.pdevice_flash_hdr, ms, typeof(pdevice_flash_header));
      var sw = new BinaryWriter(ms);
      for (int i = 0; i < it.pseudo_point.Length; i++)
      {
        PDOPanel.WriteStruct(it.pseudo_point[i], ms, typeof(pseudo_point_data));
      }
    }

    public override void ReadStruct(MemoryStream ms)
    {
      it.pdevice_flash_hdr = (pdevice_flash_header)PDOPanel.ReadStruct(ms, typeof(pdevice_flash_header));
      // Reverses ComputeFlashHeaderLength, so a length of 60 gives (60 - 20) / 4 = 10 records, and
      // integer division drops any partial record; a length smaller than the header makes the
      // array size negative and throws.
      int number_of_size_things = (it.pdevice_flash_hdr.flash_hdr.length - Marshal.SizeOf(typeof(pdevice_flash_header))) / Marshal.SizeOf(typeof(pseudo_point_data));
      it.pseudo_point = new pseudo_point_data[number_of_size_things];
      for (int i = 0; i < number_of_size_things; i++)
      {
        it.pseudo_point[i] = (pseudo_point_data)PDOPanel.ReadStruct(ms, typeof(pseudo_point_data));
      }
    }
  }
}
