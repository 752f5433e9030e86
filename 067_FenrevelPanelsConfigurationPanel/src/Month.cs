/*
 * One bit per month, from January in bit 0 to December in bit 11, so months combine into one
 * ushort mask; for example, 0x0081 means January and August.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum Month : ushort
    {
        January = 0x0001,
        February = 0x0002,
        March = 0x0004,
        April = 0x0008,
        May = 0x0010,
        June = 0x0020,
        July = 0x0040,
        August = 0x0080,
        September = 0x0100,
        October = 0x0200,
        November = 0x0400,
        December = 0x0800
    }
}
