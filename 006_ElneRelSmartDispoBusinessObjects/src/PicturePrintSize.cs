/*
 * Picture print size, implicitly 0 to 2; Small is the default.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum PicturePrintSize
	{
		Small,
		Medium,
		Large,
	}
}
