using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// Raised by an AsyncFilterCollection before and after it refilters.
	/// </summary>
	public delegate void RefreshHandler<T>(AsyncFilterCollection<T> sender) where T : EntityBase;

	public delegate void RefreshHandler2<T>(AsyncFilterCollection2<T> sender);

	/// <summary>
	/// Returns the ID of the attribute type that a built-in form field needs, creating the type
	/// when the database lacks it.
	/// </summary>
	public delegate long NeedAttributeTypeHandler(BuiltInAttributeType attributeType);
}
