namespace RallaVel
{
    /// <summary>Header flags and placement of a device record.</summary>
    internal static class IPDODeviceExtension
    {
        /// <summary>The device's P-Link Class A bit (067's Psn1000HeaderFlags.PLinkClassAEnabled, bit 0 of the header flags).</summary>
        private const ushort ClassABit = 0x0001;

        /// <summary>The panel's own built-in device sits at P-Link address 255.</summary>
        public static bool IsInternalDevice(this IPDODevice device)
        {
            return device.Address == 255;
        }

        public static ushort GetClassABit(this IPDODevice device)
        {
            return (ushort)(device.Flags & ClassABit);
        }

        public static void SetClassABit(this IPDODevice device, ushort value)
        {
            device.Flags = value != 0 ? (ushort)(device.Flags | ClassABit) : (ushort)(device.Flags & ~ClassABit);
        }
    }

    internal static partial class DeviceHelpers
    {
        /// <summary>A device name as its 21-byte slot holds it: trimmed, at most 20 characters, never null.</summary>
        public static string PrepDeviceNameString(string name)
        {
            name = (name ?? string.Empty).Trim();
            return name.Length > pdevice_flash_header.NameLength - 1 ? name.Substring(0, pdevice_flash_header.NameLength - 1) : name;
        }

        /// <summary>After a device moved to another P-Link address, its panel's device lists are told to refresh.</summary>
        public static void HandleDeviceAddressChange(IPDODevice device, byte oldAddress)
        {
            device.Panel?.NotifyPropertyChanged("PDOFlashItems");
        }
    }
}
