using System;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// Delegate to be raised when a row changes - when any item or range changes, or any of its properties
    /// </summary>
    /// <param name="row">Row that changed</param>
    public delegate void RowChangedHandler(IDataRow row);
}
