/*
 * Import pagination mode: None (0, the default), LIMIT or SQLPagination.
 */
namespace ElneRel.SmartDispo.BusinessObjects.Import
{
	public enum ImportPaginationMode
	{
		None = 0,
		LIMIT = 1,
		SQLPagination = 2
	}
}
