/*
 * Folder purpose: Any (0, the default), Photos (1) or Documents (2).
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum FolderUsage
	{
		Any = 0,
		Photos = 1,
		Documents = 2,
	}
}
