/*
 * Stream helpers for flash records. ReadStruct creates an instance and lets it deserialize itself.
 * ReadStructList and ReadValueList read a header and then entries until a given record length is
 * used up, drop an entry that runs past that length, and reposition the stream to the record's
 * end. The write helpers serialize items back to back with no header. The class also converts
 * between uint and IPAddress and copies sub-arrays.
 */
using System.Collections.Generic;
using Fenrevel.Core.Extensions;
using Fenrevel.Panels.Configuration;
using Fenrevel.Panels.Configuration.PanelFlash;
using System.Net;

namespace System.IO
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Any exception from Deserialize is caught, so the caller gets the instance as far as it
        /// was filled, with the stream left wherever reading stopped.
        /// </summary>
        public static T ReadStruct<T>(this Stream stream)
            where T : class, IFlashSerializable

        {
            // T needs a public parameterless constructor for Activator; Init is not called, so
            // fields keep their C# defaults until Deserialize sets them.
            var structure = Activator.CreateInstance<T>();
            try
            {
                structure.Deserialize(stream);
            }
            catch
            {
            }
            return structure;
        }
        /// <summary>
        /// structLength counts from the current position and includes the header; only the entries
        /// are returned. Example: with a 10-byte header, 30-byte entries and a length of 90,
        /// entries are read at 10, 40 and 70, the last ending at 100. It is dropped, and the stream
        /// seeks back 10 bytes to 90.
        /// </summary>
        public static IEnumerable<TArray> ReadStructList<THeader, TArray>(this Stream stream, int structLength)
            where THeader : class, IFlashSerializable
            where TArray : class, IFlashSerializable

        {
            var startPosition = stream.Position;
            var header = ReadStruct<THeader>(stream);
            var structures = new List<TArray>();
            while (stream.Position - startPosition < structLength)
            {
                var entryPosition = stream.Position;
                structures.Add(ReadStruct<TArray>(stream));
                // An entry that consumes no bytes ends the loop, which would otherwise repeat at
                // the same position forever.
                if (stream.Position == entryPosition)
                    break;
            }
            // The remainder is the gap between the record's end and where reading stopped; it is
            // negative when the last entry overran and positive after a zero-byte entry. Either
            // way, the seek lands exactly at the record's end.
            structLength -= (int)(stream.Position - startPosition);
            if (structLength != 0)
            {
                // The last one we read was padding, and not a real entry.
                structures.RemoveAt(structures.Count - 1);
                stream.Seek(structLength, SeekOrigin.Current);
            }

            return structures.ToArray();
        }
        /// <summary>
        /// Uses the same framing as ReadStructList, but each entry is a raw two-byte value decoded
        /// with BitConverter in machine byte order. The element type is checked for ushort before
        /// anything is read.
        /// </summary>
        public static IEnumerable<TItem> ReadValueList<THeader, TItem>(this Stream stream, int structLength)
            where THeader : class, IFlashSerializable
            where TItem : struct

        {
            var startPosition = stream.Position;

            if (typeof(TItem) != typeof(ushort))
                throw new ArgumentException("ReadValueList only supports ushort as the array element type");

            var header = ReadStruct<THeader>(stream);
            var itemValues = new List<TItem>();
            while (stream.Position - startPosition < structLength)
            {
                var itemBytes = new byte[2];
                // At the end of the stream zero bytes are read, and the zero from the new buffer
                // is still added before the loop stops; the removal step below then drops it.
                var bytesRead = stream.Read(itemBytes, 0, itemBytes.Length);

                var itemValue = BitConverter.ToUInt16(itemBytes, 0);
                // The cast through object boxes the ushort and unboxes it as TItem, which works
                // only because TItem was checked to be ushort.
                itemValues.Add((TItem)(object)itemValue);
                if (bytesRead == 0)
                    break;
            }
            structLength -= (int)(stream.Position - startPosition);
            if (structLength != 0)
            {
                // The last one we read was padding, and not a real entry.
                itemValues.RemoveAt(itemValues.Count - 1);

                stream.Seek(structLength, SeekOrigin.Current);
            }

            return itemValues.ToArray();
        }
        /// <summary>
        /// Only calls Serialize; no header or length is written, so the reader must already know
        /// the layout.
        /// </summary>
        public static void WriteStruct<T>(this Stream stream, T structure)
            where T : class, IFlashSerializable

        {
            structure.Serialize(stream);
        }
        /// <summary>
        /// Writes the items back to back in enumeration order with no header or count, while the
        /// readers above expect a header before the entries.
        /// </summary>
        public static void WriteStructList<T>(this Stream stream, IEnumerable<T> structures)
            where T : class, IFlashSerializable

        {
            structures.ForEach(s => stream.WriteStruct(s));
        }
        /// <summary>
        /// Writes each ushort as two BitConverter bytes in machine order, the same order
        /// ReadValueList uses; any other element type throws before anything is written.
        /// </summary>
        public static void WriteValueList<T>(this Stream stream, IEnumerable<T> structures)
            where T : struct
        {
            if (typeof(T) != typeof(ushort))
                throw new ArgumentException("WriteValueList only supports ushort as the array element type");

            structures.ForEach(s => stream.WriteBytes(BitConverter.GetBytes((ushort)(object)s)));
        }
        static void WriteBytes(this Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Copies length items starting at index into a new array; for example,
        /// {1,2,3,4}.SubArray(1,2) gives {2,3}, and Array.Copy throws if the range runs past the
        /// end.
        /// </summary>
        public static T[] SubArray<T>(this T[] data, int index, int length)
        {
            T[] result = new T[length];
            Array.Copy(data, index, result, 0, length);
            return result;
        }

        /// <summary>
        /// Treats value as the address in host order. On a little-endian machine,
        /// HostToNetworkOrder reverses all eight bytes of the widened long; shifting right by 32
        /// and masking gives the byte-reversed uint, and IPAddress reads that low byte first. So
        /// 0xC0A80001 becomes 192.168.0.1. The mask clears the sign bits the shift copies in when
        /// the original low byte is 0x80 or more.
        /// </summary>
        public static IPAddress ToIPAddress(this uint value)
        {
            return new IPAddress((IPAddress.HostToNetworkOrder((long)value) >> 32) & 0xFFFFFFFFL);
        }

        public static uint ToUInt(this IPAddress value)
        {
            return (uint)(IPAddress.HostToNetworkOrder((long)BitConverter.ToUInt32(value.GetAddressBytes(), 0)) >> 32);
        }
    }
}
