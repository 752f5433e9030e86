/*
 * Flags that pick the attachments for a reminder email. Both set gives 0x03.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum ReminderEmailFlags : ushort {
        AttachHistory = 0x01,
        AttachStatus = 0x02
    }
}
