using System;
using System.IO;
using System.Reflection;
using System.Text;

// The record files import this namespace for the Structure extensions; the core's types stand in
// PanelFlash, beside the records that name them without it.
namespace Fenrevel.Flash
{
}

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// Byte-level helpers that every flash record uses to write and read its fields: integers and
    /// enums in a fixed width (little-endian), strings in fixed slots (ASCII, zero padded), and
    /// fixed-count arrays of records or integers.
    /// </summary>
    public static class Structure
    {
        private static int Width(Type type)
        {
            if (type == typeof(byte) || type == typeof(sbyte)) return 1;
            if (type == typeof(ushort) || type == typeof(short)) return 2;
            if (type == typeof(uint) || type == typeof(int)) return 4;
            if (type == typeof(ulong) || type == typeof(long)) return 8;
            throw new ArgumentException("Unsupported field width type " + type, nameof(type));
        }

        public static void SerializeInt<T>(this Stream stream, T value, Type type)
        {
            object v = value;
            if (v is Enum)
                v = Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType()));
            var bits = v is sbyte || v is short || v is int || v is long ? unchecked((ulong)Convert.ToInt64(v)) : Convert.ToUInt64(v);
            var bytes = new byte[Width(type)];
            for (var i = 0; i < bytes.Length; i++)
                bytes[i] = (byte)(bits >> (8 * i));
            stream.Write(bytes, 0, bytes.Length);
        }

        public static T DeserializeInt<T>(this Stream stream, Type type)
        {
            var bytes = ReadExactly(stream, Width(type));
            ulong bits = 0;
            for (var i = 0; i < bytes.Length; i++)
                bits |= (ulong)bytes[i] << (8 * i);
            var target = typeof(T).IsEnum ? Enum.GetUnderlyingType(typeof(T)) : typeof(T);
            object v = target == typeof(sbyte) || target == typeof(short) || target == typeof(int) || target == typeof(long)
                ? Convert.ChangeType(unchecked((long)bits << (64 - 8 * bytes.Length) >> (64 - 8 * bytes.Length)), target)
                : Convert.ChangeType(bits, target);
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), v) : (T)v;
        }

        public static void SerializeString(this Stream stream, string value, int length)
        {
            var bytes = new byte[length];
            if (value != null)
                Encoding.ASCII.GetBytes(value, 0, Math.Min(value.Length, length), bytes, 0);
            stream.Write(bytes, 0, length);
        }

        public static string DeserializeString(this Stream stream, int length)
        {
            var bytes = ReadExactly(stream, length);
            var end = Array.IndexOf(bytes, (byte)0);
            return Encoding.ASCII.GetString(bytes, 0, end < 0 ? length : end);
        }

        /// <summary>
        /// Writes exactly count entries; missing ones are written as freshly initialised entries.
        /// </summary>
        public static void SerializeArray<T>(this Stream stream, T[] array, int count)
            where T : IFlashSerializable, new()
        {
            for (var i = 0; i < count; i++)
            {
                var item = array != null && i < array.Length ? array[i] : default(T);
                if (item == null)
                {
                    item = new T();
                    item.Init();
                }
                item.Serialize(stream);
            }
        }

        public static T[] DeserializeArray<T>(this Stream stream, int count)
            where T : IFlashSerializable, new()
        {
            var array = new T[count];
            for (var i = 0; i < count; i++)
            {
                array[i] = new T();
                array[i].Deserialize(stream);
            }
            return array;
        }

        /// <summary>
        /// Writes exactly count values of the given width; missing ones are written as zero.
        /// </summary>
        public static void SerializeIntArray<T>(this Stream stream, T[] array, int count, Type type)
        {
            for (var i = 0; i < count; i++)
                stream.SerializeInt(array != null && i < array.Length ? (object)array[i] : 0, type);
        }

        public static T[] DeserializeIntArray<T>(this Stream stream, int count, Type type)
        {
            var array = new T[count];
            for (var i = 0; i < count; i++)
                array[i] = stream.DeserializeInt<T>(type);
            return array;
        }

        /// <summary>
        /// Gives every instance field of the record its default contents: strings become empty,
        /// nested records are created and initialised; numbers, enums and arrays keep their defaults.
        /// </summary>
        public static void InitFields<T>(this T structure)
        {
            foreach (var field in structure.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(string))
                    field.SetValue(structure, string.Empty);
                else if (typeof(IFlashSerializable).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
                {
                    var nested = (IFlashSerializable)Activator.CreateInstance(field.FieldType, true);
                    nested.Init();
                    field.SetValue(structure, nested);
                }
            }
        }

        public static T[] NewArray<T>(int count)
            where T : IFlashSerializable, new()
        {
            var array = new T[count];
            for (var i = 0; i < count; i++)
            {
                array[i] = new T();
                array[i].Init();
            }
            return array;
        }

        private static byte[] ReadExactly(Stream stream, int length)
        {
            var bytes = new byte[length];
            var read = 0;
            while (read < length)
            {
                var n = stream.Read(bytes, read, length - read);
                if (n <= 0)
                    throw new EndOfStreamException();
                read += n;
            }
            return bytes;
        }
    }
}
