/*
 * Describes one sort key for a query; CheckedColumn removes spaces from the column name, and both
 * GetDefault helpers return a list holding one ascending or descending key.
 */
using System;
using System.Collections.Generic;

namespace ElneRel.SmartDispo.BusinessObjects
{
	public struct OrderByItem
	{
		public string Column { get; set; }

		public bool Descending { get; set; }

		public string CheckedColumn()
		{
			return Column.Replace(" ", "");
		}

		public static List<OrderByItem> GetDefault(string col)
		{
			return new List<OrderByItem> { new OrderByItem { Column = col, Descending = false } };
		}

		public static List<OrderByItem> GetDefaultDescending(string col)
		{
			return new List<OrderByItem> { new OrderByItem { Column = col, Descending = true } };
		}
	}
}
