/*
 * Tests of the record serializers. Every concrete IFlashSerializable in the assembly must read
 * exactly the bytes it writes and write them back unchanged, and fixed record sizes must match the
 * StructureSize values. PointData must keep its byte layout and name slot. A short stream must
 * make Deserialize throw, while ReadStruct keeps the fields it managed to read.
 */
using System;
using System.IO;
using System.Linq;
using Fenrevel.Panels.Configuration.PanelFlash;
using Xunit;

namespace Fenrevel.Panels.Configuration.Tests
{
    public class RecordTests
    {
        private static byte[] Write(IFlashSerializable record)
        {
            var stream = new MemoryStream();
            record.Serialize(stream);
            return stream.ToArray();
        }

        /// <summary>
        /// The size of a kind is the length of what an initialised blank instance writes.
        /// </summary>
        private static int SizeOf<T>() where T : IFlashSerializable, new()
        {
            var record = new T();
            record.Init();
            return Write(record).Length;
        }

        [Fact]
        public void EveryRecordKindReadsBackWhatItWrites()
        {
            // Takes the concrete serializable types with a public parameterless constructor, found
            // by reflection over the assembly that declares IFlashSerializable.
            var kinds = typeof(IFlashSerializable).Assembly.GetTypes()
                .Where(t => typeof(IFlashSerializable).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .ToList();
            // Guards against the search finding too few kinds, which would let the loop pass while
            // testing little.
            Assert.True(kinds.Count > 60);
            foreach (var kind in kinds)
            {
                var blank = (IFlashSerializable)Activator.CreateInstance(kind);
                blank.Init();
                var size = Write(blank).Length;
                // Letters only, so every string slot is full and every number is non-zero.
                var image = Enumerable.Range(0, size).Select(i => (byte)('A' + (i * 7) % 26)).ToArray();
                var record = (IFlashSerializable)Activator.CreateInstance(kind);
                var input = new MemoryStream(image);
                record.Deserialize(input);
                // The record must consume exactly its written size, no more and no less.
                Assert.True(size == input.Position, kind.Name + " reads " + input.Position + " of " + size);
                Assert.True(image.SequenceEqual(Write(record)), kind.Name + " writes other bytes than it read");
            }
        }

        [Fact]
        public void RecordSizesAreThoseOfStructureSize()
        {
            Assert.Equal((int)StructureSize.FlashHeader, SizeOf<FlashHeader>());
            Assert.Equal((int)StructureSize.PDeviceFlashHeader, SizeOf<PDeviceFlashHeader>());
            Assert.Equal((int)StructureSize.PointData, SizeOf<PointData>());
            Assert.Equal((int)StructureSize.Gen1PointData, SizeOf<PanelFlash.Gen1.PointData>());
            Assert.Equal((int)StructureSize.PseudoPointData, SizeOf<PseudoPointData>());
            Assert.Equal((int)StructureSize.ZoneData, SizeOf<ZoneData>());
            Assert.Equal((int)StructureSize.SmokeControlZoneOptions, SizeOf<SmokeControlZoneOptions>());
            // A SmokeControl record is its own fixed part followed by MaximumZoneOptions zone
            // option entries.
            Assert.Equal((int)StructureSize.SmokeControl + SmokeControl.MaximumZoneOptions * (int)StructureSize.SmokeControlZoneOptions, SizeOf<SmokeControl>());
            Assert.Equal((int)StructureSize.PanelReference, SizeOf<PanelReference>());
            // A Drv50 is its device header followed by MaxPointCount points.
            Assert.Equal((int)StructureSize.PDeviceFlashHeader + Drv50.MaxPointCount * (int)StructureSize.PointData, SizeOf<Drv50>());
        }

        [Fact]
        public void FieldsKeepTheirWidthOrderAndText()
        {
            var point = new PointData { Address = 3, SubAddress = 1, PointType = PadDevicePointType.Pad100Pd, Name = "Lobby smoke", Function = PadDevicePointFunction.AddressableDetectorPhoto, Flags = 5, ZoneAssignmentCount = 2, ZoneAssignmentIndex = 0x1234 };
            var bytes = Write(point);
            // Address, SubAddress and PointType take one byte each, and Pad100Pd is written as 1.
            Assert.Equal(new byte[] { 3, 1, 1 }, bytes.Take(3));
            // The name slot starts at byte 3 and runs to byte 23; after the 11 characters, the
            // rest of the slot is zero.
            Assert.Equal("Lobby smoke", System.Text.Encoding.ASCII.GetString(bytes, 3, 11));
            Assert.Equal(0, bytes[14]);
            // From byte 24 come Function, then Flags, then 2 and 0, then ZoneAssignmentIndex
            // 0x1234 written low byte first as 0x34, 0x12.
            Assert.Equal(new byte[] { 0x0D, 5, 2, 0, 0x34, 0x12 }, bytes.Skip(24));

            var copy = new PointData();
            copy.Deserialize(new MemoryStream(bytes));
            Assert.Equal("Lobby smoke", copy.Name);
            Assert.Equal(0x1234, copy.ZoneAssignmentIndex);
            Assert.Equal(PadDevicePointFunction.AddressableDetectorPhoto, copy.Function);

            // A name longer than its slot keeps its first 21 characters.
            point.Name = new string('x', 30);
            // The 21 characters fill the whole slot, bytes 3 to 23, with nothing left for a
            // terminator.
            copy.Deserialize(new MemoryStream(Write(point)));
            Assert.Equal(new string('x', 21), copy.Name);
        }

        [Fact]
        public void AnAddressEndingAbove127ReadsBack()
        {
            var target = new IPDialerTarget();
            target.Init();
            // The last octet, 200, is above 127 and must come back unchanged through the property.
            target.ReceiverStaticIP = System.Net.IPAddress.Parse("192.168.1.200");
            Assert.Equal("192.168.1.200", target.ReceiverStaticIP.ToString());
        }

        [Fact]
        public void ShortStreamThrowsAndReadStructKeepsWhatWasRead()
        {
            var header = new FlashHeader { DataType = FlashDataType.Zone, Length = 9 };
            // Only the first four bytes are kept, which hold DataType and Length, as the
            // ReadStruct asserts show.
            var bytes = Write(header).Take(4).ToArray();
            Assert.Throws<EndOfStreamException>(() => new FlashHeader().Deserialize(new MemoryStream(bytes)));
            // ReadStruct does not throw on the short stream. It returns the header with the fields
            // filled from the bytes it got.
            var partial = new MemoryStream(bytes).ReadStruct<FlashHeader>();
            Assert.Equal(FlashDataType.Zone, partial.DataType);
            Assert.Equal(9, partial.Length);
        }
    }
}
