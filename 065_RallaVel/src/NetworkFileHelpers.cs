/*
 * Writes a network file by joining per-panel byte arrays end to end. NetworkFileContents maps each
 * panel id to that panel's raw data. WriteNetworkContentsToFile checks the map and its first
 * entry, then writes the arrays in ascending panel-id order with nothing between them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;


namespace RallaVel
{
    public class NetworkFileContents
    {
        public Dictionary<int, byte[]> PanelIdToByteArray { get; set; } = new Dictionary<int, byte[]>();
    }

    static class NetworkFileWriter
    {
        public static void WriteNetworkContentsToFile(NetworkFileContents NetworkFileContents, string filename)
        {
            if (string.IsNullOrWhiteSpace(filename))
            {
                throw new Exception("Filename cannot be blank when writing network file.");
            }
            if (NetworkFileContents == null || NetworkFileContents.PanelIdToByteArray == null || !NetworkFileContents.PanelIdToByteArray.Any())
            {
                throw new Exception("No data to write to file: " + filename);
            }
            // Every value must be non-null. The message names the first panel id found with null
            // data.
            if (NetworkFileContents.PanelIdToByteArray.Any(n => n.Value == null))
            {
                throw new Exception(string.Format("Cannot write network file. Panel {0} data is blank.",
                    NetworkFileContents.PanelIdToByteArray
                                      .Where(n => n.Value == null)
                                      .Select(n => n.Key)
                                      .FirstOrDefault()));
            }
            // Only the first entry in dictionary enumeration order, which need not be the lowest
            // id, is checked for a network definition record.
            var FirstPanelFile = NetworkFileContents.PanelIdToByteArray.FirstOrDefault();
            if (Utils.GetFlashRecordFromPanelByteArray(FirstPanelFile.Value, flash_header.EnumFlashDataTypes.FLASH_NETWORK_DEFINITION_TYPE) == null)
            {
                throw new Exception("Failed to find Network Definition in panel file.");
            }

            // FileMode.Create overwrites an existing file. No length prefixes are added, so each
            // array must already begin with its own Int32 size field for ParseNetworkFile to split
            // the file again.
            using (var bw = new BinaryWriter(File.Open(filename, FileMode.Create)))
            {
                foreach (var p in NetworkFileContents.PanelIdToByteArray.OrderBy(n => n.Key))
                {
                    bw.Write(p.Value);
                }
            }
        }
    }
}
