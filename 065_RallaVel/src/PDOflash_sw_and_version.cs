/*
 * Exposes the two parts of it.app_name, held as "<part> V<version>", as separate properties. Each
 * read or write splits on " V" and rebuilds the whole name.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
	class PDOflash_sw_and_version : PDOflash_item<flash_sw_and_version>
	{
		readonly string[] separator = new string[] { " V" };
		public string SoftwarePartNumber
		{
			get { return it.app_name.Split(separator, StringSplitOptions.RemoveEmptyEntries)[0]; }
			set
			{
				var fragments = it.app_name.Split(separator, StringSplitOptions.RemoveEmptyEntries);
				// Keeps the current version: "ABC V1.2" splits into ["ABC", "1.2"], and setting
				// "XYZ" gives "XYZ V1.2".
				it.app_name = value + separator[0] + fragments[1];
			}
		}
		public string Version {
			get { return it.app_name.Split(separator, StringSplitOptions.RemoveEmptyEntries)[1]; }
			set
			{
				var fragments = it.app_name.Split(separator, StringSplitOptions.RemoveEmptyEntries);
				it.app_name = fragments[0] + separator[0] + value;
			}
		}
	}
}
