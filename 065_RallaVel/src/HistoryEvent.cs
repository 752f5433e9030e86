/*
 * One history entry: a parsed date and its event text.
 */
using System;

namespace RallaVel
{
	class HistoryEvent
	{
		public DateTime Date { get; set; }
		public string Event { get; set; }
	}
}
