/*
 * Sorts Infragistics group-by records by the MarkerTypeRow held as each group's value, using that
 * row's CompareTo. Non-group inputs, or a first group without such a row, compare as equal (0).
 */
using System;
using System.Collections.Generic;


using Infragistics.Windows.DataPresenter;




namespace DataExplorer.Comparers
{
    class MarkerTypeGroupComparer : System.Collections.IComparer
    {
        public int Compare(Object x, Object y)
        {
            GroupByRecord xg = x as GroupByRecord;
            if (xg == null) return 0;
            GroupByRecord yg = y as GroupByRecord;
            if (yg == null) return 0;
            DataExplorer.DAL.MarkerTypeRow xr = xg.Value as DataExplorer.DAL.MarkerTypeRow;
            DataExplorer.DAL.MarkerTypeRow yr = yg.Value as DataExplorer.DAL.MarkerTypeRow;
            if (xr == null) return 0;
            return xr.CompareTo(yr);
        }

    }
}
