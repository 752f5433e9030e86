/*
 * Text style flags as powers of two; Bold | Italic gives 3.
 */
using System;

namespace ElneRel.SmartDispo.BusinessObjects
{
	[Flags]
	public enum FormFieldTextStyle
	{
		None = 0,
		Bold = 1,
		Italic = 2,
		Underline = 4,
	}
}
