using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace RallaVel
{
    /// <summary>RallaVel's helpers: flash records as bytes, the program's registry key, CSV files, device names.</summary>
    internal static class Utils
    {
        private const string RegistryPath = @"Software\Fenrevel\RallaVel";

        public static T ReadStruct<T>(Stream stream) where T : struct
        {
            return (T)PDOPanel.ReadStruct(stream, typeof(T));
        }

        public static void WriteStruct<T>(Stream stream, T value) where T : struct
        {
            PDOPanel.WriteStruct(value, stream, typeof(T));
        }

        public static T ByteArrayToStructure<T>(byte[] bytes) where T : struct
        {
            using (var ms = new MemoryStream(bytes))
            {
                return ReadStruct<T>(ms);
            }
        }

        /// <summary>A copy that shares no arrays with the original (through its bytes).</summary>
        public static T CopyStruct<T>(T value) where T : struct
        {
            using (var ms = new MemoryStream())
            {
                WriteStruct(ms, value);
                ms.Position = 0;
                return ReadStruct<T>(ms);
            }
        }

        /// <summary>The bytes of the first record of the type in a panel image (length prefix, then records), or null.</summary>
        public static byte[] GetFlashRecordFromPanelByteArray(byte[] panelBytes, flash_header.EnumFlashDataTypes dataType)
        {
            return PanelFileHelper.ReadFromByteArray(panelBytes).FirstOrDefault(n => n.FlashHeader.data_type == dataType)?.Bytes;
        }

        /// <summary>The first record of the type in a panel image (a model's default), read into a new PDOflash item; null when there is none.</summary>
        public static T GetFlashRecordFromStream<T>(byte[] panelBytes, flash_header.EnumFlashDataTypes dataType, PanelModels panelModels) where T : class, new()
        {
            byte[] record = GetFlashRecordFromPanelByteArray(panelBytes, dataType);
            if (record == null)
            {
                return null;
            }
            var item = new T();
            using (var ms = new MemoryStream(record))
            {
                typeof(T).GetMethod("ReadStruct", new[] { typeof(MemoryStream) }).Invoke(item, new object[] { ms });
            }
            return item;
        }

        public static void SetBit(ref byte destination, bool value, byte bit)
        {
            destination = value ? (byte)(destination | bit) : (byte)(destination & ~bit);
        }

        /// <summary>The device type as the device lists show it.</summary>
        public static string LookupDeviceType(pdevice_flash_header.EnumDeviceTypes type)
        {
            switch (type)
            {
                case pdevice_flash_header.EnumDeviceTypes.PLINK_LCD_ANNUNCIATOR_2X16_DEV_TYPE: return "Annunciator";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_SLC_LOOP_DEV_TYPE: return "SLC";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_GEN2_SLC_LOOP_DEV_TYPE: return "SLC";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_PWR_SUPPLY_DEV_TYPE: return "Power Supply";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_CLASS_A_CARD_DEV_TYPE: return "Class A Card";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_CA_6500_CLASS_A_CARD_DEV_TYPE: return "Class A Card";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE: return "PSN-1000";
                case pdevice_flash_header.EnumDeviceTypes.PFC6500_INT_POWER_SUPPLY_DEV_TYPE: return "Power Supply";
                case pdevice_flash_header.EnumDeviceTypes.PFC4064_INT_POWER_SUPPLY_DEV_TYPE: return "Power Supply";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_DRV_50_DEV_TYPE: return "DRV-50";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_RLY_5_DEV_TYPE: return "RLY-5";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_LED_16_DEV_TYPE: return "LED-16";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_FCB_1000_DEV_TYPE: return "FCB-1000";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_SPG_1000_DEV_TYPE: return "SPG-1000";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_MC_1000_HOST_SIDE_DEV_TYPE: return "MC-1000 Host";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_MC_1000_CLIENT_SIDE_DEV_TYPE: return "MC-1000 Client";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_CONV_IDC_6_DEV_TYPE: return "IDC-6";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_PSEUDO_POINT_DEV_TYPE: return "Pseudo Points";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_NCE_1000_DEV_TYPE: return "NCE-1000";
                case pdevice_flash_header.EnumDeviceTypes.PLINK_NCF_1000_DEV_TYPE: return "NCF-1000";
                default: return type.ToString();
            }
        }

        /// <summary>The program's key under HKEY_CURRENT_USER, created when missing.</summary>
        public static RegistryKey GetRegistryKey()
        {
            return Registry.CurrentUser.CreateSubKey(RegistryPath);
        }

        public static void WriteRegistryValue(string name, object value)
        {
            using (var key = GetRegistryKey())
            {
                key.SetValue(name, value);
            }
        }

        /// <summary>The folder for configuration files: the preference "FilePathDefault", else My Documents.</summary>
        public static string GetDefaultFilePath()
        {
            using (var key = GetRegistryKey())
            {
                var path = key?.GetValue("FilePathDefault") as string;
                return string.IsNullOrEmpty(path) ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : path;
            }
        }

        /// <summary>A panel's IP address as stored in the network definition (network byte order in a uint) in dotted form.</summary>
        public static string IPPanelToString(uint address)
        {
            return new IPAddress(address).ToString();
        }

        /// <summary>True when the file holds a NUL byte in its first 8000 bytes: a panel image rather than CSV or text.</summary>
        public static bool IsFileBinary(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                var buffer = new byte[8000];
                int read = stream.Read(buffer, 0, buffer.Length);
                return buffer.Take(read).Any(b => b == 0);
            }
        }

        /// <summary>The lines of a CSV file, each split into its fields; quoted fields may hold commas and doubled quotes.</summary>
        public static List<string[]> ParseCSV(string path)
        {
            var lines = new List<string[]>();
            foreach (var line in File.ReadAllLines(path))
            {
                var fields = new List<string>();
                var field = new System.Text.StringBuilder();
                bool quoted = false;
                for (int i = 0; i < line.Length; i++)
                {
                    char c = line[i];
                    if (quoted)
                    {
                        if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                        else if (c == '"') quoted = false;
                        else field.Append(c);
                    }
                    else if (c == '"') quoted = true;
                    else if (c == ',') { fields.Add(field.ToString()); field.Clear(); }
                    else field.Append(c);
                }
                fields.Add(field.ToString());
                lines.Add(fields.ToArray());
            }
            return lines;
        }
    }
}
