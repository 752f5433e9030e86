/*
 * Threshold kind: ttValue (0, the default) or ttPercent (1).
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum ThresholdTypes
	{
		ttValue = 0,
		ttPercent = 1,
	}
}
