/*
 * Declares the callback signature that receives the simple filter collection being refreshed.
 */
namespace OBMENO.Controls.TimelineControls
{
    delegate void SimpleFilterCollectionRefreshHandler<T>(SimpleFilterCollection<T> sender);

}
