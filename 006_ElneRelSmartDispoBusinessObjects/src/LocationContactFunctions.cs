/*
 * Contact roles at a location; Other is 0 and the default, and the rest follow implicitly.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum LocationContactFunctions
	{
		Other = 0, //Default
		MainResponsible,
		Deputy,
	}
}
