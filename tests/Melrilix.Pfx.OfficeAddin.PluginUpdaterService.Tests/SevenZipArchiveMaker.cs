// Makes a real 7z archive for the tests: one LZMA-compressed folder holding every file. SharpCompress
// (served) has the LZMA encoder but writes no 7z container, so the 7z headers are written here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SharpCompress.Compressors.LZMA;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService.Tests
{
    static class SevenZipArchiveMaker
    {
        public static byte[] Make(IDictionary<string, byte[]> files)
        {
            // Key order is taken once, so the packed data, the sub-stream sizes and the names
            // written below all follow the same order.
            var names = files.Keys.ToList();
            var packed = new MemoryStream();
            byte[] properties;
            // All files go through one LZMA encoder back to back, so the archive holds a single
            // solid stream that the header later splits by size.
            using (var lzma = new LzmaStream(new LzmaEncoderProperties(false), false, packed))
            {
                foreach (var name in names)
                    lzma.Write(files[name], 0, files[name].Length);
                properties = lzma.Properties;
            }
            // Taken after the encoder is disposed, so its final output is already in packed.
            byte[] pack = packed.ToArray();

            var header = new MemoryStream();
            Action<int> b = value => header.WriteByte((byte)value);
            Action<ulong> n = value => WriteNumber(header, value);
            b(0x01);                                                   // Header
            b(0x04);                                                   // MainStreamsInfo
            b(0x06); n(0); n(1); b(0x09); n((ulong)pack.Length); b(0); // PackInfo: one packed stream
            b(0x07); b(0x0B); n(1); b(0);                              // UnpackInfo: one folder
            n(1); b(0x23); b(3); b(1); b(1); n(5);                     // its one coder: LZMA (03 01 01), 5 property bytes
            header.Write(properties, 0, 5);
            // The folder unpacks to every file joined together, so its size is the sum: files of 3
            // and 5 bytes give 8.
            b(0x0C); n((ulong)files.Values.Sum(f => (long)f.Length)); b(0);
            b(0x08); b(0x0D); n((ulong)names.Count);                    // SubStreamsInfo: a stream per file
            // Only the first count-1 sizes are written, because the last file's size is what
            // remains of the folder. A single file needs no size list.
            if (names.Count > 1)
            {
                b(0x09);
                foreach (var name in names.Take(names.Count - 1))
                    n((ulong)files[name].Length);
            }
            b(0); b(0);
            b(0x05); n((ulong)names.Count);                             // FilesInfo: the names
            byte[] nameBytes = names.SelectMany(name => Encoding.Unicode.GetBytes(name + "\0")).ToArray();
            // The property size counts the UTF-16 names with their terminators, plus the leading
            // zero byte that marks the names as stored inline.
            b(0x11); n((ulong)nameBytes.Length + 1); b(0);
            header.Write(nameBytes, 0, nameBytes.Length);
            b(0); b(0);
            byte[] headerBytes = header.ToArray();

            var start = new MemoryStream();
            // Start header fields: the next header sits right after the packed data, so its offset
            // is pack.Length. Its size and CRC follow.
            start.Write(BitConverter.GetBytes((ulong)pack.Length), 0, 8);
            start.Write(BitConverter.GetBytes((ulong)headerBytes.Length), 0, 8);
            start.Write(BitConverter.GetBytes(Crc(headerBytes)), 0, 4);
            var archive = new MemoryStream();
            archive.Write(new byte[] { (byte)'7', (byte)'z', 0xBC, 0xAF, 0x27, 0x1C, 0, 4 }, 0, 8);
            // This CRC covers the 20 start-header bytes written above.
            archive.Write(BitConverter.GetBytes(Crc(start.ToArray())), 0, 4);
            start.WriteTo(archive);
            archive.Write(pack, 0, pack.Length);
            archive.Write(headerBytes, 0, headerBytes.Length);
            return archive.ToArray();
        }

        // 7z numbers: the leading one-bits of the first byte count the little-endian bytes after it.
        static void WriteNumber(Stream stream, ulong value)
        {
            // Each round in which the value still doesn't fit sets one more high bit in first.
            // When it fits, the value's high bits fill first's free low bits. For 300, round 0
            // sets 0x80, then 300 >> 8 = 1 joins it, giving 0x81 followed by 0x2C.
            int first = 0, mask = 0x80, extra;
            for (extra = 0; extra < 8; extra++)
            {
                if (value < 1UL << (7 * (extra + 1)))
                {
                    first |= (int)(value >> (8 * extra));
                    break;
                }
                first |= mask;
                mask >>= 1;
            }
            stream.WriteByte((byte)first);
            // The low extra bytes follow little-endian. When no round fits (values of 2^56 or
            // more), first is 0xFF and all eight bytes follow.
            for (int i = 0; i < extra; i++)
                stream.WriteByte((byte)(value >> (8 * i)));
        }

        static uint Crc(byte[] data)
        {
            // Standard CRC-32 as 7z uses it: start at all ones, work bit by bit, and invert the
            // result.
            uint crc = 0xFFFFFFFF;
            foreach (byte d in data)
            {
                crc ^= d;
                // The negation makes a mask of all ones when the low bit is set, so the reflected
                // polynomial is XORed in only then.
                for (int k = 0; k < 8; k++)
                    crc = (crc >> 1) ^ (0xEDB88320u & (uint)-(int)(crc & 1));
            }
            return ~crc;
        }
    }
}
