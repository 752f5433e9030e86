using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Implicit numbering from 0. Value and Column describe the operand, while AND and OR join
	/// conditions.
	/// </summary>
	public enum SelectFilterOperator
	{
		/// <summary>
		/// Contains value in the field "value"
		/// </summary>
		Value = 0,
		/// <summary>
		/// Contains the column name at field "value"
		/// </summary>
		Column,
		/// <summary>
		/// Column value is equal
		/// </summary>
		Equal,
		/// <summary>
		/// Column value is not equal
		/// </summary>
		Unequal,
		/// <summary>
		/// Column value should be greater
		/// </summary>
		Greater,
		/// <summary>
		/// Column value should be leaser
		/// </summary>
		Leaser,
		/// <summary>
		/// Column value should be greater or equal
		/// </summary>
		GreaterOrEqual,
		/// <summary>
		/// Column value should be leaser or equal
		/// </summary>
		LeaserOrEqual,
		/// <summary>
		/// Column value should be null
		/// </summary>
		IsNull,
		/// <summary>
		/// Column value should not be null
		/// </summary>
		IsNotNull,
		/// <summary>
		/// Column value should be equal to pattern
		/// </summary>
		Like,
		/// <summary>
		/// Column is combined with another one by a and
		/// </summary>
		AND,
		/// <summary>
		/// Same as AND, but by a or
		/// </summary>
		OR,
	}
}
