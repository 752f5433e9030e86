/*
 * Thumbnail size names with values 24, 64 and 128; a default of 0 is unnamed.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum ThumbnailSizes
	{
		Small = 24,
		Middle = 64,
		Large = 128,
	}
}
