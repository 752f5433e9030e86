/*
 * Reads and writes a panel image laid out as a 4-byte length prefix followed by back-to-back flash
 * records. Each record starts with a flash_header whose length field covers the whole record.
 * ReadFromByteArray splits an image into FlashRecord items, and WriteToByteArray joins them again
 * with a freshly summed prefix. WriteToByteArraySortedByFlashType chains read, ethernet NetBIOS
 * rewrite, sort and write. Two generic helpers convert a single record between bytes and its
 * struct.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using RallaVel.Properties;
using System.Linq;
using Fenrevel.Core.Windows;
using System.Collections.Generic;

namespace RallaVel
{
    /// <summary>
    /// Holds one record's parsed header and its raw bytes, header included. Writing emits only
    /// Bytes, so changes must be made there to be saved.
    /// </summary>
    internal class FlashRecord
    {
        public flash_header FlashHeader;
        public byte[] Bytes = null;
    }

    internal static class PanelFileHelper
    {
        public static List<FlashRecord> ReadFromByteArray(byte[] panelBytes)
        {
            var flashRecords = new List<FlashRecord>();
            using (MemoryStream ms = new MemoryStream(panelBytes))
            using (BinaryReader reader = new BinaryReader(ms))
            {
                reader.ReadUInt32(); // throw away 4 byte size
                while (ms.Position < ms.Length)
                {
                    var flashHeader = (flash_header)PDOPanel.ReadStruct(ms, typeof(flash_header));
                    // The header is only peeked: the stream is rewound so that the record bytes
                    // read next include the header itself.
                    ms.Seek(-Marshal.SizeOf(typeof(flash_header)), SeekOrigin.Current);
                    // A header length of zero could never advance the stream, so reading stops
                    // there; a short tail makes ReadBytes return fewer bytes.
                    if (flashHeader.length == 0)
                        break;
                    byte[] bytes = reader.ReadBytes(flashHeader.length);
                    var fi = new FlashRecord() { FlashHeader = flashHeader, Bytes = bytes };
                    flashRecords.Add(fi);
                };
            }

            return flashRecords;
        }

        public static byte[] WriteToByteArray(List<FlashRecord> flashRecords)
        {
            byte[] bytes;
            using (MemoryStream ms = new MemoryStream())
            {
                WriteToStream(ms, flashRecords);
                bytes = ms.ToArray();
            }
            return bytes;
        }

        public static byte[] WriteToByteArraySortedByFlashType(byte[] panelBytes)
        {
            return WriteToByteArray(SortByFlashType(TrimFlashEthernetIdNetBIOSName(ReadFromByteArray(panelBytes))));
        }

        public static T FlashBytesToFlashStruct<T>(byte[] bytes) where T : struct
        {
            using (MemoryStream ms = new MemoryStream(bytes))
                return Utils.ReadStruct<T>(ms);
        }

        public static byte[] FlashStructToFlashBytes<T>(T flashRecord) where T : struct 
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Utils.WriteStruct(ms, flashRecord);
                return ms.ToArray();
            }
        }

        static List<FlashRecord> SortByFlashType(List<FlashRecord> flashRecords)
        {
            // Orders by header data_type, then by the byte at the pdevice_flash_header type
            // offset, then by the byte at its address offset, with 255 counted as 0. Records no
            // longer than the address offset get -1 for both keys, so they come first within their
            // type. Example: two records of one type with address bytes 255 and 3 sort as 255 (key
            // 0) then 3. OrderBy is stable, so ties keep their input order.
            return flashRecords.OrderBy(x => x.FlashHeader.data_type).
                ThenBy(n => n.Bytes.Length <= Marshal.OffsetOf(typeof(pdevice_flash_header), nameof(pdevice_flash_header.address)).ToInt32() ? -1 : n.Bytes[Marshal.OffsetOf(typeof(pdevice_flash_header), nameof(pdevice_flash_header.type)).ToInt32()]).
                ThenBy(n => n.Bytes.Length <= Marshal.OffsetOf(typeof(pdevice_flash_header), nameof(pdevice_flash_header.address)).ToInt32() ? -1 :
                    n.Bytes[Marshal.OffsetOf(typeof(pdevice_flash_header), nameof(pdevice_flash_header.address)).ToInt32()] != 255 ?
                        n.Bytes[Marshal.OffsetOf(typeof(pdevice_flash_header), nameof(pdevice_flash_header.address)).ToInt32()] : 0)
                .ToList();
        }

        static void WriteToStream(MemoryStream ms, List<FlashRecord> flashRecords)
        {
            // The prefix counts only the record bytes, not its own four bytes, which matches what
            // ReadFromByteArray skips.
            int length = flashRecords.Sum(n => n.Bytes.Length);
            // Disposing this writer would close ms, which the loop below still writes to.
            new BinaryWriter(ms).Write((System.UInt32)length);

            foreach (var flashRecord in flashRecords)
                ms.Write(flashRecord.Bytes, 0, flashRecord.Bytes.Length);
        }

        static List<FlashRecord> TrimFlashEthernetIdNetBIOSName(List<FlashRecord> flashRecords)
        {
            foreach (var n in flashRecords)
            {
                // Only ethernet records are rewritten. The record is read as flash_ethernet_id,
                // NetBIOS_name is passed through string.Format, and the struct is written back
                // over the start of the same bytes.
                if (n.FlashHeader.data_type == flash_header.EnumFlashDataTypes.FLASH_ETHERNET_RECORD_TYPE)
                {
                    using (MemoryStream ms = new MemoryStream(n.Bytes))
                    {
                        flash_ethernet_id ethernetId = (flash_ethernet_id)PDOPanel.ReadStruct(ms, typeof(flash_ethernet_id));
                        ethernetId.NetBIOS_name = string.Format("{0}", ethernetId.NetBIOS_name);
                        // ms wraps n.Bytes itself, so this write changes that array in place.
                        // ToArray then copies the full buffer, and any bytes past the struct are
                        // kept.
                        ms.Seek(0, SeekOrigin.Begin);
                        PDOPanel.WriteStruct(ethernetId, ms, typeof(flash_ethernet_id));
                        n.Bytes = ms.ToArray();
                    }
                }
            }
            return flashRecords;
        }
    }
}
