using System;
using DataExplorer.Markers;

namespace DataExplorer
{
    /// <summary>The marker under edit: MainView names its bound members (Type) through this name.</summary>
    public class EditableMarkerRow : MarkerRowDataContext
    {
        public EditableMarkerRow(int markerId, DateTime startDate, DateTime endDate, int type, string notes, int index, DateTime parentStart, DateTime parentEnd, TimeSpan minDuration)
            : base(markerId, startDate, endDate, type, notes, index, parentStart, parentEnd, minDuration)
        {
        }
    }
}
