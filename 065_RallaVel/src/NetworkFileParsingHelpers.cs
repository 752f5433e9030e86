/*
 * Reads network files made of back-to-back panel records, each starting with an Int32 size that
 * counts the bytes after that field. ParseNetworkFile walks every record, takes the network
 * definition from the first, and keys each record's bytes by the panel id in its system options.
 * The filename overload loads the whole file into memory and delegates to the stream overload.
 * GetNetworkDefinition and GetSystemOptions read only the first record and return null instead of
 * throwing when something is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace RallaVel
{
    public class NetworkFileResult
    {
        public flash_network_definition FlashNetworkDefinition { get; set; }
        public Dictionary<int, byte[]> PanelIdToByteArray { get; set; } = new Dictionary<int, byte[]>();
    }

    static class NetworkFileHelper
    {
        /// <summary>
        /// Read a network file
        /// </summary>
        /// <param name="ms">File stream - make sure to dispose appropriately</param>
        public static NetworkFileResult ParseNetworkFile(MemoryStream ms)
        {
            var RetVal = new NetworkFileResult();
            // Disposing the reader also disposes ms, so the stream cannot be reused after this
            // call.
            using (var br = new BinaryReader(ms))
            {
                bool FirstRecord = true;
                // The loop runs only while at least two bytes remain, so a single trailing byte is
                // ignored. With two or three bytes left, ReadInt32 throws EndOfStreamException.
                while (br.BaseStream.Position < br.BaseStream.Length - 1)
                {
                    var size = br.ReadInt32();
                    if (size < 0)
                    {
                        throw new Exception("Invalid record size in network file.");
                    }
                    // Step back over the size field so the read below includes it. Each stored
                    // array is then the full record as it appears in the file.
                    br.BaseStream.Seek(-sizeof(int), SeekOrigin.Current);

                    // A size larger than the remaining data is clipped by GetRecordLength, so a
                    // truncated last record is read short rather than failing here.
                    var PanelData = br.ReadBytes(GetRecordLength(br.BaseStream, size));

                    // The network definition is taken from the first record only; later records
                    // are not searched for one.
                    if (FirstRecord)
                    {
                        FirstRecord = false;
                        var NetworkDefinitionRecord = Utils.GetFlashRecordFromPanelByteArray(PanelData, flash_header.EnumFlashDataTypes.FLASH_NETWORK_DEFINITION_TYPE);
                        if (NetworkDefinitionRecord == null)
                        {
                            throw new Exception("Failed to read network definition from panel.");
                        }
                        RetVal.FlashNetworkDefinition = Utils.ByteArrayToStructure<flash_network_definition>(NetworkDefinitionRecord);
                    }
                    var SystemOptionsRecord = Utils.GetFlashRecordFromPanelByteArray(PanelData, flash_header.EnumFlashDataTypes.FLASH_SYSTEM_OPTIONS_TYPE);
                    if (SystemOptionsRecord == null)
                    {
                        throw new Exception("Failed to read system options from panel.");
                    }
                    var SystemOptions = Utils.ByteArrayToStructure<flash_system_options>(SystemOptionsRecord);
                    // Dictionary.Add throws ArgumentException if two records report the same
                    // my_panel_id.
                    RetVal.PanelIdToByteArray.Add(SystemOptions.my_panel_id, PanelData);
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Returns size plus the four-byte size field, capped at the bytes left from the current
        /// position. Example: size 100 at position 0 in an 80-byte stream gives min(104, 80) = 80.
        /// Adding in long keeps a size near int.MaxValue from overflowing before the cap.
        /// </summary>
        private static int GetRecordLength(Stream stream, int size)
        {
            return (int)Math.Min((long)size + sizeof(int), stream.Length - stream.Position);
        }

        /// <summary>
        /// Read a network file
        /// </summary>
        /// <param name="filename">path &amp; name of network file</param>
        public static NetworkFileResult ParseNetworkFile(string filename)
        {
            var RetVal = new NetworkFileResult();
            // A missing file raises ArgumentException rather than FileNotFoundException.
            if (!File.Exists(filename))
            {
                throw new ArgumentException("source file not found: " + filename);
            }

            using (var ms = new MemoryStream(File.ReadAllBytes(filename)))
            {
                RetVal = ParseNetworkFile(ms);
            }
            return RetVal;
        }

        /// <summary>
        /// Retrieves the Network Definition from specified file if it is a network file, otherwise returns null.
        /// </summary>
        public static flash_network_definition? GetNetworkDefinition(string filePath)
        {
            flash_network_definition? networkDefinition = null;

            if (File.Exists(filePath))
            {
                using (var ms = new MemoryStream(File.ReadAllBytes(filePath)))
                {
                    using (var br = new BinaryReader(ms))
                    {
                        // Position is 0 here, so the file must be longer than four bytes. Shorter
                        // files yield null.
                        if (ms.Position < ms.Length - 4)
                        {
                            var size = br.ReadInt32();
                            // Rewind so the record read starts at the size field, giving the same
                            // layout ParseNetworkFile stores.
                            ms.Seek(0, SeekOrigin.Begin);

                            // A negative size yields null here, where ParseNetworkFile would
                            // throw.
                            if (size >= 0)
                            {
                                var panelData = br.ReadBytes(GetRecordLength(ms, size));
                                var record = Utils.GetFlashRecordFromPanelByteArray(panelData, flash_header.EnumFlashDataTypes.FLASH_NETWORK_DEFINITION_TYPE);

                                if (record != null)
                                {
                                    networkDefinition = Utils.ByteArrayToStructure<flash_network_definition>(record);
                                }
                            }
                        }
                    }
                }
            }
            return networkDefinition;
        }

        /// <summary>
        /// Retrieves the first System Options from specified file if it is a network file, otherwise returns null.
        /// </summary>
        public static flash_system_options? GetSystemOptions(string filePath)
        {
            flash_system_options? systemOptions = null;

            if (File.Exists(filePath))
            {
                using (var ms = new MemoryStream(File.ReadAllBytes(filePath)))
                {
                    using (var br = new BinaryReader(ms))
                    {
                        // This is the same first-record read as GetNetworkDefinition but for the
                        // system options record, so only the first panel's options are returned.
                        if (ms.Position < ms.Length - 4)
                        {
                            var size = br.ReadInt32();
                            ms.Seek(0, SeekOrigin.Begin);

                            if (size >= 0)
                            {
                                var panelData = br.ReadBytes(GetRecordLength(ms, size));
                                var record = Utils.GetFlashRecordFromPanelByteArray(panelData, flash_header.EnumFlashDataTypes.FLASH_SYSTEM_OPTIONS_TYPE);

                                if (record != null)
                                {
                                    systemOptions = Utils.ByteArrayToStructure<flash_system_options>(record);
                                }
                            }
                        }
                    }
                }
            }
            return systemOptions;
        }

        /// <summary>
        /// False for a missing file, a file of four bytes or fewer, a negative first size, or a
        /// first record without a network definition.
        /// </summary>
        public static bool IsNetworkFile(string filePath)
        {
            return GetNetworkDefinition(filePath) != null;
        }
    }
}
