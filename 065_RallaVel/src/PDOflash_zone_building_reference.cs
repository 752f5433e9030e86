/*
 * Serialises a flash_zone_building_reference as a flash_header followed by a panel_reference
 * array, whose count is known only from the header length. WriteStruct sets that length from the
 * array before writing, and ReadStruct derives the element count from it.
 */
using System.IO;
using System.Runtime.InteropServices;

namespace RallaVel
{
  class PDOflash_zone_building_reference : PDOflash_item<flash_zone_building_reference>
  {
    public PDOflash_zone_building_reference()
    {
      it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_ZONE_BUILDING_REF_TYPE;
      it.flash_header.length = (ushort)Marshal.SizeOf(it);
      it.flash_header.flags = 0x7FFF;
    }

    /// <summary>
    /// Length is the header size plus one panel_reference per element, truncated to ushort.
    /// </summary>
    protected void ComputeFlashHeaderLength()
    {
      it.flash_header.length = (ushort)Marshal.SizeOf(typeof(flash_header));
      it.flash_header.length += (ushort)(it.panel_reference_array.Length * Marshal.SizeOf(typeof(panel_reference)));
    }

    public override void WriteStruct(MemoryStream ms)
    {
      ComputeFlashHeaderLength();
      PDOPanel.WriteStruct(it.flash_header, ms, typeof(flash_header));
      var sw = new BinaryWriter(ms);
      for (int i = 0; i < it.panel_reference_array.Length; i++)
      {
        PDOPanel.WriteStruct(it.panel_reference_array[i], ms, typeof(panel_reference));
      }
    }

    public override void ReadStruct(MemoryStream ms)
    {
      it.flash_header = (flash_header)PDOPanel.ReadStruct(ms, typeof(flash_header));
      // Integer division drops a trailing partial record; a length below the header size gives a
      // negative count and the array allocation throws.
      int number_of_size_things = (it.flash_header.length - Marshal.SizeOf(typeof(flash_header))) / Marshal.SizeOf(typeof(panel_reference));
      it.panel_reference_array = new panel_reference[number_of_size_things];
      for (int i = 0; i < number_of_size_things; i++)
      {
        it.panel_reference_array[i] = (panel_reference)PDOPanel.ReadStruct(ms, typeof(panel_reference));
      }
    }
  }
}
