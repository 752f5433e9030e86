/*
 * Fixed sizes for the flash structures, stored as ushort. Because PointData and PseudoPointData
 * both equal 30, ToString on 30 may give either name, and a switch on this enum cannot tell them
 * apart.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum StructureSize : ushort {
        FlashHeader = 6,
        PDeviceFlashHeader = 31,
        PointData = 30,
        Gen1PointData = 27,
        PseudoPointData = 30,
        ZoneData = 43,
        SmokeControlZoneOptions = 33,
        SmokeControl = 57,
        PanelReference = 34
    }
}
