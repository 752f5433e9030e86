/*
 * Location type codes 0 to 5 with German member names; ltUndefiniert is 0 and so the default.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum LocationTypes
	{
		ltUndefiniert = 0,
		ltBaustelle = 1,
		ltLager = 2,
		ltWerkstatt = 3,
		ltWerk = 4,
		ltMietpark = 5,
	}
}
