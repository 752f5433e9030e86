/*
 * Orders edges by Length, for sorting.
 */
using System;
using System.Collections.Generic;

namespace Aml.Toolkit.ViewModel.Graph
{
	public class EdgeComparer : IComparer<Edge>
	{
		public int Compare(Edge x, Edge y)
		{
			// Equal non-null lengths return 1, never 0.
			if(y != null && x != null && x.Length == y.Length)
			{
				return 1;
			}
			else if (x != null && y != null)
			{
				return x.Length.CompareTo(y.Length);
			}
			// Reached when either argument is null.
			return 0;
		}
	}
}
