/*
 * Timestamp state flags; NoState is 0 and Checked | Correction gives 3.
 */
using System;

namespace ElneRel.SmartDispo.BusinessObjects
{
	[Flags]
	public enum TrackerTimestampStateFlags
	{
		NoState = 0,
		Checked = 1,
		Correction = 2,
	}
}
