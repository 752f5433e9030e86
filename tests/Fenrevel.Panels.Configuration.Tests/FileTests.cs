/*
 * Tests of PanelConfigurationFileWriter and PanelConfigurationFileReader working together. Files
 * are written to memory and read back to check that panels, record order and field values survive.
 * They also check that records of a kind the reader does not know are skipped, and that a cut file
 * ends as a damaged panel without an exception.
 */
using System;
using System.IO;
using System.Linq;
using Fenrevel.Panels.Configuration.PanelFlash;
using Xunit;

namespace Fenrevel.Panels.Configuration.Tests
{
    public class FileTests
    {
        /// <summary>
        /// Makes an initialised record with its data type set, without adding it to any panel.
        /// </summary>
        private static T New<T>(FlashDataType type) where T : IFlashRecord, new()
        {
            var record = new T();
            record.Init();
            record.Header.DataType = type;
            return record;
        }

        /// <summary>
        /// Writing leaves the MemoryStream positioned at its end, so it is rewound before reading.
        /// </summary>
        private static PanelConfigurationFile RoundTrip(PanelConfigurationFile file)
        {
            var stream = new MemoryStream();
            new PanelConfigurationFileWriter().WriteToStream(stream, file);
            stream.Position = 0;
            return new PanelConfigurationFileReader().ReadFromStream(stream);
        }

        [Fact]
        public void FileWrittenByTheWriterReadsBack()
        {
            var options = New<SystemOptions>(FlashDataType.SystemOptions);
            options.PanelName = "North wing";
            options.PanelId = 7;
            var drv50 = New<Drv50>(FlashDataType.Drv50);
            drv50.DeviceHeader.DeviceType = PLinkDeviceType.Drv50;
            drv50.DeviceHeader.Address = 2;
            // Values deep in the point and zone arrays check that the whole array is written and
            // read back, not just its start.
            drv50.Points[53].Name = "Last point";
            var zone = New<Zone>(FlashDataType.Zone);
            zone.ZoneData[1503].ZoneStyle = ZoneStyle.Waterflow;
            var first = new PanelConfiguration { options, drv50, zone };

            // Every kind the reader knows, in a second panel.
            var second = new PanelConfiguration();
            foreach (var kind in PanelConfigurationFileReader.RecordTypes)
            {
                // The second argument lets Activator use a non-public parameterless constructor.
                var record = (IFlashRecord)Activator.CreateInstance(kind.Value, true);
                record.Init();
                record.Header.DataType = kind.Key;
                second.Add(record);
            }

            var file = RoundTrip(new PanelConfigurationFile { first, second });

            Assert.Equal(2, file.Count);
            // The reader keeps the records of a panel in the order they were written.
            Assert.Equal(new[] { typeof(SystemOptions), typeof(Drv50), typeof(Zone) }, file[0].Select(r => r.GetType()));
            Assert.Equal("North wing", file[0].GetStruct<SystemOptions>().PanelName);
            Assert.Equal(7, file[0].GetStruct<SystemOptions>().PanelId);
            var readDrv50 = file[0].GetStruct<Drv50>();
            Assert.Equal(2, readDrv50.DeviceHeader.Address);
            Assert.Equal(PLinkDeviceType.Drv50, readDrv50.DeviceHeader.DeviceType);
            Assert.Equal("Last point", readDrv50.Points[53].Name);
            Assert.Equal(ZoneStyle.Waterflow, file[0].GetStruct<Zone>().ZoneData[1503].ZoneStyle);
            Assert.Equal(second.Select(r => r.GetType()), file[1].Select(r => r.GetType()));
            Assert.Equal(second.Select(r => r.Header.DataType), file[1].Select(r => r.Header.DataType));
        }

        [Fact]
        public void UnknownRecordsAreSkippedByTheirLength()
        {
            // A SoftwareAndVersion body is written under the Keypad data type. The reader skips it
            // by the length in its header, so only the second record is left.
            var unknown = New<SoftwareAndVersion>(FlashDataType.Keypad);
            var software = New<SoftwareAndVersion>(FlashDataType.SoftwareAndVersion);
            software.ApplicationName = "PFC4064 v1.00";
            var file = RoundTrip(new PanelConfigurationFile { new PanelConfiguration { unknown, software } });

            Assert.Single(file[0]);
            Assert.Equal("PFC4064 v1.00", file[0].GetStruct<SoftwareAndVersion>().ApplicationName);
            // GetStruct gives null when the panel has no record of that type.
            Assert.Null(file[0].GetStruct<Zone>());
        }

        [Fact]
        public void CutFileReadsAsADamagedPanel()
        {
            var software = New<SoftwareAndVersion>(FlashDataType.SoftwareAndVersion);
            software.ApplicationName = "AFC50";
            var zone = New<Zone>(FlashDataType.Zone);
            var stream = new MemoryStream();
            new PanelConfigurationFileWriter().WriteToStream(stream, new PanelConfigurationFile { new PanelConfiguration { software, zone } });
            var cut = new MemoryStream(stream.ToArray().Take(1000).ToArray());

            var file = new PanelConfigurationFileReader().ReadFromStream(cut);

            // The file holds one panel entry, and it is null; the reader has consumed all 1000
            // bytes.
            Assert.Null(Assert.Single(file));
            Assert.Equal(1000, cut.Position);
        }
    }
}
