using System;
using System.IO;
using System.Runtime.InteropServices;

namespace RallaVel
{
    internal sealed partial class PDOPanel
    {
        /// <summary>
        /// Reads one struct of the given type from the stream in its marshalled (packed,
        /// little-endian) layout and leaves the stream just after it.
        /// </summary>
        public static object ReadStruct(Stream stream, Type type)
        {
            int size = Marshal.SizeOf(type);
            byte[] bytes = new byte[size];
            if (stream.Read(bytes, 0, size) != size)
            {
                throw new EndOfStreamException("The configuration ends inside a " + type.Name + " record.");
            }
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type);
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>Writes the struct in its marshalled layout at the stream's position.</summary>
        public static void WriteStruct(object value, Stream stream, Type type)
        {
            int size = Marshal.SizeOf(type);
            byte[] bytes = new byte[size];
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(value, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            stream.Write(bytes, 0, size);
        }
    }
}
