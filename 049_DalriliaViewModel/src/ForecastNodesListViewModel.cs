/*
 * Plain row holder for a list of forecast nodes; the setters are internal, so only this assembly
 * fills it in.
 */
using System;

namespace Dalrilia.ViewModel
{
	public class ForecastNodesListViewModel
	{
		public int? NodeId { get; internal set; }
		public string Name { get; internal set; }
		public string ForecastType { get; internal set; }
		public DateTime LastUpdated { get; internal set; }
		public string ForecastOwner { get; internal set; }
		public string UserGroup { get; internal set; }
	}
}
