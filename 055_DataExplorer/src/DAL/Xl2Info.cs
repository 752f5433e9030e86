/*
 * Plain property bag describing one file: its name, serial number, optional start and end dates,
 * and text settings.
 */
using System;

namespace DataExplorer.DAL
{
	public class Xl2Info
	{
		public string Filename { get; set; }

		public string SerialNumber { get; set; }

		public DateTime? StartDate { get; set; }

		public DateTime? EndDate { get; set; }

		public string Resolution { get; set; }

		public string LogInterval { get; set; }

		public string Mids { get; set; }
	}
}
