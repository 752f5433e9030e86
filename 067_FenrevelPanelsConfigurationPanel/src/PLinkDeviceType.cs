namespace Fenrevel.Panels.Configuration.PanelFlash {
    /// <summary>
    /// Byte codes stored for each P-link device. Codes 0x00 to 0x02 and 0x1D to 0x1F have no name,
    /// so a stored byte may fall outside this list. The values are written explicitly, so new
    /// members can go anywhere without shifting the others.
    /// </summary>
    public enum PLinkDeviceType : byte {
        LcdAnnunciator2X16 = 0x03,
        FenrevelDact = 0x04,
        SlcLoop = 0x05,
        PwrSupply = 0x06,
        ClassACard = 0x07,
        Ca6500ClassACard = 0x08,
        LcdAnnunciator4X40 = 0x09,
        Psn1000PowerSupply = 0x0A,
        Pfc6500IntPowerSupply = 0x0B,
        IPDialer = 0x0C,
        Drv50 = 0x0D,
        Rly5 = 0x0E,
        Led16 = 0x0F,
        Fcb1000 = 0x10,
        Spg1000 = 0x11,
        Fib1000 = 0x12,
        Pfc6006Smp = 0x13,
        Gen2SlcLoop = 0x14,
        Mc1000HostSide = 0x15,
        Mc1000ClientSide = 0x16,
        InsPv = 0x17,
        AesInterface = 0x18,
        Pfc4064IntPowerSupply = 0x19,
        ConvIdc6 = 0x1A,
        LcdAnnunciator4X20 = 0x1B,
        Ud2000Dact = 0x1C,
        PseudoPoint = 0x20,
        Nce1000 = 0x21,
        Ncf1000 = 0x22,
        DistributedAmpSingleChannel = 0x23,
        DistributedAmpDualChannel = 0x24,
        Vm1000 = 0x25,
        Rvm1000 = 0x26,
        Fft1000 = 0x27
    }
}
