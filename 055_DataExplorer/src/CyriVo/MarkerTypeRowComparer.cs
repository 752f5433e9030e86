using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Windows.DataPresenter;
using DataExplorer.DAL;
using DataExplorer.Markers;
using DataExplorer;

namespace CyriVo
{
	/// <summary>
	/// Orders group-by records by the marker types they are grouped by.
	/// </summary>
	/// <seealso cref="IComparer"/>
	class MarkerTypeRowComparer : IComparer
	{
		#region IComparer Members

		/// <summary>
		/// Compares two values and returns a signed int which indicates their relative value.
		/// </summary>
		/// <param name="x">First object to compare</param>
		/// <param name="y">Second object to compare</param>
		public int Compare(object x, object y)
		{
			// Anything that is not a group-by record counts as equal and keeps its place.
			GroupByRecord record = x as GroupByRecord;
			if (record == null)
				return 0;

			GroupByRecord record2 = y as GroupByRecord;
			if (record2 == null)
				return 0;


			var from = record.Value as MarkerTypeRow;
			var to = record2.Value as MarkerTypeRow;
			// A missing first marker type counts as equal; a missing second one is passed on to
			// CompareTo.
			if (from == null)
				return 0;
			return from.CompareTo(to);
		}


		#endregion // IComparer Members
	}
}
