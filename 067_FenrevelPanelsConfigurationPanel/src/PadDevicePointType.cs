/*
 * Byte codes for pad device point types, numbered without gaps from Unused (0x00) up to
 * IOPInputPoint (0x1C). Because NotDefinedPointType shares 0 with Unused, ToString on 0 may give
 * either name.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum PadDevicePointType : byte {
        Unused = 0x00,
        Pad100Pd = 0x01,
        Pad100Hd = 0x02,
        Pad100Cd = 0x03,
        Pad100Phd = 0x04,
        Pad100PhdSplit = 0x05,
        Pad100Pcd = 0x06,
        Pad100PcdSplit = 0x07,
        Pad100Phcd = 0x08,
        Pad100PhcdSplit = 0x09,
        Pad100Dd = 0x0A,
        Pad100Sim = 0x0B,
        Pad100Rm = 0x0C,
        Pad100Nac = 0x0D,
        Pad100TrtiSplit = 0x0E,
        Pad100TrtiClaSplit = 0x0F,
        Pad100DimSplit = 0x10,
        Pad100DimCla = 0x11,
        Pad100OroiSplit = 0x12,
        Pad100ZmSplit = 0x13,
        Pad100ZmCla = 0x14,
        Pad100Led = 0x15,
        Pad100LedKSplit = 0x16,
        Pad100SmSplit = 0x17,
        Pad100Rb = 0x18,
        Pad100Sb = 0x19,
        Pad100Ddr = 0x1A,

        // Names and input types that the DACR report (066) uses.
        NotDefinedPointType = Unused,
        /// <summary>
        /// These two input types carry on the numbering right after Pad100Ddr (0x1A), so any new
        /// member given 0x1B or 0x1C would alias one of them.
        /// </summary>
        MasterBoxInputPoint = 0x1B,
        IOPInputPoint = 0x1C
    }
}
