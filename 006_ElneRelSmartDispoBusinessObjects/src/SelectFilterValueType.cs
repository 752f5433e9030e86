/*
 * Value type of a select filter, implicitly 0 to 5; NoType is the default.
 */
using System;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum SelectFilterValueType
	{
		NoType,
		String,
		Integer,
		Double,
		DateTime,
		Bool,
	}
}
