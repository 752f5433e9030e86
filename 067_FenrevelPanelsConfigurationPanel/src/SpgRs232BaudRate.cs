/*
 * Baud rates stored as ordinal codes 1 to 7 rather than the rates themselves, so 9600 is stored as
 * 3. Because default(SpgRs232BaudRate) is 0, which names no member, it differs from Default.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum SpgRs232BaudRate : byte {
        Baud1200 = 0x01,
        Baud2400 = 0x02,
        Baud9600 = 0x03,
        Baud19200 = 0x04,
        Baud38400 = 0x05,
        Baud57600 = 0x06,
        Baud115200 = 0x07,
        Default = Baud9600
    }
}
