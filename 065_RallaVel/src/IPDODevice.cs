using System.ComponentModel;

namespace RallaVel
{
    /// <summary>A device record of a panel (P-Link address, name, type and header flags), as the device grids show it.</summary>
    interface IPDODevice
    {
        string Name { get; set; }
        string Type { get; set; }
        pdevice_flash_header.EnumDeviceTypes DeviceType { get; set; }
        byte Address { get; set; }
        ushort Flags { get; set; }
        ushort FlagsClassABit { get; set; }
        PDOPanel Panel { get; set; }
    }

    /// <summary>A device record that holds points.</summary>
    interface IPointDevice
    {
        point_data[] point { get; set; }
    }

    /// <summary>A device whose points can be paired into Class A circuits; the second of a pair is the slave.</summary>
    interface IPointDeviceWithClassASlaveCircuit
    {
        bool IsPointClassASlaveCircuit(int indexDevicePoint);
    }

    /// <summary>A device that reports over IP (FCB-1000, IP dialer).</summary>
    interface IPDOIPReportingDevice
    {
    }

    /// <summary>What a panel model allows, set on a panel from the model table (PanelModels.SetModelSpecifics).</summary>
    interface IModelSpecifics
    {
        bool IsReleasingEnabled { get; set; }
        int MaxSLCs { get; set; }
        int PointsInternalSLC { get; set; }
        bool IsBigPanel { get; set; }
        bool IsNoIO { get; set; }
        bool IsGen2LimitedReleasing { get; set; }
        PDOflash_zone DefaultZone { get; set; }
        PDOflash_dialer Default6006Dialer { get; set; }
    }

    /// <summary>An options page of the panel editor that must store its edits before another page is shown.</summary>
    interface IOptionsForm
    {
        void CallBeforeDeselecting();
    }

    /// <summary>A reporting account of a dialer or IP dialer, whose panels can be chosen on a network.</summary>
    interface IReportingEntryWrapper
    {
        /// <summary>The account's place in its dialer's table.</summary>
        int Index { get; }

        bool IsAccountInUse { get; set; }

        /// <summary>The MC-1000 panels that report to the account: panel ID n is bit n - 1.</summary>
        ulong PanelMask { get; set; }

        string PrimaryReportAccountId { get; }
    }
}
