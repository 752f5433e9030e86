/*
 * Delegate type for handlers that receive the refreshing CategoryTreeNode as sender.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
    public delegate void CategoryTreeNodeRefreshHandler(CategoryTreeNode sender);
}
