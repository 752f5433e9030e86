/*
 * Inventory item flags; Checked | ManualEntry combine to 3.
 */
using System;

namespace ElneRel.SmartDispo.BusinessObjects
{
    [Flags]
    public enum InventoryItemStates
    {
        None = 0,
        Checked = 1,
        ManualEntry = 2,
    }
}
